/*
 * Keeps a WPF text box numeric. OnPreviewTextInput rejects typed text containing anything other
 * than digits and the current culture's decimal separator. When keyboard focus leaves, the box's
 * own text goes through FormatText, which clamps a parsed value into the Minimum–Maximum range.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DesktopUiWPF.Controls
{
    /// <summary>
    /// A TextBox that takes numbers only: digits and the current culture's decimal separator.
    /// Without limits set it accepts any number.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// The default limits of double.MinValue and double.MaxValue mean FormatText changes
        /// nothing until a limit is set.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(NumericTextBox), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(NumericTextBox), new PropertyMetadata(double.MaxValue));

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Brings the box's text back within its current limits; text that is no number is left
        /// as it is.
        /// </summary>
        public void FormatText(NumericTextBox box)
        {
            double value;
            // The parse uses the current culture, matching the separator allowed while typing. For
            // example, with Maximum 100, the text "250" becomes "100".
            if (double.TryParse(box.Text, out value))
            {
                if (value > box.Maximum)
                {
                    box.Text = box.Maximum.ToString(CultureInfo.CurrentCulture);
                }
                else if (value < box.Minimum)
                {
                    box.Text = box.Minimum.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            foreach (char character in e.Text)
            {
                // A single disallowed character marks the whole input handled, so "1a" is rejected
                // entirely.
                if (!char.IsDigit(character) && separator.IndexOf(character) < 0)
                {
                    e.Handled = true;
                }
            }

            base.OnPreviewTextInput(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Clamping runs before the base handler, so the text is corrected before focus
            // handling continues.
            FormatText(this);
            base.OnLostKeyboardFocus(e);
        }
    }
}
