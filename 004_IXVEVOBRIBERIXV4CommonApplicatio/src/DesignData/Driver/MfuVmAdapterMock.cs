/*
 * Gives an adapter with a lazily created option collection, a settable selected index and settable
 * commands. All of its operations either do nothing or return a constant. State changes only
 * through the property setters.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using System;
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class MfuVmAdapterMock : IMfuViewModelAdapter
    {
        ObservableCollection<IOptionViewModel> m_mfuList;

        public ObservableCollection<IOptionViewModel> MfuList
        {
            // The collection is created on its first read and the same instance is returned on
            // every later read.
            get { return m_mfuList ?? (m_mfuList = new ObservableCollection<IOptionViewModel>()); }
        }

        public int MfuSelectedIndex
        {
            get;
            set;
        }

        /// <summary>
        /// The commands are null until assigned, so a button bound to one has no command to execute
        /// until then.
        /// </summary>
        public System.Windows.Input.ICommand ContractListCommand
        {
            get;
            set;
        }

        public System.Windows.Input.ICommand ExpandListCommand
        {
            get;
            set;
        }

        public System.Windows.Input.ICommand CustomSizeListCommand
        {
            get;
            set;
        }

        /// <summary>
        /// The callbacks and information object are neither stored nor invoked, so no category list
        /// or selection callback is ever used.
        /// </summary>
        public void Initialize(Func<TreeData> getCategoryListCallback, Action<int> selectedItemCallback, IMfuInformation mfuInformation)
        {
        }

        public void SaveMfuList()
        {
        }

        public void SetOptionIndexToCurrentSelectedIndex(int optionIndex)
        {
        }

        public void NotifyToObserver(System.Collections.Generic.IList<IFeatureListOption> helperOptionList)
        {
        }

        /// <summary>
        /// This returns 0 for every name, including names not in MfuList and an empty MfuList.
        /// </summary>
        public int RetrieveIndexOfPaper(string optionName)
        {
            return 0;
        }

        /// <summary>
        /// This leaves MfuSelectedIndex unchanged. Only the property setter alters the selected
        /// index.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
        }
    }
}
