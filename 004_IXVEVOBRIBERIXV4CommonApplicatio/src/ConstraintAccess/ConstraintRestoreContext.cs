/*
 * Holds the state of a refused selection between showing the constraint dialog and closing it: the
 * old and new feature/option pairs, the new option object as raised by the driver state, and the
 * changes the new option needs.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Stores the given references as they are, so the needed-changes list is the same list object
    /// the manager filled.
    /// </summary>
    public class ConstraintRestoreContext
    {
        public ConstraintRestoreContext(ConstraintInformation oldFeatureOptionName, ConstraintInformation newFeatureOptionName, IFeatureOption newFeatureOption, IList<ConstraintInformation> constraintNeededChanges)
        {
            ConstraintNeededChanges = constraintNeededChanges;
            NewFeatureOptionName = newFeatureOptionName;
            OldFeatureOptionName = oldFeatureOptionName;
            NewFeatureOption = newFeatureOption;
        }

        public ConstraintInformation OldFeatureOptionName { get; private set; }

        public ConstraintInformation NewFeatureOptionName { get; private set; }

        public IFeatureOption NewFeatureOption { get; private set; }

        public IList<ConstraintInformation> ConstraintNeededChanges { get; private set; }
    }
}
