/*
 * Visual state that never reports a constraint. IsConstrained always returns false, and
 * NotifyConstraintState ignores its argument, so no property-change notification is ever raised.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.VisualState
{
    /// <summary>
    /// The default visual state. IsConstrained is always false
    /// </summary>
    public class DefaultVisualState : ViewModelBase, IVisualState
    {
        #region public properties

        public bool IsConstrained
        {
            get 
            { 
                return false;
            }
        }
        #endregion

        #region public methods
        public void NotifyConstraintState(bool isConstrained) { }
        #endregion
    }
}
