using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    /// <summary>
    /// View Model for the Featurelist
    /// </summary> 
    /// <typeparam name="TVisualState"></typeparam>
    /// <typeparam name="TOptionVisualState"></typeparam>
    public class FeatureListViewModel<TVisualState, TOptionVisualState> : 
        ViewModelBase, 
        IFeatureListViewModel
        where TVisualState:IVisualState, new()
        where TOptionVisualState:IVisualState, new()
    {
        /// <summary>
        /// The feature helper which will be used for populating the contents of featurelist
        /// and for setting the feature.
        /// </summary>
        private readonly IFeatureListHelper m_featureHelper;

        /// <summary>
        /// Name of the featurelist
        /// </summary>
        private readonly string m_featureName;

        /// <summary>
        /// The list of option vm
        /// </summary>
        private List<IOptionViewModel> m_optionVmList;

        /// <summary>
        /// The option list by option name
        /// </summary>
        private Dictionary<string, IOptionViewModel> m_optionVmDictionaryByOptionName;

        /// <summary>
        /// The display option list by option name
        /// </summary>
        private Dictionary<string, IOptionViewModel> m_optionVmDictionaryByDisplayName;

        /// <summary>
        /// Represents the selected index of the featurelist
        /// </summary>
        private int? m_selectedIndex;

        /// <summary>
        /// The option vm and index map
        /// </summary>
        private readonly Dictionary<int, int> m_optionIndexToUiIndex = new Dictionary<int, int>(); 

        /// <summary>
        /// Event for notifying the selected option has changed
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureListViewModel" /> class.
        /// </summary>
        /// <param name="featureHelper">The feature helper.</param>
        /// <param name="featureName">Name.of the featureName</param>
        public FeatureListViewModel(IFeatureListHelper featureHelper, string featureName)
        {
            if (featureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureHelper"));
                // Stops construction if TraceAndThrow returns, so the helper stays unset.
                return;
            }
            else
            {
                m_featureHelper = featureHelper;
                // TraceAndThrow is expected to throw here; if it returns, construction carries on
                // with a feature that does not exist.
                if (!m_featureHelper.FeatureExists())
                {
                    ServiceLocator.GetService<IExceptionService>()
                        .TraceAndThrow(new InvalidDataException("Feature does not exist"));
                }
            }

            m_featureName = featureName;
            // Loads the options while building, so the lazy checks in the getters below only
            // matter if these fields are cleared later.
            InitializeStructures();
            VisualState = new TVisualState();
        }

        /// <summary>
        /// Gets the list of options.
        /// </summary>
        public List<IOptionViewModel> OptionList
        {
            get
            {
                if (m_optionVmList == null)
                {
                    InitializeStructures();
                }

                return m_optionVmList;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (m_selectedIndex == null)
                {
                    // Read lazily from the driver the first time it is asked for, then cached;
                    // afterwards only the setter and LoadOptionStruct change it.
                    m_selectedIndex = m_featureHelper.SelectedOptionIndex;
                }

                return (int)m_selectedIndex;
            }

            set
            {
                // The event is raised only when the value really changes.
                if(SetProperty(ref m_selectedIndex, value))
                {
                    ManualRaiseSelectedOptionChange();
                }                
            }
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        public string FeatureName
        {
            get 
            {
                return m_featureName;
            }
        }

        /// <summary>
        /// Gets the state of the visual.
        /// </summary>
        /// <value>
        /// The state of the visual.
        /// </value>
        public IVisualState VisualState
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get
            {
                // A feature with zero or one choice is hidden, as there is nothing to choose
                // between.
                return (OptionList.Count > 1);
            }
        }

        /// <summary>
        /// Gets the option vm dictionary.
        /// </summary>
        protected Dictionary<string, IOptionViewModel> OptionViewModelByOptionName
        {
            get
            {
                if (m_optionVmDictionaryByOptionName == null)
                {
                    InitializeStructures();
                }

                return m_optionVmDictionaryByOptionName;
            }
        }

        /// <summary>
        /// Gets the option vm dictionary.
        /// </summary>
        protected Dictionary<string, IOptionViewModel> OptionViewModelByDisplayName
        {
            get
            {
                if (m_optionVmDictionaryByDisplayName == null)
                {
                    InitializeStructures();
                }

                return m_optionVmDictionaryByDisplayName;
            }
        }

        /// <summary>
        /// Gets the option vm for the required option index
        /// </summary>
        /// <param name="optionIndex"></param>
        /// <returns></returns>
        public IOptionViewModel GetOptionViewModelByOptionIndex(int optionIndex)
        {
            // Throws KeyNotFoundException for an option index that was skipped as a repeat or
            // never loaded.
            var uiIndex = m_optionIndexToUiIndex[optionIndex];
            return OptionList[uiIndex];
        }

        /// <summary>
        /// Set the option to current selected index
        /// </summary>
        /// <param name="optionName"></param>
        public virtual void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            if (OptionViewModelByOptionName.ContainsKey(optionName))
            {
                SetOptionIndexToCurrentUiSelectedIndex(OptionViewModelByOptionName[optionName].OptionIndex);
            }
            else
            {
                // Falls back to the display name; a name found under neither throws
                // KeyNotFoundException.
                SetOptionIndexToCurrentUiSelectedIndex(OptionViewModelByDisplayName[optionName].OptionIndex);
            }
        }

        /// <summary>
        /// Set the Optionvm at the driver index to given value
        /// </summary>
        /// <param name="optionIndex"></param>
        public void SetOptionIndexToCurrentUiSelectedIndex(int optionIndex)
        {
            SelectedIndex = m_optionIndexToUiIndex[optionIndex];
        }

        /// <summary>
        /// Manual Raise of SelectedOptionChange
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            if (SelectedOptionChanged != null)
            {
                // The selected index is a UI position, so the driver option is found through its
                // view model.
                var optionVm = OptionList[SelectedIndex];
                SelectedOptionChanged(
                    this,
                    new SelectedIndexEventArgs(m_featureName, m_featureHelper.GetOptionByIndex(optionVm.OptionIndex)));
            }
        }

        /// <summary>
        /// Save action for featurelist which set the feature to the
        /// driver to current selected option
        /// </summary>
        public virtual void SaveRequested()
        {
            var selectedIndex = SelectedIndex;
            // Saves only when the selection lies within the list; otherwise the driver is left
            // unchanged.
            if (OptionList.Count > selectedIndex)
            {
                m_featureHelper.SetFeatureOption(OptionList[selectedIndex].OptionIndex);
            }
        }

        /// <summary>
        /// Registers to the driver state
        /// </summary>
        /// <param name="driverState">The driver state.</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                // Uses the current selection, so the first call may read it from the driver.
                driverState.RegisterState(FeatureName, m_featureHelper.GetOptionByIndex(OptionList[SelectedIndex].OptionIndex));
                driverState.RegisterChangeOptionCallback(FeatureName, SetOptionNameToCurrentSelectedIndex);
            }
        }

        /// <summary>
        /// Registers the constraint callback.
        /// </summary>
        /// <param name="constraintManager">The constraint manager.</param>
        /// <exception cref="System.ArgumentNullException">constraintManager</exception>
        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            if (constraintManager != null)
            {
                constraintManager.Register(FeatureName, NotifyConstraint);
            }
            else
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("constraintManager"));
            }
        }

        /// <summary>
        /// Repopulates the option list.
        /// </summary>
        public void RepopulateOptionList()
        {
            // Adds only options whose names are not loaded yet; existing entries are kept and
            // never removed.
            LoadOptionStruct();
        }

        /// <summary>
        /// Loads the option structure
        /// </summary>
        protected void LoadOptionStruct()
        {
            var options = m_featureHelper.OptionsList;
            // Read before the loop because the else branch below changes m_selectedIndex while
            // comparing against this value.
            var selectedIndex = SelectedIndex;
            // Starts at the number of options already mapped, so on a repopulate new options are
            // given UI indexes after the existing ones.
            int len = (m_optionIndexToUiIndex.Count == 0) ? 0 : m_optionIndexToUiIndex.Count;

            foreach (var option in options)
            {
                // Options are unique by internal name; a repeat is logged and is not added to the
                // list.
                if (!m_optionVmDictionaryByOptionName.ContainsKey(option.OptionName))
                {
                    var ovm = new OptionViewModel<TOptionVisualState>(option, m_featureHelper.FeatureName);
                    m_optionVmDictionaryByOptionName[option.OptionName] = ovm;
                    // Display names are not checked for repeats, so a later option with the same
                    // display name replaces the earlier one here.
                    m_optionVmDictionaryByDisplayName[option.DisplayName] = ovm;
                    m_optionVmList.Add(ovm);
                    // Maps the driver index to the position in m_optionVmList, since repeats make
                    // the two differ; a driver index that now holds another option is mapped anew.
                    m_optionIndexToUiIndex[option.Index] = len;
                    len++;
                }
                else if (m_optionVmDictionaryByOptionName[option.OptionName].OptionIndex != option.Index)
                {
                    // An option loaded before under the same index is no repeat. A repeat before
                    // the selected option moves the cached selection back by one, because the UI
                    // list has one less entry than the driver list.
                    if (option.Index < selectedIndex)
                    {
                        m_selectedIndex = (m_selectedIndex - 1);
                    }
                    else if (option.Index == selectedIndex)
                    {
                        // When the repeat is the selected option itself, the selection becomes the
                        // UI position of the option kept under that name.
                        m_selectedIndex = m_optionIndexToUiIndex[m_optionVmDictionaryByOptionName[option.OptionName].OptionIndex];
                    }

                    ServiceLocator.GetService<ILogger>().WriteWarning(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    "Repeated option {0} for feature {1}",
                                    option.OptionName,
                                    FeatureName));
                }
            }
        }

        /// <summary>
        /// Initializes the structures.
        /// </summary>
        private void InitializeStructures()
        {
            // All three collections are replaced together before loading, so the lookups and the
            // list stay in step.
            m_optionVmList = new List<IOptionViewModel>();
            m_optionVmDictionaryByOptionName = new Dictionary<string, IOptionViewModel>();
            m_optionVmDictionaryByDisplayName = new Dictionary<string, IOptionViewModel>();

            LoadOptionStruct();
        }

        /// <summary>
        /// Notifies the constraint.
        /// </summary>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="isConstrained">if set to <c>true</c> [is constrained].</param>
        private void NotifyConstraint(string optionName, bool isConstrained)
        {
            // A null option name means the constraint applies to the whole feature, not to one of
            // its options.
            if (optionName != null)
            {
                if (OptionViewModelByOptionName.ContainsKey(optionName))
                {
                    OptionViewModelByOptionName[optionName].NotifyConstrained(isConstrained);
                }
                else
                {
                    ServiceLocator.GetService<ILogger>()
                        .WriteInfo("Trying to constraint an unexisting option");
                }
            }
            else
            {
                VisualState.NotifyConstraintState(isConstrained);
            }
        }
    }
}
