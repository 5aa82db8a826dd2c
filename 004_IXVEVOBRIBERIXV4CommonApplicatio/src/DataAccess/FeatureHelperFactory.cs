using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Factory;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Hands out one shared helper per feature name, so a change one consumer makes to a helper,
    /// such as RepopulateOptionList, is seen by the others. A helper is returned even when the
    /// printer lacks the feature; callers ask FeatureExists.
    /// </summary>
    public static class FeatureHelperFactory
    {
        /// <summary>
        /// On/off features; each maps to the option that counts as true.
        /// </summary>
        private static readonly Dictionary<string, string> OnOffFeatures = new Dictionary<string, string>
        {
            { PrintSchemaNames.DocumentCollate, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobRemoveBlankAreas, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobEnableAutoCutter, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.PagePantoneEmulation, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobEnableMultipageCutter, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobEnableVerticalCutter, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobPrintPreview, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobEnableCropLines, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobHoldForAttendedMode, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobEconomode, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobMaxDetail, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobMorePasses, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobUnidirectional, PrintSchemaNames.JobOnOffOptions.On },
            { PrintSchemaNames.JobPrintQualitySettings, PrintSchemaNames.PrintQualitySettingsOptions.Custom }
        };

        private static readonly Dictionary<string, IFeatureHelper> FeatureHelpers = new Dictionary<string, IFeatureHelper>();

        private static IPrintHelper m_printHelper;

        /// <summary>
        /// Sets the print helper of every helper handed out from now on; helpers handed out
        /// before are dropped.
        /// </summary>
        public static void Initialize(IPrintHelper printHelper)
        {
            m_printHelper = printHelper;
            FeatureHelpers.Clear();
        }

        /// <summary>
        /// OnOffFeatureHelper for the on/off features, PaperSizeHelper (with the custom size
        /// handler of the driver's PDL) for PageMediaSize, UserMarginHelper for JobUserMargin and
        /// FeatureListHelper for the rest.
        /// </summary>
        public static IFeatureHelper GetFeatureHelper(string featureName)
        {
            IFeatureHelper featureHelper;
            if (!FeatureHelpers.TryGetValue(featureName, out featureHelper))
            {
                string trueOptionName;
                if (OnOffFeatures.TryGetValue(featureName, out trueOptionName))
                {
                    featureHelper = new OnOffFeatureHelper(m_printHelper, featureName, trueOptionName);
                }
                else if (featureName == PrintSchemaNames.PageMediaSize)
                {
                    featureHelper = new PaperSizeHelper(m_printHelper, CustomSizeHandlerFactory.CreateCustomSizeHandler(
                        new XmlTicket(m_printHelper), new DriverProperties(m_printHelper).DriverPdl));
                }
                else if (featureName == PrintSchemaNames.Margins)
                {
                    featureHelper = new UserMarginHelper(m_printHelper);
                }
                else
                {
                    featureHelper = new FeatureListHelper(m_printHelper, featureName);
                }

                FeatureHelpers[featureName] = featureHelper;
            }

            return featureHelper;
        }

        /// <summary>
        /// Null for the on/off features, whose helpers have no option list.
        /// </summary>
        public static IFeatureListHelper GetFeatureListHelper(string featureName)
        {
            return GetFeatureHelper(featureName) as IFeatureListHelper;
        }
    }
}
