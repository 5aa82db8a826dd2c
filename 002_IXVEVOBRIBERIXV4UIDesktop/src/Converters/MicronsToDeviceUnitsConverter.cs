/*
 * Scales micron distances into WPF device units for the concept preview. The constructor reads two
 * double resources for the preview width and the end-roll part width. Convert then maps the range
 * from zero to MaxRollWidthInMicrons onto the width that remains after the end-roll part is
 * removed. TransformMatrixToMediaMatrixConverter looks this converter up by resource key to scale
 * its offsets.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Data;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Converters
{
    public class MicronsToDeviceUnitsConverter : IValueConverter
    {
        private readonly double m_conceptPreviewWidth = 214;
        private readonly double m_endRollPartWidth = 15;
        public MicronsToDeviceUnitsConverter()
        {
            // Under the designer the application resources may be unavailable, so the field
            // defaults of 214 and 15 are kept.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            object previewWidthObject = Application.Current.FindResource("DesktopUiConceptPreviewWidth");
            object endRollPartWidth = Application.Current.FindResource("DesktopUiConceptPreviewEndRollpartWidth");
            if (previewWidthObject != null && endRollPartWidth != null)
            {
                // Each resource must be a boxed double, or the cast throws InvalidCastException.
                m_conceptPreviewWidth = (double)previewWidthObject;
                m_endRollPartWidth = (double)endRollPartWidth;
            }
            else
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new InvalidDataException(), "Need to define DesktopUiConceptPreviewWidth and DesktopUiConceptPreviewEndRollpartWidth");
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With the defaults, 199 units are usable: a value equal to MaxRollWidthInMicrons maps
            // to 199, and half of it maps to 99.5. The input must be a boxed double.
            return (double)value * (m_conceptPreviewWidth - m_endRollPartWidth) / ConceptPreviewViewModel.MaxRollWidthInMicrons;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
