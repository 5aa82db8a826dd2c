/*
 * Holds cartridge display values as plain settable properties for the cartridge view-model
 * contract. Its auto-properties raise no change notification of their own.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class CartridgeVmMock : ViewModelBase, ICartridgeViewModel
    {
        public string ColorName
        {
            get;
            set;
        }

        public IColorInfo ColorInfo { get; set; }

        /// <summary>
        /// There is no range check, so any int, including negative values or values over 100, is
        /// stored as given.
        /// </summary>
        public int Percentage
        {
            get;
            set;
        }

        public bool IsAlertVisible
        {
            get;
            set;
        }
    }
}
