using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Screens implement this to receive constraint notifications from the chain manager.
    /// </summary>
    public interface IConstraintNotificationObserver
    {
        /// <summary>
        /// Register the callback Constraint on a IConstraintManager
        /// </summary>
        /// <param name="constraintManager">Constraint Manager container</param>
        void RegisterConstraintCallback(IConstraintChainManager constraintManager);
    }
}
