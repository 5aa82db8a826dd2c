/*
 * A header row in a category list. It carries the display name and option index given to its
 * constructor, and it creates a default visual state when one is first requested.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using System;

    public class CategoryHeaderOptionViewModel : IOptionViewModel
    {
        private IVisualState m_visualState;

        public CategoryHeaderOptionViewModel(string displayName, int optionIndex)
        {
            OptionIndex = optionIndex;
            DisplayName = displayName;
        }

        public IFeatureOption FeatureOption { get; }

        public IVisualState VisualState
        {
            get
            {
                // Created on first access and reused after that.
                return m_visualState ?? (m_visualState = new DefaultVisualState());
            }
        }

        public int OptionIndex { get; private set; }

        public string DisplayName { get; private set; }

        public string AutomationId { get; set; }

        public bool Enabled { get; set; }
        
        public void NotifyConstrained(bool isConstrained)
        {
            throw new NotImplementedException();
        }
    }
}
