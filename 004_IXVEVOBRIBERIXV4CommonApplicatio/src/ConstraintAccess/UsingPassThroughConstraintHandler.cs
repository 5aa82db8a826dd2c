/*
 * Tracks the current option of the pass-through job feature. While that option is "_1", it reports
 * page orientation, media size and resolution as constrained features. The constructor reads the
 * starting option from the driver state, and OnChangedFeature keeps it current. ResolveConstraint
 * is empty, so this handler never proposes changes itself.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constraint handler or the using pass through control
    /// </summary>
    public class UsingPassThroughConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// The using pass through current option name
        /// </summary>
        private string m_usingPassThroughOptionName;
         
        /// <summary>
        /// driverState is used without a null check. If the feature has no current option, the name
        /// stays null, which GetConstraintFeatureList treats the same as any value other than "_1".
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null.")]
        public UsingPassThroughConstraintHandler(IDriverState driverState)
        {
            var usingPassThroughFeatureName = PrintSchemaNames.JobUsingPassThrough;
            var usingPassThroughOptiron = driverState.GetFeatureCurrentOption(usingPassThroughFeatureName);
            m_usingPassThroughOptionName = usingPassThroughOptiron != null ? usingPassThroughOptiron.OptionName : null;
        }

        /// <summary>
        /// Adds nothing for any feature or option; neededChanges is left exactly as passed in.
        /// </summary>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
        }

        /// <summary>
        /// Called when one job feature changes
        /// </summary>
        /// <param name="featureName">name of the changed feature</param>
        /// <param name="featureOption">the changed feature option</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null.")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            string changedOptionName = featureOption.OptionName;
            // Only the pass-through feature updates the stored name; every other feature is logged
            // and ignored.
            if (featureName == PrintSchemaNames.JobUsingPassThrough)
            {
                m_usingPassThroughOptionName = changedOptionName;
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", featureName, changedOptionName));
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns></returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            var set = new List<ConstraintInformation>();
            // Only the exact, case-sensitive option name "_1" turns the constraints on. A null
            // name or any other value gives an empty list.
            if (m_usingPassThroughOptionName != null && m_usingPassThroughOptionName == "_1")
            {
                // Each of the three entries names a whole feature and carries a null option name.
                set.Add(new ConstraintInformation(PrintSchemaNames.PageOrientation, null));
                set.Add(new ConstraintInformation(PrintSchemaNames.PageMediaSize, null));
                set.Add(new ConstraintInformation(PrintSchemaNames.PageResolution, null));
            }

            // A new list is returned on every call, so callers can modify it without affecting
            // this handler.
            return set;
        }
    }
}
