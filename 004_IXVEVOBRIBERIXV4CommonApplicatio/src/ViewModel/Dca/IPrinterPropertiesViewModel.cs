/*
 * Read-only identity of a printer: id, name and driver type.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface IPrinterPropertiesViewModel
    {
        string Id { get; }
        string Name { get; }
        DriverType DriverType { get; }
    }
}
