/*
 * Callers register, per feature name, a callback taking a string and a bool.
 */
using System;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public interface IConstraintObservable
    {
        void Register(string featureName, Action<string, bool> notifyConstraint);

        void UnregisterAllFeatures();
    }
}
