/*
 * Scaling feature with three read-only flags for percentage, fit-to and no scaling, a percentage
 * view model, and an Mfu-backed fit-to list; its base interfaces add notification and constraint
 * observation.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IScalingViewModel : IFeatureViewModel, IStateNotifier, IConstraintNotificationObserver
    {
        bool IsScalingPercentageSelected { get; }
        bool IsFitToScalingSelected { get; }
        bool IsNoneScalingSelected { get; }
        IScalingPercentageViewModel ScalingPercentageViewModel { get; }

        IMfuFeatureListViewModel FitToViewModel { get; }
    }
}
