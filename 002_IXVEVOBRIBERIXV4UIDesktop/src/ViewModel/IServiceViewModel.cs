using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    /// <summary>
    /// Bound by the service panel of the preferences dialog.
    /// </summary>
    public interface IServiceViewModel
    {
        /// <summary>
        /// Get Designjet Utility installed status
        /// </summary>
        bool DesignjetUtilityInstalled { get; }

        /// <summary>
        /// Get Manage Queue availability status
        /// </summary>
        bool ManageQueueVisibility { get; }

        /// <summary>
        /// Get Color center availability status
        /// </summary>
        bool ColorCenterVisibility { get; }

        /// <summary>
        /// Method to open a download link.
        /// </summary>
        IDelegateCommand DownloadLinkCommand { get; }

        /// <summary>
        /// Method to open a link to IXVEVO Designjet Support site.
        /// </summary>
        IDelegateCommand SupportLinkCommand { get; }

        /// <summary>
        /// Method to call Printer status in Designjet Utility.
        /// </summary>
        IDelegateCommand PrinterStatusCommand { get; }

        /// <summary>
        /// Method to call Troubleshoot in Designjet Utility.
        /// </summary>
        IDelegateCommand TroubleshootCommand { get; }

        /// <summary>
        /// Method to call Manage Queue in Designjet Utility.
        /// </summary>
        IDelegateCommand ManageQueueCommand { get; }

        /// <summary>
        /// Method to call the jobsConfiguration.xml from IXVEVO ColorCenter.
        /// </summary>
        IDelegateCommand ColorCenterCommand { get; }
    }
}
