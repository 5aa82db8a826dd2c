/*
 * Gives a list view model with an option list created on first read, a settable selected index,
 * and a selection event that drops all handlers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class NotifierListVmMock : INotifierListViewModel
    {
        /// <summary>
        /// This stays null until OptionList is first read, and after that it is the single list
        /// returned.
        /// </summary>
        List<IOptionViewModel> m_optionList;
        /// <summary>
        /// Subscribing and unsubscribing are accepted silently, and the event is never raised.
        /// </summary>
        public event System.EventHandler<SelectedIndexEventArgs> SelectedOptionChanged
        {
            add { }
            remove { }
        }

        public List<IOptionViewModel> OptionList
        {
            // This is a plain List, so items added after a view has read it are not announced to
            // that view.
            get { return m_optionList ?? (m_optionList = new List<IOptionViewModel>()); }
        }

        /// <summary>
        /// SelectedIndex is not checked against OptionList, so an index outside the list, such as
        /// -1 on an empty list, is kept as set.
        /// </summary>
        public int SelectedIndex
        {
            get;
            set;
        }

        public IVisualState VisualState
        {
            get;
            set;
        }

        public void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            throw new System.NotImplementedException();
        }

        public void RepopulateOptionList()
        {
            throw new System.NotImplementedException();
        }
    }
}
