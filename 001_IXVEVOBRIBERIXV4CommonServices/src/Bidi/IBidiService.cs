using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using PrinterExtensionLibrary;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// The Service that can retrieve BIDI information from the print driver given a queue
    /// </summary>
    public interface IBidiService
    {
        /// <summary>
        /// Asynchronously gets the PrinterInfo for the provide print queue
        /// </summary>
        /// <param name="queue">The queue which to retrieve printer info for</param>
        /// <returns>A Encapsulated Task in which the result is a PrinterInfo object</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "A property can't be async, and this function must to be async")]
        Task<PrinterInfo> GetPrinterInfoAsync(IPrinterQueue queue);

        /// <summary>
        /// Asynchronously gets the DeviceInfo for the provide print queue
        /// </summary>
        /// <param name="queue">The queue which to retrieve device info for</param>
        /// <returns>A Encapsulated Task in which the result is a DeviceInfo object</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "A property can't be async, and this function must to be async")]
        Task<DeviceInfo> GetDeviceInfoAsync(IPrinterQueue queue);

        /// <summary>
        /// Asynchronously gets the Paper Sources for the provide print queue
        /// </summary>
        /// <param name="queue">The queue which to retrieve paper sources for</param>
        /// <returns>A Encapsulated Task in which the result is a PaperSourceCollection object</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "A property can't be async, and this function must to be async")]
        Task<PaperSourceCollection> GetPaperSourceInfoAsync(IPrinterQueue queue);

        /// <summary>
        /// Asynchronously gets the Ink System for the provide print queue
        /// </summary>
        /// <param name="queue">The queue which to retrieve the Ink System for</param>
        /// <returns>A Encapsulated Task in which the result is a InkSystem object</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "A property can't be async, and this function must to be async")]
        Task<InkSystem> GetInkSystemInfoAsync(IPrinterQueue queue);
    }
}
