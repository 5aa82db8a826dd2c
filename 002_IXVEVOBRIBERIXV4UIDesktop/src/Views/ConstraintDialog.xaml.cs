/*
 * Shows a modal constraint message box. ShowMessageBox fills a ConstraintDialogViewModel and binds
 * it to a new dialog owned by the main window. It closes the dialog when the view model requests
 * it and returns the view model's Result once ShowDialog returns.
 */
namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Views
{
    using System.Windows;
    using System.Windows.Input;
    using Common.Services.Utils;
    using UiHelper;
    using ViewModel;

    /// <summary>
    ///   Interaction logic for Constraints Dialog.xaml
    /// </summary>
    public partial class ConstraintDialog
    {
        public ConstraintDialog()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
        }

        public static MessageBoxResult ShowMessageBox(string caption, string text, bool isCancelSupported, ConstraintDialogCategory type)
        {
            var viewModel = new ConstraintDialogViewModel()
                                 {
                                     Caption = caption,
                                     Content = text,
                                     IsCancelSupported = isCancelSupported,
                                     DialogType = type
                                 };
            var window = new ConstraintDialog()
                             {
                                 DataContext = viewModel
                             };
            viewModel.RequestClose += (sender, args) => window.Close();
            window.ShowDialog();
            // Read only after ShowDialog has returned, so it holds whatever the view model set
            // before it asked to close.
            return viewModel.Result;
        }

        //overrides the base activate method
        protected override void Activate(bool activateStatus) {
            // Swaps the border brush to show whether the dialog is the active window.
            WindowBorder.BorderBrush = activateStatus ? ActiveBorderBrush : UnactiveBorderBrush;
        }

        private void WindowBorder_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press on the border starts a drag.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
