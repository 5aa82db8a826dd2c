/*
 * Edits a print ticket as XML. InitChanges and CommitChanges sit alongside methods that add or
 * remove feature options, read and update scored properties, and add or update parameter inits.
 * Every element is addressed by a name paired with an XML namespace.
 */
using System.Xml.Linq;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IXmlTicket
    {
        void CommitChanges();

        void InitChanges();

        /// <summary>
        /// Returns the added option element; as an XContainer, it can be passed to
        /// AddScoredPropertyToElement or AddScoredPropertyRefToElement.
        /// </summary>
        XElement AddOptionToFeature(string featureName, XNamespace featureNamespace, string optionName, XNamespace optionNamespace);

        void RemoveCurrentOptionFromFeature(string featureName, XNamespace featureNamespace);

        /// <summary>
        /// Looks up a scored property under the named feature and returns its value as a string.
        /// </summary>
        string GetScoredPropertyValue(string featureName, string featureNamespace,
           string scoredPropertyName, XNamespace scoredPropertyNamespace);

        void UpdateScoredPropertyValue(string featureName, string featureNamespace,
            string scoredPropertyName, string scoredPropertyNamespace, object value);

        void AddScoredPropertyToElement(XContainer element, string scoredPropertyName,
            XNamespace scoredPropertyNamespace, object value);

        /// <summary>
        /// A parameter init takes both a value and a type, given as objects.
        /// </summary>
        void AddParameterInit(string parameterInitName, XNamespace parameterInitNameNamespace, object value, object type);

        void AddScoredPropertyRefToElement(XContainer element, string scoredPropertyName,
            XNamespace scoredPropertyNamespace, object value);

        void UpdateParameterInit(string parameterInitName, XNamespace parameterInitNameNamespace, object newValue);
    }

    /// <summary>
    /// Namespace URIs used in ticket XML: Print Schema keywords and framework, a private namespace,
    /// and XML Schema instance.
    /// </summary>
    public static class XmlNamespaces
    {
        public const string PskNamespace = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";
        public const string PsfNamespace = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
        public const string PrivateNamespace = "http://schemas.hp.com/briberix/ptpc/2006/1";
        public const string XniNamespace = "http://www.w3.org/2001/XMLSchema-instance";
    }
}
