using System;
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Provide all function related to View navigation
    /// </summary>
    public interface IUiNavigation
    {
        /// <summary>
        /// Set an action to be executed in the UI thread
        /// </summary>
        /// <param name="dispatcherTask">Action to execute</param>
        Task SetTaskToDispatcher(Action dispatcherTask);

        /// <summary>
        /// Display a constraint modal dialog.
        /// </summary>
        /// <param name="title">Dialog title</param>
        /// <param name="content">Displayed message</param>
        /// <param name="isCancelSupported">Does the message support cancel</param>
        /// <param name="type">type of modal dialog <see cref="ConstraintDialogCategory"/></param>
        /// <param name="onDialogClosed">Action to perform when dialog is closed</param>
        void ShowConstraintModalDialog(string title, string content, bool isCancelSupported, ConstraintDialogCategory type,
            Action<Object, ButtonPressed> onDialogClosed);
    }
}
