/*
 * Margins layout feature that also notifies state changes. It exposes flags for printing with
 * margins and with standard margins, a command that changes lists, a user margin option list, and
 * three notifier list view models for the margins, borderless and user margins choices.
 */
using System.Windows.Input;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface ILayoutModeViewModel : IFeatureViewModel, IStateNotifier
    {
        bool IsPrintWithMarginsSelected { get; set; }

        bool IsPrintWithStandardMargins { get; set; }

        ICommand ChangeListCommand { get; }

        ObservableCollection<IOptionViewModel> UserMarginOptionList { get; }

        INotifierListViewModel PrintWithMarginsViewModel { get; }
        INotifierListViewModel PrintBorderlessViewModel { get; }
        INotifierListViewModel PrintUserMarginsViewModel { get; }
    }
}
