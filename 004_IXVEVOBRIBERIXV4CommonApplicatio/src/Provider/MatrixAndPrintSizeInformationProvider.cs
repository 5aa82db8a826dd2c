using System;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
    /// <summary>
    /// Class that informs of the Matrix and Print Size (in microns).
    /// </summary>
    public class MatrixAndPrintSizeInformationProvider : IStateObserver, IStateNotifier, IInformationProvider
    {
        #region private attributes

        /// <summary>
        /// The margin in microns
        /// </summary>
        private const int Margins3Mm = 6000;

        /// <summary>
        /// The margin in microns
        /// </summary>
        private const int Margins5Mm = 10000;

        /// <summary>
        /// Feature name to compute the matrix
        /// </summary>
        private const string FeatureName = "MatrixAndPrintSizeInformation";

        /// <summary>
        /// Base transform chain to be used out of the scope of the preview
        /// </summary>
        private readonly IBaseTransform m_transformChain;

        /// <summary>
        /// The MatrixAndPrintSizeInformationOption instance that is used to store the matrix
        /// </summary>
        private readonly IMatrixAndPrintSizeInformationOption m_matrixAndPrintSizeInformationOption =
            new MatrixAndPrintSizeInformationOption(FeatureName, "http://schemas.hp.com/briberix/ptpc/2006/1");

        /// <summary>
        /// Transform settings instance where all the relevant attributes are kept 
        /// </summary>
        private readonly TransformSettings m_settings = new TransformSettings();

        #endregion private attributes

        #region constructor

        /// <summary>
        /// Initializes a new instance of the MatrixAndPrintSizeInformationProvider class.
        /// </summary>
        /// <param name="transformChain">Transformation chain to do the calculation for the matrix</param>
        public MatrixAndPrintSizeInformationProvider(IBaseTransform transformChain)
        {
            // No null check is made; UpdateTransformMatrix calls this chain, so a null chain fails
            // on the first load or change.
            m_transformChain = transformChain;
        }

        #endregion

        #region IInformationProvider

        /// <summary>
        /// Event to be sent when the label is updated (and its matrix has been re-calculated)
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// A method to be invoked to manually raise the SelectedOptionChanged event. It will send to the subscriber
        /// the element (see <see cref="IMatrixAndPrintSizeInformationOption"/>).
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            if (SelectedOptionChanged != null)
            {
                SelectedOptionChanged(
                    this, new SelectedIndexEventArgs(FeatureName, m_matrixAndPrintSizeInformationOption));
            }
        }

        #endregion

        #region IStateNotifier

        /// <summary>
        /// Sets the state for the matrix.
        /// </summary>
        /// <param name="driverState">Driver State to keep the states</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                driverState.RegisterState(FeatureName, m_matrixAndPrintSizeInformationOption);
            }
        }
        #endregion

        #region Implementation from IStateObserver

        /// <summary>
        /// Register to a specific event.
        /// </summary>
        /// <param name="driverState">Driver State where the element is registered.</param>
        public void RegisterToEvent(IDriverState driverState)
        {
            // Load must also run before any of these events fire, because the handlers update a
            // single setting and then rebuild the matrix from all the settings.
            if (driverState == null) return;
            driverState.SubscribeToFeature("PageMediaSize", PageMediaSizeEventHandler);
            driverState.SubscribeToFeature("PageOrientation", OrientationEventHandler);
            driverState.SubscribeToFeature("JobRotate", RotateEventHandler);
            driverState.SubscribeToFeature("PageScaling", ScalingEventHandler);
            driverState.SubscribeToFeature("PageAutorotate", JobAutorotateHandler);
            driverState.SubscribeToFeature("PageMirrorImage", MirrorEventHandler);
            driverState.SubscribeToFeature("CandidateRollInformation", CandidateRollInformationHandler);
            driverState.SubscribeToFeature("JobMarginsLayout", OnMarginsLayoutChanged);
            driverState.SubscribeToFeature("JobUserMargin", OnMarginsChanged);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Load the values taking from the current Driver State.
        /// </summary>
        /// <param name="driverState">Driver state to be used to get the values from</param>
        /// <remarks>This method is used when the UI is launched and then not used anymore</remarks>
        public void Load(IDriverState driverState)
        {
            // All settings must be read before the matrix is built, since ResetFinalPageSize reads
            // the page size and orientation without null checks.
            GetStateSettings(driverState);

            UpdateTransformMatrix();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Event handler when the candidate roll information has chanced 
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the new candidate roll</param>
        private void CandidateRollInformationHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // The cast assumes the option is an ICandidateInputSource and throws if it is not.
            var candidateRollOption = (ICandidateInputSource)selectedIndexEventArgs.Option;
            //since candidate roll latest candidate could have changed
            if (m_settings.CandidateRoll == null || m_settings.CandidateRoll.WidthInMicrons != candidateRollOption.WidthInMicrons ||
                m_settings.CandidateRoll.HeightInMicrons != candidateRollOption.HeightInMicrons ||
                m_settings.CandidateRoll.IsManualOrTray != candidateRollOption.IsManualOrTray)
            {
                m_settings.CandidateRoll = candidateRollOption;
                OnElementChanged();
            }
        }

        /// <summary>
        /// Gets the settings of the model.
        /// </summary>
        /// <param name="driverState">Driver model where all the settings are stored</param>
        private void GetStateSettings(IDriverState driverState)
        {
            m_settings.PageSize = (IPageSizeFeatureOption)driverState.GetFeatureCurrentOption("PageMediaSize");
            m_settings.Orientation = driverState.GetFeatureCurrentOption("PageOrientation");
            m_settings.Rotation = driverState.GetFeatureCurrentOption("JobRotate");
            m_settings.Mirror = driverState.GetFeatureCurrentOption("PageMirrorImage");
            //generate the API piece of Scale based of which scale variant is chosen
            var scale = driverState.GetFeatureCurrentOption("PageScaling");
            if (scale != null)
            {
                if (scale.OptionName == "None")
                {
                    m_settings.Scale = driverState.GetFeatureCurrentOption("PageScaling");
                }
                else if (scale.OptionName == "CustomSquare")
                {
	                // If the option is not a ScalingPercentageOption, the as-cast gives null and
	                // Scale becomes null.
	                var scaling = scale as ScalingPercentageOption;
                    m_settings.Scale = scaling;
                }
                else
                {
                    // Any other scaling option name is treated as a target paper size and looked
                    // up among the PageMediaSize options. If no option has that name, Scale is
                    // null.
                    var options = FeatureHelperFactory.GetFeatureListHelper("PageMediaSize").OptionsList;
                    m_settings.Scale = options.FirstOrDefault(opt => opt.OptionName.Equals(scale.OptionName)) as IPageSizeFeatureOption;
                }
            }
            else
            {
                m_settings.Scale = driverState.GetFeatureCurrentOption("PageScaling");
            }

            var option = driverState.GetFeatureCurrentOption("JobMarginsLayout");
            // A missing margins layout option counts as not oversize.
            m_settings.IsOversize = option != null && option.OptionName == "Oversize";

            var userMarginOption = driverState.GetFeatureCurrentOption("JobUserMargin");
            // A missing user margin option falls back to the 5 mm value.
            m_settings.MarginInMicrons = userMarginOption != null && userMarginOption.OptionName == "_3mm" ? Margins3Mm : Margins5Mm;

            m_settings.InputBin = driverState.GetFeatureCurrentOption("JobInputBin");
            m_settings.Autorotate = driverState.GetFeatureCurrentOption("PageAutorotate");
            var candidateRoll = driverState.GetFeatureCurrentOption("CandidateRollInformation");
            m_settings.CandidateRoll = (ICandidateInputSource)candidateRoll;
        }

        /// <summary>
        /// Event handler when there is a new autorotate is coming.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the autorotate</param>
        private void JobAutorotateHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.Autorotate = selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the mirror is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the mirror</param>
        private void MirrorEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.Mirror = selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the margins layout is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event args containing the margins layout</param>
        private void OnMarginsLayoutChanged(object sender, SelectedIndexEventArgs e)
        {
            // Unlike in GetStateSettings, a null option here throws instead of meaning false.
            m_settings.IsOversize = e.Option.OptionName == "Oversize";
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the margins are received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event args containing the margins</param>
        private void OnMarginsChanged(object sender, SelectedIndexEventArgs e)
        {
            m_settings.MarginInMicrons = e.Option.OptionName == "_3mm" ? Margins3Mm : Margins5Mm;
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the orientation is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the orientation</param>
        private void OrientationEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.Orientation = selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the media size is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the media size</param>
        private void PageMediaSizeEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.PageSize = (IPageSizeFeatureOption)selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Reset the final page size based on the new values received from the driver state.
        /// </summary>
        private void ResetFinalPageSize()
        {
            var pageSize = m_settings.PageSize;
            // Every orientation other than "Landscape" keeps width and height as they are. For
            // example, a 210000 x 297000 page in landscape becomes 297000 x 210000.
            if (m_settings.Orientation.OptionName != "Landscape")
            {
                m_settings.FinalPageSizeInMicrons = new Tuple<double, double>(pageSize.WidthInMicrons, pageSize.HeightInMicrons);
            }
            else
            {
                m_settings.FinalPageSizeInMicrons = new Tuple<double, double>(pageSize.HeightInMicrons, pageSize.WidthInMicrons);
            }
        }

        /// <summary>
        /// Event handler when the rotation is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the rotation</param>
        private void RotateEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.Rotation = selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Event handler when the PageScaling is received from the driverState.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="selectedIndexEventArgs">Selected Index event Args containing the PageScaling</param>
        private void ScalingEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_settings.Scale = selectedIndexEventArgs.Option;
            OnElementChanged();
        }

        /// <summary>
        /// Updates the table which has the values corresponding to the matrix's offset.
        /// </summary>
        /// <param name="transformMatrix">Matrix from which to get the parameters that are in the table's formula</param>
        private void UpdateMatrixOffsetValues(TransformMatrix transformMatrix)
        {
            // The sizes returned for the page under this matrix are used as the offsets that shift
            // flipped content back into positive coordinates.
            var margins = BaseTransform.MatrixUpdateWidthAndHeight(m_matrixAndPrintSizeInformationOption.PageSize.WidthInMicrons,
                m_matrixAndPrintSizeInformationOption.PageSize.HeightInMicrons, transformMatrix);

            // A negative X scale or shear moves content into negative X, so the translation takes
            // the transformed width. Otherwise it is reset to 0 so that no earlier offset stays.
            if (transformMatrix.M11 < 0.0 || transformMatrix.M21 < 0.0)
            {
                transformMatrix.M31 = margins.Item1;
            }
            else
            {
                transformMatrix.M31 = 0.0;
            }

            // The same rule applies to Y, using the transformed height.
            if (transformMatrix.M12 < 0.0 || transformMatrix.M22 < 0.0)
            {
                transformMatrix.M32 = margins.Item2;
            }
            else
            {
                transformMatrix.M32 = 0.0;
            }
        }

        /// <summary>
        /// Performs the update of the transform matrix with the values taken from the latest state received.
        /// </summary>
        private void UpdateTransformMatrix()
        {
            m_matrixAndPrintSizeInformationOption.OrientationOption = m_settings.Orientation;
            
            // This must run before the page size is stored, so that the option holds the size
            // after orientation is applied.
            ResetFinalPageSize();
            m_matrixAndPrintSizeInformationOption.PageSize = new PageSizeDimensions(
                    m_settings.FinalPageSizeInMicrons.Item1, m_settings.FinalPageSizeInMicrons.Item2);

            var transformMatrix = new TransformMatrix();
            // The chain fills in the matrix from the settings. The offsets are worked out only
            // after that, because they depend on the signs of its entries.
            m_transformChain.TransformMatrix(transformMatrix, m_settings);
            UpdateMatrixOffsetValues(transformMatrix);

            m_matrixAndPrintSizeInformationOption.Matrix = transformMatrix;
            m_matrixAndPrintSizeInformationOption.IsOversize = m_settings.IsOversize;
            m_matrixAndPrintSizeInformationOption.MarginInMicrons = m_settings.MarginInMicrons;
            // The end dimensions come from the offset matrix, so they give the print size after
            // rotation and scaling.
            m_matrixAndPrintSizeInformationOption.EndPageDimensions =
                (PageSizeDimensions)BaseTransform.MatrixUpdateWidthAndHeight(
                    m_matrixAndPrintSizeInformationOption.PageSize.WidthInMicrons,
                    m_matrixAndPrintSizeInformationOption.PageSize.HeightInMicrons, transformMatrix);
            // This takes the value the chain set on the settings while building this matrix, so it
            // must stay after the TransformMatrix call.
            m_matrixAndPrintSizeInformationOption.IsAutorotated = m_settings.HasBeenAutorotated;
        }

        /// <summary>
        /// Event handler when the preview's element has been changed, therefore there is a more up to date Matrix.
        /// </summary>
        private void OnElementChanged()
        {
            UpdateTransformMatrix();
            // The handler is copied to a local first, so a subscriber removed between the check
            // and the call cannot cause a null call.
            var eventHandler = SelectedOptionChanged;
            if (eventHandler != null)
            {
                eventHandler(this,
                    new SelectedIndexEventArgs(FeatureName, m_matrixAndPrintSizeInformationOption));
            }
        }

        #endregion
    }
}
