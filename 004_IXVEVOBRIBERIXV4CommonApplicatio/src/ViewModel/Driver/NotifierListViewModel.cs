/*
 * Keeps a selected position over a ready-made option list and raises SelectedOptionChanged when
 * that position changes. The event carries the feature name and the option fetched from the helper
 * by its OptionIndex. Selecting by name maps the name to a position through the supplied
 * dictionary and then goes through the same setter, so it raises the same event.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

    public class NotifierListViewModel<TVisualState> : ViewModelBase, INotifierListViewModel
            where TVisualState : IVisualState, new()
    {
        private readonly IFeatureListHelper m_featureListHelper;
        private readonly string m_featureName;
        /// <summary>
        /// Maps an option name to its position in OptionList, which is the scale SelectedIndex
        /// uses.
        /// </summary>
        private readonly Dictionary<string, int> m_optionNameToIndexDictionary;
        private int m_selectedIndex;

        public NotifierListViewModel(
            IFeatureListHelper listHelper, 
            string featureName,
            List<IOptionViewModel> optionViewModels,
            Dictionary<string, int> optionNameToIndexDictionary,
            int selectedIndex)
        {
            m_featureListHelper = listHelper;
            m_featureName = featureName;
            OptionList = optionViewModels;
            m_selectedIndex = selectedIndex;
            m_optionNameToIndexDictionary = optionNameToIndexDictionary;
            // Visual state instance built from the type parameter.
            VisualState = (IVisualState)Activator.CreateInstance(typeof(TVisualState));
        }

        #region INotifierListViewModel members

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "App should not crash from viewmodels")]
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        public List<IOptionViewModel> OptionList { get; private set; }

        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }

            set
            {
                // Negative values are ignored; the event is raised only when SetProperty reports a
                // change.
                if (value >= 0 && SetProperty(ref m_selectedIndex, value))
                {
                    // The position is turned into an OptionIndex, and the helper resolves that
                    // index to the option sent with the event.
                    int selectedOptionIndex = OptionList[m_selectedIndex].OptionIndex;
                    SelectedOptionChanged(this, new SelectedIndexEventArgs(m_featureName, m_featureListHelper.GetOptionByIndex(selectedOptionIndex)));
                }
            }
        }

        public IVisualState VisualState
        {
            get;
            private set;
        }
        
        public void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            // Names not in the dictionary leave the selection as it is.
            if (m_optionNameToIndexDictionary.ContainsKey(optionName))
            {
                SelectedIndex = m_optionNameToIndexDictionary[optionName];
            }
        }

        public void RepopulateOptionList()
        {
            throw new NotImplementedException();
        }
        #endregion INotifierListViewModel members
    }
}
