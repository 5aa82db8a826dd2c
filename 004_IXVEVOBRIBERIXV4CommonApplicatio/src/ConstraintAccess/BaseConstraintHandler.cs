using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Specifies the basic constraints functionality
    /// </summary>
    public abstract class BaseConstraintHandler : IConstraintHandler
    {
        /// <summary>
        /// This holds the constraints applied last time, so that they can be released before the
        /// next set is applied; it starts empty, so the first change releases nothing.
        /// </summary>
        private IEnumerable<ConstraintInformation> m_currentConstrainedFeatures = new List<ConstraintInformation>();

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes after constraint.</param>
        public abstract void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges);        

        /// <summary>
        /// Handles the change of an option.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>
        /// <param name="listToConstraint">The current features to be constrained.</param>
        /// <param name="listToUnconstraint">The current features to be unconstrained.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2", Justification="listToConstraint can never be null")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="3", Justification="listToUnconstraint can never be null")]
        public void HandleFeatureOptionChange(string featureName, IFeatureOption featureOption, IList<ConstraintInformation> listToConstraint, IList<ConstraintInformation> listToUnconstraint)
        {            
            // State must be updated before the new list is computed, or the list would reflect the
            // previous option.
            OnChangedFeature(featureName, featureOption);

            // Every previous constraint goes to the release list, even if it appears again in the
            // new list; callers must handle an entry that is in both lists.
            foreach (var currentFeature in m_currentConstrainedFeatures)
            {                
                listToUnconstraint.Add(currentFeature);
            }            

            m_currentConstrainedFeatures = GetConstraintFeatureList();

            foreach (var updatedFeature in m_currentConstrainedFeatures)
            {
                listToConstraint.Add(updatedFeature);
            }
        }

        /// <summary>
        /// Adds the startup constraint list.
        /// </summary>
        /// <param name="initialConstraintList">The initial constraint list.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="initialConstraintList can never be null")]
        public void AddStartupConstraintList(IList<ConstraintInformation> initialConstraintList)
        {   
            // The startup list replaces any remembered constraints without releasing them, so this
            // is meant to run before any option change.
            m_currentConstrainedFeatures = GetConstraintFeatureList();

            foreach (var currentFeature in m_currentConstrainedFeatures)
            {
                initialConstraintList.Add(currentFeature);
            }         
        }

        /// <summary>
        /// Called when [changed feature].
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>        
        protected abstract void OnChangedFeature(string featureName, IFeatureOption featureOption);

        /// <summary>
        /// Gets the constraint feature list for updating the constraints.
        /// </summary>
        ///  <returns>
        /// Returns a reference of type <see cref="IList{ConstraintInformation}"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="Not straightforward operation, so we keep it as method")]
        protected abstract IList<ConstraintInformation> GetConstraintFeatureList();        
    }
}
