/*
 * Extends the feature-list design model with a settable adapter reference, and inherits all list,
 * index and event behaviour from FeatureListVmMock.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class MfuFeatureListVmMock : FeatureListVmMock, IMfuFeatureListViewModel
    {
        #region IMfuFeatureListViewModel Members

        public IMfuViewModelAdapter Mfu
        {
            get;
            set;
        }

        #endregion
    }
}
