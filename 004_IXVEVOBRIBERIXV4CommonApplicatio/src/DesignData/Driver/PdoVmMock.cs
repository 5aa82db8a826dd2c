/*
 * Holds printed-on and selected page-size names as plain settable strings for the page-size
 * view-model contract.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class PdoVmMock : IPdoViewModel
    {
        public string PrintedOnPageSize
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing compares SelectedPageSize with PrintedOnPageSize; either can be set without
        /// changing the other.
        /// </summary>
        public string SelectedPageSize
        {
            get;
            set;
        }

        #region IStateObserver Members

        public void RegisterToEvent(IDriverState driverState)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
