using System.Collections.Generic;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Feature whose options are listed in capabilities order; each option's index is its
    /// position in the capabilities list, so it can be passed to SetFeatureOption.
    /// </summary>
    public class FeatureListHelper : FeatureHelper, IFeatureListHelper
    {
        #region Attributes

        private IList<IFeatureListOption> m_optionsList;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="helper">Instance of helper</param>
        /// <param name="featureName">Name of the feature</param>
        public FeatureListHelper(IPrintHelper helper, string featureName)
            : base(helper, featureName)
        {
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Options of the feature, read from the capabilities on first use and kept until
        /// RepopulateOptionList replaces them.
        /// </summary>
        public virtual IList<IFeatureListOption> OptionsList
        {
            get
            {
                if (m_optionsList == null)
                {
                    m_optionsList = Helper.GetOptionsForFeature(FeatureName)
                        .Select((option, index) => (IFeatureListOption)new IndexedFeatureOption(option.Name, option.XmlNamespace, option.DisplayName, index))
                        .ToList();
                }

                return m_optionsList;
            }
        }

        /// <summary>
        /// Gets the option name of the capabilities option at this index
        /// </summary>
        public string GetOptionName(int selectedIndex)
        {
            return Helper.GetOptionNameForIndex(FeatureName, selectedIndex);
        }

        /// <summary>
        /// Gets the index of the first listed option with this name, or PrintHelper.IndexNotFound.
        /// </summary>
        /// <param name="name">Name of the option</param>
        public int GetOptionIndexByName(string name)
        {
            var option = OptionsList.FirstOrDefault(opt => opt.OptionName == name);
            return option != null ? option.Index : PrintHelper.IndexNotFound;
        }

        /// <summary>
        /// Gets the option at this position of the list
        /// </summary>
        public IFeatureOption GetOptionByIndex(int selectedIndex)
        {
            return OptionsList[selectedIndex];
        }

        /// <summary>
        /// Replaces the option list
        /// </summary>
        public void RepopulateOptionList(IList<IFeatureListOption> optionList)
        {
            m_optionsList = optionList;
        }

        #endregion
    }
}
