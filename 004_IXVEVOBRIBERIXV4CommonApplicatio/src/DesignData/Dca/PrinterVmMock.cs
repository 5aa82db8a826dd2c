/*
 * Assembles a printer view model from settable sub-model references and availability flags. It
 * also has three child collections, each created on its first read. Callers fill those collections
 * through the getters; no property has a setter for replacing a collection.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class PrinterVmMock : IPrinterViewModel
    {
        /// <summary>
        /// Each of the three backing fields stays null until its getter is first read. From then on
        /// it holds the only instance that getter returns.
        /// </summary>
        private ObservableCollection<ICartridgeViewModel> m_cartridgesList;
        private ObservableCollection<IPrintHeadViewModel> m_printHeadsList;
        private ObservableCollection<IMediaSourceViewModel> m_paperSourcesList;

        public IPrinterPropertiesViewModel PrinterProperties
        {
            get;
            set;
        }

        public ObservableCollection<ICartridgeViewModel> CartridgesList
        {
            get
            {
                return m_cartridgesList ?? (m_cartridgesList = new ObservableCollection<ICartridgeViewModel>());
            }
        }

        public ObservableCollection<IPrintHeadViewModel> PrintHeadsList
        {
            get
            {
                return m_printHeadsList ?? (m_printHeadsList = new ObservableCollection<IPrintHeadViewModel>());
            }
        }

        public string InformationMessage
        {
            get;
            set;
        }

        /// <summary>
        /// The four availability flags are independent. Setting one does not change another or
        /// clear any list.
        /// </summary>
        public bool PrinterConnectionAvailable
        {
            get;
            set;
        }

        public bool InkSystemInformationAvailable
        {
            get;
            set;
        }

        public bool PrintHeadSystemInformationAvailable
        {
            get;
            set;
        }

        public bool MediaStatusInformationAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing checks that SelectedPrintHead is one of the items in PrintHeadsList.
        /// </summary>
        public IPrintHeadViewModel SelectedPrintHead
        {
            get;
            set;
        }

        public ObservableCollection<IMediaSourceViewModel> PaperSourcesList
        {
            get
            {
                // Uses the same first-read creation as the other two lists, so repeated reads
                // return one shared collection.
                return m_paperSourcesList ?? (m_paperSourcesList = new ObservableCollection<IMediaSourceViewModel>());
            }
        }
    }
}
