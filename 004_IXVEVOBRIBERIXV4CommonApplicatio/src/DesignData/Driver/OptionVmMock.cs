/*
 * Holds one option's display data as settable properties. The feature-option link always returns
 * null.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class OptionVmMock : IOptionViewModel
    {
        #region IOptionViewModel Members

        public IFeatureOption FeatureOption
        {
            // This always returns null and has no setter, so code that reads through FeatureOption
            // must handle null.
            get { return null; }
        }

        public IVisualState VisualState
        {
            get;
            set;
        }

        /// <summary>
        /// OptionIndex is stored as given, and nothing checks it for uniqueness against other
        /// options or for being non-negative.
        /// </summary>
        public int OptionIndex
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string AutomationId
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Enabled is a separate flag and is not derived from VisualState.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }



        public void NotifyConstrained(bool isConstrained)
        {
            throw new System.NotImplementedException();
        }
    }
}
