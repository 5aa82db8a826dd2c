/*
 * Scaling percentage feature holding the current scale as a settable string and the previous scale
 * read-only.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    public interface IScalingPercentageViewModel : IFeatureViewModel, IStateNotifier
    {
        string Scale { get; set; }
        string PreviousScale { get; }
    }
}
