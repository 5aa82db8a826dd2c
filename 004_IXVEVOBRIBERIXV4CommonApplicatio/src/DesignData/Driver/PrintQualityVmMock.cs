/*
 * Holds print-quality state as settable child view models, slider values, a command and flags,
 * with a selection event that ignores handlers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class PrintQualityVmMock : IPrintQualityViewModel
    {
        /// <summary>
        /// Empty accessors drop every subscriber, so the event never fires.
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
        /// The child feature and on/off view models are null until assigned, and nothing here
        /// creates them.
        /// </summary>
        public IFeatureListViewModel OutputQuality
        {
            get;
            set;
        }

        /// <summary>
        /// The on/off children are independent references. Setting one does not touch the others or
        /// the slider.
        /// </summary>
        public IOnOffViewModel Economode
        {
            get;
            set;
        }

        public IOnOffViewModel Unidirectional
        {
            get;
            set;
        }

        /// <summary>
        /// SliderIndex is not clamped to MaxSliderPosition. For example, an index of 7 is kept even
        /// when the maximum is 3.
        /// </summary>
        public int SliderIndex
        {
            get;
            set;
        }

        /// <summary>
        /// No minimum is enforced, so zero or negative maxima are stored as given.
        /// </summary>
        public int MaxSliderPosition
        {
            get;
            set;
        }

        public IOnOffViewModel MaxDetail
        {
            get;
            set;
        }

        public IOnOffViewModel MorePasses
        {
            get;
            set;
        }

        /// <summary>
        /// The command is null until assigned, so a bound control has nothing to execute before
        /// then.
        /// </summary>
        public IDelegateCommand ChangePrintQualityDisplayedOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Setting IsAdvancedOptionsSelected changes no other property and invokes no command.
        /// </summary>
        public bool IsAdvancedOptionsSelected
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

        #region IStateObserver Members

        public void RegisterToEvent(IDriverState driverState)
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
