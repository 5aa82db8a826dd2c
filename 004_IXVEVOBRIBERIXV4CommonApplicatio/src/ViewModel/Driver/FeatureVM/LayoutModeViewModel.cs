/*
 * Presents one page-layout feature as linked option lists, all built from two feature helpers at
 * construction. Layout options are split into a borderless list and a print-with-margins list.
 * Margin options become one full list, from which two display lists are derived: one without the
 * printer-default option and one with every option. Selection changes in any child list, in the
 * mode flags or in the margin index go out through SelectedOptionChanged, so observers see the
 * current layout and margin option. RegisterState links both feature names to a driver state so
 * outside option changes reach the children, and SaveRequested writes the chosen layout and margin
 * options back into the helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// A <see cref="LayoutModeViewModel"/> contains a composition of two (2) <see cref="INotifierListViewModel"/> that synchronize each other
    /// the first <see cref="INotifierListViewModel"/> manages the layout choice (Borderless or print with margins)
    /// the second <see cref="INotifierListViewModel"/> manages the margins (standard, narrow ...)
    /// </summary>
    public class LayoutModeViewModel : ViewModelBase, IConstraintNotificationObserver, ILayoutModeViewModel
    {
        /// <summary>
        /// Source of the layout options (borderless or with margins) and the helper that
        /// SaveRequestMarginsLayout writes the chosen option into.
        /// </summary>
        private readonly IFeatureListHelper m_featureLayoutHelper;
        /// <summary>
        /// Source of the margin options, which are published under the Margins schema name rather
        /// than FeatureName.
        /// </summary>
        private readonly IFeatureListHelper m_featureUserMarginsHelper;
        /// <summary>
        /// Created on first read of ChangeListCommand.
        /// </summary>
        private ICommand m_changeListCommand;
        /// <summary>
        /// True when the active layout choice is read from PrintWithMarginsViewModel; false means
        /// PrintBorderlessViewModel.
        /// </summary>
        private bool m_isPrintWithMarginsSelected;
        /// <summary>
        /// True when the current layout option is named as the Standard layout option; it decides
        /// which margin list is shown and which margin index is saved.
        /// </summary>
        private bool m_isPrintWithStandardMarginsSelected;
        /// <summary>
        /// Position within UserMarginOptionList, not a helper option index; null until the getter
        /// first derives it.
        /// </summary>
        private int? m_userMarginIndex;
        /// <summary>
        /// The list currently shown, filled in by the getter or by ChangeUserMarginList with one of
        /// the two lists below.
        /// </summary>
        private ObservableCollection<IOptionViewModel> m_userMarginOptionList;
        /// <summary>
        /// Every margin option except the printer-default one, built by CreateVisibleOptionList and
        /// shown while standard margins are selected.
        /// </summary>
        private ObservableCollection<IOptionViewModel> m_standardUserList;
        /// <summary>
        /// Every margin option including the printer-default one, shown when standard margins are
        /// not selected.
        /// </summary>
        private ObservableCollection<IOptionViewModel> m_restrictedUserMarginList;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutModeViewModel"/> class.
        /// </summary>
        /// <param name="featureLayoutHelper">helper for layout mode (Borderless or print with margins</param>
        /// <param name="featureUserMarginsHelper">helper for user margins selection</param>
        public LayoutModeViewModel(IFeatureListHelper featureLayoutHelper, IFeatureListHelper featureUserMarginsHelper)
        {
            m_featureLayoutHelper = featureLayoutHelper;
            m_featureUserMarginsHelper = featureUserMarginsHelper;

            // Builds the layout child lists first, then the margin lists; the mode flags are
            // written straight into fields, so no SelectedOptionChanged is raised during
            // construction.
            LoadChildList();
        }

        /// <summary>
        /// Occurs when [selected option changed].
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return PrintSchemaNames.JobMarginsLayout;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current selection is print with standard margins.
        /// </summary>
        public bool IsPrintWithStandardMargins
        {
            get
            {
                return m_isPrintWithStandardMarginsSelected;
            }

            set
            {
                // SetProperty reports a change only when the value differs. The
                // ManualRaiseSelectedOptionChange call this triggers assigns the property again
                // with the same value, so the nesting stops after one level.
                if (SetProperty(ref m_isPrintWithStandardMarginsSelected, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current selection is print with margins mode
        /// </summary>
        /// <value>
        /// <c>true</c> if the current selection is print with margins; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrintWithMarginsSelected
        {
            get
            {
                return m_isPrintWithMarginsSelected;
            }

            set
            {
                // A mode switch changes which child list ManualRaiseSelectedOptionChange reads the
                // option from, so observers are told the new layout option.
                if (SetProperty(ref m_isPrintWithMarginsSelected, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
            }
        }

        /// <summary>
        /// Gets the print with margins ViewModel.
        /// </summary>
        public INotifierListViewModel PrintWithMarginsViewModel { get; private set; }
        /// <summary>
        /// Gets the borderless ViewModel.
        /// </summary>
        public INotifierListViewModel PrintBorderlessViewModel { get; private set; }

        /// <summary>
        /// Gets the print user margins view model.
        /// </summary>
        public INotifierListViewModel PrintUserMarginsViewModel { get; private set; }

        /// <summary>
        /// Gets the navigate command.
        /// </summary>
        public ICommand ChangeListCommand
        {
            get
            {
                // The command parameter is ignored; ChangeUserMarginList decides from
                // IsPrintWithStandardMargins alone.
                return m_changeListCommand ?? (m_changeListCommand = new DelegateCommand(ChangeUserMarginList));
            }
        }

        /// <summary>
        /// gets or sets user margins option list
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Without the set, Metro fails to close appropiately")]
        public ObservableCollection<IOptionViewModel> UserMarginOptionList
        {
            get
            {
                // The first read picks the list matching the current standard-margins flag. Later
                // reads keep that list until the setter or ChangeUserMarginList replaces it, even
                // if the flag has changed since.
                if (m_userMarginOptionList == null)
                {
                    if (IsPrintWithStandardMargins)
                    {
                        m_userMarginOptionList = m_standardUserList;
                    }
                    else
                    {
                        m_userMarginOptionList = m_restrictedUserMarginList;
                    }
                }

                return m_userMarginOptionList;
            }

            set
            {
                SetProperty(ref m_userMarginOptionList, value);

                // Any new list moves the selection to its last entry: with 4 entries the index
                // becomes 3, and the index setter then raises SelectedOptionChanged for that
                // entry.
                UserMarginListIndex = UserMarginOptionList.Count - 1;
            }
        }

        /// <summary>
        /// Gets or sets the user margin list index.
        /// </summary>
        /// <value>
        /// The user margin list index.
        /// </value>
        public int? UserMarginListIndex
        {
            get
            {
                // Derived once. Under standard margins it takes the helper's current margin option
                // index; otherwise it takes the last position of the shown list, so 4 entries give
                // 3.
                if (m_userMarginIndex == null)
                {
                    m_userMarginIndex = IsPrintWithStandardMargins ?
                            m_featureUserMarginsHelper.SelectedOptionIndex :
                            UserMarginOptionList.Count - 1;
                }

                return m_userMarginIndex;
            }

            set
            {
                // A null or negative value is ignored without any notification, since a comparison
                // with null is false.
                if (value >= 0)
                {
                    if (IsPrintWithStandardMargins)
                    {
                        // Stepping through the last position before the requested one makes
                        // SetProperty raise a change notification even when the requested index
                        // equals the stored one, unless both are the last position.
                        SetProperty(ref m_userMarginIndex, UserMarginOptionList.Count - 1);

                        SetProperty(ref m_userMarginIndex, value);
                        // Maps the shown-list position to the helper's option index, then looks up
                        // the option and reports it under the Margins name.
                        int selectedOption = UserMarginOptionList[m_userMarginIndex.Value].OptionIndex;

                        SelectedOptionChanged(this, new SelectedIndexEventArgs(PrintSchemaNames.Margins, m_featureUserMarginsHelper.GetOptionByIndex(selectedOption)));
                    }
                    else
                    {
                        // Same steps as the standard branch, applied to whichever list is
                        // currently shown.
                        SetProperty(ref m_userMarginIndex, UserMarginOptionList.Count - 1);

                        SetProperty(ref m_userMarginIndex, value);
                        int selectedOption = UserMarginOptionList[m_userMarginIndex.Value].OptionIndex;

                        SelectedOptionChanged(this, new SelectedIndexEventArgs(PrintSchemaNames.Margins, m_featureUserMarginsHelper.GetOptionByIndex(selectedOption)));
                    }
                }
            }
        }

        /// <summary>
        /// Saves the request.
        /// </summary>
        public void SaveRequested()
        {
            // Layout is saved before margins; SaveRequestUserMargins reads
            // IsPrintWithStandardMargins, which the layout save leaves unchanged.
            SaveRequestMarginsLayout();
            SaveRequestUserMargins();
        }

        /// <summary>
        /// Registers the state.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>()
                    .TraceAndThrow(new ArgumentNullException("driverState"));
                // If TraceAndThrow returns, this keeps the null state from reaching the
                // registration calls.
                return;
            }

            // The layout feature is registered with the helper's stored option, not the child
            // lists' current selection; outside changes come back through the callback.
            driverState.RegisterState(
                FeatureName,
                    m_featureLayoutHelper.GetOptionByIndex(m_featureLayoutHelper.SelectedOptionIndex));
            driverState.RegisterChangeOptionCallback(FeatureName, SetOptionNameOfMarginsLayoutToCurrentSelectedIndex);
            //registering user margins in state
            driverState.RegisterState(
                PrintSchemaNames.Margins,
                    m_featureUserMarginsHelper.GetOptionByIndex(m_featureUserMarginsHelper.SelectedOptionIndex));
            // The margins feature gets its own entry and callback, which forward option names only
            // to PrintUserMarginsViewModel.
            driverState.RegisterChangeOptionCallback(PrintSchemaNames.Margins, SetOptionNameOfUserMarginsToCurrentSelectedIndex);
        }

        /// <summary>
        /// force refreshing of virtual setting user interface by calling SelectedOptionChanged event.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            // With no subscriber nothing is computed, and IsPrintWithStandardMargins is not
            // updated either.
            if (SelectedOptionChanged != null)
            {
                // Reads the option from the child that matches the mode flag and translates its
                // list position into a layout helper index.
                int selectedOptionId = IsPrintWithMarginsSelected ? GetOptionIndexFromChildViewModel(PrintWithMarginsViewModel) :
                    GetOptionIndexFromChildViewModel(PrintBorderlessViewModel);
                IFeatureOption currentOption = m_featureLayoutHelper.GetOptionByIndex(selectedOptionId);
                SelectedOptionChanged(this, new SelectedIndexEventArgs(FeatureName, currentOption));

                // Ties the flag to the layout option just reported; if the flag changes, its
                // setter calls this method again, which finds the same value and stops.
                IsPrintWithStandardMargins = currentOption.OptionName == PrintSchemaNames.JobMarginsLayoutOptions.Standard;
            }
        }

        /// <summary>
        /// Register Callback for contraint manager to notify whether constraint is notified.
        /// </summary>
        /// <param name="constraintManager">The constraint manager.</param>
        public void RegisterConstraintCallback(IConstraintChainManager constraintManager)
        {
            if (constraintManager == null)
            {
                ServiceLocator.GetService<IExceptionService>()
                    .TraceAndThrow(new ArgumentNullException("constraintManager"));
                return;
            }

            // Constraints are registered only for the layout feature; the margins feature is not
            // watched.
            constraintManager.Register(FeatureName, NotifyConstraint);
        }

        private static int GetOptionIndexFromChildViewModel(IListViewModel child)
        {
            // SelectedIndex is a position in the child's own list; OptionIndex is the option's
            // index in the helper.
            return child.OptionList[child.SelectedIndex].OptionIndex;
        }

        private void LoadChildList()
        {
            LoadMarginsLayoutOptionList();

            LoadUserMarginOptionList();
        }

        private void LoadMarginsLayoutOptionList()
        {
            List<IOptionViewModel> optionsViewModelList = new List<IOptionViewModel>();
            Dictionary<string, int> optionDictionnary = new Dictionary<string, int>();
            // These stay 0 when the selected option falls in the other list, so each child starts
            // at its first entry.
            int selectedIndexPrintWithMargins = 0;
            int selectedIndexBorderLess = 0;

            // Set marginles options apart
            List<IOptionViewModel> borderlessOptionsViewModelList = new List<IOptionViewModel>();
            Dictionary<string, int> borderlessOptionDictionnary = new Dictionary<string, int>();

            // Set margins options apart
            int indexOfCurrentOption = m_featureLayoutHelper.SelectedOptionIndex;

            foreach (IFeatureListOption option in m_featureLayoutHelper.OptionsList)
            {
                // Each helper option lands in exactly one of the two lists, with a dictionary
                // mapping its name to its position there; Dictionary.Add throws on a duplicate
                // name.
                bool optionIsBorderless = FeatureUtils.IsOptionBorderless(option.OptionName);
                bool isSelectedOption = indexOfCurrentOption == option.Index;
                if (!optionIsBorderless)
                {
                    optionsViewModelList.Add(new OptionViewModel<DefaultVisualState>(option, FeatureName));
                    optionDictionnary.Add(option.OptionName, optionsViewModelList.Count - 1);

                    if (isSelectedOption)
                    {
                        selectedIndexPrintWithMargins = optionsViewModelList.Count - 1;
                        // If no option matches the helper's selected index, the mode stays false,
                        // which means borderless.
                        m_isPrintWithMarginsSelected = true;
                        m_isPrintWithStandardMarginsSelected = option.OptionName == PrintSchemaNames.JobMarginsLayoutOptions.Standard;
                    }
                }
                else
                {
                    borderlessOptionsViewModelList.Add(new OptionViewModel<DefaultVisualState>(option, FeatureName));
                    borderlessOptionDictionnary.Add(option.OptionName, borderlessOptionsViewModelList.Count - 1);

                    if (isSelectedOption)
                    {
                        selectedIndexBorderLess = borderlessOptionsViewModelList.Count - 1;
                        m_isPrintWithMarginsSelected = false;
                    }
                }
            }

            // The borderless list is only created when at least one borderless option exists, so
            // PrintBorderlessViewModel can be null; the constraint and option-name callbacks then
            // skip it.
            if (borderlessOptionsViewModelList.Count != 0)
            {
                PrintBorderlessViewModel = new NotifierListViewModel<BoolConstraintVisualState>(
                    m_featureLayoutHelper,
                    FeatureName,
                    borderlessOptionsViewModelList,
                    borderlessOptionDictionnary,
                    selectedIndexBorderLess);
                PrintBorderlessViewModel.SelectedOptionChanged += ChildViewModelOptionChanged;
            }

            // The with-margins list is created even when it is empty, unlike the borderless one.
            PrintWithMarginsViewModel = new NotifierListViewModel<DefaultVisualState>(m_featureLayoutHelper, FeatureName, optionsViewModelList, optionDictionnary, selectedIndexPrintWithMargins);
            PrintWithMarginsViewModel.SelectedOptionChanged += ChildViewModelOptionChanged;
        }

        private void LoadUserMarginOptionList()
        {
            List<IOptionViewModel> optionsViewModelList = new List<IOptionViewModel>();
            Dictionary<string, int> optionDictionnary = new Dictionary<string, int>();
            foreach (IFeatureListOption option in m_featureUserMarginsHelper.OptionsList)
            {
                // Margin options carry the Margins name, so their events and driver state use that
                // feature rather than FeatureName.
                optionsViewModelList.Add(new OptionViewModel<DefaultVisualState>(option, PrintSchemaNames.Margins));
                optionDictionnary.Add(option.OptionName, optionsViewModelList.Count - 1);
            }

            // The margin child starts at position 0 whatever margin option the helper has stored.
            PrintUserMarginsViewModel = new NotifierListViewModel<DefaultVisualState>(
                m_featureUserMarginsHelper,
                PrintSchemaNames.Margins,
                optionsViewModelList,
                optionDictionnary,
                0);

            PrintUserMarginsViewModel.SelectedOptionChanged += ChildViewModelOptionChanged;
            // Must follow the child creation, because the visible lists are filled from its
            // OptionList.
            CreateVisibleOptionList();
        }

        private void ChildViewModelOptionChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // Any child selection change, margin list included, re-reports the layout option
            // rather than the changed child's option.
            ManualRaiseSelectedOptionChange();
        }

        private void SetOptionNameOfMarginsLayoutToCurrentSelectedIndex(string optionName)
        {
            // Any name the borderless check rejects switches the mode to print with margins.
            IsPrintWithMarginsSelected = !FeatureUtils.IsOptionBorderless(optionName);

            // Both children get the name; the borderless one only when it was created.
            PrintBorderlessViewModel?.SetOptionNameToCurrentSelectedIndex(optionName);
            PrintWithMarginsViewModel.SetOptionNameToCurrentSelectedIndex(optionName);
        }

        private void SetOptionNameOfUserMarginsToCurrentSelectedIndex(string optionName)
        {
            PrintUserMarginsViewModel.SetOptionNameToCurrentSelectedIndex(optionName);
        }

        private void NotifyConstraint(string optionName, bool isConstrained)
        {
            PrintBorderlessViewModel?.VisualState.NotifyConstraintState(isConstrained);
            // A constraint forces print with margins on, while a lifted constraint leaves the flag
            // as it is: true OR false stays true, false OR true becomes true.
            IsPrintWithMarginsSelected |= isConstrained;
        }

        private void SaveRequestMarginsLayout()
        {
            IList<IOptionViewModel> list;

            int selectedIndex;

            // Only the active child's selection is saved; the other list's selection is dropped.
            if (IsPrintWithMarginsSelected)
            {
                list = PrintWithMarginsViewModel.OptionList;
                selectedIndex = PrintWithMarginsViewModel.SelectedIndex;
            }
            else
            {
                list = PrintBorderlessViewModel.OptionList;
                selectedIndex = PrintBorderlessViewModel.SelectedIndex;
            }

            IOptionViewModel optionViewModel = list[selectedIndex];
            m_featureLayoutHelper.SetFeatureOption(optionViewModel.OptionIndex);
        }

        private void SaveRequestUserMargins()
        {
            // Standard margins set while the margin list was hidden leave it on the restricted
            // list until it is shown again; it switches now, as it would then.
            if (IsPrintWithStandardMargins && UserMarginOptionList != m_standardUserList)
            {
                ChangeUserMarginList(null);
            }

            List<IOptionViewModel> list = PrintUserMarginsViewModel.OptionList;
            // Outside standard margins, entry 0 of the full margin list is saved; under standard
            // margins, the shown-list position from UserMarginListIndex indexes the full list.
            int selectedIndex = IsPrintWithStandardMargins ? UserMarginListIndex.Value : 0;

            IOptionViewModel optionViewModel = list[selectedIndex];
            m_featureUserMarginsHelper.SetFeatureOption(optionViewModel.OptionIndex);
        }

        private void CreateVisibleOptionList()
        {
            List<IOptionViewModel> userMarginList = PrintUserMarginsViewModel.OptionList;
            m_restrictedUserMarginList = new ObservableCollection<IOptionViewModel>();
            m_standardUserList = new ObservableCollection<IOptionViewModel>();

            // Both lists keep the full list's order: options A, PrinterDefault, B give a standard
            // list of A, B and a restricted list of A, PrinterDefault, B.
            foreach (IOptionViewModel margin in userMarginList)
            {
                if (margin.FeatureOption.OptionName.Equals(PrintSchemaNames.MarginsOptions.PrinterDefault))
                {
                    m_restrictedUserMarginList.Add(margin);
                }
                else
                {
                    m_standardUserList.Add(margin);
                    m_restrictedUserMarginList.Add(margin);
                }
            }
        }

        private void ChangeUserMarginList(object obj)
        {
            // Reached from ChangeListCommand and from SaveRequestUserMargins.
            if (IsPrintWithStandardMargins)
            {
                // The setter also moves UserMarginListIndex to the new list's last entry and
                // raises SelectedOptionChanged for it.
                UserMarginOptionList = m_standardUserList;
                IOptionViewModel optionViewModel = m_standardUserList[0];
                // Points the child list at the first standard entry's helper index, which is kept
                // apart from the shown-list index.
                PrintUserMarginsViewModel.SelectedIndex = optionViewModel.OptionIndex;
            }
            else
            {
                UserMarginOptionList = m_restrictedUserMarginList;
                // Outside standard margins the child list selects the printer-default option,
                // looked up by name.
                PrintUserMarginsViewModel.SelectedIndex = m_featureUserMarginsHelper.GetOptionIndexByName(PrintSchemaNames.MarginsOptions.PrinterDefault);
            }
        }
    }
}
