/*
 * Builds the page-size option list for the print ticket's PageMediaSize feature and translates
 * between positions in that list and the printer's own options. Initialize reads the printer
 * options once and drops the one that the custom size handler recognises as the custom-size
 * option, recording where it would have sat. It then appends the custom papers stored in the print
 * helper. Positions at or beyond that recorded index therefore stand for stored custom papers.
 * Selecting one puts the printer's custom option in the ticket and hands the paper to the handler,
 * while reading the selection maps the ticket's custom size back by matching width and height.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public class PaperSizeHelper : FeatureHelper, IFeatureListHelper
    {
        #region Attributes

        private const string FeaturePrintTicketName = "PageMediaSize";
        /// <summary>
        /// Fallback position returned when the selection can't be read or matched, and returned by
        /// GetOptionIndexByName for an unknown name.
        /// </summary>
        private const int DefaultIndexOption = 0;

        /// <summary>
        /// Decides which printer option is the custom size and saves chosen custom papers. It may
        /// be null, in which case no option is treated as custom and this handler is never reached.
        /// </summary>
        private readonly ICustomSizeHandler m_customSizeHandler;
        private readonly IPrintHelper m_printHelper;

        /// <summary>
        /// Built lazily by Initialize or replaced through RepopulateOptionList; null means not
        /// built yet.
        /// </summary>
        private List<IFeatureListOption> m_paperSizesList;
        private static readonly Dictionary<string,EPaperSizeCategory> CategoryPaperSizeDictionary;

        /// <summary>
        /// Set by Initialize to the number of printer options kept before the custom-size option.
        /// That number is both the custom option's position in the printer's list and the index the
        /// next kept entry receives. Example: printer options Letter, A4, Custom give Letter 0, A4
        /// 1 and this value 2, and the first stored paper then also gets index 2. It stays
        /// int.MaxValue when no custom option is found, so no index counts as custom.
        /// </summary>
        private int m_customMediaOptionIndex = int.MaxValue;

        #endregion
        
        #region Constructor

        public PaperSizeHelper(IPrintHelper helper, ICustomSizeHandler customSizeHandler)
            : base(helper, FeaturePrintTicketName)
        {
            m_customSizeHandler = customSizeHandler;
            m_printHelper = helper;
            // Session papers are merged before any list is built because Initialize reads only
            // CustomPapersList.
            InitializeCustomPapers();
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Returns and initializes the paper sizes
        /// </summary>
        public IList<IFeatureListOption> OptionsList
        {
            get
            {
                // Builds the list on first use; later calls return the cached one.
                Initialize();
                return m_paperSizesList;
            }
        }

        /// <summary>
        /// Gets the selected position on the list
        /// </summary>
        public override int SelectedOptionIndex
        {
            get
            {
                int selection;

                // A COMException while reading the ticket falls back to the first option.
                try
                {
                    selection = Helper.GetSelectedOptionIndex(FeaturePrintTicketName, null);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    return DefaultIndexOption;
                }
                
                //Check if is a Custom Media Option
                if (selection >= CustomMediaOptionIndex)
                {
                    // The printer has one custom-size option, so the actual paper is found by
                    // matching the ticket's width and height among the stored papers. When there
                    // is no match, the getter also falls back to the first option.
                    try
                    {
                        var selectedOption =
                            (IPrintSchemaPageMediaSizeOption) Helper.GetSelectedOption(FeaturePrintTicketName);
                        return GetCustomMediaSizeOptionIndex(selectedOption);
                    }
                    catch (InvalidDataException)
                    {
                        return DefaultIndexOption;
                    }
                }
                // Below the custom index, printer positions and list positions agree, since only
                // the custom option is dropped and it comes later.
                return Helper.GetSelectedOptionIndex(FeaturePrintTicketName, null);
            }
        }

        private int CustomMediaOptionIndex
        {
            get
            {
                // Reading this triggers Initialize, so every comparison against the index sees the
                // value Initialize set.
                Initialize();
                return m_customMediaOptionIndex;
            }
            set
            {
                m_customMediaOptionIndex = value;
            }
        }

        public static EPaperSizeCategory GetCategory(string optionName)
        {
            // Any name missing from the table is reported as ECustom, and matching is case
            // sensitive.
            if (!CategoryPaperSizeDictionary.ContainsKey(optionName))
            {
                return EPaperSizeCategory.ECustom;
            }
            return CategoryPaperSizeDictionary[optionName];
        }

        /// <summary>
        /// Gets the Option name using the a given Index
        /// </summary>
        public string GetOptionName(int selectedIndex)
        {
            // Resolved by the print helper against the PageMediaSize feature, not against
            // OptionsList.
            return Helper.GetOptionNameForIndex(FeaturePrintTicketName, selectedIndex);
        }

        /// <summary>
        /// Gets an option by index
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns></returns>
        public IFeatureOption GetOptionByIndex(int selectedIndex)
        {
            IFeatureOption selected = null;
            if (this.OptionsList != null)
            {
                // Uses the list position; an index outside the list throws.
                selected = this.OptionsList[selectedIndex];
            }

            return selected;
        }

        /// <summary>
        /// Gets the index of a option using the name
        /// </summary>
        /// <param name="name">Name of the option to be fetch the index from</param>
        /// <returns>The index of the option</returns>
        public int GetOptionIndexByName(string name)
        {
            // Returns the matching entry's own Index. An unknown name yields DefaultIndexOption,
            // the same answer as for the first entry. Stored custom papers match only under their
            // underscore-prefixed name.
            IFeatureListOption desiredSize = this.OptionsList.Where(opt => opt.OptionName.Equals(name)).FirstOrDefault();

            if (desiredSize != null)
            {
                return desiredSize.Index;
            }

            return DefaultIndexOption;
        }
        
        /// <summary>
        /// Sets the option of the feature (this method will also create the custom size handler)
        /// </summary>
        /// <param name="optionIndex"></param>
        public override void SetFeatureOption(int optionIndex)
        {
            // Example with the custom index at 2: choosing list entry 3 writes printer option 2,
            // the custom size, into the ticket and then passes entry 3 to the handler's
            // SaveCustomPaper.
            if (optionIndex >= CustomMediaOptionIndex)
            {
                //Gets the current Custom Size Option
                var option = (IPageSizeFeatureOption)this.OptionsList[optionIndex];

                base.SetFeatureOption(CustomMediaOptionIndex);
                m_customSizeHandler.SaveCustomPaper(option);
            }
            else
            {
                base.SetFeatureOption(optionIndex);
            }
        }

        /// <summary>
        /// Populates the option list with a custom one
        /// </summary>
        /// <param name="optionList"></param>
        public void RepopulateOptionList(IList<IFeatureListOption> optionList)
        {

            // The argument must be a List<IFeatureListOption> or the cast throws. Because the
            // cache is then non-null, Initialize returns at once afterwards, so if this runs first
            // the custom index stays at int.MaxValue.
            m_paperSizesList = (List<IFeatureListOption>)optionList;
        }
        /// <summary>
        /// Initialize.
        /// </summary>
        private void InitializeCustomPapers()
        {
            // Moves session papers into the stored list. With stored "A&1&2" and session "B&3&4",
            // the stored list becomes "A&1&2\nB&3&4". The session value is then emptied, which
            // keeps a second call from adding the same papers twice.
            var sessionPapers = m_printHelper.CurrentSessionCustomPapers;

            var currentCustomPapers = m_printHelper.CustomPapersList;


            if (!string.IsNullOrEmpty(sessionPapers))
            {
                m_printHelper.CustomPapersList = string.IsNullOrEmpty(currentCustomPapers) ? sessionPapers : currentCustomPapers + "\n" + sessionPapers;
                m_printHelper.CurrentSessionCustomPapers = string.Empty; //Clean in memory papers for session
            }

        }

        private int GetCustomMediaSizeOptionIndex(IPrintSchemaPageMediaSizeOption selectedOption)
        {
            // Searches from the last list entry down to the custom index, so among stored papers
            // of equal size the latest one wins. Sizes are compared in microns.
            for (int start = CustomMediaOptionIndex, i = this.OptionsList.Count - 1; i >= start; --i)
            {
                var option = (IPageSizeFeatureOption)this.OptionsList[i];
                if (option.HeightInMicrons == selectedOption.HeightInMicrons && option.WidthInMicrons == selectedOption.WidthInMicrons)
                {
                    return option.Index;
                }
            }
            // Caught in SelectedOptionIndex, which then returns DefaultIndexOption.
            throw new InvalidDataException("Custom size not found");
        }

        private void Initialize()
        {
            // Runs once; a non-null list marks the work as done.
            if (m_paperSizesList != null)
            {
                return;
            }
            var options = Helper.GetOptionsForFeature(FeaturePrintTicketName);
            m_paperSizesList = new List<IFeatureListOption>();

            // Without a handler, no printer option is seen as the custom size.
            Func<IPrintSchemaPageMediaSizeOption, bool> comparer = m_customSizeHandler == null ? (option => false) : m_customSizeHandler.CustomPaperSizeComparer;

            int index = 0;
            foreach (IPrintSchemaPageMediaSizeOption option in options)
            {
                // The custom option is left out and index is not advanced, so the next kept entry
                // takes its number.
                if (comparer(option))
                {
                    CustomMediaOptionIndex = index;
                }
                else
                {
                    // Each kept option's Index is its position in this list.
                    m_paperSizesList.Add(new PageSizeFeatureOption(option.Name, ((IPrintSchemaDisplayableElement)option).DisplayName, index, option.XmlNamespace, option.WidthInMicrons, option.HeightInMicrons));
                    index++;
                }
            }

            // The stored custom papers ("name&width&height", one a line) follow, named as the
            // paper list names the custom size it adds.
            foreach (var paper in m_printHelper.CustomPapersList.Split('\n').Where(paper => paper.Length > 0).Select(paper => paper.Split('&')))
            {
                // Each line is split on '&' into name, width and height. The name gets an
                // underscore prefix and the private namespace, the raw name becomes the display
                // text, and index keeps counting on from the printer options. Width and height
                // must parse as unsigned integers.
                m_paperSizesList.Add(new PageSizeFeatureOption("_" + paper[0], paper[0], index++, XmlNamespaces.PrivateNamespace, uint.Parse(paper[1]), uint.Parse(paper[2])));
            }
        }

        #endregion

        /// <summary>
        /// Keys are the option names passed to GetCategory, matched exactly.
        /// </summary>
        static PaperSizeHelper()
        {
            //Mapping since the Papers namespaces can be ambiguous.
            CategoryPaperSizeDictionary = new Dictionary<string, EPaperSizeCategory>
                       {
                           {"NorthAmericaLetter", EPaperSizeCategory.EAnsi},
                           {"NorthAmericaTabloid", EPaperSizeCategory.EAnsi},
                           {"NorthAmericaCSheet", EPaperSizeCategory.EAnsi},
                           {"NorthAmericaDSheet", EPaperSizeCategory.EAnsi},
                           {"NorthAmericaESheet", EPaperSizeCategory.EAnsi},
                           {"F", EPaperSizeCategory.EAnsi},
                           {"NorthAmericaLegal", EPaperSizeCategory.EAmerican},
                           {"NorthAmericaStatement", EPaperSizeCategory.EAmerican},
                           {"NorthAmericaExecutive", EPaperSizeCategory.EAmerican},
                           {"NorthAmericaArchitectureASheet", EPaperSizeCategory.EArchitectural},
                           {"NorthAmericaArchitectureBSheet", EPaperSizeCategory.EArchitectural},
                           {"NorthAmericaArchitectureCSheet", EPaperSizeCategory.EArchitectural},
                           {"NorthAmericaArchitectureDSheet", EPaperSizeCategory.EArchitectural},
                           {"NorthAmericaArchitectureESheet", EPaperSizeCategory.EArchitectural},
                           {"ArchE1", EPaperSizeCategory.EArchitectural},
                           {"ArchE2", EPaperSizeCategory.EArchitectural},
                           {"ArchE3", EPaperSizeCategory.EArchitectural},
                           {"ISOA4", EPaperSizeCategory.EIsoJis},
                           {"ISOA3", EPaperSizeCategory.EIsoJis},
                           {"ISOA2", EPaperSizeCategory.EIsoJis},
                           {"ISOA1", EPaperSizeCategory.EIsoJis},
                           {"ISOA0", EPaperSizeCategory.EIsoJis},
                           {"ISOB4", EPaperSizeCategory.EIso},
                           {"ISOB3", EPaperSizeCategory.EIso},
                           {"ISOB2", EPaperSizeCategory.EIso},
                           {"ISOB1", EPaperSizeCategory.EIso},
                           {"ISOB0", EPaperSizeCategory.EIso},
                           {"JISB4", EPaperSizeCategory.EJis},
                           {"JISB3", EPaperSizeCategory.EJis},
                           {"JISB2", EPaperSizeCategory.EJis},
                           {"JISB1", EPaperSizeCategory.EJis},
                           {"JISB0", EPaperSizeCategory.EJis},
                           {"NorthAmericaSuperB", EPaperSizeCategory.ESupersize},
                           {"SuperCA2", EPaperSizeCategory.ESupersize},
                           {"SuperDA1", EPaperSizeCategory.ESupersize},
                           {"_20X24", EPaperSizeCategory.EPhoto},
                           {"_22X28", EPaperSizeCategory.EPhoto},
                           {"_10X15", EPaperSizeCategory.EPhoto},
                           {"_11X14", EPaperSizeCategory.EPhoto},
                           {"_12X16", EPaperSizeCategory.EPhoto},
                           {"NorthAmerica14x17", EPaperSizeCategory.EPhoto},
                           {"_14X18", EPaperSizeCategory.EPhoto},
                           {"_16X20", EPaperSizeCategory.EPhoto},
                           {"_18X22", EPaperSizeCategory.EPhoto},
                           {"NorthAmerica10x12", EPaperSizeCategory.EPhoto},
                           {"_24X30", EPaperSizeCategory.EPhoto},
                           {"_30cmX40cm", EPaperSizeCategory.EPhoto},
                           {"_30cmX45cm", EPaperSizeCategory.EPhoto},
                           {"_35cmX45cm", EPaperSizeCategory.EPhoto},
                           {"_40cmX60cm", EPaperSizeCategory.EPhoto},
                           {"_50cmX76cm", EPaperSizeCategory.EPhoto},
                           {"_60cmX90cm", EPaperSizeCategory.EPhoto}
                       };
        }
    }
}
