/*
 * Holds printer identity and driver type as plain settable properties for the printer-properties
 * contract.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class PrinterPropertiesVmMock : ViewModelBase, IPrinterPropertiesViewModel
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public DriverType DriverType
        {
            get;
            set;
        }
    }
}
