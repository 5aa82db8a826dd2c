/*
 * Orientation feature that presents its choices as a List of selectable option view models with a
 * visual state; its base interfaces add state notification and constraint observation.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IOrientationsViewModel : IFeatureViewModel, IStateNotifier, IConstraintNotificationObserver
    {
        List<IIsSelectedOptionViewModel> OrientationList { get; }
        IVisualState VisualState { get; }
    }
}
