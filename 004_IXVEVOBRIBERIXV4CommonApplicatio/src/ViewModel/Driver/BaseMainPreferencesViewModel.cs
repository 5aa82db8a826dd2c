/*
 * Builds the print-preferences view model for a driver, holding one lazily created child view
 * model per print-ticket feature plus several providers, all tied to a shared driver state and a
 * constraint chain manager. Construction first reads FeatureList, which creates every child whose
 * feature the print helper reports. It then registers those children and the providers with the
 * driver state, subscribes the providers to driver-state events, attaches constraint callbacks,
 * and finally builds and initializes the constraint chain. Two derived flags,
 * IsVerticalCutterConstrained and IsHoldForAttendedConstrained, combine several children and are
 * re-announced through property-change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Globalization;

using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.Factory;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;


namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    /// <summary>
    /// Subclasses supply the concrete preferences view model. The base class caches every child in
    /// a field, so repeated reads return the same instance that was registered with the driver
    /// state and the constraint manager during construction.
    /// </summary>
    public abstract class BaseMainPreferencesViewModel : ViewModelBase, IMainPreferencesViewModel
    {
        #region Private Members

        /// <summary>
        /// These four dependencies are assigned once, after all constructor null checks, and the
        /// getters below read them without re-checking.
        /// </summary>
        private readonly IConstraintChainManager m_constraintChainManager;
        private readonly IDriverProperties m_driverProperties;
        private readonly IDriverState m_driverState;
        private readonly IPrintHelper m_printHelper;
        private IFeatureListViewModel m_autorotate;
        private IFeatureListViewModel m_usingPassThrough;
        private IOnOffViewModel m_collateViewModel;
        private IColorManagementViewModel m_colorManagementViewModelViewModel;
        private IConceptPreviewViewModel m_conceptPreview;
        private CopiesViewModel m_copiesViewModel;
        private IOnOffViewModel m_enableAutoCutterViewModel;
        private IOnOffViewModel m_pantoneEmulationViewModel;
        private IOnOffViewModel m_enableMultiPageCutterViewModel;
        private IOnOffViewModel m_enableVerticalCutterViewModel;
        private IOnOffViewModel m_showPrintPreviewViewModel;
        private IOnOffViewModel m_enableCropLinesViewModel;
        /// <summary>
        /// Caches the list built by FeatureList. After the first build it keeps those exact child
        /// instances, including null entries for features the printer does not report.
        /// </summary>
        private IEnumerable<IFeatureViewModel> m_featureList;
        private LayoutModeViewModel m_marginsLayoutViewModel;
        private IFeatureListViewModel m_mirrorViewModel;
        private IOrientationsViewModel m_orientationViewModel;
        private IFeatureListViewModel m_outputColorViewModel;
        private IMfuFeatureListViewModel m_paperSizesViewModel;
        private IFeatureListViewModel m_paperSourcesViewModel;
        private IFeatureListViewModel m_resolution;

        // Providers
        private PaperTypeInformationProvider m_paperTypeInformationProvider;
        private PaperSizeInformationProvider m_paperSizeInformationProvider;
        private IMfuFeatureListViewModel m_paperTypesViewModel;
        private PrintModeNumberProvider m_printModeNumberProvider;
        private IPrintQualityViewModel m_printQuality;
        private MatrixAndPrintSizeInformationProvider m_matrixAndPrintSizeInformationProvider;
        private IFeatureListViewModel m_printerEmulationViewModel;
        private IPrintingResolutionViewModel m_printingResolution;
        private IFeatureListViewModel m_reverseViewModel;
        private IFeatureListViewModel m_rotateViewModel;
        private IScalingViewModel m_scalingViewModel;
        private IPdoViewModel m_pdoViewModel;
        private IFeatureListViewModel m_outputBinViewModel;
        private ICurrentLoadedPaperBidiViewModel m_bidiInformationViewModel;
        private IOnOffViewModel m_holdForAttendedModeViewModel;
        private CandidateRollProvider m_candidateRollProvider;
        private IOnOffViewModel m_removeBlankAreasViewModel;
        private IFeatureListViewModel m_foldingStyles;
        private IFeatureListViewModel m_jobMarginsPolicy;
        private IAccountIdViewModel m_accounting;
        private IStorageViewModel m_storageViewModel;
        /// <summary>
        /// Holds the CustomPageSizeViewModel returned by CustomPageSizesViewModel, which PaperSizes
        /// also receives when it is created.
        /// </summary>
        private CustomPageSizeViewModel m_customSizeHandler;
        private IFeatureListViewModel m_glossEnhancerViewModel;
        #endregion

        protected BaseMainPreferencesViewModel(IPrintHelper printHelper, IConstraintChainManager constraintChainManager, IDriverState driverState, IDriverProperties driverProperties)
        {
            // Each missing dependency is handed to the exception service as an
            // ArgumentNullException naming the parameter; the fields are assigned only after all
            // four checks.
            if (printHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("printHelper"));
            }

            if (constraintChainManager == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("constraintChainManager"));
                return;
            }

            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }

            if (driverProperties == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverProperties"));
                return;
            }

            m_printHelper = printHelper;
            m_driverState = driverState;
            m_constraintChainManager = constraintChainManager;
            m_driverProperties = driverProperties;

            // The factory is shared across instances, so each instance initializes it with its own
            // print helper: a later PrintPreferences event must not edit the first event's ticket.
            FeatureHelperFactory.Initialize(m_printHelper);

            // The order of these calls matters. RegisterState reads FeatureList, which creates
            // every child view model, so the later steps act on those same cached instances.
            // Constraint callbacks are attached to the manager before InitializeConstraintChain
            // builds the chain and calls Init.
            RegisterState();
            RegisterToEvents();
            InitializeConstraintNotifiers();
            InitializeConstraintChain();

        }

        #region Properties

        /// <summary>
        /// This is the feature-gated getter pattern used by most properties. The child is created
        /// on the first read only if the print helper reports the feature; otherwise the getter
        /// returns null, so FeatureList and every caller must tolerate null. Once created, the
        /// child is never rebuilt.
        /// </summary>
        public IFeatureListViewModel AutorotateViewModel
        {
            get
            {
                if (m_autorotate == null && m_printHelper.FeatureExists("PageAutorotate"))
                {
                    m_autorotate = new FeatureListViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureListHelper("PageAutorotate"), "PageAutorotate");
                }

                return m_autorotate;
            }
        }

        public IFeatureListViewModel UsingPassThroughViewModel
        {
            get
            {
                if (m_usingPassThrough == null && m_printHelper.FeatureExists("JobUsingPassThrough"))
                {
                    m_usingPassThrough = new FeatureListViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobUsingPassThrough"), "JobUsingPassThrough");
                }

                return m_usingPassThrough;
            }
        }

        /// <summary>
        /// This view model is created without a FeatureExists check. The page-size options are
        /// copied into a new list through Cast, which throws if any option is not an
        /// IPageSizeFeatureOption. The list helper is fetched on every read, even when the cached
        /// instance is returned.
        /// </summary>
        public ICurrentLoadedPaperBidiViewModel BidiInformation
        {
            get
            {
                var pageSizeFeatureListHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaSize");
                return m_bidiInformationViewModel ??
                       (m_bidiInformationViewModel =
                           new CurrentLoadedPaperBidiViewModel(m_printHelper.Context.Queue,
                               pageSizeFeatureListHelper.OptionsList.Cast<IPageSizeFeatureOption>().ToList(),
                               m_printHelper));
            }
        }

        public IOnOffViewModel Collate
        {
            get
            {
                if (m_collateViewModel == null && m_printHelper.FeatureExists("DocumentCollate"))
                {
                    // The as cast yields null if the factory returns a helper that does not
                    // implement IOnOffFeatureHelper, so OnOffViewModel can receive null here and
                    // in the other on/off getters.
                    m_collateViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("DocumentCollate") as IOnOffFeatureHelper,
                            "DocumentCollate");
                }

                return m_collateViewModel;
            }
        }

        public IOnOffViewModel RemoveBlankAreas
        {
            get
            {
                if (m_removeBlankAreasViewModel == null && m_printHelper.FeatureExists("JobRemoveBlankAreas"))
                {

                    m_removeBlankAreasViewModel = new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobRemoveBlankAreas") as IOnOffFeatureHelper, "JobRemoveBlankAreas");
                }

                return m_removeBlankAreasViewModel;
            }
        }

        public IFeatureListViewModel JobFolderStyle
        {
            get
            {
                if (m_foldingStyles == null && m_printHelper.FeatureExists("JobFolderStyle"))
                {
                    m_foldingStyles = new FeatureListViewModel<BoolConstraintVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobFolderStyle"), "JobFolderStyle");
                }

                return m_foldingStyles;
            }
        }

        public IFeatureListViewModel JobMarginsPolicy
        {
            get
            {
                // Although the property is named JobMarginsPolicy, both its existence check and
                // its helper use the JobAlignment feature key.
                if (m_jobMarginsPolicy == null && m_printHelper.FeatureExists("JobAlignment"))
                {
                    m_jobMarginsPolicy = new FeatureListViewModel<DefaultVisualState, BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobAlignment"),
                        "JobAlignment");
                }

                return m_jobMarginsPolicy;
            }
        }

        public IFeatureListViewModel PageResolution
        {
            get
            {
                // Unlike the gated getters, PageResolution is created without checking that the
                // feature exists, so it is never null after the first read.
                if (m_resolution == null)
                {
                    m_resolution = new FeatureListViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(
                        FeatureHelperFactory.GetFeatureListHelper("PageResolution"), "PageResolution");
                }
                return m_resolution;
            }
        }

        public IColorManagementViewModel ColorManagement
        {
            get
            {
                // Three list helpers (general, RGB and CMYK) are combined into one
                // ColorManagementHelper. The view model is built even when none of these features
                // exists, which is why IsColorTabSupported also calls
                // SupportsColorManagementFeature.
                if (m_colorManagementViewModelViewModel == null)
                {
                    var colorManagementFeatureListHelper =
                        FeatureHelperFactory.GetFeatureListHelper("PageColorManagement");
                    var rgbColorManagementFeatureListHelper =
                        FeatureHelperFactory.GetFeatureListHelper("PageRGBColorManagement");
                    var cmykColorManagementFeatureListHelper =
                        FeatureHelperFactory.GetFeatureListHelper("PageCMYKColorManagement");
                    var colorManagementHelper = new ColorManagementHelper(colorManagementFeatureListHelper, rgbColorManagementFeatureListHelper, cmykColorManagementFeatureListHelper);
                    m_colorManagementViewModelViewModel = new ColorManagementViewModel(colorManagementHelper);
                }

                return m_colorManagementViewModelViewModel;
            }
        }

        public IStorageViewModel Storage
        {
            get
            {
                if (m_storageViewModel == null && m_printHelper.FeatureExists("JobStorage"))
                {
                    // Storage uses both a string helper and a list helper for the same JobStorage
                    // feature. IsStorageTabSupported relies on this field being non-null.
                    var stringFeatureHelper = new FeatureStringHelper(m_printHelper, "JobStorage");
                    var storageHelper = new StorageHelper(FeatureHelperFactory.GetFeatureListHelper("JobStorage"), m_printHelper);
                    m_storageViewModel = new StorageViewModel(storageHelper, m_printHelper, stringFeatureHelper);
                }

                return m_storageViewModel;
            }
        }

        public IConceptPreviewViewModel ConceptPreview
        {
            get
            {
                if (m_conceptPreview == null)
                {
                    // The map from option names to microns is derived from the printer's maximum
                    // width. CandidateRollProvider builds its own map the same way, so the two
                    // agree as long as that width does not change.
                    var options = Autorotate.GetOptionNameToMicronsMap((uint)m_driverProperties.MaxPrinterWidthInMicrons);
                    m_conceptPreview = new ConceptPreviewViewModel(m_driverState, options, m_driverProperties);
                }

                return m_conceptPreview;
            }
        }

        /// <summary>
        /// Retrieves an instance of the <see cref="CopiesViewModel" /> to represent the copies feature.
        /// </summary>
        public CopiesViewModel Copies
        {
            // Copies is created on the first read without a feature check.
            get { return m_copiesViewModel ?? (m_copiesViewModel = new CopiesViewModel(m_printHelper)); }
        }

        public IOnOffViewModel EnableAutoCutter
        {
            get
            {
                if (m_enableAutoCutterViewModel == null && m_printHelper.FeatureExists("JobEnableAutoCutter"))
                {
                    m_enableAutoCutterViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobEnableAutoCutter") as
                                IOnOffFeatureHelper, "JobEnableAutoCutter");
                }

                return m_enableAutoCutterViewModel;
            }
        }

        public IOnOffViewModel PantoneEmulation
        {
            get
            {
                if (m_pantoneEmulationViewModel == null && m_printHelper.FeatureExists("PagePantoneEmulation"))
                {
                    m_pantoneEmulationViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("PagePantoneEmulation") as
                                IOnOffFeatureHelper, "PagePantoneEmulation");
                }

                return m_pantoneEmulationViewModel;
            }
        }

        public IFeatureListViewModel GlossEnhancer
        {
            get
            {
                if (m_glossEnhancerViewModel == null && m_printHelper.FeatureExists("JobGlossEnhancer"))
                {
                    m_glossEnhancerViewModel =
                        new FeatureListViewModel<BoolConstraintVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobGlossEnhancer"),
                            "JobGlossEnhancer");
                }

                return m_glossEnhancerViewModel;
            }
        }

        public IOnOffViewModel EnableMultipageCutter
        {
            get
            {
                if (m_enableMultiPageCutterViewModel == null && m_printHelper.FeatureExists("JobEnableMultiPageCutter"))
                {
                    m_enableMultiPageCutterViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobEnableMultiPageCutter") as
                                IOnOffFeatureHelper, "JobEnableMultiPageCutter");
                }

                return m_enableMultiPageCutterViewModel;
            }
        }

        public IOnOffViewModel EnableVerticalCutter
        {
            get
            {
                if (m_enableVerticalCutterViewModel == null && m_printHelper.FeatureExists("JobEnableVerticalCutter"))
                {
                    m_enableVerticalCutterViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobEnableVerticalCutter") as
                                IOnOffFeatureHelper, "JobEnableVerticalCutter");

                }
                else if (m_printHelper.FeatureExists("JobEnableVerticalCutter"))
                {
                    OnPropertyChanged("IsVerticalCutterConstrained");
                }
                return m_enableVerticalCutterViewModel;
            }
        }

        public IOnOffViewModel ShowPrintPreview
        {
            get
            {
                if (m_showPrintPreviewViewModel == null && m_printHelper.FeatureExists("JobPrintPreview"))
                {
                    m_showPrintPreviewViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobPrintPreview") as
                                IOnOffFeatureHelper, "JobPrintPreview" );
                }

                return m_showPrintPreviewViewModel;
            }
        }

        public IOnOffViewModel EnableCropLines
        {
            get
            {
                if (m_enableCropLinesViewModel == null && m_printHelper.FeatureExists("JobEnableCropLines"))
                {
                    m_enableCropLinesViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobEnableCropLines") as
                                IOnOffFeatureHelper, "JobEnableCropLines");
                }

                return m_enableCropLinesViewModel;
            }
        }

        public IOnOffViewModel HoldForAttendedMode
        {
            get
            {
                if (m_holdForAttendedModeViewModel == null && m_printHelper.FeatureExists("JobHoldForAttendedMode"))
                {
                    m_holdForAttendedModeViewModel =
                        new OnOffViewModel<BoolConstraintVisualState>(
                            FeatureHelperFactory.GetFeatureHelper("JobHoldForAttendedMode") as
                                IOnOffFeatureHelper, "JobHoldForAttendedMode");

                }
                else if (m_printHelper.FeatureExists("JobHoldForAttendedMode"))
                {
                    OnPropertyChanged("IsHoldForAttendedConstrained");
                }
                return m_holdForAttendedModeViewModel;
            }
        }

        public ILayoutModeViewModel MarginsLayout
        {
            get
            {
                if (m_marginsLayoutViewModel == null && m_printHelper.FeatureExists("JobMarginsLayout"))
                {
                    // Only JobMarginsLayout is checked for existence; the JobUserMargin helper is
                    // fetched alongside it without its own check.
                    m_marginsLayoutViewModel = new LayoutModeViewModel(
                        FeatureHelperFactory.GetFeatureListHelper("JobMarginsLayout"),
                        FeatureHelperFactory.GetFeatureListHelper("JobUserMargin"));
                }

                return m_marginsLayoutViewModel;
            }
        }

        public IFeatureListViewModel Mirror
        {
            get
            {
                if (m_mirrorViewModel == null && m_printHelper.FeatureExists("PageMirrorImage"))
                {
                    m_mirrorViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("PageMirrorImage"), "PageMirrorImage");
                }
                return m_mirrorViewModel;
            }
        }

        public IOrientationsViewModel Orientations
        {
            get
            {
                // Orientations is always created, so it is never null after the first read.
                return m_orientationViewModel ??
                       (m_orientationViewModel =
                           new OrientationsViewModel<BoolConstraintVisualState>(
                               FeatureHelperFactory.GetFeatureListHelper(
                               "PageOrientation")));
            }
        }

        public IFeatureListViewModel OutputColor
        {
            get
            {
                if (m_outputColorViewModel == null && m_printHelper.FeatureExists("PageOutputColor"))
                {
                    m_outputColorViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("PageOutputColor"),
                        "PageOutputColor");
                }

                return m_outputColorViewModel;
            }
        }


        public CustomPageSizeViewModel CustomPageSizesViewModel
        {
            get
            {
                // A new ticket and a custom size handler (chosen by the driver PDL) are built on
                // every read. Only the ones from the first read reach the cached
                // CustomPageSizeViewModel.
                var ticket = new XmlTicket(m_printHelper);
                var customSizeHandler = Factory.CustomSizeHandlerFactory.CreateCustomSizeHandler(ticket, m_driverProperties.DriverPdl);

                return m_customSizeHandler ?? (m_customSizeHandler = new CustomPageSizeViewModel(m_printHelper, PaperSizeInfoProvider, customSizeHandler));
            }
        }

        public IMfuFeatureListViewModel PaperSizes
        {
            get
            {
                if (m_paperSizesViewModel == null)
                {

                    var pageSizeFeatureListHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaSize");
                    // PaperSizes is built without a feature check. Its construction reads
                    // CustomPageSizesViewModel, which in turn creates PaperSizeInfoProvider, so
                    // the first read sets up all three.
                    m_paperSizesViewModel = new PaperSizeViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(new MfuPaperSizeHelper(m_printHelper),
                        pageSizeFeatureListHelper, m_printHelper, CustomPageSizesViewModel, "PageMediaSize", 5);

                }
                // added to notify the changes
                else if (m_printHelper.FeatureExists("JobEnableVerticalCutter"))
                {
                    OnPropertyChanged("IsVerticalCutterConstrained");
                }
                return m_paperSizesViewModel;
            }
        }

        public IFeatureListViewModel PaperSources
        {
            get
            {
                // Paper sources are always created and bound to the print queue from the helper
                // context.
                return m_paperSourcesViewModel ??
                       (m_paperSourcesViewModel =
                           new PaperSourceViewModel<BoolConstraintIsProtectedVisualState,BoolConstraintIsProtectedVisualState>(
                               FeatureHelperFactory.GetFeatureListHelper(
                                   "JobInputBin"),
                               "JobInputBin",
                               m_printHelper.Context.Queue));
            }
        }

        public IMfuFeatureListViewModel PaperTypes
        {
            get
            {
                if (m_paperTypesViewModel == null)
                {
                    var paperTypesListHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaType");
                    // The PaperTypeInfoProvider passed here is the same cached instance used by
                    // PrintQuality, PrintingResolution, the constraint chain builder and
                    // IsHoldForAttendedConstrained.
                    m_paperTypesViewModel = new PaperTypeViewModel<BoolConstraintVisualState,BoolConstraintVisualState>(new MfuPaperTypeHelper(m_printHelper),
                            paperTypesListHelper,
                            m_printHelper,
                            "PageMediaType",
                            5,
                            PaperTypeInfoProvider);
                }
                // added to notify the changes
                else if (m_printHelper.FeatureExists("PageMediaType"))
                {
                    OnPropertyChanged("IsHoldForAttendedConstrained");
                }
                return m_paperTypesViewModel;
            }
        }

        public IPdoViewModel PdoViewModel
        {
            get
            {
                // The metric flag is read from the current region only when the view model is
                // first created; the cached instance keeps that value afterwards.
                return m_pdoViewModel ??
                       (m_pdoViewModel = new PdoViewModel(m_driverState, m_driverProperties.DriverPdl, RegionInfo.CurrentRegion.IsMetric));
            }
        }

        /// <summary>
        /// Retrieves an instance of the <see cref="PrintQualityViewModel" /> to represent the print quality feature.
        /// </summary>
        public IPrintQualityViewModel PrintQuality
        {
            get { return m_printQuality ?? (m_printQuality = new PrintQualityViewModel(m_printHelper, m_driverState, PaperTypeInfoProvider)); }
        }

        public IFeatureListViewModel PrinterEmulation
        {
            get
            {
                if (m_printerEmulationViewModel == null && m_printHelper.FeatureExists("JobPrinterEmulation"))
                {

                    m_printerEmulationViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobPrinterEmulation"), "JobPrinterEmulation");
                }

                return m_printerEmulationViewModel;
            }
        }

        public IPrintingResolutionViewModel PrintingResolution
        {
            get
            {
                // Like PrintQuality, this view model is created without a feature check and shares
                // the cached paper-type provider and driver state.
                return m_printingResolution ?? (m_printingResolution = new PrintingResolutionViewModel(PaperTypeInfoProvider, m_driverState, m_printHelper));
            }
        }

        public IFeatureListViewModel Reverse
        {
            get
            {
                if (m_reverseViewModel == null && m_printHelper.FeatureExists("JobPageOrder"))
                {
                    m_reverseViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobPageOrder"), "JobPageOrder");
                }
             
                return m_reverseViewModel;
            }

        }

        public IFeatureListViewModel Rotate
        {
            get
            {
                if (m_rotateViewModel == null && m_printHelper.FeatureExists("JobRotate"))
                {
                    m_rotateViewModel = new FeatureListViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobRotate"), "JobRotate");
                }
                return m_rotateViewModel;
            }
        }

        public IFeatureListViewModel OutputBin
        {
            get
            {
                if (m_outputBinViewModel == null && m_printHelper.FeatureExists("JobOutputBin"))
                {
                    m_outputBinViewModel = new FeatureListViewModel<DefaultVisualState, BoolConstraintVisualState>(FeatureHelperFactory.GetFeatureListHelper("JobOutputBin"), "JobOutputBin");
                }
                // added to notify the changes
                else if (m_printHelper.FeatureExists("JobOutputBin"))
                {
                    OnPropertyChanged("IsHoldForAttendedConstrained");
                }
                return m_outputBinViewModel;
            }
        }
        public IScalingViewModel Scaling
        {
            get
            {
                if (m_scalingViewModel == null && m_printHelper.FeatureExists("PageScaling"))
                {
                    // Scaling is gated on PageScaling but works from the PageMediaSize list
                    // helper, a ScalingHelper over a fresh ticket, and a paper-size helper of its
                    // own.
                    m_scalingViewModel =
                        new ScalingViewModel(FeatureHelperFactory.GetFeatureListHelper("PageMediaSize"),
                            m_printHelper,
                            new ScalingHelper(m_printHelper, new XmlTicket(m_printHelper)),
                            m_driverState,
                            new MfuPaperSizeHelper(m_printHelper));
                }
                // added to notify the changes
                else if (m_printHelper.FeatureExists("JobEnableVerticalCutter"))
                {
                    OnPropertyChanged("IsVerticalCutterConstrained");
                }
                return m_scalingViewModel;
            }
        }

        public IAccountIdViewModel JobAccountId
        {
            get
            {
                // A new string helper is built on every read, but it reaches the view model only
                // on the first read where accounting is supported. When accounting is not
                // supported, the getter keeps returning null.
                var accountIdStringHelper = new FeatureStringHelper(m_printHelper, "JobAccountId");
                if (m_accounting == null && IsAccountingSupported)
                {
                    m_accounting = new AccountIdViewModel(m_printHelper, accountIdStringHelper);
                }

                return m_accounting;
            }
        }


        public bool IsAccountingSupported
        {
            get 
            {
                // The driver property is queried on every access. A TargetInvocationException or a
                // FileNotFoundException counts as unsupported; any other exception propagates to
                // the caller.
                try
                {
                    return m_printHelper.GetDriverBooleanProperty("AccountingSupported");
                }
                catch (TargetInvocationException)
                {
                    return false;
                }

                catch (FileNotFoundException)
                {
                    return false;
                }

            }
        }

        public bool IsStorageTabSupported
        {
            get { 
                // The result depends on the cached view model, so it is true only after Storage
                // has been read and created. The constructor's FeatureList read does this whenever
                // JobStorage exists.
                if ( null == m_storageViewModel || !m_printHelper.FeatureExists("JobStorage"))
                    return false;
                
                return true;
            }
        }

        public bool IsColorTabSupported
        {
            get {
                // The tab is shown if either group is available. For example, a printer without
                // PageOutputColor but with PageRGBColorManagement makes the first group true and
                // the second false; the conjunction is false, so the getter returns true.
                if ((null == m_outputColorViewModel || !m_printHelper.FeatureExists("PageOutputColor"))
                    && (null == m_colorManagementViewModelViewModel || !SupportsColorManagementFeature()))
                    return false;

                return true;
            }
        }

        public bool IsVerticalCutterConstrained
        {
            get
            {
                // All three cached view models must exist and the vertical cutter feature must be
                // reported. The flag is then true in two cases: fit-to scaling is selected and its
                // selected fit-to option is constrained, or no scaling or percentage scaling is
                // selected and the selected paper size is constrained. With percentage scaling and
                // a constrained selected size, it returns true.
                return m_scalingViewModel != null && m_paperSizesViewModel != null && m_printHelper != null &&
                       m_printHelper.FeatureExists("JobEnableVerticalCutter") &&
                       ((m_scalingViewModel.IsFitToScalingSelected && m_scalingViewModel.FitToViewModel.OptionList[m_scalingViewModel.FitToViewModel.SelectedIndex].VisualState.IsConstrained) ||
                       ((m_scalingViewModel.IsNoneScalingSelected || m_scalingViewModel.IsScalingPercentageSelected) && m_paperSizesViewModel.OptionList[m_paperSizesViewModel.SelectedIndex].VisualState.IsConstrained));

            }
        }

        public bool IsHoldForAttendedConstrained
        {
            get
            {
                // This is true only when hold mode is unchecked, the selected media type needs
                // hold mode, and the selected output bin option name equals Stacker exactly. For
                // example, an unchecked hold with such a media type and Stacker gives true;
                // checking hold, or picking another bin, gives false. Any missing view model,
                // missing provider or missing feature also gives false.
                return m_holdForAttendedModeViewModel != null && m_paperTypesViewModel != null && m_paperTypeInformationProvider != null &&
                       m_outputBinViewModel != null &&
                       m_printHelper.FeatureExists("PageMediaType") &&
                       m_printHelper.FeatureExists("JobHoldForAttendedMode") &&
                       (!m_holdForAttendedModeViewModel.IsChecked &&
                        m_paperTypeInformationProvider.NeedsHoldMode(
                            m_printHelper.GetOptionNameForIndex("PageMediaType", m_paperTypesViewModel.SelectedIndex)) &&
                        m_printHelper.GetOptionNameForIndex("JobOutputBin", m_outputBinViewModel.SelectedIndex)
                            .Equals("Stacker"));
            }
        }

        #endregion

        #region Providers

        private MatrixAndPrintSizeInformationProvider MatrixAndPrintSizeInformationProvider
        {
            get
            {
                // The transform chain is built once. Its head is the mirror transform, and only
                // that head is handed to the provider, so the order of the AddNext calls fixes the
                // order in which the transforms apply.
                if (m_matrixAndPrintSizeInformationProvider == null)
                {
                    //build transform chain
                    var mirrorTransform = new MirrorTransform();
                    var scaleTransform = new ScaleTransform();
                    var rotateTransform = new RotateTransform(new Autorotate(), m_driverProperties.Platform, m_driverProperties.DriverPdl);

                    mirrorTransform.AddNext(scaleTransform); //scale after mirror
                    // For PostScript drivers the landscape step is added to the scale transform
                    // before the rotate step; for other PDLs the rotate step follows scale with
                    // nothing in between.
                    if (m_driverProperties.DriverPdl == Pdl.Postscript)
                    {
                        var landscapeTransform = new PostscriptLandscapeRotationTransform(); //media size may need to be rotated before sub rotate
                        scaleTransform.AddNext(landscapeTransform);
                    }
                    scaleTransform.AddNext(rotateTransform); //rotate last

                    m_matrixAndPrintSizeInformationProvider = new MatrixAndPrintSizeInformationProvider(mirrorTransform);
                }

                return m_matrixAndPrintSizeInformationProvider;
            }
        }

        private IEnumerable<IFeatureViewModel> FeatureList
        {
            get
            {
                // The local copy lets the getter return the list whether it was just built or
                // already cached.
                var featureList = m_featureList;

                if (featureList == null)
                {
                    // Building this list reads every child getter, which creates each view model
                    // whose feature exists and leaves null for the others. This list order is the
                    // order in which later loops save state, register constraint callbacks and
                    // register with the driver state.
                    featureList = (m_featureList = new List<IFeatureViewModel>
                        {
                            PaperSizes, 
                            PaperSources, 
                            Orientations,
                            PaperTypes,
                            PrintQuality, 
                            MarginsLayout, 
                            Rotate,
                            Mirror,
                            Scaling,
                            OutputColor,
                            PrinterEmulation,
                            ColorManagement,
                            EnableCropLines,
                            EnableAutoCutter,
                            PantoneEmulation,
                            EnableMultipageCutter,
                            Collate,
                            Reverse,
                            Copies,
                            OutputBin,
                            AutorotateViewModel,
                            HoldForAttendedMode,
                            RemoveBlankAreas,
                            JobFolderStyle,
                            JobMarginsPolicy,
                            JobAccountId,
                            Storage,
                            EnableVerticalCutter,
                            ShowPrintPreview,
                            PageResolution,
                            GlossEnhancer,
                            UsingPassThroughViewModel
                        });
                }

                return featureList;
            }
        }

        private PaperTypeInformationProvider PaperTypeInfoProvider
        {
            get
            {
                // The provider is created on first use and shared by PaperTypes, PrintQuality,
                // PrintingResolution and the constraint chain, so they all see one instance.
                return m_paperTypeInformationProvider ??
                       (m_paperTypeInformationProvider = new PaperTypeInformationProvider(m_driverProperties));
            }
        }

        private PaperSizeInformationProvider PaperSizeInfoProvider
        {
            get
            {
                // The provider is created on first use; PaperSizes obtains it indirectly through
                // CustomPageSizesViewModel.
                return m_paperSizeInformationProvider ??
                       (m_paperSizeInformationProvider = new PaperSizeInformationProvider(m_driverProperties));
            }
        }



        private CandidateRollProvider CandidateRollProvider
        {
            get
            {
                if (m_candidateRollProvider == null)
                {
                    // The provider is built from the same option-name-to-microns map that
                    // ConceptPreview uses.
                    var options = Autorotate.GetOptionNameToMicronsMap((uint)m_driverProperties.MaxPrinterWidthInMicrons);
                    m_candidateRollProvider = new CandidateRollProvider(options);
                }

                return m_candidateRollProvider;
            }
        }

        private PrintModeNumberProvider PrintModeNumberProvider
        {
            get
            {
                // The four on/off helpers are fetched without existence checks; any helper that
                // does not implement IOnOffFeatureHelper is passed to the provider as null by the
                // as cast.
                return m_printModeNumberProvider ??
                       (m_printModeNumberProvider = new PrintModeNumberProvider(m_driverState,
                           FeatureHelperFactory.GetFeatureHelper("JobEconomode") as IOnOffFeatureHelper,
                           FeatureHelperFactory.GetFeatureHelper("JobMaxDetail") as IOnOffFeatureHelper,
                           FeatureHelperFactory.GetFeatureHelper("JobMorePasses") as IOnOffFeatureHelper,
                           FeatureHelperFactory.GetFeatureHelper("JobUnidirectional") as IOnOffFeatureHelper));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        ///     Informs each feature to register their driver state
        /// </summary>
        protected void SaveFeaturesState()
        {
            // Null entries, for features the printer does not report, are skipped. Every existing
            // child is asked to save, in FeatureList order.
            foreach (var featureViewModel in FeatureList.Where(featureViewModel => featureViewModel != null))
            {
                featureViewModel.SaveRequested();
            }
        }

        protected void UninitializeConstraintNotifiers()
        {
            // All features are first removed from the constraint manager, and then each child's
            // NotifyChange subscription added in RegisterState is detached. Children that are not
            // IStateNotifier were never subscribed and are skipped.
            m_constraintChainManager.UnregisterAllFeatures();

            foreach (var stateNotifier in FeatureList)
            {
                if (stateNotifier != null)
                {
                    var visualStateNotifier = stateNotifier as IStateNotifier;
                    if (visualStateNotifier != null)
                    {
                        visualStateNotifier.SelectedOptionChanged -= m_driverState.NotifyChange;
                    }
                }
            }
        }

        private bool SupportsColorManagementFeature()
        {
            // This returns true if any one of the three color management features is reported.
            return m_printHelper.FeatureExists("PageColorManagement") ||
                   m_printHelper.FeatureExists("PageCMYKColorManagement") ||
                   m_printHelper.FeatureExists("PageRGBColorManagement");
        }
        /// <summary>
        /// Build and Load the constraint chain in the driver. This will call build and Init in the ConstraintChainManager class.
        /// </summary>
        private void InitializeConstraintChain
        ()
        {
            // The shared paper-type provider and the driver state are handed to the builder. Init
            // runs only after the chain has been built on the manager.
            ConstraintChainBuilder.BuildChain(m_constraintChainManager, m_printHelper, PaperTypeInfoProvider, m_driverState);

            m_constraintChainManager.Init();
        }
        /// <summary>
        /// Creates and initializes the constraint forwarders. These notifiers will be used to catch property changes
        /// and trigger the constraint engine to evaluate all the constraints and register changes to properties.
        /// </summary>
        private void InitializeConstraintNotifiers
        ()
        {
            // The as cast turns null entries and children that do not observe constraints into
            // null, so both kinds are skipped without a separate null check.
            foreach (IFeatureViewModel featureVM in FeatureList)
            {
                var observer = featureVM as IConstraintNotificationObserver;
                if (observer != null)
                {
                    observer.RegisterConstraintCallback(m_constraintChainManager);
                }
            }
        }

        private void RegisterState()
        {
            // Each child that notifies state registers with the driver state and forwards its
            // selection changes to NotifyChange. Reading FeatureList here is what first creates
            // the children during construction.
            foreach (var stateNotifier in FeatureList)
            {
                var visualStateNotifier = stateNotifier as IStateNotifier;
                if (visualStateNotifier != null)
                {
                    visualStateNotifier.RegisterState(m_driverState);
                    visualStateNotifier.SelectedOptionChanged += m_driverState.NotifyChange;
                }
            }

            MatrixAndPrintSizeInformationProvider.RegisterState(m_driverState);
            MatrixAndPrintSizeInformationProvider.SelectedOptionChanged += m_driverState.NotifyChange;

            PrintModeNumberProvider.RegisterState(m_driverState);
            PrintModeNumberProvider.SelectedOptionChanged += m_driverState.NotifyChange;

            BidiInformation.RegisterState(m_driverState);
            BidiInformation.SelectedOptionChanged += m_driverState.NotifyChange;

            // Both Load calls come after every registration and subscription above, so any change
            // notification they raise reaches the driver state.
            CandidateRollProvider.RegisterState(m_driverState);
            CandidateRollProvider.SelectedOptionChanged += m_driverState.NotifyChange;
            CandidateRollProvider.Load(m_driverState);
            MatrixAndPrintSizeInformationProvider.Load(m_driverState);
        }

        /// <summary>
        /// This handler is subscribed to three features, so a change to media size, scaling or the
        /// vertical cutter re-announces IsVerticalCutterConstrained.
        /// </summary>
        void OnMediaSizeChanged(object sender, SelectedIndexEventArgs e)
        {
            OnPropertyChanged("IsVerticalCutterConstrained");
        }

        /// <summary>
        /// This handler is subscribed to hold mode, media type and output bin, the three inputs of
        /// IsHoldForAttendedConstrained.
        /// </summary>
        void OnHoldForAttendedChanged(object sender, SelectedIndexEventArgs e)
        {
            OnPropertyChanged("IsHoldForAttendedConstrained");
        }

        private void RegisterToEvents()
        {
            // Reading these getters creates the view models and providers if FeatureList has not
            // already done so; each then subscribes itself to driver-state events.
            PrintQuality.RegisterToEvent(m_driverState);
            MatrixAndPrintSizeInformationProvider.RegisterToEvent(m_driverState);
            PrintingResolution.RegisterToEvent(m_driverState);
            PrintModeNumberProvider.RegisterToEvent(m_driverState);
            CandidateRollProvider.RegisterToEvent(m_driverState);

            PdoViewModel.RegisterToEvent(m_driverState);

            this.ConceptPreview.RegisterToEvent(m_driverState);

            // The three subscriptions are made only for printers that report the vertical cutter,
            // so the flag is never re-announced on other printers.
            if (m_printHelper.FeatureExists("JobEnableVerticalCutter"))
            {
                m_driverState.SubscribeToFeature("PageMediaSize", OnMediaSizeChanged);
                m_driverState.SubscribeToFeature("PageScaling", OnMediaSizeChanged);
                m_driverState.SubscribeToFeature("JobEnableVerticalCutter", OnMediaSizeChanged);
            }

            // These subscriptions exist only when hold mode is reported; otherwise
            // IsHoldForAttendedConstrained stays false and needs no updates.
            if (m_printHelper.FeatureExists("JobHoldForAttendedMode"))
            {
                m_driverState.SubscribeToFeature("JobHoldForAttendedMode", OnHoldForAttendedChanged);
                m_driverState.SubscribeToFeature("PageMediaType", OnHoldForAttendedChanged);
                m_driverState.SubscribeToFeature("JobOutputBin", OnHoldForAttendedChanged);
            }
        }

        #endregion


    }
}
