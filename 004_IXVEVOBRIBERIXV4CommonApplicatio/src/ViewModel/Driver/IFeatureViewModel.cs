/*
 * Minimal feature contract: a feature name and a save request hook.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IFeatureViewModel
    {
        string FeatureName { get; }
        void SaveRequested();
    }
}
