/*
 * Holds printing and render resolution labels as plain settable strings for the resolution
 * view-model contract.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class PrintingResolutionVmMock : IPrintingResolutionViewModel
    {
        public string PrintingResolution
        {
            get;
            set;
        }

        /// <summary>
        /// The two resolution strings are independent, and no parsing or comparison is done on
        /// either.
        /// </summary>
        public string RenderResolution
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
