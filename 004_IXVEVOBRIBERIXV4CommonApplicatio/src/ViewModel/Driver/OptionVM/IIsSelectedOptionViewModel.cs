/*
 * Option view model with a read-only IsSelected flag; ISelectedNotifier declares NotifySelected
 * separately, so code can subscribe without the option members.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    public interface ISelectedNotifier
    {
        event EventHandler<SelectedOptionEventArgs> NotifySelected;
    }

    public interface IIsSelectedOptionViewModel : IOptionViewModel, ISelectedNotifier
    {
        bool IsSelected { get; }
    }
}
