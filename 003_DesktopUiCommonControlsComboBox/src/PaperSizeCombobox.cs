/*
 * Adds custom paper-size entry to the expandable combo box: two numeric text boxes for height and
 * width and a custom button, all taken from the template. Each text change parses its box, stores
 * the number in CustomHeightText or CustomWidthText, and enables the button once both boxes hold a
 * number. Whenever the entered shape changes between height at least width and height below width,
 * the limits of the two boxes are swapped, tracked by m_isSwapped. Each box then checks against
 * the limits of the side it now stands for. Clicking the custom button runs CustomSizeCommand,
 * closes the drop-down and clears both boxes, which also restores the unswapped limits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DesktopUiCommon.Selectors;
using DesktopUiWPF.Controls;

namespace DesktopUiCommon.Controls.ComboBox
{
    public class PaperSizeCombobox : ExpandableCombobox
    {

        #region Public Dependency Properties

        /// <summary>
        /// Lower limit for the value entered as height while the limits are unswapped. SwapLimits
        /// moves it to the width box when height drops below width.
        /// </summary>
        public static readonly DependencyProperty MinimumHeightProperty =
            DependencyProperty.Register("MinimumHeight", typeof(double),
            typeof(PaperSizeCombobox),new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty MinimumWidthProperty =
            DependencyProperty.Register("MinimumWidth", typeof(double),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Defaults to 999, as does MaximumWidth. SwapLimits copies these values onto the text
        /// boxes' Maximum and Minimum instead of binding them, so a change takes effect at the next
        /// swap.
        /// </summary>
        public static readonly DependencyProperty MaximumHeightProperty =
            DependencyProperty.Register("MaximumHeight", typeof(double),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(999.0));

        public static readonly DependencyProperty MaximumWidthProperty =
            DependencyProperty.Register("MaximumWidth", typeof(double),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(999.0));

        public static readonly DependencyProperty CustomSizeCommandProperty = 
            DependencyProperty.Register("CustomSizeCommand", typeof(ICommand),
            typeof(PaperSizeCombobox), new PropertyMetadata(null));

        /// <summary>
        /// Holds the last parsed height. When the box is emptied it keeps its old value, and
        /// IsButtonEnabled turns false instead.
        /// </summary>
        public static readonly DependencyProperty CustomHeightProperty =
            DependencyProperty.Register("CustomHeightText", typeof(double), 
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty CustomWidthProperty =
            DependencyProperty.Register("CustomWidthText", typeof(double),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty UnitsProperty =
            DependencyProperty.Register("Units", typeof(string),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata("mm"));

        public static readonly DependencyProperty CustomLocalizedStringProperty = 
            DependencyProperty.Register("CustomLocalizedString", typeof(string), 
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata("Custom"));

        /// <summary>
        /// True only after a text change finds both boxes non-empty and the changed one a valid
        /// number. An empty or unparsable box, or ResetCustomTextBoxes, sets it false.
        /// </summary>
        public static readonly DependencyProperty IsButtonEnabledProperty = 
            DependencyProperty.Register("IsButtonEnabled", typeof(bool),
            typeof(PaperSizeCombobox), new FrameworkPropertyMetadata(false));
 
        #endregion Public Dependency Properties

        #region Public Properties

        public ICommand CustomSizeCommand
		{
			get { return (ICommand)GetValue(CustomSizeCommandProperty); }
			set { SetValue(CustomSizeCommandProperty, value); }
		}

        public double MinimumHeight
        {
            get { return (double)GetValue(MinimumHeightProperty); }
            set { SetValue(MinimumHeightProperty, value); }
        }

        public double MinimumWidth
        {
            get { return (double)GetValue(MinimumWidthProperty); }
            set { SetValue(MinimumWidthProperty, value); }
        }

        public double MaximumHeight
        {
            get { return (double)GetValue(MaximumHeightProperty); }
            set { SetValue(MaximumHeightProperty, value); }
        }

        public double MaximumWidth
        {
            get { return (double)GetValue(MaximumWidthProperty); }
            set { SetValue(MaximumWidthProperty, value); }
        }

        public double CustomHeightText
        {
            get { return (double)GetValue(CustomHeightProperty); }
            set { SetValue(CustomHeightProperty, value); }
        }

        public double CustomWidthText
        {
            get { return (double)GetValue(CustomWidthProperty); }
            set { SetValue(CustomWidthProperty, value); }
        }

        public string Units
        {
            get { return (string)GetValue(UnitsProperty); }
            set { SetValue(UnitsProperty, value); }
        }

        public string CustomLocalizedString
        {
            get { return (string)GetValue(CustomLocalizedStringProperty); }
            set { SetValue(CustomLocalizedStringProperty, value); }
        }

        public bool IsButtonEnabled
		{
			get { return (bool)GetValue(IsButtonEnabledProperty); }
			set { SetValue(IsButtonEnabledProperty, value); }
		}

      

        #endregion Public Properties

        #region Private Variables

        private const double MinimumDefaultValue = 0;
        private const double MaximumDefaultValue = 999;

        private const string PartHeightTextBox = "PART_HeightTextBox";
        private const string PartWidthTextBox = "PART_WidthTextBox";
        private const string PartCustomButton = "PART_CustomButton";
        private const string PopupPart = "PART_Popup";

        private NumericTextBox m_heightTextBox;
        private NumericTextBox m_widthTextBox;
        private Button m_customButtton;
        /// <summary>
        /// False while each box has its own side's limits. True after SwapLimits has given the
        /// height box the width limits and the width box the height limits.
        /// </summary>
        private bool m_isSwapped;

        private ExpandableComboboxItemTemplateSelector m_itemTemplateSelector;
        #endregion Private Variables

        public override  void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The direct casts and the subscriptions below require the template to supply both
            // text boxes as NumericTextBox.
            m_heightTextBox = (NumericTextBox)GetTemplateChild(PartHeightTextBox);
            m_widthTextBox = (NumericTextBox)GetTemplateChild(PartWidthTextBox);
            m_customButtton = (Button)GetTemplateChild(PartCustomButton);

            m_heightTextBox.TextChanged += HeightBoxChanged;
            m_widthTextBox.TextChanged += WidthBoxChanged;

            m_itemTemplateSelector = ItemTemplateSelector as ExpandableComboboxItemTemplateSelector;

            if(m_customButtton != null)       
            { 
                m_customButtton.Click += CustomButtonOnClick;
            }
         }

        private void CustomButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (CustomSizeCommand.CanExecute(null))
            {
                CustomSizeCommand.Execute(null);
            }

            // After the command runs, focus moves upward from whatever element has it. The padding
            // flag is then cleared, the drop-down closed and the boxes emptied.
            var request = new TraversalRequest(FocusNavigationDirection.Up);
            var uiElement = Keyboard.FocusedElement as UIElement;

            if (uiElement != null)
            {
                uiElement.MoveFocus(request);
            }

            if (m_itemTemplateSelector != null)
            {
                m_itemTemplateSelector.IsPaddingNeeded = false;
            }

            // Closing the drop-down raises DropDownClosed, which is handled in the base class to
            // restore the offset, the padding flag and the more button.
            IsDropDownOpen = false;

            ResetCustomTextBoxes();
        }
      
      
        private void HeightBoxChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            double heightValue;
            // Empty or unparsable text disables the button and leaves CustomHeightText and the
            // limits unchanged. double.TryParse reads the text with the current culture.
            if (double.TryParse(m_heightTextBox.Text,out heightValue) && m_heightTextBox.Text.Length > 0)
            {
                CustomHeightText = heightValue;

                // With both boxes filled, the limits follow the shape. Height 100 against width
                // 210 while unswapped swaps them, and a later height 300 against width 210 swaps
                // them back. Equal values change nothing. FormatText is then called on the width
                // box, whose limits just changed.
                if (m_widthTextBox.Text.Length > 0)
                {
                    if (CustomHeightText < CustomWidthText && !m_isSwapped)
                    {
                        m_isSwapped = SwapLimits(m_isSwapped);
                        m_widthTextBox.FormatText(m_widthTextBox);
                    }
                    else if (CustomHeightText > CustomWidthText && m_isSwapped)
                    {
                        m_isSwapped = SwapLimits(m_isSwapped);
                        m_widthTextBox.FormatText(m_widthTextBox);
                    }

                    IsButtonEnabled = true;
                    return;
                }

                // With the width still empty, a height above the portrait maximum flips to
                // landscape limits once; for example, 300 with MaximumHeight 297 swaps so the
                // height takes MaximumWidth.
                if (CustomHeightText > MaximumHeight && !m_isSwapped)
                {
                    m_isSwapped = SwapLimits(m_isSwapped);
                    m_widthTextBox.FormatText(m_widthTextBox);
                }
            }
            else
            {
                IsButtonEnabled = false;
            }
        }

        private void WidthBoxChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            double widthValue;
            // Mirrors HeightBoxChanged with the roles reversed: a parsed width updates
            // CustomWidthText, and the same height-versus-width test runs, so either box can
            // trigger a swap.
            if (double.TryParse(m_widthTextBox.Text, out widthValue) && m_widthTextBox.Text.Length > 0)
            {
                CustomWidthText = widthValue;

                if (m_heightTextBox.Text.Length > 0)
                {
                    // For example, with height 297 already entered and width 420 typed while
                    // unswapped, 297 < 420 swaps the limits and FormatText runs on the height box.
                    if (CustomHeightText < CustomWidthText && !m_isSwapped)
                    {
                        m_isSwapped = SwapLimits(m_isSwapped);
                        m_heightTextBox.FormatText(m_heightTextBox);
                    }
                    else if (CustomHeightText > CustomWidthText && m_isSwapped)
                    {
                        m_isSwapped = SwapLimits(m_isSwapped);
                        m_heightTextBox.FormatText(m_heightTextBox);
                    }

                    IsButtonEnabled = true;
                    return;
                }

                // With the height still empty, a width above MaximumWidth flips to landscape limits
                // once, the width counterpart of the height check.
                if (CustomWidthText > MaximumWidth && !m_isSwapped)
                {
                    m_isSwapped = SwapLimits(m_isSwapped);
                    m_heightTextBox.FormatText(m_heightTextBox);
                }
            }
            else
            {
                IsButtonEnabled = false;
            }
        }

        private void ResetCustomTextBoxes()
        {
            m_widthTextBox.Text = string.Empty;
            m_heightTextBox.Text = string.Empty;
            IsButtonEnabled = false;

            // The empty boxes start the next entry from the portrait limits.
            if (m_isSwapped)
            {
                m_isSwapped = SwapLimits(m_isSwapped);
            }
        }

        /// <summary>
        /// Takes the current swap state and returns its opposite, which each caller stores back
        /// into m_isSwapped, so two calls restore the original limits. With MaximumHeight 297 and
        /// MaximumWidth 210, a first call gives the height box a maximum of 210 and the width box
        /// 297.
        /// </summary>
        private bool SwapLimits(bool isSwapped)
        {
            if (!isSwapped)
            {
                m_heightTextBox.Maximum = MaximumWidth;
                m_heightTextBox.Minimum = MinimumWidth;
                m_widthTextBox.Maximum = MaximumHeight;
                m_widthTextBox.Minimum = MinimumHeight;
            }
            else
            {
                m_heightTextBox.Maximum = MaximumHeight;
                m_heightTextBox.Minimum = MinimumHeight;
                m_widthTextBox.Maximum = MaximumWidth;
                m_widthTextBox.Minimum = MinimumWidth;
            }

            return !isSwapped;
        }
    }
}
