namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    using System.Collections.ObjectModel;

    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

    /// <summary>
    /// Printer view model.
    /// </summary>
    public class PrinterViewModel : ViewModelBase, IPrinterViewModel
    {
        /// <summary>
        /// Holds whether printer Connection Information Available 
        /// </summary>
        private string m_printerInformation;

        /// <summary>
        /// Holds the PrinterConnectionAvailable.
        /// </summary>
        private bool m_printerConnectionAvailable;

        /// <summary>
        /// Holds the value of Ink System Info Available.
        /// </summary>
        private bool m_inkSystemInfoAvailable;

        /// <summary>
        /// Holds the value of Print Head System Info Available.
        /// </summary>
        private bool m_printheadSystemInfoAvailable;

        /// <summary>
        /// Holds the value of mediastatus Info Available.
        /// </summary>
        private bool m_mediaStatusInfoAvailable;

        /// <summary>
        /// The cartridges list.
        /// </summary>
        private ObservableCollection<ICartridgeViewModel> m_cartridgesList;

        /// <summary>
        /// The availableprint heads list.
        /// </summary>
        private ObservableCollection<IPrintHeadViewModel> m_printHeadsList;

        /// <summary>
        /// The selected print head.
        /// </summary>
        private IPrintHeadViewModel m_selectedPrintHead;

        /// <summary>
        /// The paper sources list.
        /// </summary>
        private ObservableCollection<IMediaSourceViewModel> m_paperSourcesList;

        /// <summary>
        /// Gets or sets the printer properties.
        /// </summary>
        public IPrinterPropertiesViewModel PrinterProperties { get; set; }

        /// <summary>
        /// Gets the cartridges list.
        /// </summary>
        public ObservableCollection<ICartridgeViewModel> CartridgesList
        {
            get
            {
                // The collection is created lazily and then kept, so bindings always get the same
                // instance and never see null.
                return this.m_cartridgesList ?? (this.m_cartridgesList = new ObservableCollection<ICartridgeViewModel>());
            }
        }

        /// <summary>
        /// Gets the print heads list.
        /// </summary>
        public ObservableCollection<IPrintHeadViewModel> PrintHeadsList
        {
            get
            {
                // The same instance is returned on every read, so callers fill it in place and
                // never replace it.
                return this.m_printHeadsList ?? (this.m_printHeadsList = new ObservableCollection<IPrintHeadViewModel>());
            }
        }

        /// <summary>
        /// Gets or sets the property to store the message to be show from driver
        /// whenever printer connection is not available.
        /// </summary>
        public string InformationMessage
        {
            get
            {
                return this.m_printerInformation;
            }

            set
            {
                // SetProperty raises a change notification only when the message actually changes.
                this.SetProperty(ref this.m_printerInformation, value, "InformationMessage");
            }
        }

        /// <summary>
        /// Gets or sets the property to store the not availability of 
        /// printer connection.
        /// </summary>
        public bool PrinterConnectionAvailable
        {
            get
            {
                return this.m_printerConnectionAvailable;
            }

            set
            {
                // This flag and the three availability flags below are separate properties, and
                // setting one never changes the others.
                this.SetProperty(ref this.m_printerConnectionAvailable, value, "PrinterConnectionAvailable");
            }
        }

        /// <summary>
        /// Gets or sets the property to show the ink system tab control enable or disable
        /// whenever ink system Information to be get DCA from printer.
        /// </summary>
        public bool InkSystemInformationAvailable
        {
            get
            {
                return this.m_inkSystemInfoAvailable;
            }

            set
            {
                this.SetProperty(ref this.m_inkSystemInfoAvailable, value, "InkSystemInformationAvailable");
            }
        }

        /// <summary>
        /// Gets or sets the property to show the print head tab control enable or disable
        /// whenever print head Information to be get DCA from printer.
        /// </summary>
        public bool PrintHeadSystemInformationAvailable
        {
            get
            {
                return this.m_printheadSystemInfoAvailable;
            }

            set
            {
                this.SetProperty(ref this.m_printheadSystemInfoAvailable, value,"PrintHeadSystemInformationAvailable");
            }
        }

        /// <summary>
        /// Gets or sets the property to show the media status tab control enable or disable
        /// whenever media status Information to be get DCA from printer.
        /// </summary>
        public bool MediaStatusInformationAvailable
        {
            get
            {
                return this.m_mediaStatusInfoAvailable;
            }

            set
            {
                this.SetProperty(ref this.m_mediaStatusInfoAvailable, value, "MediaStatusInformationAvailable");
            }
        }

        /// <summary>
        /// Gets or sets the selected print head.
        /// </summary>
        public IPrintHeadViewModel SelectedPrintHead
        {
            get
            {
                return this.m_selectedPrintHead;
            }

            set
            {
                // There is no check that the selected head is in PrintHeadsList; it can be set to
                // any value, including null.
                this.SetProperty(ref this.m_selectedPrintHead, value, "SelectedPrintHead");
            }
        }

        /// <summary>
        /// Gets the paper sources list.
        /// </summary>
        public ObservableCollection<IMediaSourceViewModel> PaperSourcesList
        {
            get
            {
                // Created on first read, so binding to an empty printer gives an empty list and
                // not null.
                return this.m_paperSourcesList ?? (this.m_paperSourcesList = new ObservableCollection<IMediaSourceViewModel>());
            }
        }
    }
}
