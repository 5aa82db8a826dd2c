/*
 * Feature view model exposing a read-only account id string.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IAccountIdViewModel : IFeatureViewModel
    {
        string AccountId { get; }
    }
}
