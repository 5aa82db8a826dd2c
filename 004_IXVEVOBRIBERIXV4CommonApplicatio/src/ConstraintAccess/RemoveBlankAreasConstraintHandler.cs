using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constrain rules to keep the remove blank areas with a rotation option other than none when the PDF is used.
    /// </summary>
    public class RemoveBlankAreasConstraintHandler : BaseConstraintHandler
    {
        #region Attributes

        /// <summary>
        /// The remove blank areas option name
        /// </summary>
        private string m_removeBlankAreasOption;

        /// <summary>
        /// The rotate option name.
        /// </summary>
        private string m_rotateOption;

        /// <summary>
        /// The Driver Pdl.
        /// </summary>
        private Pdl m_driverPdl;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public RemoveBlankAreasConstraintHandler() { }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified driver state and Driver Pdl.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        /// <param name="driverPdl">The current driver Pdl.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState, Pdl driverPdl)
        {
            // Either feature may be absent; its field then stays null and the checks that compare
            // it do nothing.
            var removeBlankAreas = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobRemoveBlankAreas);
            var jobRotate = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobRotate);

            if (removeBlankAreas != null)
            {
                this.m_removeBlankAreasOption = removeBlankAreas.OptionName;
            }
            if (jobRotate != null)
            {
                this.m_rotateOption = jobRotate.OptionName;
            }

            // The PDL is fixed for the handler's life; only Pdf output ties blank-area removal to
            // rotation.
            this.m_driverPdl = driverPdl;
        }
        
        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            if (neededChanges == null)
            {
                ServiceLocator.GetService<ILogger>().WriteError("The neededChanges instance is null.");
                throw new ArgumentNullException("neededChanges", "neededChanges can not be null.");
            }

            // Only if the Rotate option is trigger, remove blank areas feature must be re-evaluate.
            if (featureName == PrintSchemaNames.JobRotate)
            {
                if (this.m_driverPdl == Pdl.Pdf)
                {
                    // Going back to no rotation on Pdf turns blank-area removal OFF while it is
                    // ON, matching the rule below that blocks "None" while removal is ON.
                    if (optionName == "None" && this.m_removeBlankAreasOption == "ON")
                    {
                        neededChanges.Add(new ConstraintInformation(PrintSchemaNames.JobRemoveBlankAreas, "OFF"));
                    }
                }
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo("Cannot handle feature different of JobRotate");
            }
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
            string newValue = featureOption.OptionName;

            switch (featureName)
            {
                case PrintSchemaNames.JobRemoveBlankAreas:
                    this.m_removeBlankAreasOption = newValue;
                    break;
                case PrintSchemaNames.JobRotate:
                    this.m_rotateOption = newValue;
                    break;

                default:
                    ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(
                                                                                 CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", 
                                                                                 featureName, newValue));
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>The feature constraint list.</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            // Test constraint of the rotate feature
            if (this.m_removeBlankAreasOption != null && this.m_removeBlankAreasOption == "ON")
            {
                // Crop lines are blocked whenever blank-area removal is ON, whatever the PDL.
                constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobEnableCropLines, null));
                if (this.m_driverPdl == Pdl.Pdf && this.m_rotateOption != "None")
                {
                    // Only the "None" rotation option is named here: on Pdf, blank-area removal
                    // goes with a rotation.
                    constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobRotate, "None"));
                }
            }

            return constraintList;
        }
        #endregion
    }
}
