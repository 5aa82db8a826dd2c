/*
 * Holds an on/off feature as a settable check state, name and visual state, with a selection event
 * that ignores subscribers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class OnOffVmMock : IOnOffViewModel
    {
        /// <summary>
        /// Both accessors are empty, so handlers are neither stored nor called.
        /// </summary>
        public event System.EventHandler<SelectedIndexEventArgs> SelectedOptionChanged
        {
            add { }
            remove { }
        }

        public string FeatureName
        {
            get;
            set;
        }

        /// <summary>
        /// VisualState stays null until assigned. A view must handle that case.
        /// </summary>
        public IVisualState VisualState
        {
            get;
            set;
        }

        /// <summary>
        /// Setting IsChecked raises no event and stores no other state.
        /// </summary>
        public bool IsChecked
        {
            get;
            set;
        }

        public void SaveRequested()
        {
            throw new System.NotImplementedException();
        }

        #region IStateNotifier Members

        public void RegisterState(IDriverState driverState)
        {
            throw new System.NotImplementedException();
        }

        public void ManualRaiseSelectedOptionChange()
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region IConstraintNotificationObserver Members

        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
