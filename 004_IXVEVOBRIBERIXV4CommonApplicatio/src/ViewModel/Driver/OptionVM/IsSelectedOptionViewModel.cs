/*
 * An option view model with a selection flag. The flag starts true when the feature's selected
 * index equals this option's Index. Setting it to true raises NotifySelected with the option.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

    public class IsSelectedOptionViewModel : OptionViewModel<DefaultVisualState>, IIsSelectedOptionViewModel
    {
        private bool m_isSelected;

        public IsSelectedOptionViewModel(IFeatureListOption featureOption, string featureName, int featureSelectedIndex)
            : base(featureOption, featureName)
        {
            // A null option gives false here without dereferencing it.
            m_isSelected = (featureOption != null) && featureSelectedIndex.Equals(featureOption.Index);
        }

        #region ISelectedNotifier members
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "App should not crash from viewmodels")]
        public event EventHandler<SelectedOptionEventArgs> NotifySelected;

        public bool IsSelected 
        { 
            get
            {
                return m_isSelected;
            }

            set
            {
                // The check below reads the field rather than SetProperty's result, so
                // NotifySelected is raised every time true is assigned, even if the value was
                // already true.
                SetProperty(ref m_isSelected, value);
                if (m_isSelected)
                {
                    NotifySelected(this, new SelectedOptionEventArgs(FeatureOption));
                }
            }
        }
        #endregion ISelectedNotifier members
    }
}
