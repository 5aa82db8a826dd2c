namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    using System;

    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    /// <summary>
    /// Scaling ViewModel
    /// </summary>
    public class ScalingViewModel
        : ViewModelBase,
            IScalingViewModel
    {
        /// <summary>
        /// The feature print ticket name.
        /// </summary>
        private const string FeaturePrintTicketName = "PageScaling";

        /// <summary>
        /// The helper used for Scaling.
        /// </summary>
        private readonly IScalingHelper m_scaleHelper;

        /// <summary>
        /// The helper for currently selected paper size.
        /// </summary>
        private readonly IMfuHelper m_paperSizeHelper;

        /// <summary>
        /// The driver state.
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The as helper.
        /// </summary>
        private readonly IFeatureListHelper m_helper;

        /// <summary>
        /// The m_print helper
        /// </summary>
        private readonly IPrintHelper m_printHelper;

        /// <summary>
        /// Stores the fit to paper VM.
        /// </summary>
        private IMfuFeatureListViewModel m_fitToPaperViewModel;

        /// <summary>
        /// Stores the scaling percentage vm
        /// </summary>
        private IScalingPercentageViewModel m_scalingPercentage;

        /// <summary>
        /// Is the None scaling radio button selected?
        /// </summary>
        private bool m_isNoneScalingSelected;

        /// <summary>
        /// Is the Fit to scaling  radio button selected??
        /// </summary>
        private bool m_isFitToScalingSelected;

        /// <summary>
        /// Is the Scaling percent  radio button selected?
        /// </summary>
        private bool m_isScalingPercentageSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScalingViewModel" /> class.
        /// </summary>
        /// <param name="helper">The Scale helper.</param>
        /// <param name="printHelper">The print helper.</param>
        /// <param name="scaleHelper">The helper.</param>
        /// <param name="driverState">driver state</param>
        /// <param name="mfuPaperSizeHelper">mfu paper size helper</param>
        public ScalingViewModel(IFeatureListHelper helper, IPrintHelper printHelper, IScalingHelper scaleHelper, IDriverState driverState, IMfuHelper mfuPaperSizeHelper)
        {
            // TraceAndThrow is expected to throw, so the return after each check only keeps the
            // compiler from assuming the fields get assigned; no field is ever set on a null
            // argument.
            if (scaleHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("scaleHelper"));
                return;
            }

            if (helper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
                return;
            }

            if (printHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("printHelper"));
                return;
            }

            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }

            if (mfuPaperSizeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("mfuPaperSizeHelper"));
                return;
            }

            this.m_scaleHelper = scaleHelper;
            this.m_driverState = driverState;
            this.m_helper = helper;
            this.m_printHelper = printHelper;
            this.m_paperSizeHelper = mfuPaperSizeHelper;

            // Each flag is read from the helper in this order, so if the helper reports more than
            // one as selected, each setter still runs and raises its own change event in turn.
            this.IsScalingPercentageSelected = this.m_scaleHelper.IsScalingPercentageSelected();
            this.IsNoneScalingSelected = this.m_scaleHelper.IsNoneScalingSelected();
            this.IsFitToScalingSelected = this.m_scaleHelper.IsFitToScalingSelected();
        }

        /// <summary>
        /// An event that is used for when an option has changed selection for that page.
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;
        /// <summary>
        /// Gets the VM for Fit To Paper VM.
        /// </summary>
        public IMfuFeatureListViewModel FitToViewModel
        {
            get
            {
                if (this.m_fitToPaperViewModel == null)
                {
                    // Created lazily on first access, so setting IsFitToScalingSelected during
                    // construction builds this child before the constructor returns.
                    this.m_fitToPaperViewModel = new ScalingFitToPaperViewModel<BoolConstraintVisualState, BoolConstraintVisualState>(this.m_helper, this.m_printHelper, this.m_scaleHelper, this.m_driverState, this.m_paperSizeHelper);
                    // Child changes are forwarded through ScalingVmChildSelectedOptionChanged, so
                    // listeners see every scaling mode through this one event.
                    this.m_fitToPaperViewModel.SelectedOptionChanged += this.ScalingVmChildSelectedOptionChanged;
                }

                return this.m_fitToPaperViewModel;
            }
        }

        /// <summary>
        /// Gets the VM for Scaling percentage VM
        /// </summary>
        public IScalingPercentageViewModel ScalingPercentageViewModel
        {
            get
            {
                 if (this.m_scalingPercentage  == null)
                {
                    // Built only on first access; SaveRequested reads the field directly, so this
                    // getter must have run before saving in percentage mode.
                    this.m_scalingPercentage = new ScalingPercentageViewModel(this.m_scaleHelper);
                    this.m_scalingPercentage.SelectedOptionChanged += this.ScalingVmChildSelectedOptionChanged;
                }
                 
                return this.m_scalingPercentage;
                
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets the Is Fit to scaling  radio button selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsFitToScalingSelected
        {
            get
            {
                return this.m_isFitToScalingSelected;
            }

            set
            {
                // SetProperty returns false when the value is unchanged, so reselecting the same
                // mode raises no event.
                if (this.SetProperty(ref this.m_isFitToScalingSelected, value, "IsFitToScalingSelected"))
                {
                    this.m_isFitToScalingSelected = value;

                     // When Fit to paper is selected by User
                    if (this.m_isFitToScalingSelected)
                    {
                        // Only a change to true announces the fit-to option; clearing the flag is
                        // silent, because the mode being turned on raises its own event.
                        this.FitToViewModel.ManualRaiseSelectedOptionChange();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets the "None Scaling" radio button selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsNoneScalingSelected
        {
            get
            {
                return this.m_isNoneScalingSelected;
            }

            set
            {
                if (this.SetProperty(ref this.m_isNoneScalingSelected, value, "IsNoneScalingSelected"))
                {
                    this.m_isNoneScalingSelected = value;
                    if (this.m_isNoneScalingSelected)
                    {
                        this.RaiseNoneScaleOption();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether gets or sets the scaling percent" radio button selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsScalingPercentageSelected
        {
            get
            {
                return this.m_isScalingPercentageSelected;
            }

            set
            {
               if (this.SetProperty(ref this.m_isScalingPercentageSelected, value, "IsScalingPercentageSelected"))
                {
                    this.m_isScalingPercentageSelected = value;
                    
                    if (this.m_isScalingPercentageSelected)
                    {
                        // Going through the property rather than the field creates the percentage
                        // child if it does not yet exist.
                        this.ScalingPercentageViewModel.ManualRaiseSelectedOptionChange();
                    }
                }
            }          
        }

        /// <summary>
        /// Gets the name of this feature.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return FeaturePrintTicketName;
            }
        }

        /// <summary>
        /// Saves the PrintTicket
        /// </summary>
        public void SaveRequested()
        {
            // The three flags are checked in a fixed order of None, then percentage, then fit-to;
            // when none are set, fit-to is saved by default.
            if (this.IsNoneScalingSelected)
            {
                this.m_scaleHelper.SetNoneScalingOption();
            }
            else if (this.IsScalingPercentageSelected)
            {
                // This uses the field, not the property, so it relies on
                // ScalingPercentageViewModel having been accessed earlier, for example by the
                // percentage setter.
                this.m_scalingPercentage.SaveRequested();
            }
            else
            {
                // This uses the field directly and relies on FitToViewModel having been accessed
                // before; the default branch can reach it even when no flag is set.
                this.m_fitToPaperViewModel.SaveRequested();
            }
        }
        /// <summary>
        /// Registers the state.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                // The callback lets driver state push an option name back in, and that name is
                // mapped to a radio button in SetOptionNameToCurrentSelectedIndexVm.
                driverState.RegisterChangeOptionCallback(this.FeatureName, this.SetOptionNameToCurrentSelectedIndexVm);
                if (this.IsNoneScalingSelected)
                {
                    driverState.RegisterState(
                        FeaturePrintTicketName, new FeatureOption("None", "http://schemas.printvendor.example/briberix/ptpc/2006/1"));
                }
                else if (this.IsScalingPercentageSelected)
                {
                    this.ScalingPercentageViewModel.RegisterState(driverState);
                }
                else
                {
                    // In fit-to mode the registered option name comes from the helper's
                    // SelectedFitToOptionName, not from the fit-to child view model.
                    driverState.RegisterState(
                        FeaturePrintTicketName, 
                        new FeatureOption(this.m_scaleHelper.SelectedFitToOptionName, "http://schemas.printvendor.example/briberix/ptpc/2006/1"));
                }
            }
        }
        

        /// <summary>
        /// Registers the option constraint callback.
        /// </summary>
        /// <param name="constraintManager">The constraint manager.</param>
        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            // Reading the property always creates the child, so this check is always true and the
            // callback is always registered.
            if (this.FitToViewModel != null)
            {
                this.FitToViewModel.RegisterConstraintCallback(constraintManager);    
            }
        }

        /// <summary>
        /// Manent the raisesd the option has change event.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            if (this.IsNoneScalingSelected)
            {
                this.RaiseNoneScaleOption();
            }
            else if (this.IsScalingPercentageSelected)
            {
                this.ScalingPercentageViewModel.ManualRaiseSelectedOptionChange();
            }
            else
            {
                this.FitToViewModel.ManualRaiseSelectedOptionChange();
            }
        }

        /// <summary>
        /// Sets the selected index.
        /// </summary>
        /// <param name="optionName">The url.</param>
        private void SetOptionNameToCurrentSelectedIndexVm(string optionName)
        {
            // Option names map to modes: "None" and "CustomSquare" each pick their own mode, and
            // any other name is taken as a fit-to option.
            if (optionName == "None")
            {
                this.IsNoneScalingSelected = true;
            }
            else if (optionName == "CustomSquare")
            {
                
                // If percentage mode is already selected, the setter below will not fire because
                // the value is unchanged, so the scale is reset to PreviousScale here instead.
                if (this.IsScalingPercentageSelected)
                {
                    this.ScalingPercentageViewModel.Scale = this.ScalingPercentageViewModel.PreviousScale;
                }
                this.IsScalingPercentageSelected = true;
               
            }
            else
            {
                
                this.IsFitToScalingSelected = true;
                // "FitToPaper" is the plain fit-to choice; any other name is passed on to the
                // child so it can select that specific fit-to option.
                if (optionName != "FitToPaper")
                {
                    this.FitToViewModel.SetOptionNameToCurrentSelectedIndex(optionName);
                }
            }

            // Saving after every externally pushed option keeps the print ticket in line with the
            // radio buttons.
            this.SaveRequested();
        }

        /// <summary>
        /// Raises the module radio button's  options change.
        /// </summary>
        /// <param name="sender">The sender, will be the context of the SelectedIndexViewModel.</param>
        /// <param name="selectedIndexEventArgs">The event arguments, this includes the URL of the driver state to be changed, and the SelectedIndexViewModel.</param>
        private void ScalingVmChildSelectedOptionChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            if (this.SelectedOptionChanged != null)
            {
                // The sender is replaced with this view model, so listeners never see the child as
                // the source.
                this.SelectedOptionChanged(this, selectedIndexEventArgs);
            }
        }

        /// <summary>
        /// Raises the M Fu module radio button's  for NONE options change.
        /// </summary>
        private void RaiseNoneScaleOption()
        {
            if (this.SelectedOptionChanged != null)
            {
                this.SelectedOptionChanged(this, new SelectedIndexEventArgs(FeaturePrintTicketName, new FeatureOption("None", "http://schemas.printvendor.example/briberix/ptpc/2006/1")));
            }
        }        
    }
}
