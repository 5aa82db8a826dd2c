/*
 * Presents a two-option feature as a checkbox, using the helper's OptionList keyed by true and
 * false. IsChecked is read lazily: it is true when the true option's index equals the helper's
 * selected index. Setting it raises SelectedOptionChanged with the option for the new state.
 * SaveRequested writes that option back through the helper. RegisterState lets a driver state push
 * option names in, and those names become checked or unchecked. Constraint notifications only
 * update VisualState.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    public class OnOffViewModel<TVisualState> : ViewModelBase, IOnOffViewModel
        where TVisualState : IVisualState, new()
    {
        private readonly IOnOffFeatureHelper m_featureHelper;
        private readonly string m_featureName;
        /// <summary>
        /// Nullable so that null means the state has not yet been read from the helper.
        /// </summary>
        private bool? m_isChecked;
        /// <summary>
        /// Taken from the helper on first use and cached after that.
        /// </summary>
        private Dictionary<bool, IFeatureListOption> m_optionList;

        public OnOffViewModel(IOnOffFeatureHelper featureHelper, string featureName)
        {
            if (featureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureHelper"));
                return;
            }

            if (featureName == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"));
                return;
            }

            m_featureHelper = featureHelper;
            m_featureName = featureName;
            VisualState = (IVisualState)Activator.CreateInstance(typeof(TVisualState));
        }

        #region IOnOffViewModel members

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "App should not crash from viewmodels")]
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;
        
        public IVisualState VisualState { get; private set; }

        public bool IsChecked
        {
            get
            {
                if (m_isChecked == null)
                {
                    // Example: if the true option has Index 2 and the helper's SelectedOptionIndex
                    // is 2, the box starts checked; any other index starts it unchecked.
                    m_isChecked = OptionList[true].Index.Equals(m_featureHelper.SelectedOptionIndex);
                }

                return (bool)m_isChecked;
            }

            set
            {
                // The event is raised only when SetProperty reports a change.
                if (SetProperty(ref m_isChecked, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
            }
        }
       
        public string FeatureName
        {
            get
            {
                return m_featureName;
            }
        }
        #endregion IOnOffViewModel members

        private Dictionary<bool, IFeatureListOption> OptionList
        {
            get
            {
                return m_optionList ?? (m_optionList = m_featureHelper.OptionList);
            }
        }
        #region ISaveRequest members

        public void SaveRequested()
        {
            // Maps the current checkbox state to its option and saves that option's index.
            m_featureHelper.SetFeatureOption(OptionList[IsChecked].Index);
        }

        #endregion ISaveRequest members

        #region IStateNotifier members

        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                // The callback is registered before the state, and registering the state reads
                // IsChecked, which loads it from the helper if it is not yet known.
                driverState.RegisterChangeOptionCallback(FeatureName, SetOptionNameToCurrentSelectedIndex);
                driverState.RegisterState(FeatureName, OptionList[IsChecked]);
            }
        }

        /// <summary>
        /// Called from the IsChecked setter and also public; when there are no subscribers it does
        /// nothing.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            // Public call back function has been called back (indirectly) with isChecked so update to proper index
            if (SelectedOptionChanged != null)
            {
                // Have to manually update the state because the checkbox doesn't invoke SelectedIndex Changed Callback
                SelectedOptionChanged(this, new SelectedIndexEventArgs(m_featureName, OptionList[IsChecked]));
            }
        }

        #endregion IStateNotifier members
        
        #region IConstraintObserver members

        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            if (constraintManager != null)
            {
                // Constraint changes for this feature arrive in NotifyConstraint.
                constraintManager.Register(FeatureName, NotifyConstraint);
            }
            else
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("constraintManager"));
            }
        }

        #endregion IConstraintObserver members

        private void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            // Only the helper's TrueOptionName checks the box; any other name, including an
            // unknown one, unchecks it.
            IsChecked = optionName == m_featureHelper.TrueOptionName;
        }

        private void NotifyConstraint(string optionName, bool isConstrained)
        {
            // The option name is not used; only the constrained flag reaches the visual state.
            VisualState.NotifyConstraintState(isConstrained);
        }
    }
}
