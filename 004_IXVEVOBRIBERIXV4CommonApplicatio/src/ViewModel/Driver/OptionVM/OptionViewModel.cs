/*
 * Wraps one feature option for display. The index comes straight from the option. The display name
 * is localized on first read and falls back to the option's own DisplayName. The automation id is
 * fetched from the localization service on every read. Enabled combines three fixed feature names
 * with the visual state's constraint flag. NotifyConstrained updates the visual state and raises a
 * change for Enabled so that bindings read it again.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    using System;

    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
    using IXVEVO.BRIBERIX.V4.Common.Services.Localization;

    public class OptionViewModel<TVisualState> : ViewModelBase, IOptionViewModel  
        where TVisualState : IVisualState, new()
    {
        private readonly string m_featureName;
        private readonly IFeatureListOption m_featureOption;
        /// <summary>
        /// Cache for DisplayName; null or empty means the name has not been resolved yet.
        /// </summary>
        private string m_localizedDisplayName;

        public OptionViewModel(IFeatureListOption featureOption, string featureName)
        {
            if (featureOption == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureOption"));
            }

            if (featureName == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureName"));
            }

            m_featureName = featureName;
            m_featureOption = featureOption;
            VisualState = (IVisualState)Activator.CreateInstance(typeof(TVisualState));
        }

        #region IOptionViewModel members
        public int OptionIndex       
        { 
            get 
            {
                return m_featureOption.Index; 
            } 
        }

        public string DisplayName
        {
            get
            {
                // Because the check is IsNullOrEmpty, a name that stays empty even after the
                // fallback is requested again on every read.
                if (String.IsNullOrEmpty(m_localizedDisplayName))
                {
                    m_localizedDisplayName = ServiceLocator.GetService<ILocalizationService>().
                                                                LocalizeOptionName(m_featureName, m_featureOption.OptionName);
                    if (String.IsNullOrEmpty(m_localizedDisplayName))
                    {
                        m_localizedDisplayName = m_featureOption.DisplayName;
                    }
                }
                return m_localizedDisplayName;
            }
        }
        public string AutomationId
        {
            get
            {
                // Not cached; the localization service is asked again on each read.
                return ServiceLocator.GetService<ILocalizationService>().GetOptionStrId(m_featureName, m_featureOption.OptionName);
            }
        }
        
        public bool Enabled
        {
            get
            {
                bool  enabled = true;

                // For these three features the result depends on the constraint: constrained gives
                // false, unconstrained gives true.
                if (m_featureName == "PageOutputQuality" || m_featureName == "JobAlignment" || m_featureName == "JobOutputBin")
                {
                    enabled = false;
                }

                // For any other feature, enabled is true here, so Enabled is true even when the
                // option is constrained.
                return enabled || !VisualState.IsConstrained;
            }
        }

        #endregion IOptionViewModel members

        public IVisualState VisualState { get; private set; }

        public IFeatureOption FeatureOption
        {
            get
            {
                return m_featureOption;
            }
        }

        public void NotifyConstrained(bool isConstrained)
        {
            VisualState.NotifyConstraintState(isConstrained);
            // Enabled depends on VisualState.IsConstrained, so bindings are told to read it again.
            OnPropertyChanged("Enabled");
        }

        public override string ToString()
        {
            // Lists and other controls that show items through ToString display the same localized
            // name.
            return this.DisplayName;
        }
    }
}
