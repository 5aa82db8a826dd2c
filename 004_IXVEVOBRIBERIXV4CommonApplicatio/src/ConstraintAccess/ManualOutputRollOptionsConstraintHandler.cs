/*
 * Keeps a manual or tray input bin apart from four features that are switched ON: auto cutter,
 * vertical cutter, crop lines and removal of blank areas. Initialize caches the current options,
 * OnChangedFeature updates them, GetConstraintFeatureList names the pairs to constrain, and
 * ResolveConstraint lists the OFF settings a manual or tray bin needs. The four features may be
 * absent from the driver and are then cached as null, which never equals ON. JobInputBin is always
 * expected to exist.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public class ManualOutputRollOptionsConstraintHandler : BaseConstraintHandler
    {
        private readonly IDriverState m_driverState;
        private string m_cutterOptionName;
        private string m_verticalCutterOptionName;
        private string m_cropLinesOptionName;
        private string m_inputBinOptionName;
        private string m_removeBlankAreasName;

        public ManualOutputRollOptionsConstraintHandler(IDriverState driverState)
        {
            this.m_driverState = driverState;
        }

        public void Initialize()
        {
            // A null result for any of the four optional features leaves its cached name null
            // instead of failing.
            var cutterFeatureOption = m_driverState.GetFeatureCurrentOption("JobEnableAutoCutter");
            var cropLinesFeatureOption = m_driverState.GetFeatureCurrentOption("JobEnableCropLines");
            var removeBlankAreasFeatureOption = m_driverState.GetFeatureCurrentOption("JobRemoveBlankAreas");
            var inputBinFeatureOption = m_driverState.GetFeatureCurrentOption("JobInputBin");
            var verticalCutterFeatureOption = m_driverState.GetFeatureCurrentOption("JobEnableVerticalCutter");

            m_cutterOptionName = (cutterFeatureOption != null) ? cutterFeatureOption.OptionName : null;
            m_cropLinesOptionName = (cropLinesFeatureOption != null) ? cropLinesFeatureOption.OptionName : null;
            m_removeBlankAreasName = (removeBlankAreasFeatureOption != null) ? removeBlankAreasFeatureOption.OptionName : null;
            // No null check here, so the driver must provide JobInputBin.
            m_inputBinOptionName = inputBinFeatureOption.OptionName;
            m_verticalCutterOptionName = (verticalCutterFeatureOption != null) ? verticalCutterFeatureOption.OptionName : null;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "neededChanges can never be null")]
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // Picking rotate or any other feature adds nothing here; only a manual or tray bin is
            // resolved.
            if (featureName == "JobInputBin" && FeatureUtils.IsInputBinManualOrTray(optionName))
            {
                // Each feature that is ON adds one OFF change, in the order crop lines, blank
                // areas, auto cutter, vertical cutter; example: only the cutter ON gives one
                // change.
                if (m_cropLinesOptionName == "ON")
                {
                    // Two-argument changes have category NONE, so any of them makes the dialog an
                    // error rather than an overrulable warning.
                    neededChanges.Add(new ConstraintInformation("JobEnableCropLines", "OFF"));
                }

                if (m_removeBlankAreasName == "ON")
                {
                    neededChanges.Add(new ConstraintInformation("JobRemoveBlankAreas", "OFF"));
                }

                if (m_cutterOptionName == "ON")
                {
                    neededChanges.Add(new ConstraintInformation("JobEnableAutoCutter", "OFF"));
                }

                if (m_verticalCutterOptionName == "ON")
                {
                    neededChanges.Add(new ConstraintInformation("JobEnableVerticalCutter", "OFF"));
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            // Changes to features other than the five cached ones are logged at info level and
            // ignored.
            string optionName = featureOption.OptionName;

            if (featureName == "JobInputBin")
            {
                m_inputBinOptionName = optionName;
            }
            else if (featureName == "JobEnableAutoCutter")
            {
                m_cutterOptionName = optionName;
            }
            else if (featureName == "JobEnableCropLines")
            {
                m_cropLinesOptionName = optionName;
            }
            else if (featureName == "JobRemoveBlankAreas")
            {
                m_removeBlankAreasName = optionName;
            }
            else if (featureName == "JobEnableVerticalCutter")
            {
                m_verticalCutterOptionName = optionName;
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}",
                    featureName, optionName));
            }
        }

        /// <summary>
        /// The two conditions are checked separately, so both groups can be returned together when
        /// the bin is manual or tray and a feature is ON.
        /// </summary>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            IList<ConstraintInformation> result = new List<ConstraintInformation>();
            if (FeatureUtils.IsInputBinManualOrTray(m_inputBinOptionName))
            {
                // Each of the four features is stored with a null option name.
                result.Add(new ConstraintInformation("JobEnableAutoCutter", null));
                result.Add(new ConstraintInformation("JobEnableCropLines", null));
                result.Add(new ConstraintInformation("JobRemoveBlankAreas", null));
                result.Add(new ConstraintInformation("JobEnableVerticalCutter", null));
            }
            // Exact, case-sensitive comparison with ON; a feature absent from the driver has a
            // null name and never matches.
            if (m_cutterOptionName == "ON" ||
                m_cropLinesOptionName == "ON" ||
                m_removeBlankAreasName == "ON" ||
                m_verticalCutterOptionName == "ON")
            {
                // Any feature switched ON blocks both the Manual and the Tray bin.
                result.Add(new ConstraintInformation("JobInputBin", "Manual"));
                result.Add(new ConstraintInformation("JobInputBin", "Tray"));
            }
            return result;
        }
    }
}
