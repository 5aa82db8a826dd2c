/*
 * Pairs a printer-managed-colors flag with separate RGB and CMYK option helpers, which one
 * SetFeatureOption call sets together.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IColorManagementHelper
    {
        bool IsPrinterManagedColors { get; }
        IFeatureListHelper RgbHelper { get; }
        IFeatureListHelper CmykHelper { get; }
        void SetFeatureOption(bool isPrinterManagedColorSelected, int rgbOptionIndex,
            int cmykOptionIndex);
        bool FeatureExists();
    }
}
