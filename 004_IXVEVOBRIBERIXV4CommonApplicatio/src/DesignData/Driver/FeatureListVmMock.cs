/*
 * Gives a feature-list view model with a lazily created option list, a settable selected index and
 * a no-op selection event. Option lookup by index always yields null. Only the members that store
 * or return simple values can be used; the event and the lookup never produce results.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class FeatureListVmMock : IFeatureListViewModel
    {
        /// <summary>
        /// Backs OptionList and stays null until the first read of that property.
        /// </summary>
        List<IOptionViewModel> m_paperSizesList;

        /// <summary>
        /// Empty add and remove accessors discard every handler. The event therefore never fires,
        /// and no subscriber is kept alive by this object.
        /// </summary>
        public event System.EventHandler<SelectedIndexEventArgs> SelectedOptionChanged
        {
            add { }
            remove { }
        }

        public List<IOptionViewModel> OptionList
        {
            // The list is a plain List rather than an observable collection, so a bound view is
            // not told when items are added after the binding reads it.
            get { return m_paperSizesList ?? (m_paperSizesList = new List<IOptionViewModel>()); }
        }

        /// <summary>
        /// SelectedIndex is not checked against OptionList. For example, 5 can be stored while the
        /// list holds 2 items.
        /// </summary>
        public int SelectedIndex
        {
            get;
            set;
        }

        public string FeatureName
        {
            get;
            set;
        }

        public IVisualState VisualState
        {
            get;
            set;
        }

        public bool IsVisible
        {
            get;
            set;
        }

        /// <summary>
        /// This returns null for every index, including indexes inside OptionList, so callers must
        /// handle a null result.
        /// </summary>
        public IOptionViewModel GetOptionViewModelByOptionIndex(int optionIndex)
        {
            return null;
        }

        #region IStateNotifier Members

        public void ManualRaiseSelectedOptionChange()
        {
            throw new System.NotImplementedException();
        }

        public void RegisterState(IDriverState driverState)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        public void SaveRequested()
        {
            throw new System.NotImplementedException();
        }

        public void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            throw new System.NotImplementedException();
        }

        #region IConstraintNotificationObserver Members

        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        public void RepopulateOptionList()
        {
            throw new System.NotImplementedException();
        }
    }
}
