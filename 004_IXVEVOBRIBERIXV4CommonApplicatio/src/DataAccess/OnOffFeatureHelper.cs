using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Class for on/off features
    /// </summary>
    public class OnOffFeatureHelper : FeatureHelper, IOnOffFeatureHelper
    {
        #region Attributes

        /// <summary>
        /// Keyed by whether the option counts as true, so at most two entries are kept. With
        /// several false options, only the last one remains.
        /// </summary>
        private Dictionary<bool, IFeatureListOption> m_optionDic;

        private readonly string m_trueOptionName = "ON"; //Option in PT that we are going to consider TRUE

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="helper">Instance of helper</param>
        /// <param name="featureName">Name of the feature</param>
        public OnOffFeatureHelper(IPrintHelper helper, string featureName) :
            base(helper, featureName)
        {
        }

        /// <summary>
        /// Constructor with out of the FP option that we are going to use as TRUE
        /// </summary>
        /// <param name="helper">Instance of helper</param>
        /// <param name="featureName">Name of the feature</param>
        /// <param name="trueOptionName">Option name to be considered True (all others will be false)</param>
        public OnOffFeatureHelper(IPrintHelper helper, string featureName, string trueOptionName)
            : base(helper, featureName)
        {
            // The comparison with option names is case-sensitive.
            this.m_trueOptionName = trueOptionName;
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Option List of the on/off feature
        /// </summary>
        public Dictionary<bool, IFeatureListOption> OptionList
        {
            get
            {
                if (this.m_optionDic == null)
                {
                    this.m_optionDic = new Dictionary<bool, IFeatureListOption>();

                    //Try to get the real option list from the PrintTicket 
                    var optionList = this.Helper.GetOptionsForFeature(this.FeatureName);

                    //If real options are found in the printer, fill the option list with them
                    if (optionList != null)
                    {
                        // i is the position in the print-ticket list, so a kept option still
                        // carries its original index even when earlier ones were overwritten.
                        int i = 0;
                        foreach (var option in optionList)
                        {
                            this.m_optionDic[this.m_trueOptionName.Equals(option.Name)] = new OnOffOption(option.Name, option.XmlNamespace, option.DisplayName, i,
                                this.m_trueOptionName.Equals(option.Name));
                            i++;
                        }
                    }
                }

                return this.m_optionDic;
            }
        }

        /// <summary>
        /// Gets the option name that we will consider TRUE
        /// </summary>
        public string TrueOptionName
        {
            get { return this.m_trueOptionName; }
        }

        #endregion
    }
}
