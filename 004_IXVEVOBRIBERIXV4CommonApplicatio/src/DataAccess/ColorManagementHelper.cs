namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// PageColorManagement together with its RGB and CMYK lists. Printer-managed colours is the
    /// PageColorManagement option "Driver", application-managed colours the option "None".
    /// </summary>
    public class ColorManagementHelper : IColorManagementHelper
    {
        private const string PrinterManagedOptionName = "Driver";
        private const string ApplicationManagedOptionName = "None";

        private readonly IFeatureListHelper m_colorManagementHelper;
        private readonly IFeatureListHelper m_rgbHelper;
        private readonly IFeatureListHelper m_cmykHelper;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="colorManagementHelper">Helper of PageColorManagement</param>
        /// <param name="rgbHelper">Helper of PageRGBColorManagement</param>
        /// <param name="cmykHelper">Helper of PageCMYKColorManagement</param>
        public ColorManagementHelper(IFeatureListHelper colorManagementHelper, IFeatureListHelper rgbHelper, IFeatureListHelper cmykHelper)
        {
            m_colorManagementHelper = colorManagementHelper;
            m_rgbHelper = rgbHelper;
            m_cmykHelper = cmykHelper;
        }

        /// <summary>
        /// True when the ticket's PageColorManagement option is "Driver"; false when the printer
        /// lacks the feature.
        /// </summary>
        public bool IsPrinterManagedColors
        {
            get
            {
                return FeatureExists() &&
                       m_colorManagementHelper.GetOptionName(m_colorManagementHelper.SelectedOptionIndex) == PrinterManagedOptionName;
            }
        }

        public IFeatureListHelper RgbHelper
        {
            get { return m_rgbHelper; }
        }

        public IFeatureListHelper CmykHelper
        {
            get { return m_cmykHelper; }
        }

        /// <summary>
        /// Selects "Driver" or "None" in PageColorManagement, then the RGB and CMYK options at
        /// these indexes.
        /// </summary>
        public void SetFeatureOption(bool isPrinterManagedColorSelected, int rgbOptionIndex, int cmykOptionIndex)
        {
            m_colorManagementHelper.SetFeatureOption(m_colorManagementHelper.GetOptionIndexByName(
                isPrinterManagedColorSelected ? PrinterManagedOptionName : ApplicationManagedOptionName));
            m_rgbHelper.SetFeatureOption(rgbOptionIndex);
            m_cmykHelper.SetFeatureOption(cmykOptionIndex);
        }

        public bool FeatureExists()
        {
            return m_colorManagementHelper.FeatureExists();
        }
    }
}
