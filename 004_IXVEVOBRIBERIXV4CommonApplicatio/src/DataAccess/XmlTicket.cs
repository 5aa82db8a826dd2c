using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Edits the XML of the print helper's ticket: InitChanges loads the ticket's current XML and
    /// CommitChanges writes the edited document back through the ticket's write stream. Elements
    /// are the Print Schema framework's; their "name" attributes hold qualified names, resolved
    /// through the prefixes the document declares.
    /// </summary>
    public class XmlTicket : IXmlTicket
    {
        #region Attributes

        private const string XsdNamespace = "http://www.w3.org/2001/XMLSchema";

        private static readonly XNamespace Psf = XmlNamespaces.PsfNamespace;

        private static readonly XNamespace Xsi = XmlNamespaces.XniNamespace;

        private readonly IPrintHelper m_printHelper;

        private XDocument m_ticket;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="printHelper">Print helper whose context holds the ticket</param>
        public XmlTicket(IPrintHelper printHelper)
        {
            m_printHelper = printHelper;
        }

        #endregion

        #region Methods

        public void InitChanges()
        {
            m_ticket = m_printHelper.Context.TicketAsXDocument;
        }

        public void CommitChanges()
        {
            using (var stream = m_printHelper.Context.Ticket.GetWriteStream())
            {
                m_ticket.Save(stream);
            }
        }

        public XElement AddOptionToFeature(string featureName, XNamespace featureNamespace, string optionName, XNamespace optionNamespace)
        {
            var option = new XElement(Psf + "Option", new XAttribute("name", QualifiedName(optionNamespace, optionName)));
            GetFeature(featureNamespace + featureName).Add(option);
            return option;
        }

        public void RemoveCurrentOptionFromFeature(string featureName, XNamespace featureNamespace)
        {
            GetFeature(featureNamespace + featureName).Elements(Psf + "Option").Remove();
        }

        /// <summary>
        /// Value of a scored property of the feature's option, read through its parameter when it
        /// refers to one; null when the option has no such scored property.
        /// </summary>
        public string GetScoredPropertyValue(string featureName, string featureNamespace,
            string scoredPropertyName, XNamespace scoredPropertyNamespace)
        {
            var value = GetScoredPropertyValueElement(XName.Get(featureName, featureNamespace), scoredPropertyNamespace + scoredPropertyName);
            return value == null ? null : value.Value;
        }

        public void UpdateScoredPropertyValue(string featureName, string featureNamespace,
            string scoredPropertyName, string scoredPropertyNamespace, object value)
        {
            GetScoredPropertyValueElement(XName.Get(featureName, featureNamespace), XName.Get(scoredPropertyName, scoredPropertyNamespace)).Value = ToXmlString(value);
        }

        /// <summary>
        /// Adds a scored property with a value typed xsd:string for a string, xsd:integer otherwise.
        /// </summary>
        public void AddScoredPropertyToElement(XContainer element, string scoredPropertyName,
            XNamespace scoredPropertyNamespace, object value)
        {
            element.Add(new XElement(Psf + "ScoredProperty", new XAttribute("name", QualifiedName(scoredPropertyNamespace, scoredPropertyName)),
                ValueElement(value, value is string ? "string" : "integer")));
        }

        /// <summary>
        /// The type is the local name of the value's XML Schema type, such as "integer". A
        /// ParameterInit of the same name is replaced, as a ticket holds one per parameter.
        /// </summary>
        public void AddParameterInit(string parameterInitName, XNamespace parameterInitNameNamespace, object value, object type)
        {
            GetParameterInit(parameterInitNameNamespace + parameterInitName)?.Remove();
            m_ticket.Root.Add(new XElement(Psf + "ParameterInit", new XAttribute("name", QualifiedName(parameterInitNameNamespace, parameterInitName)),
                ValueElement(value, ToXmlString(type))));
        }

        /// <summary>
        /// Adds a scored property that refers to the parameter named by value, in the scored
        /// property's namespace.
        /// </summary>
        public void AddScoredPropertyRefToElement(XContainer element, string scoredPropertyName,
            XNamespace scoredPropertyNamespace, object value)
        {
            element.Add(new XElement(Psf + "ScoredProperty", new XAttribute("name", QualifiedName(scoredPropertyNamespace, scoredPropertyName)),
                new XElement(Psf + "ParameterRef", new XAttribute("name", QualifiedName(scoredPropertyNamespace, ToXmlString(value))))));
        }

        public void UpdateParameterInit(string parameterInitName, XNamespace parameterInitNameNamespace, object newValue)
        {
            GetParameterInit(parameterInitNameNamespace + parameterInitName).Element(Psf + "Value").Value = ToXmlString(newValue);
        }

        private XElement GetFeature(XName featureName)
        {
            return m_ticket.Root.Descendants(Psf + "Feature").First(feature => ResolveName(feature) == featureName);
        }

        private XElement GetParameterInit(XName parameterName)
        {
            return m_ticket.Root.Elements(Psf + "ParameterInit").FirstOrDefault(parameter => ResolveName(parameter) == parameterName);
        }

        private XElement GetScoredPropertyValueElement(XName featureName, XName scoredPropertyName)
        {
            var scoredProperty = GetFeature(featureName).Elements(Psf + "Option").Elements(Psf + "ScoredProperty")
                .FirstOrDefault(property => ResolveName(property) == scoredPropertyName);
            if (scoredProperty == null)
            {
                return null;
            }

            var parameterRef = scoredProperty.Element(Psf + "ParameterRef");
            return parameterRef != null ? GetParameterInit(ResolveName(parameterRef))?.Element(Psf + "Value") : scoredProperty.Element(Psf + "Value");
        }

        private XElement ValueElement(object value, string type)
        {
            return new XElement(Psf + "Value", new XAttribute(Xsi + "type", QualifiedName(XsdNamespace, type)), ToXmlString(value));
        }

        /// <summary>
        /// A name without prefix is in the element's default namespace.
        /// </summary>
        private static XName ResolveName(XElement element)
        {
            var name = (string)element.Attribute("name");
            var colon = name.IndexOf(':');
            return colon < 0
                ? element.GetDefaultNamespace() + name
                : element.GetNamespaceOfPrefix(name.Substring(0, colon)) + name.Substring(colon + 1);
        }

        /// <summary>
        /// A namespace the ticket does not declare yet gets a new prefix on the root element.
        /// </summary>
        private string QualifiedName(XNamespace xmlNamespace, string localName)
        {
            var root = m_ticket.Root;
            var prefix = root.GetPrefixOfNamespace(xmlNamespace);
            if (prefix == null)
            {
                var number = 0;
                while (root.GetNamespaceOfPrefix(prefix = "ns" + number) != null)
                {
                    number++;
                }
                root.Add(new XAttribute(XNamespace.Xmlns + prefix, xmlNamespace.NamespaceName));
            }

            return prefix + ":" + localName;
        }

        private static string ToXmlString(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
