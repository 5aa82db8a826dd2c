namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Model;
    using Services.Utils;

    /// <summary>
    /// Class that contains all the constraints involving output roll options and marginsLayout feature.
    /// </summary>
    public class BorderlessOutputRollOptionsConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// The driver status
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The crop lines current feature option.
        /// </summary>
        private string m_cropLinesOptionName;

        /// <summary>
        /// The auto cutter current feature option.
        /// </summary>
        private string m_cutterOptionName;

        /// <summary>
        /// The margins layout current feature option.
        /// </summary>
        private string m_marginsLayoutOptionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderlessOutputRollOptionsConstraintHandler"/> class..
        /// </summary>
        /// <param name="driverState">The driver status.</param>
        public BorderlessOutputRollOptionsConstraintHandler(IDriverState driverState)
        {
            this.m_driverState = driverState;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            var featureOption = this.m_driverState.GetFeatureCurrentOption("JobEnableAutoCutter");
            // Auto cutter and crop lines may be absent on some devices, so a missing feature is
            // stored as null and never matches "OFF" or "ON" below.
            this.m_cutterOptionName = featureOption != null ? featureOption.OptionName : null;
            featureOption = this.m_driverState.GetFeatureCurrentOption("JobEnableCropLines");
            this.m_cropLinesOptionName = featureOption != null ? featureOption.OptionName : null;
            featureOption = this.m_driverState.GetFeatureCurrentOption("JobMarginsLayout");
            // Margins layout is not null-checked here; the builder creates this handler only after
            // confirming JobMarginsLayout exists.
            this.m_marginsLayoutOptionName = featureOption.OptionName;
        }

        /// <summary>
        /// Uses this method for creating the chain of responsibility, in which it determines whats the next constraint handler that must
        /// validate the current constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature with the changed option.</param>
        /// <param name="optionName">Name of the option that was changed.</param>
        /// <param name="neededChanges">List of information of needed changes that this chain handler will add on any constraint.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // auto cut and crop lines have no corresponding constraint to resolve
        }

        /// <summary>
        /// Called when [changed feature] this mehtod validates the constraints of the changed feature.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option selected.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            // Each feature updates only its own cached name, so the list rebuilt afterwards
            // reflects the latest choice.
            if (featureName == "JobMarginsLayout")
            {
                this.m_marginsLayoutOptionName = featureOption.OptionName;
            }
            else if (featureName == "JobEnableAutoCutter")
            {
                this.m_cutterOptionName = featureOption.OptionName;
            }
            else if (featureName == "JobEnableCropLines")
            {
                this.m_cropLinesOptionName = featureOption.OptionName;
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns>The updated constraint feature list.</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintFeaturesList = new List<ConstraintInformation>();
            // Borderless output disables both the auto cutter and crop lines as whole features.
            if (FeatureUtils.IsOptionBorderless(this.m_marginsLayoutOptionName))
            {
                constraintFeaturesList.Add(new ConstraintInformation("JobEnableAutoCutter", null));
                constraintFeaturesList.Add(new ConstraintInformation("JobEnableCropLines", null));
            }
            else
            {
                // Either the cutter being OFF or crop lines being ON blocks borderless, so the
                // whole margins layout feature is disabled; a null name here leaves it enabled.
                if (this.m_cutterOptionName == "OFF"
                    || this.m_cropLinesOptionName == "ON")
                {
                    constraintFeaturesList.Add(new ConstraintInformation("JobMarginsLayout", null));
                }
            }

            return constraintFeaturesList;
        }
    }
}
