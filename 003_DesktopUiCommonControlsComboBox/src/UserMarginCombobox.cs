using System.Windows;
using System.Windows.Input;

namespace DesktopUiCommon.Controls.ComboBox
{
    /// <summary>
    /// The user-margin combo: when the margins layout switches between standard and restricted
    /// margins (IsStandardMargins), it runs ChangeListCommand, which shows the matching list.
    /// </summary>
    public class UserMarginCombobox : System.Windows.Controls.ComboBox
    {
        public static readonly DependencyProperty ChangeListCommandProperty =
            DependencyProperty.Register("ChangeListCommand", typeof(ICommand),
            typeof(UserMarginCombobox), new PropertyMetadata(null));

        public static readonly DependencyProperty IsStandardMarginsProperty =
            DependencyProperty.Register("IsStandardMargins", typeof(bool),
            typeof(UserMarginCombobox), new PropertyMetadata(false, OnIsStandardMarginsChanged));

        public ICommand ChangeListCommand
        {
            get { return (ICommand)GetValue(ChangeListCommandProperty); }
            set { SetValue(ChangeListCommandProperty, value); }
        }

        public bool IsStandardMargins
        {
            get { return (bool)GetValue(IsStandardMarginsProperty); }
            set { SetValue(IsStandardMarginsProperty, value); }
        }

        private static void OnIsStandardMarginsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The first binding of the value, before the control is loaded, keeps the saved margin.
            var combobox = (UserMarginCombobox)sender;
            var command = combobox.ChangeListCommand;
            if (combobox.IsLoaded && command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
