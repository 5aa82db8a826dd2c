using System.Linq;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Services;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Reads and writes PageScaling. "None" scales nothing; "CustomSquare" scales by the percentage
    /// in its Scale parameter; "FitToPaper" records the target paper's name, namespace and size
    /// in microns as scored properties. The option selected is read through the print helper, its
    /// details and every change through the ticket XML.
    /// </summary>
    public class ScalingHelper : IScalingHelper
    {
        #region Attributes

        /// <summary>
        /// Percentage used while none is stored, as an integer string.
        /// </summary>
        public const string DefaultPercentage = "100";

        private const string ScaleScoredPropertyName = "Scale";
        private const string ScaleParameterName = "PageScalingScale";
        private const string PaperNameScoredPropertyName = "FitToPaperName";
        private const string PaperNamespaceScoredPropertyName = "FitToPaperNamespace";
        private const string WidthScoredPropertyName = "MediaSizeWidth";
        private const string HeightScoredPropertyName = "MediaSizeHeight";

        private readonly IPrintHelper m_printHelper;
        private readonly IXmlTicket m_xmlTicket;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="printHelper">Instance of helper</param>
        /// <param name="xmlTicket">Ticket XML the scaling is written to</param>
        public ScalingHelper(IPrintHelper printHelper, IXmlTicket xmlTicket)
        {
            m_printHelper = printHelper;
            m_xmlTicket = xmlTicket;
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Name of the recorded target paper; without one, the name of the ticket's own option.
        /// </summary>
        public string SelectedFitToOptionName
        {
            get
            {
                return ReadScoredProperty(PaperNameScoredPropertyName, XmlNamespaces.PrivateNamespace) ?? SelectedOption.Name;
            }
        }

        /// <summary>
        /// Namespace of the recorded target paper; without one, that of the ticket's own option.
        /// </summary>
        public string SelectedFitToOptionNamespace
        {
            get
            {
                return ReadScoredProperty(PaperNamespaceScoredPropertyName, XmlNamespaces.PrivateNamespace) ?? SelectedOption.XmlNamespace;
            }
        }

        /// <summary>
        /// The Scale parameter; without one, the default percentage.
        /// </summary>
        public string ScalePercentage
        {
            get
            {
                return ReadScoredProperty(ScaleScoredPropertyName, XmlNamespaces.PskNamespace) ?? DefaultPercentage;
            }
        }

        private IPrintSchemaOption SelectedOption
        {
            get { return m_printHelper.GetSelectedOption(PrintSchemaNames.PageScaling); }
        }

        public bool IsScalingPercentageSelected()
        {
            return SelectedOption.Name == PrintSchemaNames.ScalingOptions.CustomSquare;
        }

        public bool IsNoneScalingSelected()
        {
            return SelectedOption.Name == PrintSchemaNames.ScalingOptions.None;
        }

        public bool IsFitToScalingSelected()
        {
            return SelectedOption.Name == PrintSchemaNames.ScalingOptions.FitToPaper;
        }

        public void SetFitToPaperOption(string paperName, string paperNamespace, uint widthInMicrons, uint heightInMicrons)
        {
            var option = SelectOption(PrintSchemaNames.ScalingOptions.FitToPaper);
            m_xmlTicket.AddScoredPropertyToElement(option, PaperNameScoredPropertyName, XmlNamespaces.PrivateNamespace, paperName);
            m_xmlTicket.AddScoredPropertyToElement(option, PaperNamespaceScoredPropertyName, XmlNamespaces.PrivateNamespace, paperNamespace);
            m_xmlTicket.AddScoredPropertyToElement(option, WidthScoredPropertyName, XmlNamespaces.PskNamespace, widthInMicrons);
            m_xmlTicket.AddScoredPropertyToElement(option, HeightScoredPropertyName, XmlNamespaces.PskNamespace, heightInMicrons);
            m_xmlTicket.CommitChanges();
        }

        /// <summary>
        /// The percentage is written as given; nothing checks that it is a number.
        /// </summary>
        public void SetScalingPercentage(string scalingPercentage)
        {
            var option = SelectOption(PrintSchemaNames.ScalingOptions.CustomSquare);
            m_xmlTicket.AddScoredPropertyRefToElement(option, ScaleScoredPropertyName, XmlNamespaces.PskNamespace, ScaleParameterName);
            m_xmlTicket.AddParameterInit(ScaleParameterName, XmlNamespaces.PskNamespace, scalingPercentage, "integer");
            m_xmlTicket.CommitChanges();
        }

        public void SetNoneScalingOption()
        {
            SelectOption(PrintSchemaNames.ScalingOptions.None);
            m_xmlTicket.CommitChanges();
        }

        /// <summary>
        /// Starts a change that replaces the ticket's PageScaling option by the capabilities option
        /// of this name, and returns the new option element.
        /// </summary>
        private XElement SelectOption(string optionName)
        {
            var capabilitiesOption = m_printHelper.GetOptionsForFeature(PrintSchemaNames.PageScaling).First(option => option.Name == optionName);
            m_xmlTicket.InitChanges();
            m_xmlTicket.RemoveCurrentOptionFromFeature(PrintSchemaNames.PageScaling, XmlNamespaces.PskNamespace);
            return m_xmlTicket.AddOptionToFeature(PrintSchemaNames.PageScaling, XmlNamespaces.PskNamespace, optionName, capabilitiesOption.XmlNamespace);
        }

        private string ReadScoredProperty(string scoredPropertyName, string scoredPropertyNamespace)
        {
            m_xmlTicket.InitChanges();
            return m_xmlTicket.GetScoredPropertyValue(PrintSchemaNames.PageScaling, XmlNamespaces.PskNamespace, scoredPropertyName, scoredPropertyNamespace);
        }

        #endregion
    }
}
