/*
 * Tracks the current margins-policy option and output-bin option and works out which options to
 * block for that pair. Initialize seeds both values from the driver state. When the base
 * HandleFeatureOptionChange forwards a change, OnChangedFeature updates one value, and
 * GetConstraintFeatureList rebuilds the blocked list, which the base class swaps in for the one it
 * reported before. ResolveConstraint works apart from that state: picking the folder output bin
 * asks for the margins policy to become Right.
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
    /// This class handles the constraints related to the alignment feature
    /// </summary>    
    public class AlignmentConstraintHandler : BaseConstraintHandler
    {        
        /// <summary>
        /// Current JobMarginsPolicy option name; null until Initialize runs.
        /// </summary>
        private string m_alignmentOption;
        /// <summary>
        /// Current JobOutputBin option name; null until Initialize runs.
        /// </summary>
        private string m_outputSourceOption;

        /// <summary>
        /// Initializes the specified driver state instance.
        /// </summary>
        /// <param name="driverState">State of the driver instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState)
        {
            var alignmenOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobMarginsPolicy);
            // With no current margins option this falls back to Left, so GetConstraintFeatureList
            // will block the Folder output bin from the start.
            m_alignmentOption = alignmenOption != null ? alignmenOption.OptionName : PrintSchemaNames.JobMarginsPolicyOptions.Left;

            var outputSourceOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobOutputBin);
            // Falls back to PrinterDefault, which is not Folder, so Left and Center stay allowed.
            m_outputSourceOption = outputSourceOption != null ? outputSourceOption.OptionName : PrintSchemaNames.JobOutputBinOptions.PrinterDefault;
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
            // Only the Folder choice on the output bin asks for a change; any other feature or
            // option leaves neededChanges as it was.
            if (featureName == PrintSchemaNames.JobOutputBin && optionName == PrintSchemaNames.JobOutputBinOptions.Folder)
            {
                // Right is the one margins option under which GetConstraintFeatureList keeps
                // Folder allowed.
                neededChanges.Add(new ConstraintInformation(PrintSchemaNames.JobMarginsPolicy, PrintSchemaNames.JobMarginsPolicyOptions.Right));    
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

            // Names other than the two tracked features are only logged; the base class still
            // rebuilds the list afterwards, and it comes out the same.
            switch (featureName)
            {
                case PrintSchemaNames.JobOutputBin:
                    m_outputSourceOption = optionName;
                    break;
                case PrintSchemaNames.JobMarginsPolicy:
                    m_alignmentOption = optionName;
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

            // Before Initialize both values are null, so nothing is reported as constrained.
            if (m_alignmentOption == null || m_outputSourceOption == null)
            {
                return constraintFeatures;
            }           

            // Folder is blocked whenever the alignment is Left, Center or anything else but Right.
            if (m_alignmentOption != PrintSchemaNames.JobMarginsPolicyOptions.Right)
            {                
                constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.JobOutputBin, PrintSchemaNames.JobOutputBinOptions.Folder));                
            }

            // Left and Center are blocked only when Right and Folder are both current. For
            // example, Right with PrinterDefault gives an empty list, Right with Folder gives Left
            // and Center, and Left with Folder gives Folder alone.
            if (m_alignmentOption != PrintSchemaNames.JobMarginsPolicyOptions.Right || m_outputSourceOption != PrintSchemaNames.JobOutputBinOptions.Folder)
            {
                return constraintFeatures;
            }   
             
            constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.JobMarginsPolicy, PrintSchemaNames.JobMarginsPolicyOptions.Left));
            constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.JobMarginsPolicy, PrintSchemaNames.JobMarginsPolicyOptions.Center));                

            return constraintFeatures;
        }
    }
}
