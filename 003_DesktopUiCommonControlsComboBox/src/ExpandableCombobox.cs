/*
 * Extends a ComboBox so its popup can grow: clicking the template's more button runs
 * ExpandListCommand, turns on padding in an ExpandableComboboxItemTemplateSelector, moves the
 * popup by the control's height and hides the button. The popup's vertical offset is set each time
 * it opens, and its direction depends on where the inner grid sits relative to the popup. Closing
 * the drop-down runs ContractListCommand and restores the standard offset, the padding flag and
 * the button, so the next opening starts collapsed. OnApplyTemplate must run first, since it
 * resolves the template parts and reads the standard offset.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DesktopUiCommon.Selectors;

namespace DesktopUiCommon.Controls.ComboBox
{
    /// <summary>
    /// A ComboBox whose popup expands an additional amount of space when the user clicks the more button,
    /// restoring its previous size once the popup is closed.
    /// </summary>
	[TemplatePart(Name = MoreButtonPart, Type = typeof(Button))]
    [TemplatePart(Name = InnerGridPart, Type = typeof(Grid))]
    [TemplatePart(Name = PopupPart, Type = typeof(Popup))]
    public class ExpandableCombobox : System.Windows.Controls.ComboBox
	{
#region Public Dependency Properties


        /// <summary>
        /// Bound command that the more button runs, after checking CanExecute, before the popup is
        /// moved.
        /// </summary>
        public static readonly DependencyProperty ExpandListCommandProperty =
            DependencyProperty.Register("ExpandListCommand", typeof(ICommand),
            typeof(ExpandableCombobox), new PropertyMetadata(null));

        /// <summary>
        /// Command run each time the drop-down closes, checked with CanExecute first.
        /// </summary>
        public static readonly DependencyProperty ContractListCommandProperty =
            DependencyProperty.Register("ContractListCommand", typeof(ICommand),
            typeof(ExpandableCombobox), new PropertyMetadata(null));

        /// <summary>
        /// Text assigned as the more button's content; it is copied once in OnApplyTemplate, so
        /// later changes do not reach the button.
        /// </summary>
        public static readonly DependencyProperty MoreLocalizedStringProperty = 
            DependencyProperty.Register("MoreLocalizedString", typeof(string), 
            typeof(ExpandableCombobox), new PropertyMetadata(null));

#endregion Public Dependency Properties

#region Public Properties

        public ICommand ExpandListCommand
		{
			get { return (ICommand)GetValue(ExpandListCommandProperty); }
			set { SetValue(ExpandListCommandProperty, value); }
		}

        public ICommand ContractListCommand
		{
			get { return (ICommand)GetValue(ContractListCommandProperty); }
			set { SetValue(ContractListCommandProperty, value); }
		}

        public string MoreLocalizedString
        {
            get { return (string)GetValue(MoreLocalizedStringProperty); }
            set { SetValue(MoreLocalizedStringProperty, value); }
        }

#endregion Public Properties

#region  Private Variables

        private const string MoreButtonPart = "PART_MoreButton";
        private const string InnerGridPart = "PART_InnerGrid";
        private const string PopupPart = "PART_Popup";
      
        private Button m_moreButton;
        private Grid m_innerGrid; 

        private Popup m_popUp;
        /// <summary>
        /// Distance the popup is moved. It holds the standard resource value while collapsed and
        /// the control's ActualHeight after the more button is clicked, and it is reset on close.
        /// </summary>
        private double m_offset;

        private double m_standardVerticalOffset;
        private  ExpandableComboboxItemTemplateSelector m_itemTemplateSelector;

        #endregion  Private Variables

        public override  void OnApplyTemplate()
		{
            base.OnApplyTemplate();

            // In the designer no part is wired and no resource is looked up, so the handlers below
            // never run there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            m_innerGrid = (Grid)GetTemplateChild(InnerGridPart);

            m_popUp = (Popup)GetTemplateChild(PopupPart);

            if (m_popUp != null)
            {
                m_popUp.Opened += PopUpOnOpened;
            }

            m_moreButton = (Button)GetTemplateChild(MoreButtonPart);

            if (m_moreButton != null)
            {
                m_moreButton.Content = MoreLocalizedString;
                m_moreButton.Click += MoreButtonOnClick;
            }

            // Removed first, so a re-applied template leaves a single subscription.
            DropDownClosed -= OnDropDownClosed;
            DropDownClosed += OnDropDownClosed;

            m_itemTemplateSelector = ItemTemplateSelector as ExpandableComboboxItemTemplateSelector;

            // FindResource throws when the key is not found, and the cast needs the resource to be
            // a double. The value also seeds m_offset, so the first opening uses it.
            m_standardVerticalOffset = (double) FindResource("DesktopUiComboBoxPopUpPositiveOffset");
            m_offset = m_standardVerticalOffset;
        }

        private void PopUpOnOpened(object sender, EventArgs eventArgs)
        {
            UpdateVerticalOffset();
        }

        private void UpdateVerticalOffset()
        {
            if (m_innerGrid != null && m_popUp != null)
            {
                // Maps the grid's top-left corner into popup coordinates. A negative Y means the
                // grid starts above the popup's origin, so the popup is pushed down by a positive
                // offset; otherwise it is pushed up. With m_offset 30, the offset becomes 30 or
                // -30.
                var position = m_innerGrid.TranslatePoint(new Point(0, 0), m_popUp);

                if (position.Y < 0)
                {
                    m_popUp.VerticalOffset = m_offset;
                }
                else
                {
                    m_popUp.VerticalOffset = -m_offset;
                }
            }
        }

        private void OnDropDownClosed(object sender, EventArgs eventArgs)
        {
            if (ContractListCommand.CanExecute(null))
            {
                ContractListCommand.Execute(null);
            }
            // Restoring the standard offset makes the next PopUpOnOpened place the popup as if it
            // had never been expanded.
            m_offset = m_standardVerticalOffset;
            if (m_itemTemplateSelector != null)
            {
                m_itemTemplateSelector.IsPaddingNeeded = false;
            }
            if (m_moreButton != null)
            {
                m_moreButton.Visibility = Visibility.Visible;
            }
        }

        private void MoreButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ExpandListCommand.CanExecute(null))
            {
                ExpandListCommand.Execute(null);
            }

            if (m_itemTemplateSelector != null)
            {
                m_itemTemplateSelector.IsPaddingNeeded = true;
            }

            // The expanded offset equals the control's own height, for example 28 for a box 28
            // high. UpdateVerticalOffset applies it now because the popup is already open.
            m_offset = ActualHeight;
            UpdateVerticalOffset();
            m_moreButton.Visibility = Visibility.Collapsed;
        }
    }
}
