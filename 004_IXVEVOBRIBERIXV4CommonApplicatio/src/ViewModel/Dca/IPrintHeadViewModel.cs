/*
 * View model for one print head: a settable number string, product and serial numbers, an
 * observable list of colors and an alert flag.
 */
using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface IPrintHeadViewModel
    {
        string Number { get; set; }
        string ProductNumber { get; }
        string SerialNumber { get; }
        ObservableCollection<IColorInfo> ColorsList { get; }
        bool IsAlertVisible { get; }
    }
}
