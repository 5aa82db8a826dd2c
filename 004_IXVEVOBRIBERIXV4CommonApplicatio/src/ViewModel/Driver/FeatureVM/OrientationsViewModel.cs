namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    /// <summary>
    /// The orientations view model.
    /// </summary>
    /// <typeparam name="TVisualState">
    /// The visual state that should be supplied
    /// </typeparam>
    public class OrientationsViewModel<TVisualState> : ViewModelBase, IOrientationsViewModel
        where TVisualState : IVisualState, new()
    {
        /// <summary>
        /// The feature helper.
        /// </summary>
        private readonly IFeatureListHelper m_featureHelper;

        /// <summary>
        /// The option list.
        /// </summary>
        private List<IIsSelectedOptionViewModel> m_orientationList;

        /// <summary>
        /// The current index.
        /// </summary>
        private int m_currentIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrientationsViewModel{TVisualState}"/> class.
        /// </summary>
        /// <param name="featureHelper">
        /// The feature helper.
        /// </param>
        public OrientationsViewModel(IFeatureListHelper featureHelper)
        {
            if (featureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureHelper"));
                return;
            }

            this.m_featureHelper = featureHelper;

            // the orientation feature should always be in the print ticket.
            if (!this.m_featureHelper.FeatureExists())
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new InvalidDataException("PageOrientation"));
            }

            // This index is used directly into OptionsList by RegisterState and
            // ManualRaiseSelectedOptionChange, so it must be within the bounds of that list.
            this.m_currentIndex = this.m_featureHelper.SelectedOptionIndex;
            this.VisualState = new TVisualState();
        }

        /// <summary>
        /// An event that is used for when an option has changed selection for that page.
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// Gets the visual state.
        /// </summary>
        public IVisualState VisualState { get; private set; }

        /// <summary>
        /// Gets the option list.
        /// </summary>
        public List<IIsSelectedOptionViewModel> OrientationList
        {
            get
            {
                if (this.m_orientationList == null)
                {
                    // The list is assigned before it is filled, so LoadOrientationList can add to
                    // the field; it is built only once, on first access.
                    this.m_orientationList = new List<IIsSelectedOptionViewModel>();
                    this.LoadOrientationList();
                }

                return this.m_orientationList;
            }
        }

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return "PageOrientation";
            }
        }

        /// <summary>
        /// Saves the  feature state.
        /// </summary>
        public void SaveRequested()
        {
            this.m_featureHelper.SetFeatureOption(this.m_currentIndex);
        }

        /// <summary>
        /// Registers the state.
        /// </summary>
        /// <param name="driverState">
        /// State of the driver.
        /// </param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                driverState.RegisterState("PageOrientation", this.m_featureHelper.OptionsList[this.m_currentIndex]);
            }
        }

        /// <summary>
        /// Raises the options changed event.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            if (this.SelectedOptionChanged != null)
            {
                this.SelectedOptionChanged(this, new SelectedIndexEventArgs("PageOrientation", this.m_featureHelper.OptionsList[this.m_currentIndex]));
            }
        }

        /// <summary>
        /// Registers the option constraint callback.
        /// </summary>
        /// <param name="constraintManager">
        /// The constraint manager.
        /// </param>
        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            if (constraintManager != null)
            {
                constraintManager.Register(this.FeatureName, this.NotifyConstraint);
            }
            else
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("constraintManager"));
            }
        }

        /// <summary>
        /// Loads the orientation options.
        /// </summary>
        private void LoadOrientationList()
        {
            foreach (IFeatureListOption option in this.m_featureHelper.OptionsList)
            {
                // Every option receives the same current index, so each option view model can
                // compare it with its own index to tell whether it is selected.
                var optionViewModel = new IsSelectedOptionViewModel(option, "PageOrientation", this.m_currentIndex);
                optionViewModel.NotifySelected += this.OptionVmOnNotifySelected;
                this.m_orientationList.Add(optionViewModel);
            }
        }

        /// <summary>
        /// Raises the optionsNotifySelected event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="selectedOptionEventArgs">
        /// The event arguments, this includes the URL of the driver state to be changed, and the selecteIndexViewModel.
        /// </param>
        private void OptionVmOnNotifySelected(object sender, SelectedOptionEventArgs selectedOptionEventArgs)
        {
            var optionViewModel = selectedOptionEventArgs.Option as IFeatureListOption;
            if (optionViewModel != null)
            {
                // The index from the selected option replaces m_currentIndex, and that value is
                // what SaveRequested writes back to the ticket.
                this.m_currentIndex = optionViewModel.Index;
                if (this.SelectedOptionChanged != null)
                {
                    // Unlike the scaling view model, the sender passed on here is the option view
                    // model, not this one.
                    this.SelectedOptionChanged(sender, new SelectedIndexEventArgs("PageOrientation", optionViewModel));
                }
            }
        }

        /// <summary>
        /// The notify constraint.
        /// </summary>
        /// <param name="optionName">
        /// The option url.
        /// </param>
        /// <param name="isConstrained">
        /// whether we are constrained.
        /// </param>
        private void NotifyConstraint(string optionName, bool isConstrained)
        {
            // The option name is ignored, so any constraint on this feature updates the visual
            // state for the whole feature.
            this.VisualState.NotifyConstraintState(isConstrained);
        }
    }
}
