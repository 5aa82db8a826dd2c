/*
 * Option list that raises SelectedOptionChanged with SelectedIndexEventArgs, without being a full
 * feature view model.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface INotifierListViewModel : IListViewModel
    {
        event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;
    }
}
