// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// Reasons for which the print system raises an event.
    /// </summary>
    public static class PrinterExtensionReason
    {
        public static readonly Guid PrintPreferences = new Guid("ec8f261f-267c-469f-b5d6-3933023c29cc");
    }

    /// <summary>
    /// Event arguments of a printer-extension event.
    /// </summary>
    public class PrinterExtensionEventArgs : EventArgs, IPrinterExtensionEventArgs
    {
        public Guid ReasonId { get; set; }

        public IntPtr WindowParent { get; set; }

        public bool WindowModal { get; set; }

        public IPrinterExtensionRequest Request { get; set; }

        public IPrintSchemaTicket Ticket { get; set; }

        public IPrinterPropertyBag UserProperties { get; set; }

        public IPrinterPropertyBag DriverProperties { get; set; }

        public IPrinterQueue Queue { get; set; }
    }

    /// <summary>
    /// Registers the app for the events of a driver.
    /// </summary>
    public class PrinterExtensionManager
    {
        public event EventHandler<PrinterExtensionEventArgs> OnDriverEvent;

        public void EnableEvents(Guid printerDriverId)
        {
            // TODO stand-in: filled in by the stand-in issue.
        }

        public void DisableEvents()
        {
        }
    }
}
