namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

    /// <summary>
    /// Cartridge view model.
    /// </summary>
    public class CartridgeViewModel : ICartridgeViewModel
    {
        /// <summary>
        /// Gets or sets the color name.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets or sets the color info.
        /// </summary>
        public IColorInfo ColorInfo { get; set; }
        
        /// <summary>
        /// Gets or sets the percentage.
        /// </summary>
        public int Percentage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the alert is visible.
        /// </summary>
        public bool IsAlertVisible { get; set; }
    }
}
