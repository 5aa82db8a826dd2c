namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    using System.Collections.ObjectModel;

    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    /// <summary>
    /// Print head view model.
    /// </summary>
    public class PrintHeadViewModel : IPrintHeadViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintHeadViewModel" /> class.
        /// </summary>
        /// <param name="colorsList">The colors list.</param>
        public PrintHeadViewModel(ObservableCollection<IColorInfo> colorsList)
        {
            // The collection passed in is stored by reference, not copied, so later changes to it
            // by the caller show up here, and a null argument gives a null ColorsList.
            this.ColorsList = colorsList;
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the product number.
        /// </summary>
        public string ProductNumber { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets the colors list.
        /// </summary>
        public ObservableCollection<IColorInfo> ColorsList { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the alert is visible.
        /// </summary>
        public bool IsAlertVisible { get; set; }
    }
}
