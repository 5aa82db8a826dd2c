/*
 * Converts the printer's minimum and maximum width and height limits from microns to display
 * units. Each value is divided by 1000 to get millimetres, and divided again by 25.4 to get inches
 * when the current region is not metric. The region is read on every call, so results follow the
 * region in effect at that moment. For example, 1117600 microns gives 1117.6 mm, or 44 inches.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using System.Globalization;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
  public class PaperSizeInformationProvider
  {
    private readonly IDriverProperties m_driverProperties;

    public PaperSizeInformationProvider(IDriverProperties driverProperties)
    {
      m_driverProperties = driverProperties;
    }

    public double MaxWidthSupported()
    {
      double maxWidth = m_driverProperties.MaxPrinterWidthInMicrons / 1000d;
      if (RegionInfo.CurrentRegion.IsMetric == false)
      {
        maxWidth /= 25.4;
      }
      return maxWidth;
    }

    public double MinWidthSupported()
    {
      double minWidth = m_driverProperties.MinPrinterWidthInMicrons / 1000d;
      if (RegionInfo.CurrentRegion.IsMetric == false)
      {
        minWidth /= 25.4;
      }
      return minWidth;
    }

    public double MinHeightSupported()
    {
      double minHeight = m_driverProperties.MinPrinterHeightInMicrons / 1000d;
      if (RegionInfo.CurrentRegion.IsMetric == false)
      {
        minHeight /= 25.4;
      }
      return minHeight;
    }

    public double MaxHeightSupported()
    {
      double maxHeight = m_driverProperties.MaxPrinterHeightInMicrons / 1000d;
      if (RegionInfo.CurrentRegion.IsMetric == false)
      {
        maxHeight /= 25.4;
      }
      return maxHeight;
    }
  }
}
