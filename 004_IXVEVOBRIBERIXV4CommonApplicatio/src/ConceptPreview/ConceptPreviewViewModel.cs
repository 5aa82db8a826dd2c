/*
 * Keeps a bindable snapshot of print settings for a page preview: page and scaled sizes in
 * microns, the transform matrix, cutter states, output color, alignment and a blueprint-paper
 * flag. The constructor checks its arguments, builds the media-selection view model, copies the
 * rotation flag from the driver properties and then reads the current option of each feature from
 * the driver state. That first read and every later feature-change event run through the same
 * Update methods, so both paths map option names the same way. Each property setter stores through
 * SetProperty under its own property name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public enum OutputColor
    {
        Color,
        Grayscale,
        /// <summary>
        /// Set from the option named "Monochrome", not from an option with this enum name.
        /// </summary>
        BlackAndWhite
    }
    public class ConceptPreviewViewModel : ViewModelBase, IConceptPreviewViewModel
    {
        /// <summary>
        /// A fixed limit in microns: 1524000 µm is 1.524 m.
        /// </summary>
        public static double MaxRollWidthInMicrons
        {
            get
            {
                return 1524000.0;
            }
        }
        /// <summary>
        /// Backs PageHeight in microns; it is filled from the size option's PageSize, not from the
        /// scaled end-page dimensions.
        /// </summary>
        private double m_pageHeigth;
        private double m_pageWidth;
        
        /// <summary>
        /// Specifies if the paper dimensions (PageHeight and PageWidth) are rotated
        /// </summary>
        public bool IsConceptPreviewRotated
        {
            get;
            private set;
        }

        /// <summary>
        /// The latest print-size option, replaced on every MatrixAndPrintSizeInformation change and
        /// read by SetPrintSizeInformation, which recomputes all five size-related properties from
        /// it.
        /// </summary>
        private IMatrixAndPrintSizeInformationOption m_matrixAndPrintSizeInformationOption;
        private bool m_isCutterOn;
        private bool m_isVerticalCutterOn;
        private OutputColor m_printOutputColor;
        private double m_scaledPageWidth;
        private double m_scaledPageHeight;
        private bool m_bluePrintColor;
        private OutputAlignment m_printAlignment;
        /// <summary>
        /// Starts as the identity matrix (M11 = M22 = 1), but the constructor replaces it with the
        /// driver's matrix through SetPrintSizeInformation.
        /// </summary>
        private TransformMatrix m_transformMatrix = new TransformMatrix();

        /// <summary>
        /// Each null argument is passed to the exception service's TraceAndThrow, and the method
        /// returns before any state is read. The driverState argument has no such check, and
        /// GetStateSettings calls methods on it directly.
        /// </summary>
        public ConceptPreviewViewModel(IDriverState driverState, Dictionary<string, uint> autorotateOptionNameToMicrons, IDriverProperties driverProperties)
        {
            if (autorotateOptionNameToMicrons == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("autorotateOptionNameToMicrons"));
                return;
            }
            if (driverProperties == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverProperties"));
                return;
            }
            MediaSelected = new MediaSelectedViewModel(driverState);
            IsConceptPreviewRotated = driverProperties.IsConceptPreviewRotated;
            // Runs last, so the current driver options are read only after MediaSelected and the
            // rotation flag are set.
            GetStateSettings(driverState);
        }

        public OutputColor PrintOutputColor
        {
            get
            {
                return m_printOutputColor;
            }
            set
            {
                SetProperty(ref m_printOutputColor, value, "PrintOutputColor");
            }
        }

        public double PageHeight
        {
            get
            {
                return m_pageHeigth;
            }
            set
            {
                SetProperty(ref m_pageHeigth, value, "PageHeight");
            }
        }

        public double PageWidth
        {
            get
            {
                return m_pageWidth;
            }
            set
            {
                SetProperty(ref m_pageWidth, value, "PageWidth");
            }
        }

        public double ScaledPageWidth
        {
            get
            {
                return m_scaledPageWidth;
            }
            set
            {
                SetProperty(ref m_scaledPageWidth, value, "ScaledPageWidth");
            }
        }
        public double ScaledPageHeight
        {
            get
            {
                return m_scaledPageHeight;
            }
            set
            {
                SetProperty(ref m_scaledPageHeight, value, "ScaledPageHeight");
            }
        }

        public OutputAlignment PrintAlignment
        {
            get
            {
                return m_printAlignment;
            }
            set
            {
                SetProperty(ref m_printAlignment, value, "PrintAlignment");
            }
        }

        public IMediaSelectedViewModel MediaSelected
        {
            get;
            private set;
        }

        public bool IsCutterOn
        {
            get
            {
                return m_isCutterOn;
            }
            set
            {
                SetProperty(ref m_isCutterOn, value, "IsCutterOn");
            }
        }

        public bool IsVerticalCutterOn
        {
            get
            {
                return m_isVerticalCutterOn;
            }
            set
            {
                SetProperty(ref m_isVerticalCutterOn, value, "IsVerticalCutterOn");
            }
        }

        public bool BluePrintPaper
        {
            get
            {
                return m_bluePrintColor;
            }
            set
            {
                SetProperty(ref m_bluePrintColor, value, "BluePrintPaper");
            }
        }

        public TransformMatrix TransformMatrix {
            get {
                return m_transformMatrix;
            }
            set {
                SetProperty(ref m_transformMatrix, value, "TransformMatrix");
            }
        }

        /// <summary>
        /// With a null driverState nothing is subscribed. Otherwise each feature is wired to the
        /// handler that runs the same Update method used at construction, and MediaSelected is
        /// given the same state so it can subscribe too.
        /// </summary>
        public void RegisterToEvent(IDriverState driverState)
        {
            if (driverState != null)
            {
                driverState.SubscribeToFeature("MatrixAndPrintSizeInformation", OnPrintSizeInformationChanged);
                driverState.SubscribeToFeature("JobEnableAutoCutter", OnCutterChanged);
                // Both cutter features share OnCutterChanged, so IsCutterOn reflects whichever of
                // the two features raised an event last.
                driverState.SubscribeToFeature("JobEnableMultiPageCutter", OnCutterChanged);
                driverState.SubscribeToFeature("PageOutputColor", OnOutputColorChanged);
                driverState.SubscribeToFeature("PageMediaType", OnMediaTypePaperChange);
                driverState.SubscribeToFeature("JobAlignment", OnOutputAlignmentChanged);
                driverState.SubscribeToFeature("JobEnableVerticalCutter", OnVerticalCutterChanged);
                MediaSelected.RegisterToEvent(driverState);
            }
        }

        private void OnOutputColorChanged(object sender, SelectedIndexEventArgs e)
        {
            UpdateOutputColorProperty(e.Option);
        }

        private void OnCutterChanged(object sender, SelectedIndexEventArgs e)
        {
            UpdateCutterValue(e.Option);
        }

        private void OnVerticalCutterChanged(object sender, SelectedIndexEventArgs e)
        {
            UpdateVerticalCutterValue(e.Option);
        }
        
        private void OnMediaTypePaperChange(object sender, SelectedIndexEventArgs e)
        {
            UpdateBluePrintValue(e.Option);
        }

        private void OnOutputAlignmentChanged(object sender, SelectedIndexEventArgs e)
        {
            UpdateOutputAlignmentProperty(e.Option);
        }

        private void GetStateSettings(IDriverState driverState)
        {
            // The auto cutter's option is used when present; the multi-page cutter is consulted
            // only when that returns null. For example, when the auto cutter has no current option
            // but the multi-page cutter is "ON", IsCutterOn becomes true.
            var cutterOption = driverState.GetFeatureCurrentOption("JobEnableAutoCutter") ??
                                driverState.GetFeatureCurrentOption("JobEnableMultiPageCutter");
            UpdateCutterValue(cutterOption);
            var verticalCutterOption = driverState.GetFeatureCurrentOption("JobEnableVerticalCutter");
            UpdateVerticalCutterValue(verticalCutterOption);
            // A direct cast, so the feature's current option must implement
            // IMatrixAndPrintSizeInformationOption; SetPrintSizeInformation reads its members on
            // the next line.
            m_matrixAndPrintSizeInformationOption = (IMatrixAndPrintSizeInformationOption)driverState.GetFeatureCurrentOption("MatrixAndPrintSizeInformation");
            SetPrintSizeInformation();
            var mediaTypePaperOption = driverState.GetFeatureCurrentOption("PageMediaType");
            UpdateBluePrintValue(mediaTypePaperOption);
            var outputColorOption = driverState.GetFeatureCurrentOption("PageOutputColor");
            UpdateOutputColorProperty(outputColorOption);
            var outputAlignmentOption = driverState.GetFeatureCurrentOption("JobAlignment");
            UpdateOutputAlignmentProperty(outputAlignmentOption);
        }


        /// <summary>
        /// A null option leaves PrintOutputColor unchanged. An unrecognised name is logged as a
        /// warning and also keeps the previous value; for example, "Monochrome" gives
        /// BlackAndWhite, while "Sepia" only logs.
        /// </summary>
        private void UpdateOutputColorProperty(IFeatureOption outputColorOption)
        {
            if (outputColorOption != null)
            {
                switch (outputColorOption.OptionName)
                {
                    case "Color":
                        PrintOutputColor = OutputColor.Color;
                        break;
                    case "Grayscale":
                        PrintOutputColor = OutputColor.Grayscale;
                        break;
                    case "Monochrome":
                        PrintOutputColor = OutputColor.BlackAndWhite;
                        break;
                    default:
                        ServiceLocator.GetService<ILogger>().WriteWarning(String.Format(CultureInfo.InvariantCulture,
                            "unknown outputColor option {0}", outputColorOption.OptionName));
                        break;
                }
            }
        }

        /// <summary>
        /// Maps "KeepRight", "Center" and "KeepLeft" to the enum values. A null option changes
        /// nothing, and any other name is logged and keeps the previous alignment.
        /// </summary>
        private void UpdateOutputAlignmentProperty(IFeatureOption outputAlignmentOption)
        {
            if (outputAlignmentOption != null)
            {
                switch (outputAlignmentOption.OptionName)
                {
                    case "KeepRight":
                        PrintAlignment = OutputAlignment.Right;
                        break;
                    case "Center":
                        PrintAlignment = OutputAlignment.Center;
                        break;
                    case "KeepLeft":
                        PrintAlignment = OutputAlignment.Left;
                        break;
                    default:
                        ServiceLocator.GetService<ILogger>().WriteWarning(String.Format(CultureInfo.InvariantCulture,
                            "unknown Alignment option {0}", outputAlignmentOption.OptionName));
                        break;
                }
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive: only "ON" gives true, and any other name,
        /// such as "OFF" or "On", gives false. A null option keeps the current value.
        /// </summary>
        private void UpdateCutterValue(IFeatureOption cutterOption)
        {
            if (cutterOption != null)
            {
               IsCutterOn = cutterOption.OptionName == "ON";
            }
        }

        private void UpdateVerticalCutterValue(IFeatureOption verticalCutterOption)
        {
            if (verticalCutterOption != null)
            {
                IsVerticalCutterOn = verticalCutterOption.OptionName == "ON";
            }
        }

        /// <summary>
        /// Only the media type named "DigitalBlueprintPaper" sets the flag; any other non-null
        /// media type clears it.
        /// </summary>
        private void UpdateBluePrintValue(IFeatureOption mediaTypeOption)
        {
            if (mediaTypeOption != null)
            {
                BluePrintPaper = mediaTypeOption.OptionName == "DigitalBlueprintPaper";
            }
        }

        /// <summary>
        /// Replaces the stored option before recomputing, so the sizes and matrix always come from
        /// the option carried by this event.
        /// </summary>
        private void OnPrintSizeInformationChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_matrixAndPrintSizeInformationOption = (IMatrixAndPrintSizeInformationOption)selectedIndexEventArgs.Option;
            SetPrintSizeInformation();
        }

        /// <summary>
        /// PageWidth and PageHeight come from PageSize, while the scaled values come from
        /// EndPageDimensions. The matrix and the four sizes are set in sequence, so each setter
        /// fires separately.
        /// </summary>
        private void SetPrintSizeInformation()
        {
            TransformMatrix = m_matrixAndPrintSizeInformationOption.Matrix;
            PageWidth = m_matrixAndPrintSizeInformationOption.PageSize.WidthInMicrons;
            PageHeight = m_matrixAndPrintSizeInformationOption.PageSize.HeightInMicrons;
            ScaledPageWidth = m_matrixAndPrintSizeInformationOption.EndPageDimensions.WidthInMicrons;
            ScaledPageHeight = m_matrixAndPrintSizeInformationOption.EndPageDimensions.HeightInMicrons;
        }
    }
}
