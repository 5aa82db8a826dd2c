/*
 * Selectable option list: a List of option view models, a settable selected index and a visual
 * state, with calls that select an option by name or rebuild the list.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    public interface IListViewModel
    {
        List<IOptionViewModel> OptionList { get; }
        int SelectedIndex { get; set; }
        IVisualState VisualState { get; }
        void SetOptionNameToCurrentSelectedIndex(string optionName);
        void RepopulateOptionList();
    }
}
