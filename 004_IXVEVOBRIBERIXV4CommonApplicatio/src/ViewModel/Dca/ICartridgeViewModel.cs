/*
 * View model for one cartridge: a settable color name, color info, integer percentage and alert
 * visibility flag.
 */
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface ICartridgeViewModel
    {
        string ColorName { get; set; }
        IColorInfo ColorInfo { get; set; }
        int Percentage { get; set; }
        bool IsAlertVisible { get; set; }
    }
}
