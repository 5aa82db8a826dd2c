/*
 * Maps the OutputAlignment values Left, Center and Right one-to-one onto WPF HorizontalAlignment.
 * A value that is not an OutputAlignment, null included, makes Convert return Binding.DoNothing.
 * The conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Converters
{
    public class OutputAlignmentToHorizontalAlignment : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            HorizontalAlignment alignment = HorizontalAlignment.Left;

            if(value is OutputAlignment)
            {
                switch((OutputAlignment)value)
                {
                    case OutputAlignment.Left:
                        alignment = HorizontalAlignment.Left;
                        break;
                    case OutputAlignment.Center:
                        alignment = HorizontalAlignment.Center;
                        break;
                    case OutputAlignment.Right:
                        alignment = HorizontalAlignment.Right;
                        break;
                    // An OutputAlignment value outside the three handled cases falls through here
                    // and keeps the initial Left.
                    default:
                        break;
                }
            }
            else
            {
                // Binding.DoNothing leaves the target property at its current value instead of
                // resetting it.
                return Binding.DoNothing;
            }

            return alignment;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
