/*
 * Declares how a view model exposes an Mfu list of option view models with a selected index, three
 * commands that change the list's size, and calls to set the list up, save it, sync its selection
 * and look up a paper index by option name.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;

using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
    public interface IMfuViewModelAdapter
    {
        ObservableCollection<IOptionViewModel> MfuList { get; }
        int MfuSelectedIndex { get; set; }

        ICommand ContractListCommand { get; }
        ICommand ExpandListCommand { get; }
        ICommand CustomSizeListCommand { get; }

        /// <summary>
        /// Both callbacks arrive as delegates, so the adapter can call them after Initialize
        /// returns: one supplies the category tree and the other receives a selected index.
        /// </summary>
        void Initialize(Func<TreeData> getCategoryListCallback, Action<int> selectedItemCallback, IMfuInformation mfuInformation);
        void SaveMfuList();
        void SetOptionIndexToCurrentSelectedIndex(int optionIndex);
        void NotifyToObserver(IList<IFeatureListOption> helperOptionList);
        int RetrieveIndexOfPaper(string optionName);
        void SetSelectedIndex(int index);
    }
}
