using System.Windows;
using System.Windows.Input;

namespace DesktopUiCommon.Controls.ComboBox
{
    /// <summary>
    /// The user-margin combo: when the margins layout switches between standard and restricted
    /// margins (IsStandardMargins), it runs ChangeListCommand, which shows the matching list.
    /// A switch made while the combo is unloaded (its tab not shown) runs the command when it is loaded again.
    /// </summary>
    public class UserMarginCombobox : System.Windows.Controls.ComboBox
    {
        private bool m_wasLoaded;
        private bool m_isChangePending;

        public static readonly DependencyProperty ChangeListCommandProperty =
            DependencyProperty.Register("ChangeListCommand", typeof(ICommand),
            typeof(UserMarginCombobox), new PropertyMetadata(null));

        public static readonly DependencyProperty IsStandardMarginsProperty =
            DependencyProperty.Register("IsStandardMargins", typeof(bool),
            typeof(UserMarginCombobox), new PropertyMetadata(false, OnIsStandardMarginsChanged));

        public UserMarginCombobox()
        {
            Loaded += OnLoaded;
        }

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
            if (combobox.IsLoaded)
            {
                combobox.ChangeList();
            }
            else
            {
                combobox.m_isChangePending = combobox.m_wasLoaded;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            m_wasLoaded = true;
            if (m_isChangePending)
            {
                m_isChangePending = false;
                ChangeList();
            }
        }

        private void ChangeList()
        {
            var command = ChangeListCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
