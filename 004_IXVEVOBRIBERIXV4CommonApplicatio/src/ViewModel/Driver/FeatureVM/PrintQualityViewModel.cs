/*
 * Links a print-quality slider to the printer's quality features: output quality and the optional
 * economode, max-detail, more-passes and unidirectional on/off features. Each slider position
 * indexes the current paper type's slider map, which yields a print-mode number, and PrintMode
 * decodes that number into the on/off states and an output-quality name. In simple (non-advanced)
 * mode those values are pushed into the child view models. RegisterToEvent must run before the
 * slider is used, because it loads the slider information that SliderIndex and
 * IsAdvancedOptionsSelected read. Child SelectedOptionChanged events are re-raised through this
 * class's own event.
 */
using System;
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider;


namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// View model that encapsulates the business logic behind the print quality feature
    /// </summary>
    public class PrintQualityViewModel : ViewModelBase, IPrintQualityViewModel
    {
        readonly IDriverState m_driverState;
        readonly IPaperTypeInformationProvider m_paperTypeInformationProvider;
        readonly IPrintHelper m_printHelper;
        IFeatureListViewModel m_outputQualityViewModel;
        IOnOffViewModel m_economodeViewModel;
        IOnOffViewModel m_morePassesViewModel;
        IOnOffViewModel m_maxDetailViewModel;
        IDelegateCommand m_changePrintQualityDisplayedOptionsCommand;
        /// <summary>
        /// Advanced-mode flag, mirrored into the hidden JobPrintQualitySettings feature so that it
        /// is saved and read back in RegisterToEvent.
        /// </summary>
        bool m_isAdvancedOptionsSelected;
        /// <summary>
        /// Index into m_currentSliderInfo.SliderMap, kept between 0 and MaxSliderPosition.
        /// </summary>
        int m_sliderIndex;
        /// <summary>
        /// Slider map and default position for the current paper type, loaded by
        /// SetInitialSliderInformation or OnMediaTypeChanged.
        /// </summary>
        private SliderInformation m_currentSliderInfo;
        IOnOffViewModel m_printQualitySettings;
        private int m_maxSliderPosition;
        private IOnOffViewModel m_unidirectionalViewModel;

        /// <summary>
        /// ctor
        /// </summary>
        public PrintQualityViewModel(IPrintHelper printHelper, IDriverState driverState, IPaperTypeInformationProvider paperTypeInformationProvider)
        {
            m_printHelper = printHelper;
            m_driverState = driverState;
            m_paperTypeInformationProvider = paperTypeInformationProvider;
        }

        #region Events

        /// <summary>
        /// Event raised when an option for the ViewModel has changed either internally or externally
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the OutputQuality FeatureListViewModel
        /// </summary>
        public IFeatureListViewModel OutputQuality
        {
            get
            {
                // Created on first access and never null afterwards, so callers use OutputQuality
                // without the null checks the on/off features need.
                if (m_outputQualityViewModel == null)
                {
                    m_outputQualityViewModel =
                        new FeatureListViewModel<DefaultVisualState, BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureListHelper("PageOutputQuality"),
                            "PageOutputQuality");
                    // The handler is attached only once, when the child is created, because later
                    // calls return the cached instance.
                    m_outputQualityViewModel.SelectedOptionChanged += ChildSelectedOptionChangedRaised;
                }
                return m_outputQualityViewModel;
            }
        }

        /// <summary>
        /// Gets the economode FeatureListViewModel
        /// </summary>
        public IOnOffViewModel Economode
        {
            get
            {
                if (m_economodeViewModel == null)
                {
                    // While the field is null, FeatureExists is checked again on every access; if
                    // the printer lacks the feature the property returns null, which is why every
                    // caller tests it first.
                    if (m_printHelper.FeatureExists("JobEconomode"))
                    {
                        m_economodeViewModel =
                            new OnOffViewModel<BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureHelper("JobEconomode") as IOnOffFeatureHelper,
                            "JobEconomode");
                        m_economodeViewModel.SelectedOptionChanged += ChildSelectedOptionChangedRaised;
                    }
                }
                return m_economodeViewModel;
            }
        }

        /// <summary>
        /// Gets the unidirectional OnOffViewModel
        /// </summary>
        public IOnOffViewModel Unidirectional
        {
            get
            {
                if (m_unidirectionalViewModel == null)
                {
                    if (m_printHelper.FeatureExists("JobUnidirectional"))
                    {
                        m_unidirectionalViewModel =
                            new OnOffViewModel<BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureHelper("JobUnidirectional") as IOnOffFeatureHelper,
                            "JobUnidirectional");
                        m_unidirectionalViewModel.SelectedOptionChanged += ChildSelectedOptionChangedRaised;
                    }
                }
                return m_unidirectionalViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the slider index
        /// </summary>
        public int SliderIndex
        {
            get { return m_sliderIndex; }
            set
            {
                // SetProperty's result is ignored, so in simple mode assigning the same index
                // still uploads that position's print mode again.
                SetProperty(ref m_sliderIndex, value);

                // In advanced mode the slider only records its position and the child features
                // keep whatever the user set.
                if (!IsAdvancedOptionsSelected )
                {
                    UploadPrintModeValues();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum slider position
        /// </summary>
        public int MaxSliderPosition
        {
            get { return m_maxSliderPosition; }
            set { SetProperty(ref m_maxSliderPosition, value); }
        }

        /// <summary>
        /// Gets the MaxDetail FeatureListViewModel
        /// </summary>
        public IOnOffViewModel MaxDetail
        {
            get
            {
                if (m_maxDetailViewModel == null)
                {
                    if (m_printHelper.FeatureExists("JobMaxDetail"))
                    {
                        m_maxDetailViewModel =
                            new OnOffViewModel<BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureHelper("JobMaxDetail") as IOnOffFeatureHelper,
                            "JobMaxDetail");
                        m_maxDetailViewModel.SelectedOptionChanged += ChildSelectedOptionChangedRaised;
                    }
                }
                return m_maxDetailViewModel;
            }
        }

        /// <summary>
        /// Gets the MorePasses FeatureListViewModel
        /// </summary>
        public IOnOffViewModel MorePasses
        {
            get
            {
                if (m_morePassesViewModel == null)
                {
                    if (m_printHelper.FeatureExists("JobMorePasses"))
                    {
                        m_morePassesViewModel =
                            new OnOffViewModel<BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureHelper("JobMorePasses") as IOnOffFeatureHelper,
                            "JobMorePasses");
                        m_morePassesViewModel.SelectedOptionChanged += ChildSelectedOptionChangedRaised;
                    }
                }
                return m_morePassesViewModel;
            }
        }

        /// <summary>
        /// Gets the name of the feature
        /// </summary>
        public string FeatureName { get { return "PageOutputQuality"; } }

        /// <summary>
        /// A dropdown command that alternates between advanced, and simple click options.
        /// </summary>
        public IDelegateCommand ChangePrintQualityDisplayedOptions
        {
            get
            {
                // Created once on first access and cached for all later reads.
                return m_changePrintQualityDisplayedOptionsCommand ?? (m_changePrintQualityDisplayedOptionsCommand = new DelegateCommand(ChangeVisibleOptions));
            }
        }

        /// <summary>
        /// Gets or sets whether the advance options flag is selected
        /// </summary>
        public bool IsAdvancedOptionsSelected
        {
            get
            {
                return m_isAdvancedOptionsSelected;
            }

            set
            {
                // This runs only on a real change, in either direction, so the current slider
                // position's print mode is pushed to the children on both entering and leaving
                // advanced mode.
                if (SetProperty(ref m_isAdvancedOptionsSelected, value))
                {
                    UploadPrintModeValues();
                }
            }
        }

        #endregion

        private IOnOffViewModel PrintQualitySettings
        {
            get
            {
                // Unlike the other on/off features, this one is created without a FeatureExists
                // check.
                return m_printQualitySettings ??
                       (m_printQualitySettings = new OnOffViewModel<BoolConstraintVisualState>(
                                                     FeatureHelperFactory.GetFeatureHelper(
                                                         "JobPrintQualitySettings") as
                                                     IOnOffFeatureHelper, "JobPrintQualitySettings"));
            }
        }

        void ChangeVisibleOptions(object o)
        {
            IsAdvancedOptionsSelected = !IsAdvancedOptionsSelected;
            // Copies the toggled flag into the hidden feature, so SaveRequested stores the choice
            // and RegisterToEvent restores it.
            PrintQualitySettings.IsChecked = IsAdvancedOptionsSelected;
        }

        /// <summary>
        /// A new paper type has its own slider map. The maximum is updated before the index so the
        /// new default position lies inside the slider range. In simple mode the assignment also
        /// uploads that position's print mode. The paper type already held, which Cancel in the
        /// constraint dialog announces again, keeps the slider where it is.
        /// </summary>
        private void OnMediaTypeChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            if (selectedIndexEventArgs.Option.OptionName == m_driverState.GetFeatureCurrentOption("PageMediaType").OptionName)
            {
                return;
            }

            m_currentSliderInfo = m_paperTypeInformationProvider.GetSliderInformationForPaperType(selectedIndexEventArgs.Option.OptionName);
            UpdateMaxSliderPosition();

            SliderIndex = m_currentSliderInfo.DefaultPosition;
        }

        /// <summary>
        /// Re-raises the child's event with the child as sender, so subscribers can tell which
        /// feature changed.
        /// </summary>
        private void ChildSelectedOptionChangedRaised(Object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            if (SelectedOptionChanged != null)
                SelectedOptionChanged(sender, selectedIndexEventArgs);
        }

        void UploadPrintModeValues()
        {
            // The index must lie within 0..MaxSliderPosition, or the SliderMap indexer fails.
            int printMode = m_currentSliderInfo.SliderMap[SliderIndex];

            if (Economode != null)
                Economode.IsChecked = PrintMode.IsEconomodeOn(printMode);
            if (MaxDetail != null)
                MaxDetail.IsChecked = PrintMode.IsMaxDetailOn(printMode);
            if (MorePasses != null)
                MorePasses.IsChecked = PrintMode.IsMorePassesOn(printMode);
            if (Unidirectional != null)
                Unidirectional.IsChecked = PrintMode.IsUnidirectionalOn(printMode);

            string printQuality = PrintMode.OutputQualityName(printMode);
            // Output quality is set by option name, and this is the one value applied without a
            // null check.
            OutputQuality.SetOptionNameToCurrentSelectedIndex(printQuality);
        }

        void SetInitialSliderPosition()
        {
            // A value of -1 means no matching position was found, and it is also the value kept in
            // advanced mode.
            int initialSliderPosition = -1;
            if (!IsAdvancedOptionsSelected)
            {
                IList<int> sliderMap = m_currentSliderInfo.SliderMap;
                bool isEconomodeChecked = Economode != null && Economode.IsChecked;
                bool isMaxDetailChecked = MaxDetail != null && MaxDetail.IsChecked;
                bool isMorePassesChecked = MorePasses != null && MorePasses.IsChecked;
                bool isUnidirectionalChecked = Unidirectional != null && Unidirectional.IsChecked;

                string pageOutputQualityName = m_driverState.GetFeatureCurrentOption("PageOutputQuality").OptionName;

                // Reverse lookup: finds the slider position whose print mode matches the current
                // output quality and on/off states; an absent feature counts as unchecked.
                initialSliderPosition = PrintMode.GetSliderPosition(pageOutputQualityName, sliderMap, isEconomodeChecked, isMaxDetailChecked, isMorePassesChecked, isUnidirectionalChecked);
            }

            // Falls back to the paper type's default when no position matched or in advanced mode.
            // In simple mode this assignment then rewrites the children to match that position.
            SliderIndex = initialSliderPosition >= 0 ? initialSliderPosition : m_currentSliderInfo.DefaultPosition;
        }

        private void SetInitialSliderInformation(IDriverState driverState)
        {
            var paperType = driverState.GetFeatureCurrentOption("PageMediaType");
            // With no current paper type, no slider information is loaded and the slider keeps its
            // previous values.
            if (paperType != null)
            {
                m_currentSliderInfo = m_paperTypeInformationProvider.GetSliderInformationForPaperType(paperType.OptionName);
                UpdateMaxSliderPosition();
                SetInitialSliderPosition();
            }
        }

        private void UpdateMaxSliderPosition()
        {
            // A map of 5 entries gives a maximum of 4. An empty map gives -1.
            MaxSliderPosition = m_currentSliderInfo.SliderMap.Count - 1;
        }

        #region IStateObserver Members

        /// <summary>
        /// Forces the feature varaibles in this class to be uploaded.
        /// This feature performs constraint checking and application of the paper type and source on a save event.
        /// </summary>
        public void SaveRequested()
        {
            if (MaxDetail!= null) { MaxDetail.SaveRequested(); }
            if (MorePasses!= null) { MorePasses.SaveRequested(); }
            if (Economode!= null) { Economode.SaveRequested(); }
            if (Unidirectional!= null) { Unidirectional.SaveRequested(); }

            // The four optional features save first, then output quality, then the advanced-mode
            // flag.
            OutputQuality.SaveRequested();
            PrintQualitySettings.SaveRequested();
           
        }

        /// <summary>
        /// Setup a watched state with the state observer
        /// </summary>
        /// <param name="driverState"></param>
        public void RegisterToEvent(IDriverState driverState)
        {
            if(driverState==null)
            {
                return;
            }
            driverState.SubscribeToFeature("PageMediaType", OnMediaTypeChanged);
            // The flag is written to the field, not the property, so UploadPrintModeValues does
            // not run before the slider information has been loaded on the next line.
            m_isAdvancedOptionsSelected = PrintQualitySettings.IsChecked;
            // Loads the slider map and the starting position from the driver state's current paper
            // type.
            SetInitialSliderInformation(driverState);

        }
        #endregion

        #region IStateNotifier Members

        public void RegisterState(IDriverState driverState)
        {
            // PrintQualitySettings is saved in SaveRequested but is not registered here or in
            // RegisterConstraintCallback.
            OutputQuality.RegisterState(driverState);
            if (Economode != null)
                Economode.RegisterState(driverState);
            if (MaxDetail != null)
                MaxDetail.RegisterState(driverState);
            if (MorePasses != null)
                MorePasses.RegisterState(driverState);
            if (Unidirectional != null)
                Unidirectional.RegisterState(driverState);
        }

        public void ManualRaiseSelectedOptionChange()
        {
        }

        #endregion

        #region IConstraintNotificationObserver Members

        /// <summary>
        /// Registers the variables in this class to be signed up for constraint events
        /// </summary>
        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            // Only OutputQuality is certain to exist. The on/off features are registered only if
            // the printer reports them.
            OutputQuality.RegisterConstraintCallback(constraintManager);
            if (Economode != null)
                Economode.RegisterConstraintCallback(constraintManager);
            if (MaxDetail != null)
                MaxDetail.RegisterConstraintCallback(constraintManager);
            if (MorePasses != null)
                MorePasses.RegisterConstraintCallback(constraintManager);
            if (Unidirectional != null)
                Unidirectional.RegisterConstraintCallback(constraintManager);
        }
        #endregion

    }
}
