/*
 * Main page view model exposing an observable list of printers and a read-only selected printer.
 */
using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface IMainPageViewModel
    {
        ObservableCollection<IPrinterViewModel> PrintersList { get; }
        IPrinterViewModel SelectedPrinter { get; }
    }
}
