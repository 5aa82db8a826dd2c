/*
 * Builds a WPF Matrix from a TransformMatrix. The scale and rotation entries are copied as they
 * are, and only the M31 and M32 translation offsets are passed through the
 * MicronsToDeviceUnitsConverter resource. This keeps shifts in the same device units as the rest
 * of the concept preview.
 */
using System;
using System.Windows;
using System.Windows.Data;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Converters
{
    /// <summary>
    /// Converts a TransformMatrix into a Media.Matrix instance.
    /// </summary>
    public class TransformMatrixToMediaMatrixConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast runs before the null check, so a value of another type throws
            // InvalidCastException, while null reaches the identity fallback.
            TransformMatrix transformMatrix = (TransformMatrix)value;
            object converterObject = Application.Current.FindResource("MicronsToDeviceUnitsConverter");
            if (transformMatrix == null || converterObject == null)
            {
                return System.Windows.Media.Matrix.Identity;
            }

            IValueConverter converter = (IValueConverter)converterObject;
            // The converter's own arguments are forwarded unchanged, and its boxed result is
            // unboxed as double.
            double m31 = (double)converter.Convert(transformMatrix.M31, targetType, parameter, culture);
            double m32 = (double)converter.Convert(transformMatrix.M32, targetType, parameter, culture);
            return new System.Windows.Media.Matrix(transformMatrix.M11, transformMatrix.M12, transformMatrix.M21, transformMatrix.M22, m31, m32);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
