/*
 * Root view model for the driver preferences, exposing one read-only sub view model per feature
 * plus read-only flags for supported tabs and two constraints. Twelve features use
 * IFeatureListViewModel and nine use IOnOffViewModel; the rest use feature-specific contracts such
 * as scaling, print quality, orientations and margins layout.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IMainPreferencesViewModel
    {
        IFeatureListViewModel AutorotateViewModel { get; }
        IFeatureListViewModel UsingPassThroughViewModel { get; }
        IOnOffViewModel Collate { get; }
        IOnOffViewModel RemoveBlankAreas { get; }
        IColorManagementViewModel ColorManagement { get; }
        IStorageViewModel Storage { get; }
        IConceptPreviewViewModel ConceptPreview { get; }
        CopiesViewModel Copies { get; }
        IOnOffViewModel EnableAutoCutter { get; }
        IOnOffViewModel PantoneEmulation { get; }
        IFeatureListViewModel GlossEnhancer { get; }
        IOnOffViewModel EnableMultipageCutter { get; }
        /// <summary>
        /// The vertical cutter toggle is one of only two features that also have a dedicated
        /// constraint flag at the end of this interface.
        /// </summary>
        IOnOffViewModel EnableVerticalCutter { get; }
        IOnOffViewModel ShowPrintPreview { get; }
        IOnOffViewModel EnableCropLines { get; }
        IOnOffViewModel HoldForAttendedMode { get; }
        ILayoutModeViewModel MarginsLayout { get; }
        IFeatureListViewModel Mirror { get; }
        IOrientationsViewModel Orientations { get; }
        IFeatureListViewModel OutputColor { get; }
        /// <summary>
        /// PaperSizes and PaperTypes are the only properties here typed as
        /// IMfuFeatureListViewModel, so each also satisfies IFeatureListViewModel and adds an Mfu
        /// adapter.
        /// </summary>
        IMfuFeatureListViewModel PaperSizes { get; }
        IFeatureListViewModel PaperSources { get; }
        IMfuFeatureListViewModel PaperTypes { get; }
        IPrintQualityViewModel PrintQuality { get; }
        IFeatureListViewModel PrinterEmulation { get; }
        IFeatureListViewModel Reverse { get; }
        IFeatureListViewModel Rotate { get; }
        IScalingViewModel Scaling { get; }
        IPdoViewModel PdoViewModel { get; }
        IPrintingResolutionViewModel PrintingResolution { get; }
        IFeatureListViewModel OutputBin { get; }
        ICurrentLoadedPaperBidiViewModel BidiInformation { get; }
        IFeatureListViewModel JobFolderStyle { get; }
        IFeatureListViewModel JobMarginsPolicy { get; }
        IAccountIdViewModel JobAccountId { get; }
        CustomPageSizeViewModel CustomPageSizesViewModel { get; }
        /// <summary>
        /// All five flags are getters only, so the view can read tab support and constraints but
        /// cannot change them here.
        /// </summary>
        bool IsAccountingSupported { get; }
        bool IsStorageTabSupported { get; }
        bool IsColorTabSupported { get; }
        bool IsVerticalCutterConstrained { get; }
        bool IsHoldForAttendedConstrained { get; }
    }
}
