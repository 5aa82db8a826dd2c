/*
 * Provider contract that loads its information into a given driver state.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
    public interface IInformationProvider
    {
        void Load(IDriverState driverState);
    }
}
