/*
 * Gives an orientations view model whose option list is created on its first read, plus a settable
 * visual state and feature name. The selection event discards handlers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class OrientationsVmMock : IOrientationsViewModel
    {
        /// <summary>
        /// Stays null until the getter first runs, and then holds the one list that the getter
        /// always returns.
        /// </summary>
        private List<IIsSelectedOptionViewModel> m_orientationList;

        /// <summary>
        /// The accessors ignore handlers, so orientation changes are never announced through this
        /// event.
        /// </summary>
        public event System.EventHandler<SelectedIndexEventArgs> SelectedOptionChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Nothing here tracks which orientation is current. Any selection state lives only in the
        /// list items themselves.
        /// </summary>
        public List<IIsSelectedOptionViewModel> OrientationList
        {
            get
            {
                // Creating the list on first access means a new instance always yields a usable
                // empty list instead of null.
                if (m_orientationList == null)
                {
                    m_orientationList = new List<IIsSelectedOptionViewModel>();
                }

                return m_orientationList;
            }
        }

        public IVisualState VisualState
        {
            get;
            set;
        }

        /// <summary>
        /// FeatureName is a plain stored string, and nothing derives it from the list contents.
        /// </summary>
        public string FeatureName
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
