using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// While crop lines are ON, the whole JobRemoveBlankAreas feature is constrained: the
    /// counterpart of RemoveBlankAreasConstraintHandler, which constrains crop lines while
    /// blank-area removal is ON. A printer without crop lines constrains nothing.
    /// </summary>
    public class CropLinesConstraintHandler : BaseConstraintHandler
    {
        #region Attributes

        /// <summary>
        /// The crop lines option name
        /// </summary>
        private string m_cropLinesOption;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public CropLinesConstraintHandler() { }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified driver state.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState)
        {
            var cropLines = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobEnableCropLines);
            if (cropLines != null)
            {
                this.m_cropLinesOption = cropLines.OptionName;
            }
        }

        /// <summary>
        /// Nothing to resolve: the feature is constrained as a whole, so no single option the user
        /// picks is a constrained one.
        /// </summary>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises the changed event of a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature changed.</param>
        /// <param name="featureOption">New value.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            if (featureName == PrintSchemaNames.JobEnableCropLines)
            {
                this.m_cropLinesOption = featureOption.OptionName;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>The feature constraint list.</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            var constraintList = new List<ConstraintInformation>();
            if (this.m_cropLinesOption == PrintSchemaNames.JobOnOffOptions.On)
            {
                constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobRemoveBlankAreas, null));
            }

            return constraintList;
        }

        #endregion
    }
}
