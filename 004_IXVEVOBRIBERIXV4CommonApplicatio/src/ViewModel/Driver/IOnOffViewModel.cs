/*
 * Two-state feature: IsChecked holds the on/off value and VisualState the constraint state, while
 * the base interfaces add a feature name, saving, constraint observation and state notification.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IOnOffViewModel : IFeatureViewModel, IConstraintNotificationObserver, IStateNotifier
    {
        IVisualState VisualState { get; }
        bool IsChecked { get; set; }
    }
}
