/*
 * Builds and caches the JobUserMargin option list from the print ticket and appends one more
 * entry, AutoSelect. That entry's display text comes from the localization service, and its
 * namespace is taken from the first printer option.
 */
using System;
using System.Collections.Generic;

using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Manages user margins
    /// </summary>
    public class UserMarginHelper : FeatureListHelper
    {
        #region Constructor

        public UserMarginHelper(IPrintHelper helper)
            : base(helper, "JobUserMargin")
        {
            if (helper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));   
                return;
            }
        }
        #endregion

        #region Overriden Methods and Properties

        /// <summary>
        /// Cached on first read. When the printer reports no options, an empty list is cached and
        /// kept.
        /// </summary>
        private IList<IFeatureListOption> m_optionsList;
		private string m_autoSettingName = "AutoSelect";

        public override IList<IFeatureListOption> OptionsList
        {
            get
            {
                //If we don't have the options, let's read them from PT
                //We will cache them for future use
                if (m_optionsList == null)
                {
                    var options = Helper.GetOptionsForFeature(FeatureName);
					// The first printer option lends its namespace to the added AutoSelect entry,
					// so at least one option must be present.
					IPrintSchemaOption autoSetting = options != null ? options[0] : null;
                    this.m_optionsList = new List<IFeatureListOption>();
                    if (options != null)
                    {
						// Localized under the JobUserMargin feature using the AutoSelect option
						// name.
						string autoSelect = ServiceLocator.GetService<ILocalizationService>().LocalizeOptionName(
							"JobUserMargin", this.m_autoSettingName);

						foreach (var option in options)
                        {
                            // Indexes follow list order: printer options A and B become 0 and 1,
                            // and AutoSelect, added after the loop, gets 2.
                            this.m_optionsList.Add(new IndexedFeatureOption(option.Name, option.XmlNamespace,
                                                                            option.DisplayName,
                                                                            this.m_optionsList.Count));
                        }

						this.m_optionsList.Add(new IndexedFeatureOption(this.m_autoSettingName, autoSetting.XmlNamespace,
							autoSelect, this.m_optionsList.Count));
                    }
                }

                return this.m_optionsList;
            }
        }

        #endregion
    }
}
