using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    /// <summary>
    /// Exposes a single command through which the view forwards WinForms window behavior to the
    /// view model.
    /// </summary>
    public interface IWinFormsHandlerViewModel
    {
        /// <summary>
        /// Method to manage Winforms behavior
        /// </summary>
        IDelegateCommand WinFormsHandlerCommand { get; }
    }
}
