/*
 * Color management feature with separate RGB and CMYK option lists and application-managed or
 * printer-managed flags.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IColorManagementViewModel : IFeatureViewModel
    {
        IFeatureListViewModel RgbColorManagement { get; }

        bool IsApplicationManagedColors { get; set; }

        bool IsPrinterManagedColors { get; set; }

        bool HasMultipleOptions { get; }

        string StringToShow { get; }

        IFeatureListViewModel CmykColorManagement { get; }

        /// <summary>
        /// Typed as object rather than bool, so code that reads it must cast it or bind it.
        /// </summary>
        object IsColorManagementPresent { get; }
    }
}
