// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// The queue stands in for the device: a bidi query is answered from a recorded bidi
    /// document, after SendBidiQuery has returned.
    /// </summary>
    public class PrinterQueue : IPrinterQueue
    {
        /// <summary>
        /// HRESULT of a bidi request the port does not support (a local port, for example).
        /// </summary>
        public const int RequestNotSupported = unchecked((int)0x80070032);

        private readonly IPrinterPropertyBag m_properties;
        private readonly string m_bidiFile;

        public PrinterQueue(string name, IPrinterPropertyBag properties, string bidiFile)
        {
            Name = name;
            m_properties = properties;
            m_bidiFile = bidiFile;
        }

        public event EventHandler<PrinterQueueEventArgs> OnBidiResponseReceived;

        public string Name { get; private set; }

        public IPrinterPropertyBag GetProperties()
        {
            return m_properties;
        }

        /// <summary>
        /// The answer is raised through the caller's SynchronizationContext, or on the thread pool
        /// when there is none.
        /// </summary>
        public void SendBidiQuery(string bidiQuery)
        {
            var answer = Answer(bidiQuery);
            SendOrPostCallback raise = state =>
            {
                var handler = OnBidiResponseReceived;
                if (handler != null)
                {
                    handler(this, answer);
                }
            };
            var context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(raise, null);
            }
            else
            {
                Task.Run(() => raise(null));
            }
        }

        /// <summary>
        /// The recorded document with only the Schema elements under the queried path, in one
        /// Query element.
        /// </summary>
        private PrinterQueueEventArgs Answer(string path)
        {
            if (m_bidiFile == null || !File.Exists(m_bidiFile))
            {
                return new PrinterQueueEventArgs(null, RequestNotSupported);
            }
            var recorded = XDocument.Load(m_bidiFile).Root;
            var schemas = recorded.Descendants("Schema").Where(s => ((string)s.Attribute("name")).StartsWith(path, StringComparison.Ordinal));
            var answer = new XElement(recorded.Name, recorded.Attributes(), new XElement("Query", new XAttribute("schema", path), schemas));
            return new PrinterQueueEventArgs(answer.ToString(), 0);
        }
    }
}
