/*
 * Hosts the print-preferences window opened for a printer extension event. Initialize builds a
 * print helper over the event, a shared DriverState, driver properties and a constraint manager,
 * then binds a MainPreferencesViewModel over them as DataContext. When the view model raises
 * RequestClose, the window closes as completed. Any other close cancels the event's request, and
 * every close returns the foreground to the event's parent window.
 */
namespace IXVEVO.BRIBERIX.V4.UI.Desktop
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common.Application.ConstraintAccess;
    using Common.Application.DataAccess;
    using Common.Application.Model;
    using Common.Services;
    using Common.Services.Log;
    using Configuration;
    using UiHelper;
    using ViewModel;
    using PrinterExtensionLibrary;

    /// <summary>
    ///   Interaction logic for Preferences.xaml
    /// </summary>
    public partial class Preferences
    {
        private PrinterExtensionEventArgs m_printerExtensionEventArgs;

        /// <summary>
        /// Set only by the RequestClose handler; the Closing handler reads it to tell a completed
        /// request from any other close.
        /// </summary>
        private bool m_requestCompleted;

        public Preferences()
        {            
            InitializeComponent();
        }

        public void Initialize(PrinterExtensionEventArgs eventArgs)
        {
            m_printerExtensionEventArgs = eventArgs;

            // create specific print helper for UI services
            var printHelper = new PrintHelper(new DesktopContext(m_printerExtensionEventArgs));

            // create specific driver state
            var state = new DriverState();

            // create specific driver service
            var driverService = new DriverProperties(printHelper);

            // create and init constraints            
            var constraintManager = new ConstraintChainManager(state);

            // create specific View Model
            var viewModel = new MainPreferencesViewModel(printHelper, constraintManager, state, driverService);
            // Declared before it is assigned so the lambda can unsubscribe itself and fire only
            // once. Close is deferred through the dispatcher so the window does not close from
            // inside the view model's event.
            EventHandler requestCloseHandler = null;
            requestCloseHandler = (e, args) =>
            {
                this.m_requestCompleted = true; 
                viewModel.RequestClose -= requestCloseHandler;
                Dispatcher.BeginInvoke(new Action(Close));
            };
            viewModel.RequestClose += requestCloseHandler;

            DataContext = viewModel;
        }

        protected override void Activate(bool activateStatus)
        {
            WindowBorder.BorderBrush = activateStatus ? ActiveBorderBrush : UnactiveBorderBrush;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "It is indeed called when window closed")]        
        private void PrintPreferenceWindow_Closing(object sender, CancelEventArgs cancelEventArgs)
        {
            if (!this.m_requestCompleted)
            {
                // Reached when the window closes without the view model's request, for example by
                // the user. The request is cancelled with code 1.
                this.m_printerExtensionEventArgs.Request.Cancel(1, "User canceled the operation");
            }

            // Focus returns to the parent window whether or not the request was cancelled.
            NativeMethods.ManagedNativeMethods.SetForegroundWindow(m_printerExtensionEventArgs.WindowParent);            
            ServiceLocator.GetService<ILogger>().WriteInfo("Closing Print Preferences Windows");
        }

        private void TitleBar_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press on the title bar starts a drag.
            if (e.ChangedButton == MouseButton.Left)
            {
                // for dragging window
                DragMove();
            }
        }   
    }
}
