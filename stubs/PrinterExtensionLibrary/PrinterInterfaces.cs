// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// A printer property bag. A missing key throws FileNotFoundException.
    /// </summary>
    public interface IPrinterPropertyBag
    {
        string GetString(string name);

        void SetString(string name, string value);

        bool GetBool(string name);

        int GetInt(string name);
    }

    /// <summary>
    /// The printer's queue.
    /// </summary>
    public interface IPrinterQueue
    {
        string Name { get; }

        IPrinterPropertyBag GetProperties();

        void SendBidiQuery(string bidiQuery);

        event EventHandler<PrinterQueueEventArgs> OnBidiResponseReceived;
    }

    /// <summary>
    /// A bidi response of the queue.
    /// </summary>
    public class PrinterQueueEventArgs : EventArgs
    {
        public PrinterQueueEventArgs(string response, int statusHResult)
        {
            Response = response;
            StatusHResult = statusHResult;
        }

        public string Response { get; private set; }

        public int StatusHResult { get; private set; }
    }

    /// <summary>
    /// The request of a printer-extension event: completed or cancelled by the app.
    /// </summary>
    public interface IPrinterExtensionRequest
    {
        void Complete();

        void Cancel(int hr, string logMessage);
    }

    /// <summary>
    /// What the print system hands the app with an event.
    /// </summary>
    public interface IPrinterExtensionEventArgs
    {
        Guid ReasonId { get; }

        IntPtr WindowParent { get; }

        bool WindowModal { get; }

        IPrinterExtensionRequest Request { get; }

        IPrintSchemaTicket Ticket { get; }

        IPrinterPropertyBag UserProperties { get; }

        IPrinterPropertyBag DriverProperties { get; }

        IPrinterQueue Queue { get; }
    }
}
