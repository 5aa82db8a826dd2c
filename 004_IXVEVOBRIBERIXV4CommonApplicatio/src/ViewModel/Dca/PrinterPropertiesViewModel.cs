namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;

    /// <summary>
    /// Printer properties view model.
    /// </summary>
    public class PrinterPropertiesViewModel : ViewModelBase, IPrinterPropertiesViewModel
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the driver type.
        /// </summary>
        public DriverType DriverType { get; set; }
    }
}
