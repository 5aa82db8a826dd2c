/*
 * Gives view models access to the UI thread and to the modal constraint dialog. Init must be
 * called with the application dispatcher before SetTaskToDispatcher, which otherwise dereferences
 * a null field.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.UI.Desktop.Views;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.UiHelper
{
    public class UiNavigation : IUiNavigation
    {
        private Dispatcher m_applicationDispatcher;

        public void Init(Dispatcher applicationDispatcher)
        {
            m_applicationDispatcher = applicationDispatcher;
        }

        public Task SetTaskToDispatcher(Action dispatcherTask)
        {
            // Queues the action on the dispatcher at Normal priority; the returned Task completes
            // once the action has run on the UI thread.
            return m_applicationDispatcher.InvokeAsync(dispatcherTask, DispatcherPriority.Normal).Task;
        }

        public void ShowConstraintModalDialog(string title, string content, bool isCancelSupported, ConstraintDialogCategory type, Action<object, ButtonPressed> onDialogClosed)
        {
            MessageBoxResult result = ConstraintDialog.ShowMessageBox(title, content, isCancelSupported, type);

            if (onDialogClosed != null)
            {
                // Only OK maps to ButtonTypeOk; Cancel, closing the dialog or any other result is
                // reported as ButtonTypeCancel.
                onDialogClosed(this, (result == MessageBoxResult.OK) ? ButtonPressed.ButtonTypeOk : ButtonPressed.ButtonTypeCancel);
            }
        }
    }
}
