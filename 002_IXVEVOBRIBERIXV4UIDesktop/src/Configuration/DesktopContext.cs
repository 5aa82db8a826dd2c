/*
 * Adapts the printer extension event arguments to IDesktopContext, exposing the print ticket, its
 * capabilities, the property bags and the queue, and ending the request. Ticket and capabilities
 * are fetched on first use and cached, and capabilities are derived from the ticket. A session
 * ends with SaveContext, which completes the request, or CancelContext, which cancels it with a
 * code and a text.
 */
using System;
using System.IO;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Configuration
{
    public class DesktopContext : IDesktopContext, IContext
    {
        /// <summary>
        /// Source for every property; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly IPrinterExtensionEventArgs m_eventContext;
        private IPrintSchemaCapabilities m_capabilities;
        private IPrintSchemaTicket m_ticket;

        public DesktopContext(IPrinterExtensionEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("eventArgs"));
            }
            m_eventContext = eventArgs;
        }

        public IPrintSchemaTicket Ticket
        {
            get
            {
                // Caches the event's ticket on first read; if the event has no ticket, the field
                // stays null and the event is asked again on the next read.
                return m_ticket ?? (m_ticket = m_eventContext.Ticket);
            }
        }

        public IPrintSchemaCapabilities Capabilities
        {
            get
            {
                if(m_capabilities != null)
                {
                    return m_capabilities;
                }
                // Reading Ticket fills m_ticket, which the next line relies on; without a ticket
                // there is nothing to ask, and the null result is not cached.
                if(Ticket == null)
                {
                    return null;
                }
                m_capabilities = m_ticket.GetCapabilities();
                return m_capabilities;
            }
        }

        public IPrinterPropertyBag UserProperties
        {
            get
            {
                return m_eventContext.UserProperties;
            }
        }

        public IPrinterPropertyBag DriverProperties
        {
            get
            {
                return m_eventContext.DriverProperties;
            }
        }

        public IPrinterQueue Queue
        {
            get
            {
                return m_eventContext.Queue;
            }
        }

        public XDocument TicketAsXDocument
        {
            get
            {
                XDocument xmlDocument;
                // Each read opens a new stream and parses it, so every call returns a separate
                // document reflecting the ticket at that moment.
                using( var ticketStream = Ticket.GetReadStream() )
                {
                    xmlDocument = XDocument.Load(ticketStream);
                    ticketStream.Seek(0, SeekOrigin.Begin);
                }
                return xmlDocument;
            }
        }

        public void SaveContext()
        {
            // MainPreferencesViewModel calls this only after its ticket commit has completed.
            m_eventContext.Request.Complete();
        }

        public void CancelContext(int errorCode, string errorDescription)
        {
            m_eventContext.Request.Cancel(errorCode, errorDescription);
        }
    }
}
