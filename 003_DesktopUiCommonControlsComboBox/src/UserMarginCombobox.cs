using System;
using System.Windows;
using System.Windows.Input;

namespace DesktopUiCommon.Controls.ComboBox
{
    /// <summary>
    /// The user-margin combo: each time its drop-down opens it runs ChangeListCommand, which
    /// shows the standard or the restricted margin list for the current layout.
    /// </summary>
    public class UserMarginCombobox : System.Windows.Controls.ComboBox
    {
        public static readonly DependencyProperty ChangeListCommandProperty =
            DependencyProperty.Register("ChangeListCommand", typeof(ICommand),
            typeof(UserMarginCombobox), new PropertyMetadata(null));

        public ICommand ChangeListCommand
        {
            get { return (ICommand)GetValue(ChangeListCommandProperty); }
            set { SetValue(ChangeListCommandProperty, value); }
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            if (ChangeListCommand != null && ChangeListCommand.CanExecute(null))
            {
                ChangeListCommand.Execute(null);
            }

            base.OnDropDownOpened(e);
        }
    }
}
