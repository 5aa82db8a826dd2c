/*
 * Visual state that also holds a protected flag and accepts updates to it.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.VisualState
{
    public interface IVisualProtectedState : IVisualState
    {
        bool IsProtected { get; }
        void NotifyProtectedState(bool isProtected);
    }
}
