namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Model;

    /// <summary>
    /// Class that contains all the constraints related to Stacker Hold For Attended Mode functionality
    /// </summary>
    public class StackerHoldForAttendedModeConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// The driver state containing the current values for all the features
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// Holds the list of values that the outputBin feature can have
        /// </summary>
        private readonly IList<IFeatureListOption> m_outputBinOptionList;

        /// <summary>
        /// The name of the current holdForAttendedMode option
        /// </summary>
        private string m_holdForAttendedOptionName;

        /// <summary>
        /// The name of the current outputBin option
        /// </summary>
        private string m_outputBinOptionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="StackerHoldForAttendedModeConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">The driver status.</param>
        /// <param name="outputBinOptionList">The output bin option list.</param>
        public StackerHoldForAttendedModeConstraintHandler(IDriverState driverState, IList<IFeatureListOption> outputBinOptionList)
        {
            this.m_driverState = driverState;
            this.m_outputBinOptionList = outputBinOptionList;
        }

        /// <summary>
        /// Initializes the instance of the current class.
        /// </summary>
        public void Initialize()
        {
            // Initialize must run before the handler is used, since the cached option names start
            // null and GetConstraintFeatureList returns an empty list while either is null.
            var holdForAttendedFeature = this.m_driverState.GetFeatureCurrentOption("JobHoldForAttendedMode");
            this.m_holdForAttendedOptionName = holdForAttendedFeature.OptionName;

            var outputBinFeature = this.m_driverState.GetFeatureCurrentOption("JobOutputBin");
            this.m_outputBinOptionName = outputBinFeature.OptionName;
        }

        /// <summary>
        /// Resolve the constraint based on changed feature option.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "neededChanges can never be null")]
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // Leaving the stacker while hold-for-attended is ON forces JobHoldForAttendedMode to
            // change; the null option means no specific target option is named.
            if (featureName == "JobOutputBin" && optionName != "Stacker" && this.m_holdForAttendedOptionName == "ON")
            {
                neededChanges.Add(new ConstraintInformation("JobHoldForAttendedMode", null));
            }
        }

        /// <summary>
        /// Called when [changed feature]. Validates the value of the current handled feature option.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            // Only the two features this handler tracks update its cache; every other feature name
            // is ignored.
            string optionName = featureOption.OptionName;
            if (featureName == "JobOutputBin")
            {
                this.m_outputBinOptionName     = optionName;
            }
            else if (featureName == "JobHoldForAttendedMode")
            {
                this.m_holdForAttendedOptionName = optionName;
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns>The updated constraint feature list.</returns>        
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintFeaturesList = new List<ConstraintInformation>();
            // Both names must be known before any rule applies; if either is still null, nothing
            // is disabled.
            if (this.m_holdForAttendedOptionName != null && this.m_outputBinOptionName != null)
            {
                // Hold-for-attended mode is only allowed with the Stacker output bin, so any other
                // bin disables the whole feature.
                if (this.m_outputBinOptionName != "Stacker")
                {
                    constraintFeaturesList.Add(new ConstraintInformation("JobHoldForAttendedMode", null));
                }

                // With hold-for-attended ON, every output bin except Stacker is disabled. For bins
                // {Stacker, Tray, Basket}, this adds two entries: Tray and Basket.
                if (this.m_holdForAttendedOptionName == "ON")
                {
                    foreach (var featureListOption in this.m_outputBinOptionList)
                    {
                        if (featureListOption.OptionName != "Stacker")
                        {
                            constraintFeaturesList.Add(new ConstraintInformation("JobOutputBin", featureListOption.OptionName));
                        }
                    }
                }
            }

            return constraintFeaturesList;
        }
    }
}
