/*
 * Combines a selectable option list, a named feature that can be saved, state notification and
 * constraint observation, and adds a visibility flag and option lookup by index.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IFeatureListViewModel : IListViewModel, IFeatureViewModel, IStateNotifier, IConstraintNotificationObserver
    {
        bool IsVisible { get; }
        IOptionViewModel GetOptionViewModelByOptionIndex(int optionIndex);
    }
}
