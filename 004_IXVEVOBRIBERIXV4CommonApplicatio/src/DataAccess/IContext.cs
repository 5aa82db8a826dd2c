/*
 * Bundles the PrinterExtensionLibrary ticket, capabilities, queue and property bags, plus the
 * ticket as an XDocument.
 */
using PrinterExtensionLibrary;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Resources;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IContext
    {
        IPrintSchemaTicket Ticket { get; }
        IPrintSchemaCapabilities Capabilities { get; }
        IPrinterQueue Queue { get; }
        XDocument TicketAsXDocument { get; }
        IPrinterPropertyBag UserProperties { get; }
        IPrinterPropertyBag DriverProperties { get; }
    }
}
