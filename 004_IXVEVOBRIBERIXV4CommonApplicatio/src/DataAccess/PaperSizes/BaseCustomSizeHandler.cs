using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes
{
    /// <summary>
    /// Custom sizes of one PDL: the printer's custom PageMediaSize entry is recognised by its
    /// name, and a saved size makes it the ticket's option, its MediaSizeWidth and MediaSizeHeight
    /// referring to two parameters that hold the size in microns.
    /// </summary>
    public abstract class BaseCustomSizeHandler : ICustomSizeHandler
    {
        private readonly IXmlTicket m_xmlTicket;
        private readonly string m_customOptionName;
        private readonly string m_widthParameterName;
        private readonly string m_heightParameterName;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="xmlTicket">Ticket XML the size is written to</param>
        /// <param name="customOptionName">Name of the custom PageMediaSize entry</param>
        /// <param name="widthParameterName">Parameter holding the width</param>
        /// <param name="heightParameterName">Parameter holding the height</param>
        protected BaseCustomSizeHandler(IXmlTicket xmlTicket, string customOptionName, string widthParameterName, string heightParameterName)
        {
            m_xmlTicket = xmlTicket;
            m_customOptionName = customOptionName;
            m_widthParameterName = widthParameterName;
            m_heightParameterName = heightParameterName;
        }

        public Func<IPrintSchemaPageMediaSizeOption, bool> CustomPaperSizeComparer
        {
            get { return option => option.Name == m_customOptionName; }
        }

        public void SaveCustomPaper(IPageSizeFeatureOption selectedOption)
        {
            SaveCustomPaper((int)selectedOption.WidthInMicrons, (int)selectedOption.HeightInMicrons);
        }

        /// <summary>
        /// Width and height are in microns.
        /// </summary>
        public void SaveCustomPaper(int width, int height)
        {
            m_xmlTicket.InitChanges();
            m_xmlTicket.RemoveCurrentOptionFromFeature(PrintSchemaNames.PageMediaSize, XmlNamespaces.PskNamespace);
            var option = m_xmlTicket.AddOptionToFeature(PrintSchemaNames.PageMediaSize, XmlNamespaces.PskNamespace, m_customOptionName, XmlNamespaces.PskNamespace);
            m_xmlTicket.AddScoredPropertyRefToElement(option, "MediaSizeWidth", XmlNamespaces.PskNamespace, m_widthParameterName);
            m_xmlTicket.AddScoredPropertyRefToElement(option, "MediaSizeHeight", XmlNamespaces.PskNamespace, m_heightParameterName);
            m_xmlTicket.AddParameterInit(m_widthParameterName, XmlNamespaces.PskNamespace, width, "integer");
            m_xmlTicket.AddParameterInit(m_heightParameterName, XmlNamespaces.PskNamespace, height, "integer");
            m_xmlTicket.CommitChanges();
        }
    }
}
