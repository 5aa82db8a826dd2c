/*
 * Holds a scaling percentage as settable strings with a no-op selection event. Registering driver
 * state does nothing, so values come only from callers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class ScalingPercentageVmMock : IScalingPercentageViewModel
    {
        /// <summary>
        /// Handlers are neither stored nor invoked, because both accessors are empty.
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
        /// Scale is kept as text and not parsed, so any string, including an empty one, is
        /// accepted.
        /// </summary>
        public string Scale
        {
            get;
            set;
        }

        /// <summary>
        /// Setting Scale does not copy the old value into PreviousScale. Callers manage each of the
        /// two independently.
        /// </summary>
        public string PreviousScale
        {
            get;
            set;
        }
        #region IStateNotifier Members

        public void SaveRequested()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Accepts any argument, including null, and keeps no reference to it.
        /// </summary>
        public void RegisterState(IDriverState driverState)
        {
        }

        public void ManualRaiseSelectedOptionChange()
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
