/*
 * Holds layout-mode state as independent margin flags and settable nested list view models. Two of
 * its members are get-only auto-properties with no initializer. The selection event ignores all
 * subscribers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class LayoutModeVmMock : ILayoutModeViewModel
    {
        /// <summary>
        /// The accessors do nothing, so handlers are dropped and never called.
        /// </summary>
        public event System.EventHandler<SelectedIndexEventArgs> SelectedOptionChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The two margin flags are independent. Nothing enforces that standard margins imply that
        /// printing with margins is selected.
        /// </summary>
        public bool IsPrintWithMarginsSelected
        {
            get;
            set;
        }

        public bool IsPrintWithStandardMargins
        {
            get;
            set;
        }

        /// <summary>
        /// This has no setter, no initializer and no constructor to assign it, so it always returns
        /// null. A binding to it receives null.
        /// </summary>
        public ObservableCollection<IOptionViewModel> UserMarginOptionList
        {
            get;
        }

        /// <summary>
        /// The nested list view models are null until assigned, and a view must tolerate null
        /// before they are set.
        /// </summary>
        public INotifierListViewModel PrintWithMarginsViewModel
        {
            get;
            set;
        }

        public INotifierListViewModel PrintUserMarginsViewModel
        {
            get;
            set;
        }

        public string FeatureName
        {
            get;
            set;
        }

        public INotifierListViewModel PrintBorderlessViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Like UserMarginOptionList, this getter is never assigned, so it always returns null.
        /// </summary>
        public System.Windows.Input.ICommand ChangeListCommand
        {
            get;
        }

        public void RegisterState(IDriverState driverState)
        {
            throw new System.NotImplementedException();
        }

        public void ManualRaiseSelectedOptionChange()
        {
            throw new System.NotImplementedException();
        }

        public void SaveRequested()
        {
            throw new System.NotImplementedException();
        }
    }
}
