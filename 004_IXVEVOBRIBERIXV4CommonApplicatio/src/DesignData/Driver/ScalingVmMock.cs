/*
 * Holds scaling-mode state as three selection flags, a settable fit-to list view model and a
 * percentage view model. The selection event discards handlers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class ScalingVmMock : IScalingViewModel
    {
        /// <summary>
        /// Both accessors are empty, so scaling changes are never announced through this event.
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
        /// The fit-to view model is null until assigned, and nothing here creates one.
        /// </summary>
        public IMfuFeatureListViewModel FitToViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// The three mode flags are independent, so more than one, or none, can be true at once. No
        /// rule here picks a single mode.
        /// </summary>
        public bool IsScalingPercentageSelected
        {
            get;
            set;
        }

        public bool IsFitToScalingSelected
        {
            get;
            set;
        }

        public bool IsNoneScalingSelected
        {
            get;
            set;
        }

        /// <summary>
        /// The percentage view model is a plain reference. Setting it does not change
        /// IsScalingPercentageSelected.
        /// </summary>
        public IScalingPercentageViewModel ScalingPercentageViewModel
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
