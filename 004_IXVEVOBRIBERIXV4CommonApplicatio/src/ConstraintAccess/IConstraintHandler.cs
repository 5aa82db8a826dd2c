/*
 * One constraint handler's contract. Results go into caller-supplied lists rather than return
 * values.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public interface IConstraintHandler
    {
        /// <summary>
        /// Writes the changes needed for the given feature and option into neededChanges.
        /// </summary>
        void ResolveConstraint(string featureName, string optionName,
            IList<ConstraintInformation> neededChanges);

        /// <summary>
        /// Sorts the effects of one option change into the list to constrain and the list to
        /// unconstrain.
        /// </summary>
        void HandleFeatureOptionChange(string featureName, IFeatureOption featureOption,
            IList<ConstraintInformation> listToConstraint,
            IList<ConstraintInformation> listToUnconstraint);

        void AddStartupConstraintList(IList<ConstraintInformation> initialConstraintList);
    }
}
