/*
 * View model of the printing preferences window, which ends the session by committing or
 * cancelling the print ticket. OK saves the features state, validates the ticket asynchronously,
 * then commits the validated ticket asynchronously. Only when the commit completes does it
 * complete the desktop context, ask the view to close and release the constraint notifiers. Cancel
 * cancels the context and closes straight away. The service and WinForms handler view models are
 * built on first access.
 */
using System;
using System.Threading;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.UI.Desktop.Configuration;
using IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility;

using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    public class MainPreferencesViewModel 
        : BaseMainPreferencesViewModel
    {
        private readonly IPrintHelper m_printHelper;
        /// <summary>
        /// Nonzero while an OK sequence runs, from the click until the commit callback; further OK
        /// clicks in that span are ignored.
        /// </summary>
        private int m_isUnloading;
        private IDelegateCommand m_cancelCommand;
        private IDelegateCommand m_okCommand;
        private IServiceViewModel m_serviceViewModel;
        private IWinFormsHandlerViewModel m_winFormsHandler;

        public MainPreferencesViewModel
            (IPrintHelper printHelper, IConstraintChainManager constraintChainManager, IDriverState driverState, IDriverProperties driverProperties)
            : base(printHelper, constraintChainManager, driverState, driverProperties)
        {
            // The base constructor has already received printHelper when this check runs.
            if (printHelper == null)
            {
                ServiceLocator.GetService<IXVEVO.BRIBERIX.V4.Common.Services.Exceptions.IExceptionService>().TraceAndThrow(
                    new ArgumentNullException("printHelper"));
                return;
            }

            m_printHelper = printHelper;
        }

        public event EventHandler RequestClose;

        public IServiceViewModel Service
        {
            get
            {
                if (m_serviceViewModel == null)
                {
                    // The DesignjetUtility constructor reads the registry, so the first read of
                    // Service performs those reads; the same instance is returned afterwards.
                    IDesignjetUtility designjetUtility = new DesignjetUtility(m_printHelper, new RegistryHelper(), new ProcessHelper());
                    m_serviceViewModel = new ServiceViewModel(m_printHelper, designjetUtility);
                }
                return m_serviceViewModel;
            }
        }

        public string PrintingPreferencesWindowTitle
        {
            get
            {
                // The localized string is a format string with the queue name as its argument,
                // formatted with the invariant culture.
                return
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        ServiceLocator.GetService<IXVEVO.BRIBERIX.V4.Common.Services.Localization.ILocalizationService>().LocalizeString("STR_PREFERENCES_TITLE"),
                        m_printHelper.QueueName);
            }
        }

        public IWinFormsHandlerViewModel WinFormsHandler
        {
            get
            {
                // Created once from the base class's custom page sizes view model and paper sizes
                // list.
                if (m_winFormsHandler == null)
                    return m_winFormsHandler ?? (
                        m_winFormsHandler = new WinFormsHandlerViewModel(
                            base.CustomPageSizesViewModel,
                            m_printHelper,
                            base.PaperSizes));
                return m_winFormsHandler;
            }
        }

        public IDelegateCommand OkCommand
        {
            get
            {
                return
                    m_okCommand ?? (m_okCommand = new DelegateCommand(ExecuteOkCommand));
            }
        }

        public IDelegateCommand CancelCommand
        {
            get
            {
                return m_cancelCommand ?? (m_cancelCommand = new DelegateCommand(ExecuteCancelCommand));
            }
        }

        private void ExecuteOkCommand(object param)
        {
            if (m_isUnloading == 0)
            {
                Interlocked.Increment(ref m_isUnloading);

                SaveFeaturesState();
                IPrintSchemaAsyncOperation validateOp = m_printHelper.ValidatePrintTicketAsync();
                // Attaching the handler before Start ensures the completion is observed even if
                // the operation finishes immediately.
                validateOp.Completed += ValidateAsyncOperationOnCompleted;
                validateOp.Start();
            }
        }

        private void ValidateAsyncOperationOnCompleted(
            object sender, PrintSchemaAsyncOperationEventArgs printSchemaAsyncOperationEventArgs)
        {
            // Commits the ticket that validation returned in the event arguments.
            IPrintSchemaAsyncOperation commitOp = m_printHelper.CommitPrintTicketAsync(printSchemaAsyncOperationEventArgs.Ticket);
            commitOp.Completed += CommitAsyncOperationOnCompleted;
            commitOp.Start();
        }

        private void CommitAsyncOperationOnCompleted(
            object sender, PrintSchemaAsyncOperationEventArgs printSchemaAsyncOperationEventArgs)
        {

            var desktopContext = m_printHelper.Context as IDesktopContext;
            if (desktopContext != null)
            {
                desktopContext.SaveContext();
            }
            // Raised only after the context is saved, so the view closes once the request has been
            // completed.
            RequestClose(this, EventArgs.Empty);

            UninitializeConstraintNotifiers();

            ServiceLocator.GetService<ILogger>().WriteInfo("Print ticket committed");
            // Clearing the guard here re-enables OK; until the commit callback runs, OK stays
            // ignored.
            Interlocked.Decrement(ref m_isUnloading);
        }

        private void ExecuteCancelCommand(object param)
        {
            var context = m_printHelper.Context as IDesktopContext;
            if (context != null)
            {
                // Error code 1 and this text are passed to the request's Cancel.
                context.CancelContext(1, "User canceled the operation");
            }
            RequestClose(this, EventArgs.Empty);

            UninitializeConstraintNotifiers();

            ServiceLocator.GetService<ILogger>().WriteInfo("User canceled print preferences dialog");
        }
    }
}
