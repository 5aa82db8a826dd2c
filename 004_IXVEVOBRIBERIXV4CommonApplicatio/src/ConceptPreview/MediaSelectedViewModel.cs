namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    using System.Diagnostics.CodeAnalysis;

    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;

    /// <summary>View model for the media selected</summary>
    /// <seealso cref="IXVEVO.BRIBERIX.V4.Common.Application.Framework.ViewModelBase" />
    /// <seealso cref="IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview.IMediaSelectedViewModel" />
    public class MediaSelectedViewModel : ViewModelBase, IMediaSelectedViewModel, IStateObserver
    {
        /// <summary>
        /// Stores if the candidateInputSource is either Any or Roll
        /// </summary>
        private bool m_isAnyOrRollInput;

        /// <summary>
        /// The Width of the media selected
        /// </summary>
        private double m_mediaSelectedWidthInMicrons;

        /// <summary>
        /// The Height of the media selected
        /// </summary>
        private double m_mediaSelectedHeightInMicrons;

        /// <summary>
        /// The candidateInputSource
        /// </summary>
        private ICandidateInputSource m_candidateInputSource;

        /// <summary>
        /// The IMatrixAndPrintSizeInformation
        /// </summary>
        private IMatrixAndPrintSizeInformationOption m_matrixAndPrintSizeInformationOption;

        /// <summary>
        /// Stores if  has clipping on left and right
        /// </summary>
        private bool m_hasClippingWidth;

        /// <summary>
        /// Stores if there is clipping right
        /// </summary>
        private bool m_hasClippingRight;

        /// <summary>
        /// Stores if there is clipping left
        /// </summary>
        private bool m_hasClippingLeft;

        /// <summary>
        /// Stores if  has clipping on up and down
        /// </summary>
        private bool m_hasClippingHeight;

        /// <summary>
        /// Stores the value of the printAlignment Option
        /// </summary>
        private string m_printAlignmentInformationOption;

        /// <summary>Initializes a new instance of the <see cref="MediaSelectedViewModel" /> class.</summary>
        /// <param name="driverState">State of the driver.</param>
        public MediaSelectedViewModel(IDriverState driverState)
        {
            GetStateSettings(driverState);
        }

        /// <summary>Gets or sets a value indicating whether this instance is any or roll input.</summary>
        /// <value>
        /// <c>true</c> if this instance is any or roll input; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnyOrRollInput
        {
            get
            {
                return m_isAnyOrRollInput;
            }

            set
            {
                SetProperty(ref m_isAnyOrRollInput, value);
            }
        }

        /// <summary>Gets or sets the media selected width in microns</summary>
        public double MediaSelectedWidthInMicrons
        {
            get
            {
                return m_mediaSelectedWidthInMicrons;
            }

            set
            {
                SetProperty(ref m_mediaSelectedWidthInMicrons, value);
            }
        }

        /// <summary> Gets or sets if there is a clipping</summary>
        public bool HasClippingWidth
        {
            get
            {
                return m_hasClippingWidth;
            }

            set
            {
                SetProperty(ref m_hasClippingWidth, value);
            }
        }

        /// <summary> Gets or sets if there is a clipping on the left</summary>
        public bool HasClippingLeft
        {
            get
            {
                return m_hasClippingLeft;
            }

            set
            {
                SetProperty(ref m_hasClippingLeft, value);
            }
        }

        /// <summary> Gets or sets if there is a clipping on the right</summary>
        public bool HasClippingRight
        {
            get
            {
                return m_hasClippingRight;
            }

            set
            {
                SetProperty(ref m_hasClippingRight, value);
            }
        }

        /// <summary> Gets or sets if there is a clipping</summary>
        public bool HasClippingHeight
        {
            get
            {
                return m_hasClippingHeight;
            }

            set
            {
                SetProperty(ref m_hasClippingHeight, value);
            }
        }

        /// <summary>Gets or sets the media selected height in microns</summary>
        public double MediaSelectedHeightInMicrons
        {
            get
            {
                return m_mediaSelectedHeightInMicrons;
            }

            set
            {
                SetProperty(ref m_mediaSelectedHeightInMicrons, value);
            }
        }

        /// <summary>Registers to event.</summary>
        /// <param name="driverState">State of the driver.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driver state cannot be null")]
        public void RegisterToEvent(IDriverState driverState)
        {
            driverState.SubscribeToFeature("CandidateRollInformation", OnCandidateRollInformationChanged);
            driverState.SubscribeToFeature("MatrixAndPrintSizeInformation", OnPrintSizeInformationChanged);
            driverState.SubscribeToFeature("JobAlignment", OnPrintAlignmentInformationChanged);
        }

        /// <summary>Gets the state settings.</summary>
        /// <param name="driverState">State of the driver.</param>
        private void GetStateSettings(IDriverState driverState)
        {
            IFeatureOption printAlignmentInformationOption = driverState.GetFeatureCurrentOption("JobAlignment");
            m_matrixAndPrintSizeInformationOption = (IMatrixAndPrintSizeInformationOption)driverState.GetFeatureCurrentOption("MatrixAndPrintSizeInformation");
            m_candidateInputSource = (ICandidateInputSource)driverState.GetFeatureCurrentOption("CandidateRollInformation");
            m_printAlignmentInformationOption = printAlignmentInformationOption != null ? printAlignmentInformationOption.OptionName : "KeepLeft";

            UpdateMediaInformation();
        }

        /// <summary>Called when [print size information changed].</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectedIndexEventArgs" /> instance containing the event data.</param>
        private void OnPrintSizeInformationChanged(object sender, SelectedIndexEventArgs e)
        {
            m_matrixAndPrintSizeInformationOption = (IMatrixAndPrintSizeInformationOption)e.Option;
            UpdateMediaInformation();
        }

        /// <summary>Called when [print alignment information changed].</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectedIndexEventArgs" /> instance containing the event data.</param>
        private void OnPrintAlignmentInformationChanged(object sender, SelectedIndexEventArgs e)
        {
            m_printAlignmentInformationOption = e.Option.OptionName;
            UpdateMediaInformation();
        }

        /// <summary>Called when [candidate roll information changed].</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectedIndexEventArgs" /> instance containing the event data.</param>
        private void OnCandidateRollInformationChanged(object sender, SelectedIndexEventArgs e)
        {
            m_candidateInputSource = (ICandidateInputSource)e.Option;
            UpdateMediaInformation();
        }

        /// <summary>Updates the media information.</summary>
        private void UpdateMediaInformation()
        {
            // Both cached options are dereferenced without checks, so the state must provide them
            // before any update.
            IsAnyOrRollInput = !m_candidateInputSource.IsManualOrTray;
            double endPageWidthInMicrons = m_matrixAndPrintSizeInformationOption.EndPageDimensions.WidthInMicrons;
            double endPageHeightInMicrons = m_matrixAndPrintSizeInformationOption.EndPageDimensions.HeightInMicrons;

            var pageSizeInformation = (m_matrixAndPrintSizeInformationOption).PageSize;
            var pageSizeWidthInMicrons = null != pageSizeInformation ? pageSizeInformation.WidthInMicrons : endPageWidthInMicrons;
            var pageSizeHeightInMicrons = null != pageSizeInformation ? pageSizeInformation.HeightInMicrons : endPageHeightInMicrons;

            // A width of zero or less means the source reports none, so the page width stands in
            // for it.
            MediaSelectedWidthInMicrons = m_candidateInputSource.WidthInMicrons <= 0 ? pageSizeWidthInMicrons : m_candidateInputSource.WidthInMicrons;
            // Rolls have no fixed length, so for roll or any input the height always follows the
            // page.
            MediaSelectedHeightInMicrons = IsAnyOrRollInput || m_candidateInputSource.HeightInMicrons <= 0 ? pageSizeHeightInMicrons : m_candidateInputSource.HeightInMicrons;

            // Clipping is compared against the printed width, plus the margin only when the output
            // is oversize.
            HasClippingWidth = MediaSelectedWidthInMicrons < (m_matrixAndPrintSizeInformationOption.IsOversize
                ? endPageWidthInMicrons + m_matrixAndPrintSizeInformationOption.MarginInMicrons
                : endPageWidthInMicrons);
            if (HasClippingWidth)
            {
                // Which side clips follows alignment: KeepLeft clips the right edge, KeepRight the
                // left, and Center both.
                HasClippingLeft = m_printAlignmentInformationOption == "KeepRight" || m_printAlignmentInformationOption == "Center";
                HasClippingRight = m_printAlignmentInformationOption == "KeepLeft" || m_printAlignmentInformationOption == "Center";
            }
            else
            {
                HasClippingLeft = false;
                HasClippingRight = false;
            }

            // Height clipping is only possible on manual or tray media, since roll height follows
            // the page.
            HasClippingHeight = !IsAnyOrRollInput && MediaSelectedHeightInMicrons < (m_matrixAndPrintSizeInformationOption.IsOversize
                ? endPageHeightInMicrons + m_matrixAndPrintSizeInformationOption.MarginInMicrons
                : endPageHeightInMicrons);
        }
    }
}
