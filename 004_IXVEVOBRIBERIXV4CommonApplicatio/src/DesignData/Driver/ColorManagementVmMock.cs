using IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    /// <summary>
    /// Color management view model mock
    /// </summary>
    public class ColorManagementVmMock : IColorManagementViewModel
    {
        #region Implementation of IFeatureViewModel

        /// <summary>
        /// Method to save the selected value.
        /// </summary>
        public void SaveRequested()
        {
        }

        /// <summary>
        /// Gets the feature name
        /// </summary>
        public string FeatureName { get; set; }

        #endregion

        #region Implementation of IColorManagementViewModel


        /// <summary>
        /// Gets or sets the rgb color management viewmodel.
        /// </summary>
        public IFeatureListViewModel RgbColorManagement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is application managed colors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is application managed colors; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationManagedColors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is printer managed colors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is printer managed colors; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrinterManagedColors { get; set; }

        /// <summary>
        /// Gets or sets the cmyk color management viewmodel.
        /// </summary>
        public IFeatureListViewModel CmykColorManagement { get; set; }

        #region Overrides of IColorManagementViewModel

        /// <summary>
        /// Gets a value whether the color management is currently available
        /// </summary>
        public object IsColorManagementPresent { get; set; }

        /// <summary>
        /// Gets a value indicating if there are multiple options or not.
        /// </summary>
        public bool HasMultipleOptions { get; set; }

        /// <summary>
        /// Gets the string to show.
        /// </summary>
        public string StringToShow { get; set; }

        #endregion
        #endregion
    }
}
