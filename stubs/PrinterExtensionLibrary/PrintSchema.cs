// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// Names and helpers shared by the Print Schema documents. Names in the documents are QNames
    /// ("psk:ISOA4") resolved against the prefixes in scope.
    /// </summary>
    internal static class PrintSchema
    {
        internal static readonly XNamespace Psf = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
        internal static readonly XNamespace Psk = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";
        internal static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        internal static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";

        internal static XName ResolveName(XElement scope, string qualifiedName)
        {
            var colon = qualifiedName.IndexOf(':');
            if (colon < 0)
            {
                return XName.Get(qualifiedName);
            }
            var ns = scope.GetNamespaceOfPrefix(qualifiedName.Substring(0, colon)) ?? XNamespace.None;
            return ns + qualifiedName.Substring(colon + 1);
        }

        /// <summary>
        /// The QName text for name within target's scope; an undeclared namespace is declared on
        /// the document root.
        /// </summary>
        internal static string QualifiedName(XElement target, XName name)
        {
            var prefix = target.GetPrefixOfNamespace(name.Namespace);
            if (prefix == null)
            {
                var root = target.Document != null ? target.Document.Root : target;
                prefix = "ns" + root.Attributes().Count(a => a.IsNamespaceDeclaration).ToString("0000", CultureInfo.InvariantCulture);
                root.SetAttributeValue(XNamespace.Xmlns + prefix, name.NamespaceName);
            }
            return prefix + ":" + name.LocalName;
        }

        /// <summary>
        /// The child of parent named elementName whose name attribute resolves to name, or null.
        /// </summary>
        internal static XElement FindChild(XElement parent, XName elementName, XName name)
        {
            return parent.Elements(elementName).FirstOrDefault(e => ResolveName(e, (string)e.Attribute("name")) == name);
        }

        internal static string PropertyValue(XElement element, XName propertyName)
        {
            var property = FindChild(element, Psf + "Property", propertyName);
            return property == null ? null : (string)property.Element(Psf + "Value");
        }

        /// <summary>
        /// Copies source under targetParent, rewriting its QNames for the target document and
        /// leaving out its psf:Property elements (display names belong to the capabilities).
        /// </summary>
        internal static void CopyInto(XElement source, XElement targetParent)
        {
            var copy = new XElement(source.Name);
            targetParent.Add(copy);
            foreach (var attribute in source.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var isQName = attribute.Name == "name" || attribute.Name == Xsi + "type";
                copy.SetAttributeValue(attribute.Name, isQName ? QualifiedName(copy, ResolveName(source, attribute.Value)) : attribute.Value);
            }
            foreach (var child in source.Elements().Where(e => e.Name != Psf + "Property"))
            {
                CopyInto(child, copy);
            }
            if (!source.HasElements)
            {
                copy.Value = source.Value;
            }
        }

        internal static MemoryStream ToStream(XDocument document)
        {
            var stream = new MemoryStream();
            document.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }

    /// <summary>
    /// An option element of a ticket or of the capabilities.
    /// </summary>
    public class PrintSchemaOption : IPrintSchemaOption
    {
        internal PrintSchemaOption(XElement element)
        {
            Element = element;
            var name = PrintSchema.ResolveName(element, (string)element.Attribute("name"));
            Name = name.LocalName;
            XmlNamespace = name.NamespaceName;
        }

        internal XElement Element { get; private set; }

        public string Name { get; private set; }

        public string XmlNamespace { get; private set; }

        public string DisplayName
        {
            get { return PrintSchema.PropertyValue(Element, PrintSchema.Psk + "DisplayName"); }
        }

        internal static PrintSchemaOption Create(XElement element, XName featureName)
        {
            return featureName == PrintSchema.Psk + "PageMediaSize" ? new PrintSchemaPageMediaSizeOption(element) : new PrintSchemaOption(element);
        }
    }

    /// <summary>
    /// A PageMediaSize option. A size given by a psf:ParameterRef is read from the matching
    /// psf:ParameterInit of the same document (0 when there is none).
    /// </summary>
    public class PrintSchemaPageMediaSizeOption : PrintSchemaOption, IPrintSchemaPageMediaSizeOption
    {
        internal PrintSchemaPageMediaSizeOption(XElement element) : base(element)
        {
        }

        public uint WidthInMicrons
        {
            get { return ScoredValue(PrintSchema.Psk + "MediaSizeWidth"); }
        }

        public uint HeightInMicrons
        {
            get { return ScoredValue(PrintSchema.Psk + "MediaSizeHeight"); }
        }

        private uint ScoredValue(XName propertyName)
        {
            var scored = PrintSchema.FindChild(Element, PrintSchema.Psf + "ScoredProperty", propertyName);
            if (scored == null)
            {
                return 0;
            }
            var value = scored.Element(PrintSchema.Psf + "Value");
            var reference = scored.Element(PrintSchema.Psf + "ParameterRef");
            if (value == null && reference != null && Element.Document != null)
            {
                var init = PrintSchema.FindChild(Element.Document.Root, PrintSchema.Psf + "ParameterInit",
                    PrintSchema.ResolveName(reference, (string)reference.Attribute("name")));
                value = init == null ? null : init.Element(PrintSchema.Psf + "Value");
            }
            return value == null ? 0 : uint.Parse(value.Value.Trim(), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A feature, looked up by name in the document's current XML on every access.
    /// </summary>
    public class PrintSchemaFeature : IPrintSchemaFeature
    {
        private readonly Func<XDocument> m_document;

        internal PrintSchemaFeature(Func<XDocument> document, XName name)
        {
            m_document = document;
            Name = name;
        }

        internal XName Name { get; private set; }

        internal XElement Element
        {
            get { return PrintSchema.FindChild(m_document().Root, PrintSchema.Psf + "Feature", Name); }
        }

        public string DisplayName
        {
            get { return PrintSchema.PropertyValue(Element, PrintSchema.Psk + "DisplayName"); }
        }

        /// <summary>
        /// Setting an option (from the capabilities or a ticket) replaces the feature's option
        /// in the XML with a copy of it.
        /// </summary>
        public IPrintSchemaOption SelectedOption
        {
            get
            {
                var option = Element.Element(PrintSchema.Psf + "Option");
                return option == null ? null : PrintSchemaOption.Create(option, Name);
            }
            set
            {
                // Copied before the old option goes, so the feature's own option can be set again.
                var element = Element;
                var previous = element.Elements(PrintSchema.Psf + "Option").ToList();
                PrintSchema.CopyInto(((PrintSchemaOption)value).Element, element);
                previous.Remove();
            }
        }

        internal static PrintSchemaFeature Find(Func<XDocument> document, XName name)
        {
            var feature = new PrintSchemaFeature(document, name);
            return feature.Element == null ? null : feature;
        }
    }

    /// <summary>
    /// The printer's capabilities, read from a PrintCapabilities document.
    /// </summary>
    public class PrintSchemaCapabilities : IPrintSchemaCapabilities
    {
        public PrintSchemaCapabilities(XDocument document)
        {
            Document = document;
        }

        internal XDocument Document { get; private set; }

        public IPrintSchemaFeature GetFeatureByKeyName(string keyName)
        {
            return GetFeature(keyName, PrintSchema.Psk.NamespaceName);
        }

        public IPrintSchemaFeature GetFeature(string featureName)
        {
            return GetFeature(featureName, PrintSchema.Psk.NamespaceName);
        }

        public IPrintSchemaFeature GetFeature(string featureName, string namespaceUri)
        {
            return PrintSchemaFeature.Find(() => Document, XName.Get(featureName, namespaceUri));
        }

        /// <summary>
        /// The feature's options in document order.
        /// </summary>
        public IEnumerable<IPrintSchemaOption> GetOptions(IPrintSchemaFeature feature)
        {
            var schemaFeature = (PrintSchemaFeature)feature;
            return schemaFeature.Element.Elements(PrintSchema.Psf + "Option").Select(o => PrintSchemaOption.Create(o, schemaFeature.Name)).ToList();
        }
    }

    /// <summary>
    /// A print ticket held as XML. Validate and commit complete in Start().
    /// </summary>
    public class PrintSchemaTicket : IPrintSchemaTicket
    {
        private static readonly XName CopiesName = PrintSchema.Psk + "JobCopiesAllDocuments";

        private readonly PrintSchemaCapabilities m_capabilities;
        private XDocument m_document;

        public PrintSchemaTicket(XDocument document, PrintSchemaCapabilities capabilities)
        {
            m_document = document;
            m_capabilities = capabilities;
        }

        /// <summary>
        /// The event whose ticket CommitAsync replaces.
        /// </summary>
        internal PrinterExtensionEventArgs EventArgs { get; set; }

        public uint JobCopiesAllDocuments
        {
            get
            {
                var init = PrintSchema.FindChild(m_document.Root, PrintSchema.Psf + "ParameterInit", CopiesName);
                return init == null ? 1 : uint.Parse(init.Element(PrintSchema.Psf + "Value").Value.Trim(), CultureInfo.InvariantCulture);
            }
            set
            {
                var root = m_document.Root;
                var init = PrintSchema.FindChild(root, PrintSchema.Psf + "ParameterInit", CopiesName);
                if (init == null)
                {
                    init = new XElement(PrintSchema.Psf + "ParameterInit", new XAttribute("name", PrintSchema.QualifiedName(root, CopiesName)),
                        new XElement(PrintSchema.Psf + "Value", new XAttribute(PrintSchema.Xsi + "type", PrintSchema.QualifiedName(root, PrintSchema.Xsd + "integer"))));
                    root.Add(init);
                }
                init.Element(PrintSchema.Psf + "Value").Value = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public IPrintSchemaFeature GetFeatureByKeyName(string keyName)
        {
            return GetFeature(keyName, PrintSchema.Psk.NamespaceName);
        }

        public IPrintSchemaFeature GetFeature(string featureName)
        {
            return GetFeature(featureName, PrintSchema.Psk.NamespaceName);
        }

        public IPrintSchemaFeature GetFeature(string featureName, string namespaceUri)
        {
            return PrintSchemaFeature.Find(() => m_document, XName.Get(featureName, namespaceUri));
        }

        public IPrintSchemaCapabilities GetCapabilities()
        {
            return m_capabilities;
        }

        public Stream GetReadStream()
        {
            return PrintSchema.ToStream(m_document);
        }

        public Stream GetWriteStream()
        {
            return new TicketWriteStream(this);
        }

        /// <summary>
        /// A ticket feature whose option the capabilities do not offer gets the capabilities'
        /// first option; features the capabilities lack are left as they are.
        /// </summary>
        public IPrintSchemaAsyncOperation ValidateAsync()
        {
            return new PrintSchemaAsyncOperation(() =>
            {
                foreach (var feature in m_document.Root.Elements(PrintSchema.Psf + "Feature").ToList())
                {
                    var name = PrintSchema.ResolveName(feature, (string)feature.Attribute("name"));
                    var capabilityFeature = PrintSchema.FindChild(m_capabilities.Document.Root, PrintSchema.Psf + "Feature", name);
                    var option = feature.Element(PrintSchema.Psf + "Option");
                    if (capabilityFeature == null || option == null)
                    {
                        continue;
                    }
                    var optionName = PrintSchema.ResolveName(option, (string)option.Attribute("name"));
                    var offered = capabilityFeature.Elements(PrintSchema.Psf + "Option").ToList();
                    if (offered.Count > 0 && offered.All(o => PrintSchema.ResolveName(o, (string)o.Attribute("name")) != optionName))
                    {
                        option.Remove();
                        PrintSchema.CopyInto(offered[0], feature);
                    }
                }
                return this;
            });
        }

        public IPrintSchemaAsyncOperation CommitAsync(IPrintSchemaTicket printTicketCommit)
        {
            return new PrintSchemaAsyncOperation(() =>
            {
                if (EventArgs != null)
                {
                    EventArgs.Ticket = printTicketCommit;
                }
                return printTicketCommit;
            });
        }

        /// <summary>
        /// Its content becomes the ticket's XML when it is closed.
        /// </summary>
        private class TicketWriteStream : MemoryStream
        {
            private PrintSchemaTicket m_ticket;

            public TicketWriteStream(PrintSchemaTicket ticket)
            {
                m_ticket = ticket;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && m_ticket != null)
                {
                    m_ticket.m_document = XDocument.Load(new MemoryStream(ToArray()));
                    m_ticket = null;
                }
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// Runs its work in Start() and raises Completed with the resulting ticket.
    /// </summary>
    public class PrintSchemaAsyncOperation : IPrintSchemaAsyncOperation
    {
        private readonly Func<IPrintSchemaTicket> m_work;

        internal PrintSchemaAsyncOperation(Func<IPrintSchemaTicket> work)
        {
            m_work = work;
        }

        public event EventHandler<PrintSchemaAsyncOperationEventArgs> Completed;

        public void Start()
        {
            var ticket = m_work();
            var handler = Completed;
            if (handler != null)
            {
                handler(this, new PrintSchemaAsyncOperationEventArgs(ticket));
            }
        }
    }
}
