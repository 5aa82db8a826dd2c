/*
 * Builds the body text of the constraint dialog from the list of needed changes. A lone change
 * with a custom message key is shown as that key's text alone. Every other case is wrapped in a
 * localized header and footer, and each change is one indented line. For changes without a key,
 * the line names the feature and the option it has now in the driver state, both localized through
 * the localization service.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public class ConstraintStringBuilder
    {
        private readonly IDriverState m_driverState;

        public ConstraintStringBuilder(IDriverState driverState)
        {
            this.m_driverState = driverState;
        }

        /// <summary>
        /// A null list gives null; an empty list still gives the header, two blank lines and the
        /// footer.
        /// </summary>
        public String GetLocalizedMessage(IList<ConstraintInformation> neededChanges)
        {
            if (neededChanges == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // Example: one change with key K gives just K and a newline; two keyed changes give
            // header, blank line, tab K1, blank line, tab K2, blank line, blank line, footer.
            bool isSingleCustomMessageKey = neededChanges.Count == 1 && neededChanges[0].HasCustomMessageKey();

            // This removes header text if we only have one message with a custom key already designated.
            if (!isSingleCustomMessageKey)
            {
                sb.AppendLine(GetHeaderText());
                sb.AppendLine();
            }

            foreach (ConstraintInformation constraintInformation in neededChanges)
            {
                if (constraintInformation.HasCustomMessageKey())
                {
                    if (!isSingleCustomMessageKey)
                    {
                        sb.Append("\t");
                    }
                    // The custom message key text is appended as given, without being passed
                    // through the localization service.
                    sb.AppendLine(constraintInformation.CustomMessageKey);
                    if (!isSingleCustomMessageKey)
                    {
                        sb.AppendLine();
                    }
                }
                else
                {
                    string featureName = constraintInformation.FeatureName;
                    // The option shown is the feature's current option from the driver state, not
                    // the OptionName stored in the change.
                    string optionName = m_driverState.GetFeatureCurrentOption(constraintInformation.FeatureName).OptionName;

                    sb.Append("\t");
                    sb.AppendLine(
                        String.Format(CultureInfo.InvariantCulture,
                                      UIStrings.STR_CONSTRAINT_DESCRIPTION,
                                      GetLocalizedFeatureName(featureName),
                                      GetLocalizedOptionName(featureName, optionName)));
                }
            }

            // This removes footer text if we only have one message with a custom key already designated.
            if (!isSingleCustomMessageKey)
            {
                sb.AppendLine();
                // Append, not AppendLine, so the text ends without a trailing newline.
                sb.Append(GetFooterText());
            }

            return sb.ToString();
        }

        private static string GetHeaderText()
        {
            return UIStrings.STR_CONSTRAINT_CONFLICTEXPLANATION;
        }

        private static string GetFooterText()
        {
            return UIStrings.STR_CONSTRAINT_BUTTONEXPLANATION;
        }

        private static string GetLocalizedOptionName(string featureName, string optionName)
        {
            // ON and OFF use fixed UI strings; any other option is localized per feature and falls
            // back to its raw name when the service returns null.
            if (optionName == "ON")
            {
                return UIStrings.STR_ON;
            }

            if (optionName == "OFF")
            {
                return UIStrings.STR_OFF;
            }

            return ServiceLocator.GetService<ILocalizationService>().LocalizeOptionName(featureName, optionName) ?? optionName;
        }

        private static string GetLocalizedFeatureName(string featureName)
        {
            // Unlike option names, feature names have no fallback if the service returns null.
            return ServiceLocator.GetService<ILocalizationService>().LocalizeFeatureName(featureName);
        }
    }
}
