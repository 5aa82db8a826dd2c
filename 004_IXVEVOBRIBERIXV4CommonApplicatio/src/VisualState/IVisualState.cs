/*
 * Visual state holding a constrained flag, set through NotifyConstraintState.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.VisualState
{
    public interface IVisualState
    {
        bool IsConstrained { get; }
        void NotifyConstraintState(bool isConstrained);
    }
}
