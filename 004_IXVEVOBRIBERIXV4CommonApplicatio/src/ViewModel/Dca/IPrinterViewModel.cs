/*
 * Gathers everything shown for one printer: its properties, an information message, availability
 * flags for connection, ink, print head and media status data, and observable lists of cartridges,
 * print heads and paper sources, with one print head selectable at a time.
 */
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface IPrinterViewModel
    {
        IPrinterPropertiesViewModel PrinterProperties { get; }
        string InformationMessage { get; set; }
        bool PrinterConnectionAvailable { get; set; }
        bool InkSystemInformationAvailable { get; set; }
        bool PrintHeadSystemInformationAvailable { get; set; }
        bool MediaStatusInformationAvailable { get; set; }
        ObservableCollection<ICartridgeViewModel> CartridgesList { get; }
        ObservableCollection<IPrintHeadViewModel> PrintHeadsList { get; }
        IPrintHeadViewModel SelectedPrintHead { get; set; }
        ObservableCollection<IMediaSourceViewModel> PaperSourcesList { get; }
    }
}
