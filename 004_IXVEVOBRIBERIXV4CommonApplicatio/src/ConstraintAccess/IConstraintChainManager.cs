/*
 * Gathers constraint handlers added one by one and, through IConstraintObservable, lets callers
 * register per-feature constraint callbacks.
 */
using System.Threading.Tasks;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public interface IConstraintChainManager: IConstraintObservable
    {
        void AddConstraintManager(IConstraintHandler constraintHandler);

        Task RestoreContext();
        
        bool IsDriverInInvalidConstraintState();

        void Init();
    }
}
