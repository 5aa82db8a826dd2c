namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using DataAccess;
    using Model;
    using Provider;

    /// <summary>
    /// Class that contains all the constraints chain builder.
    /// </summary>
    public static class ConstraintChainBuilder
    {
        /// <summary>
        /// Contains the printer helper instance.
        /// </summary>
        private static IPrintHelper helper;

        /// <summary>
        /// Contains the PaperType Information provider.
        /// </summary>
        private static IPaperTypeInformationProvider mediaTypeInformationProvider;

        /// <summary>
        /// Contains the constraint chain manager instance.
        /// </summary>
        private static IConstraintChainManager constraintChainManager;

        /// <summary>
        /// The drive status instance.
        /// </summary>
        private static IDriverState driverStatus;

        /// <summary>
        /// The driver properties.
        /// </summary>
        private static IDriverProperties driverProperties;

        /// <summary>
        /// Builds the chains.
        /// </summary>
        /// <param name="chainManager">The chain manager.</param>
        /// <param name="printHelper">The printer helper.</param>
        /// <param name="paperTypeInformationProvider">The paper type information provider.</param>
        /// <param name="driverState">The driver state.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Called only from BaseMainPreferencesViewModel, where all these parameters have been checked that are not null")]
        public static void BuildChain(IConstraintChainManager chainManager, IPrintHelper printHelper, IPaperTypeInformationProvider paperTypeInformationProvider, IDriverState driverState)
        {
            // These statics are shared by every Add method below, so they must be set before any
            // handler is created; each new call to BuildChain overwrites them.
            helper = printHelper;
            constraintChainManager = chainManager;
            mediaTypeInformationProvider = paperTypeInformationProvider;
            driverStatus = driverState;
            driverProperties = new DriverProperties(printHelper);

            // The order of these calls is the order handlers join the chain, which the chain
            // manager may use as evaluation order. Keep it stable unless the dependency between
            // handlers is understood.
            AddPrintModeConstraintHandler();
            AddManualOutputRollOptionsConstraintHandler();
            AddManualAutorotateConstraintHandler();
            AddAutorotateRotateConstraintHandler();
            AddMediaTypesRelatedConstraints();
            AddStackerHoldForAttendedConstraintHandler();
            AddBidiPaperSourceTypeMismatchConstraintHandler();    
            AddFolderStylesConstraintHandler();
            AddAlignmentConstraintHandler();
            NumberOfCopiesConstraintHandler();
            AddCroplinesConstraintHandler();
            AddRemoveBlankAreasConstraintHandler();
            AddPageSizeRelatedConstraints();
            AddUsingPassThroughConstraintHandler();
        }

        /// <summary>
        /// Adds the print mode constraint handler to the constraint manager.
        /// </summary>
        private static void AddPrintModeConstraintHandler()
        {
            var handlerPrintMode = new PrintModeConstraintHandler(driverStatus);

            // The same PageMediaType helper is requested again in AddMediaTypesRelatedConstraints;
            // each handler gets its helper from the factory.
            var mediaHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaType");
            var pageOutputQualityHelper = FeatureHelperFactory.GetFeatureListHelper("PageOutputQuality");

            handlerPrintMode.Initialize(
                mediaTypeInformationProvider,
                mediaHelper,
                FeatureHelperFactory.GetFeatureHelper("JobEconomode"),
                FeatureHelperFactory.GetFeatureHelper("JobMaxDetail"),
                FeatureHelperFactory.GetFeatureHelper("JobMorePasses"),
                FeatureHelperFactory.GetFeatureHelper("JobUnidirectional"),
                pageOutputQualityHelper);
            constraintChainManager.AddConstraintManager(handlerPrintMode);
        }

        /// <summary>
        /// Adds the manual out put roll options constraint handler to the constraint manager.
        /// </summary>
        private static void AddManualOutputRollOptionsConstraintHandler()
        {
            var handlerOutputRollOptions = new ManualOutputRollOptionsConstraintHandler(driverStatus);
            handlerOutputRollOptions.Initialize();
            constraintChainManager.AddConstraintManager(handlerOutputRollOptions);
        }

        /// <summary>
        /// Adds the auto refeed constraint handler to the constraint manager.
        /// </summary>
        private static void AddManualAutorotateConstraintHandler()
        {
            // This handler is added only when the device exposes PageAutorotate, so its Initialize
            // can assume that feature exists.
            if (helper.FeatureExists("PageAutorotate"))
            {
                var handlerManualAutoRefeed = new ManualAutorotateConstraintHandler(driverStatus);
                handlerManualAutoRefeed.Initialize();
                constraintChainManager.AddConstraintManager(handlerManualAutoRefeed);
            }
        }

        /// <summary>
        /// Adds the auto refeed and rotate constraint handler to the constraint manager.
        /// </summary>
        private static void AddAutorotateRotateConstraintHandler()
        {
            // Both JobRotate and PageAutorotate are required, since this handler reads both.
            if (helper.FeatureExists("JobRotate") && helper.FeatureExists("PageAutorotate"))
            {
                var handlerAutoRefeedRotate = new AutorotateRotateConstraintHandler(driverStatus);
                handlerAutoRefeedRotate.Initialize(driverProperties.DriverPdl);
                constraintChainManager.AddConstraintManager(handlerAutoRefeedRotate);
            }            
        }

        /// <summary>
        /// Adds the media types related constraints to the constraint manager.
        /// </summary>
        private static void AddMediaTypesRelatedConstraints()
        {
            var paperTypeHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaType");

            AddBorderlessConstraintHandlers(paperTypeHelper);

            AddAutoCutterConstraintHandler(paperTypeHelper);

            AddFoldableMediaConstraintHandler(paperTypeHelper);

            AddHoldForAttendedMediaConstraintHandler(paperTypeHelper);

            AddVerticalCutterConstraintHandler(paperTypeHelper);

            // Gloss enhancer is checked through the current driver state rather than
            // FeatureExists; a null current option means the feature is absent.
            if (driverStatus.GetFeatureCurrentOption("JobGlossEnhancer") != null)
            {                
                AddGlossEnhancerConstraintHandler(paperTypeHelper);
            }
        }

        /// <summary>
        /// Adds the page size related constraint.
        /// </summary>
        private static void AddPageSizeRelatedConstraints()
        {
            // The vertical cutter page size handler needs the cutter width limits in microns, and
            // it is built only when the cutter feature exists.
            if (helper.FeatureExists("JobEnableVerticalCutter"))
            {
                var paperSizeHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaSize");
                var pageSizeVerticalCutterHandler = new VerticalCutterPageSizeConstraintHandler();
                pageSizeVerticalCutterHandler.Initialize(driverStatus, paperSizeHelper, driverProperties.MaxVCutterWidthInMicrons, driverProperties.MinVCutterWidthInMicrons, mediaTypeInformationProvider);

                constraintChainManager.AddConstraintManager(pageSizeVerticalCutterHandler);
            }
        }

        /// <summary>
        /// Adds borderless constraint handlers.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddBorderlessConstraintHandlers(IFeatureListHelper paperTypeHelper)
        {
            if (helper.FeatureExists("JobMarginsLayout"))
            {
                ////check if device can do borderless, or the links are enable
                IFeatureListHelper marginListHelper = FeatureHelperFactory.GetFeatureListHelper("JobMarginsLayout");
                // Borderless handlers are added only if the margins list offers at least one of
                // the borderless options. A device listing only Standard gets neither handler.
                if (marginListHelper.OptionsList.Any(option => option.OptionName == "BorderlessManual" || option.OptionName == "BorderlessAutomatic"))
                {
                    //////borderless and manual options constraints
                    var constraintHandlerBorderlessManual = new BorderlessPaperTypeManualConstraintHandler(driverStatus);
                    constraintHandlerBorderlessManual.Initialize(mediaTypeInformationProvider, paperTypeHelper);
                    constraintChainManager.AddConstraintManager(constraintHandlerBorderlessManual);

                    // This handler's Initialize dereferences the margins layout option, which the
                    // checks above guarantee exists.
                    var handlerBorderlessOutputRollOptions = new BorderlessOutputRollOptionsConstraintHandler(driverStatus);
                    handlerBorderlessOutputRollOptions.Initialize();
                    constraintChainManager.AddConstraintManager(handlerBorderlessOutputRollOptions);
                }
            }
        }

        /// <summary>
        /// Adds the auto cutter constraint handler to the constraint manager.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddAutoCutterConstraintHandler(IFeatureListHelper paperTypeHelper)
        {
            // Either cutter feature is enough to need the cutter against paper type rules.
            if (helper.FeatureExists("JobEnableAutoCutter") || helper.FeatureExists("JobEnableMultiPageCutter"))
            {
                var handlerCutter = new CutterPaperTypeConstraintHandler(driverStatus);
                handlerCutter.Initialize(mediaTypeInformationProvider, paperTypeHelper);
                constraintChainManager.AddConstraintManager(handlerCutter);
            }
        }

        /// <summary>
        /// Adds the foldable media constraint handler to the constraint manager.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddFoldableMediaConstraintHandler(IFeatureListHelper paperTypeHelper)
        {
            if (helper.FeatureExists("JobOutputBin") && helper.FeatureExists("PageMediaType"))
            {
                var handlerFoldable = new FoldableMediaConstraintHandler(driverStatus);
                handlerFoldable.Initialize(mediaTypeInformationProvider, paperTypeHelper);
                constraintChainManager.AddConstraintManager(handlerFoldable);
            }
        }

        /// <summary>
        /// Adds the hold for attended media constraint handler to the constraint manager.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddHoldForAttendedMediaConstraintHandler(IFeatureListHelper paperTypeHelper)
        {
            if (helper.FeatureExists("JobHoldForAttendedMode") && helper.FeatureExists("PageMediaType"))
            {
                var handlerHoldForAttendedMode = new HoldForAttendedModeMediaConstraintHandler(driverStatus);
                handlerHoldForAttendedMode.Initialize(mediaTypeInformationProvider, paperTypeHelper);
                constraintChainManager.AddConstraintManager(handlerHoldForAttendedMode);
            }
        }

        /// <summary>
        /// Adds the handler to the chain for managing the constraints betweent the holdForAttendedMode feature and the outputBin feature.
        /// </summary>
        private static void AddStackerHoldForAttendedConstraintHandler()
        {
            // The output bin option list is captured once here, so later changes to the list are
            // not seen by the handler.
            if (helper.FeatureExists("JobHoldForAttendedMode") && helper.FeatureExists("JobOutputBin"))
            {
                var helperOption = FeatureHelperFactory.GetFeatureListHelper("JobOutputBin");
                var constraintHandler = new StackerHoldForAttendedModeConstraintHandler(driverStatus, helperOption.OptionsList);
                constraintHandler.Initialize();
                constraintChainManager.AddConstraintManager(constraintHandler);
            }
        }

        /// <summary>
        /// Adds the bidi paper sourceType mismatch constraint handler to the constraint manager.
        /// </summary>
        private static void AddBidiPaperSourceTypeMismatchConstraintHandler()
        {
            // Bidi, crop lines, copies, remove blank areas, vertical cutter and pass-through
            // handlers are always added, with no feature check; each must cope with absent
            // features itself.
            var handlerBidiPaperSourceType = new BidiPaperSourcePaperTypeMismatchConstraintHandler();
            handlerBidiPaperSourceType.Initialize(driverStatus);
            constraintChainManager.AddConstraintManager(handlerBidiPaperSourceType);
        }

        /// <summary>
        /// Adds the name of the folder styles constraint handler to the constraint manager.
        /// </summary>
        private static void AddFolderStylesConstraintHandler()
        {
            if (helper.FeatureExists("JobOutputBin") && helper.FeatureExists("JobFolderStyle"))
            {
                var handlerFolderStyles = new FolderStylesConstraintHandler(driverStatus);
                handlerFolderStyles.Initialize();
                constraintChainManager.AddConstraintManager(handlerFolderStyles);
            }
        }

        /// <summary>
        /// Adds the alignment constraint handler to the constraint manager.
        /// </summary>
        private static void AddAlignmentConstraintHandler()
        {
            if (helper.FeatureExists("JobOutputBin") && helper.FeatureExists("JobAlignment"))
            {
                var handlerAlignment = new AlignmentConstraintHandler();
                handlerAlignment.Initialize(driverStatus);
                constraintChainManager.AddConstraintManager(handlerAlignment);
            }
        }

        /// <summary>
        /// Numbers the of copies constraint handler.
        /// </summary>
        private static void NumberOfCopiesConstraintHandler()
        {
            var handlerNumberOfCopies = new NumberOfCopiesConstraintHandler(helper);
            handlerNumberOfCopies.Initialize();
            constraintChainManager.AddConstraintManager(handlerNumberOfCopies);
        }

        /// <summary>
        /// Adds the croplines constraint handler.
        /// </summary>
        private static void AddCroplinesConstraintHandler()
        {
            var handlerCropLines = new CropLinesConstraintHandler();
            handlerCropLines.Initialize(driverStatus);
            constraintChainManager.AddConstraintManager(handlerCropLines);
        }

        /// <summary>
        /// Adds the remove blank areas constraint handler.
        /// </summary>
        private static void AddRemoveBlankAreasConstraintHandler()
        {
            var handlerRemoveBlankAreas = new RemoveBlankAreasConstraintHandler();
            handlerRemoveBlankAreas.Initialize(driverStatus, driverProperties.DriverPdl);
            constraintChainManager.AddConstraintManager(handlerRemoveBlankAreas);
        }

        /// <summary>
        /// Adds the vertical cutter constraint handler to the constraint manager.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddVerticalCutterConstraintHandler(IFeatureListHelper paperTypeHelper)
        {
            var handlerVerticalCutter = new VerticalCutterConstraintHandler();
            handlerVerticalCutter.Initialize(driverStatus, mediaTypeInformationProvider, paperTypeHelper);
            constraintChainManager.AddConstraintManager(handlerVerticalCutter);
        }

        /// <summary>
        /// Adds the using pass through constraint handler.
        /// </summary>
        private static void AddUsingPassThroughConstraintHandler()
        {
            // No Initialize call is made for this handler; it receives only the driver state
            // through its constructor.
            var handlerPassThrough = new UsingPassThroughConstraintHandler(driverStatus);
            constraintChainManager.AddConstraintManager(handlerPassThrough);
        }

        /// <summary>
        /// Adds the gloss enhancer constraint handler.
        /// </summary>
        /// <param name="paperTypeHelper">The paper type helper to be used.</param>
        private static void AddGlossEnhancerConstraintHandler(IFeatureListHelper paperTypeHelper)
        {
            var constraintHandler = new GlossEnhancerConstraintHandler(driverStatus);
            constraintHandler.Initialize(mediaTypeInformationProvider, paperTypeHelper);
            constraintChainManager.AddConstraintManager(constraintHandler);
        }
    }
}
