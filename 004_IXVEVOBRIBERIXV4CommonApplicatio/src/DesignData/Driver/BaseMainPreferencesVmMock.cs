using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    /// <summary>
    /// Base main preferences view model mock.
    /// </summary>
    public class BaseMainPreferencesVmMock : IMainPreferencesViewModel
    {
        /// <summary>
        /// Gets or sets the paper sizes.
        /// </summary>
        public IMfuFeatureListViewModel PaperSizes { get; set; }

        /// <summary>
        /// Gets or sets the orientations.
        /// </summary>
        public IOrientationsViewModel Orientations { get; set; }

        /// <summary>
        /// Gets or sets enableCropLines.
        /// </summary>
        public IOnOffViewModel EnableCropLines { get; set; }

        /// <summary>
        /// Gets or sets holdForAttendedMode.
        /// </summary>
        public IOnOffViewModel HoldForAttendedMode { get; set; }

        /// <summary>
        /// Gets or sets EnableAutoCutter.
        /// </summary>
        public IOnOffViewModel EnableAutoCutter { get; set; }

        /// <summary>
        /// Gets or sets pantone emulation.
        /// </summary>
        public IOnOffViewModel PantoneEmulation { get; set; }

        /// <summary>
        /// Gets or sets glossEnhancer.
        /// </summary>
        public IFeatureListViewModel GlossEnhancer { get; set; }

        /// <summary>
        /// Gets or sets enableMultipageCutter.
        /// </summary>
        public IOnOffViewModel EnableMultipageCutter { get; set; }

        /// <summary>
        /// Gets or sets enableVerticalCutter.
        /// </summary>
        public IOnOffViewModel EnableVerticalCutter { get; set; }

        /// <summary>
        /// Gets or sets a boolean to show or not the print preview.
        /// </summary>
        public IOnOffViewModel ShowPrintPreview { get; set; }

        /// <summary>
        /// Gets or sets the paper sources.
        /// </summary>
        public IFeatureListViewModel PaperSources { get; set; }

        /// <summary>
        /// Gets or sets the paper types.
        /// </summary>
        public IMfuFeatureListViewModel PaperTypes { get; set; }

        /// <summary>
        /// Gets or sets the margins.
        /// </summary>
        public ILayoutModeViewModel MarginsLayout { get; set; }

        /// <summary>
        /// Gets or sets mirror.
        /// </summary>
        public IFeatureListViewModel Mirror { get; set; }

        /// <summary>
        /// Gets or sets scaling.
        /// </summary>
        public IScalingViewModel Scaling { get; set; }

        /// <summary>
        /// Gets or sets rotate.
        /// </summary>
        public IFeatureListViewModel Rotate { get; set; }

        /// <summary>
        /// Gets or sets output color.
        /// </summary>
        public IFeatureListViewModel OutputColor { get; set; }

        /// <summary>
        /// Gets or sets the printer emulation.
        /// </summary>
        public IFeatureListViewModel PrinterEmulation { get; set; }

        /// <summary>
        /// Gets or sets the remove blank areas.
        /// </summary>
        public IOnOffViewModel RemoveBlankAreas { get; set; }

        /// <summary>
        /// Gets or sets a color management.
        /// </summary>
        public IColorManagementViewModel ColorManagement { get; set; }

        /// <summary>
        /// Gets or sets the storage.
        /// </summary>
        public IStorageViewModel Storage { get; set; }

        /// <summary>
        /// Gets or sets the collate.
        /// </summary>
        public IOnOffViewModel Collate { get; set; }

        /// <summary>
        /// Gets or sets the reverse.
        /// </summary>
        public IFeatureListViewModel Reverse { get; set; }

        /// <summary>
        /// Gets or sets the copies.
        /// </summary>
        public CopiesViewModel Copies { get; set; }

        /// <summary>
        /// Gets or sets the conceptPreview.
        /// </summary>
        public IConceptPreviewViewModel ConceptPreview { get; set; }

        /// <summary>
        /// Gets or sets the print quality.
        /// </summary>
        public IPrintQualityViewModel PrintQuality { get; set; }

        /// <summary>
        /// Gets or sets autorotate.
        /// </summary>
        public IFeatureListViewModel AutorotateViewModel { get; set; }

        /// <summary>
        /// Gets or sets using pass through.
        /// </summary>
        public IFeatureListViewModel UsingPassThroughViewModel { get; set; }

        /// <summary>
        /// Gets or sets the ppyView model.
        /// </summary>
        public IPdoViewModel PdoViewModel { get; set; }

        /// <summary>
        /// Gets or Sets the printing resolution BRIBERIX30.
        /// </summary>
        public IPrintingResolutionViewModel PrintingResolution { get; set; }

        /// <summary>
        /// Gets or sets the output bin.
        /// </summary>
        public IFeatureListViewModel OutputBin { get; set; }

        /// <summary>
        /// Gets or sets the bidi information.
        /// </summary>
        public ICurrentLoadedPaperBidiViewModel BidiInformation { get; set; }

        /// <summary>
        /// Gets or sets the printing preferences window title.
        /// </summary>
        public string PrintingPreferencesWindowTitle { get; set; }

        /// <summary>
        /// This is a plain auto-property that defaults to false until a sample sets it.
        /// </summary>
        public bool IsAccountingSupported { get; set; }

        /// <summary>
        /// This and the next three properties default to null until a sample assigns them.
        /// </summary>
        public IFeatureListViewModel JobFolderStyle { get; set; }

        public IFeatureListViewModel JobMarginsPolicy { get; set; }

        public IFeatureListViewModel Margins { get; set; }

        public IAccountIdViewModel JobAccountId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the storage tab is supported.
        /// </summary>
        public bool IsStorageTabSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the color tab is supported.
        /// </summary>
        public bool IsColorTabSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the vertical cut is constrained with the horizontal cut.
        /// </summary>
        public bool IsVerticalCutterConstrained { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the hold-for-attended mode is constrained.
        /// </summary>
        public bool IsHoldForAttendedConstrained { get; set; }

        /// <summary>
        /// Gets or sets the view model for the custom page sizes.
        /// </summary>
        public CustomPageSizeViewModel CustomPageSizesViewModel { get; set; }
    }
}
