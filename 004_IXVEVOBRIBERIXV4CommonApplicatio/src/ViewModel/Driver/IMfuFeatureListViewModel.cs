/*
 * Feature list view model extended with an IMfuViewModelAdapter for its Mfu list.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IMfuFeatureListViewModel : IFeatureListViewModel
    {
        IMfuViewModelAdapter Mfu { get; }
    }
}
