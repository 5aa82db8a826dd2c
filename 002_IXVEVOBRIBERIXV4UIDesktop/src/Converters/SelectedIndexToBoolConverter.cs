/*
 * Maps a numeric index to a boolean and back: only the value 1 becomes true, and true becomes 1
 * while anything else becomes 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Converters
{
    public class SelectedIndexToBoolConverter : IValueConverter
    {
        public object Convert(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                int intValue = -1;
                // Parsing the string form lets both the int 1 and the text "1" give true; 0, 2, -1
                // or non-numeric input give false.
                if (Int32.TryParse(value.ToString(), out intValue))
                {
                    return (intValue == 1);
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool boolValue = false;
            // False, null or text that is not a boolean all convert back to 0.
            if (value != null && Boolean.TryParse(value.ToString(), out boolValue))
            {
                return boolValue ? 1 : 0;
            }

            return 0;
        }
    }
}
