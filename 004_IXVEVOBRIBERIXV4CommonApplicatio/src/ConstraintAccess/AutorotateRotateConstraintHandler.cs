using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// This class handles the constraints related to the auto rotate features
    /// </summary>    
    public class AutorotateRotateConstraintHandler : BaseConstraintHandler
    {        
        /// <summary>
        /// The driver state is not checked for null here, so a null value fails later in
        /// Initialize.
        /// </summary>
        private readonly IDriverState m_driverState;
        private Pdl m_driverPdl;
        private string m_rotateOptionName;
        private string m_removeBlankAreasOptionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutorotateRotateConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">The driver state object instance.</param>
        public AutorotateRotateConstraintHandler(IDriverState driverState)
        {
            m_driverState = driverState;            
        }

        /// <summary>
        /// Initializes the specified driver PDL.
        /// </summary>
        /// <param name="driverPdl">The driver PDL.</param>
        public void Initialize(Pdl driverPdl)
        {  
            var rotateOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobRotate);
            var removeBlankAreasOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobRemoveBlankAreas);
            // The blank area feature may be absent; a null name then keeps its constraint from
            // ever being added.
            if (removeBlankAreasOption != null)
            {
                m_removeBlankAreasOptionName = removeBlankAreasOption.OptionName;
            }   
            m_driverPdl = driverPdl;
            // No null check is made, so the driver state must always provide a JobRotate option.
            m_rotateOptionName = rotateOption.OptionName;
        }

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes after constraint.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "neededChanges can never be null")]
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // Turning autorotate to any option other than None, while a manual rotation is set,
            // resets the rotation to None.
            if (featureName == PrintSchemaNames.PageAutorotate &&
                optionName != PrintSchemaNames.RotateOptions.None &&
                m_rotateOptionName != PrintSchemaNames.RotateOptions.None)
            {
                neededChanges.Add(new ConstraintInformation(PrintSchemaNames.JobRotate, PrintSchemaNames.RotateOptions.None));
            }                
        }       

        /// <summary>
        /// Called when [changed feature].
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            var optionName = featureOption.OptionName;

            switch (featureName)
            {
                case PrintSchemaNames.JobRotate:
                    m_rotateOptionName = optionName;
                    break;
                case PrintSchemaNames.JobRemoveBlankAreas:
                    m_removeBlankAreasOptionName = optionName;
                    break;
                default:
                    var logger = ServiceLocator.GetService<ILogger>();
                    logger.WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", featureName, optionName));
                    break;
            }            
        }                 

        /// <summary>
        /// Gets the constraint feature list for updating the constraints.
        /// </summary>
        /// <returns>
        /// Returns a reference of type <see cref="IList{ConstraintInformation}"/>.
        /// </returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            var constraintFeatures = new List<ConstraintInformation>();

            // While a manual rotation is set, the whole autorotate feature is disabled.
            if (m_rotateOptionName != PrintSchemaNames.RotateOptions.None)
            {
                constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.PageAutorotate, null));                
            }

            // Blank area removal is disabled only for PDF output when the feature exists and no
            // manual rotation is set.
            if (m_removeBlankAreasOptionName != null &&
                m_rotateOptionName == PrintSchemaNames.RotateOptions.None &&
                m_driverPdl == Pdl.Pdf)
            {
                constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.JobRemoveBlankAreas, null));
            }

            return constraintFeatures;
        }        
    }
}
