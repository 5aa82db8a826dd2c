// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;
using System.IO;
using System.Xml.Linq;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// A printer kept in a folder (stubs/SamplePrinter): driver-id.txt, capabilities.xml,
    /// ticket.xml, driver-properties.xml, user-properties.xml (written when a user property is
    /// set), queue-name.txt, queue-properties.xml and bidi.xml (the recorded bidi answer; without
    /// it bidi queries are not supported). Complete() writes the committed ticket to ticket.xml,
    /// Cancel() writes cancel.txt.
    /// </summary>
    public static class SamplePrinter
    {
        /// <summary>
        /// Environment variable naming the sample printer folder PrinterExtensionManager serves.
        /// </summary>
        public const string FolderVariable = "PRINTER_EXTENSION_SAMPLE_PRINTER";

        public static Guid GetDriverId(string folder)
        {
            return Guid.Parse(File.ReadAllText(Path.Combine(folder, "driver-id.txt")).Trim());
        }

        /// <summary>
        /// The PrintPreferences event the print system would raise for the printer in folder.
        /// </summary>
        public static PrinterExtensionEventArgs Load(string folder)
        {
            var capabilities = new PrintSchemaCapabilities(XDocument.Load(Path.Combine(folder, "capabilities.xml")));
            var ticket = new PrintSchemaTicket(XDocument.Load(Path.Combine(folder, "ticket.xml")), capabilities);
            var eventArgs = new PrinterExtensionEventArgs
            {
                ReasonId = PrinterExtensionReason.PrintPreferences,
                WindowParent = IntPtr.Zero,
                WindowModal = true,
                Ticket = ticket,
                UserProperties = new PrinterPropertyBag(Path.Combine(folder, "user-properties.xml")),
                DriverProperties = new PrinterPropertyBag(Path.Combine(folder, "driver-properties.xml")),
                Queue = new PrinterQueue(File.ReadAllText(Path.Combine(folder, "queue-name.txt")).Trim(),
                    new PrinterPropertyBag(Path.Combine(folder, "queue-properties.xml")), Path.Combine(folder, "bidi.xml"))
            };
            ticket.EventArgs = eventArgs;
            eventArgs.Request = new Request(folder, eventArgs);
            return eventArgs;
        }

        private class Request : IPrinterExtensionRequest
        {
            private readonly string m_folder;
            private readonly PrinterExtensionEventArgs m_eventArgs;

            public Request(string folder, PrinterExtensionEventArgs eventArgs)
            {
                m_folder = folder;
                m_eventArgs = eventArgs;
            }

            public void Complete()
            {
                using (var ticket = m_eventArgs.Ticket.GetReadStream())
                using (var file = File.Create(Path.Combine(m_folder, "ticket.xml")))
                {
                    ticket.CopyTo(file);
                }
            }

            public void Cancel(int hr, string logMessage)
            {
                File.WriteAllText(Path.Combine(m_folder, "cancel.txt"), hr + " " + logMessage);
            }
        }
    }
}
