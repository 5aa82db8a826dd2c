/*
 * Keeps the manual or tray input bin apart from the JobRotate option None. Initialize caches the
 * current input bin and rotate options, and OnChangedFeature keeps the two names up to date.
 * GetConstraintFeatureList turns the cached pair into the pairs to constrain. ResolveConstraint
 * lists the change needed when the user picks a blocked pair anyway. Initialize must run before
 * the other methods, or the cached names are null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public class ManualAutorotateConstraintHandler : BaseConstraintHandler
    {
        private readonly IDriverState m_driverState;
        private string m_inputBinOptionName;
        private string m_rotateOptionName;

        public ManualAutorotateConstraintHandler(IDriverState driverState)
        {
            this.m_driverState = driverState;
        }

        public void Initialize()
        {
            // GetFeatureCurrentOption is dereferenced for both features, so the driver must have
            // JobRotate and JobInputBin.
            var rotateFeatureOption = m_driverState.GetFeatureCurrentOption("JobRotate");
            m_rotateOptionName = rotateFeatureOption.OptionName;
            var inputBinFeatureOption = m_driverState.GetFeatureCurrentOption("JobInputBin");
            m_inputBinOptionName = inputBinFeatureOption.OptionName;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "neededChanges can never be null")]
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // Picking a manual or tray bin while rotate is None needs JobRotate set to Rotate0.
            if (featureName == "JobInputBin" && FeatureUtils.IsInputBinManualOrTray(optionName) && m_rotateOptionName == "None")
            {
                neededChanges.Add(new ConstraintInformation("JobRotate", "Rotate0"));
            }
            else if (featureName == "JobRotate" && Equals(optionName, "None"))
            {
                if (m_inputBinOptionName == "Manual" || m_inputBinOptionName == "Tray")
                {
                    // Built with the two-argument constructor, so the change is NONE and makes the
                    // dialog an error rather than an overrulable warning.
                    neededChanges.Add(new ConstraintInformation("JobInputBin", "AutoSelect"));
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            // Only JobInputBin and JobRotate are cached; changes to any other feature are logged
            // at info level and ignored.
            string optionName = featureOption.OptionName;

            if (featureName == "JobInputBin")
            {
                m_inputBinOptionName = optionName;
            }
            else if (featureName == "JobRotate")
            {
                m_rotateOptionName = optionName;
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}",
                    featureName, optionName));
            }
        }

        /// <summary>
        /// The branches exclude each other: with bin Tray and rotate None, only the first list is
        /// returned and the JobInputBin pairs are left out.
        /// </summary>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            IList<ConstraintInformation> result = new List<ConstraintInformation>();
            if (FeatureUtils.IsInputBinManualOrTray(m_inputBinOptionName))
            {
                // A null option name is stored here for PageAutorotate.
                result.Add(new ConstraintInformation("PageAutorotate", null));
                result.Add(new ConstraintInformation("JobRotate", "None"));
            }
            else if (m_rotateOptionName == "None")
            {
                // Manual and Tray are blocked only while the bin is neither of them and rotate is
                // None.
                result.Add(new ConstraintInformation("JobInputBin", "Manual"));
                result.Add(new ConstraintInformation("JobInputBin", "Tray"));
            }
            return result;
        }
    }
}
