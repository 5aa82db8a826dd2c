// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;
using System.Collections.Generic;
using System.IO;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// An element of the Print Schema that has a display name.
    /// </summary>
    public interface IPrintSchemaDisplayableElement
    {
        string DisplayName { get; }
    }

    /// <summary>
    /// An option of a Print Schema feature.
    /// </summary>
    public interface IPrintSchemaOption : IPrintSchemaDisplayableElement
    {
        string Name { get; }

        string XmlNamespace { get; }
    }

    /// <summary>
    /// A PageMediaSize option, with its size read from the MediaSizeWidth / MediaSizeHeight scored properties.
    /// </summary>
    public interface IPrintSchemaPageMediaSizeOption : IPrintSchemaOption
    {
        uint WidthInMicrons { get; }

        uint HeightInMicrons { get; }
    }

    /// <summary>
    /// A Print Schema feature of a ticket or of the capabilities.
    /// </summary>
    public interface IPrintSchemaFeature : IPrintSchemaDisplayableElement
    {
        IPrintSchemaOption SelectedOption { get; set; }
    }

    /// <summary>
    /// The printer's capabilities document.
    /// </summary>
    public interface IPrintSchemaCapabilities
    {
        IPrintSchemaFeature GetFeatureByKeyName(string keyName);

        IPrintSchemaFeature GetFeature(string featureName);

        IPrintSchemaFeature GetFeature(string featureName, string namespaceUri);

        IEnumerable<IPrintSchemaOption> GetOptions(IPrintSchemaFeature feature);
    }

    /// <summary>
    /// A print ticket.
    /// </summary>
    public interface IPrintSchemaTicket
    {
        uint JobCopiesAllDocuments { get; set; }

        IPrintSchemaFeature GetFeatureByKeyName(string keyName);

        IPrintSchemaFeature GetFeature(string featureName);

        IPrintSchemaFeature GetFeature(string featureName, string namespaceUri);

        IPrintSchemaCapabilities GetCapabilities();

        Stream GetReadStream();

        /// <summary>
        /// A stream whose content replaces the ticket's XML when it is closed.
        /// </summary>
        Stream GetWriteStream();

        IPrintSchemaAsyncOperation ValidateAsync();

        IPrintSchemaAsyncOperation CommitAsync(IPrintSchemaTicket printTicketCommit);
    }

    /// <summary>
    /// An asynchronous validate or commit of a ticket.
    /// </summary>
    public interface IPrintSchemaAsyncOperation
    {
        event EventHandler<PrintSchemaAsyncOperationEventArgs> Completed;

        void Start();
    }

    /// <summary>
    /// Result of an asynchronous ticket operation.
    /// </summary>
    public class PrintSchemaAsyncOperationEventArgs : EventArgs
    {
        public PrintSchemaAsyncOperationEventArgs(IPrintSchemaTicket ticket)
        {
            Ticket = ticket;
        }

        public IPrintSchemaTicket Ticket { get; private set; }
    }
}
