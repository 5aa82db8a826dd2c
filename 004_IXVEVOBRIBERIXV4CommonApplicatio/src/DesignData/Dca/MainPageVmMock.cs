/*
 * Supplies a main-page view model whose printer list is created on first read and whose selection
 * is a plain settable reference.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;
using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class MainPageVmMock : ViewModelBase, IMainPageViewModel
    {
        private ObservableCollection<IPrinterViewModel> m_printersList;

        public ObservableCollection<IPrinterViewModel> PrintersList
        {
            get
            {
                // The collection is created on the first read and the same instance is returned
                // after that. A view bound to it therefore sees items the caller adds later.
                return m_printersList ?? (m_printersList = new ObservableCollection<IPrinterViewModel>());
            }
        }

        /// <summary>
        /// Nothing checks that the selected printer is a member of PrintersList.
        /// </summary>
        public IPrinterViewModel SelectedPrinter
        {
            get;
            set;
        }
    }
}
