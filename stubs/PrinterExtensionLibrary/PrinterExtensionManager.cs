// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;
using System.Threading;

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
    /// Registers the app for the events of a driver. When the environment variable
    /// PRINTER_EXTENSION_SAMPLE_PRINTER names a sample printer folder of that driver, one
    /// PrintPreferences event for it is posted to the caller's SynchronizationContext (the thread
    /// pool when there is none).
    /// </summary>
    public class PrinterExtensionManager
    {
        public event EventHandler<PrinterExtensionEventArgs> OnDriverEvent;

        public void EnableEvents(Guid printerDriverId)
        {
            var folder = Environment.GetEnvironmentVariable(SamplePrinter.FolderVariable);
            if (string.IsNullOrEmpty(folder) || SamplePrinter.GetDriverId(folder) != printerDriverId)
            {
                return;
            }
            var eventArgs = SamplePrinter.Load(folder);
            SendOrPostCallback raise = state =>
            {
                var handler = OnDriverEvent;
                if (handler != null)
                {
                    handler(this, eventArgs);
                }
            };
            var context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(raise, null);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(state => raise(state));
            }
        }

        public void DisableEvents()
        {
        }
    }
}
