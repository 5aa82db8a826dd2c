/*
 * Keeps printer-driver feature options consistent by running every change through a chain of
 * constraint handlers and counting which feature/option pairs are currently blocked. The
 * constructor subscribes to the driver state's change event, so each user selection reaches
 * DriverStateOnSubscribeToAnyChangeEventHandler. A selection that is not constrained is passed to
 * the handlers, and the lists they return are applied by ConstrainFeatures and
 * UnconstrainFeatures. A constrained selection is refused: the handlers list the changes it needs,
 * these are kept in m_constraintRestoreContext, and a modal dialog is shown. OnDialogClosed then
 * either restores the old option or applies the new option and the needed changes. Handlers and
 * subscribers must be added before Init.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public class ConstraintChainManager : IConstraintChainManager, IConstraintObservable
    {
        /// <summary>
        /// Namespace given to the FeatureOption objects that OnDialogClosed builds when it applies
        /// an overruled option.
        /// </summary>
        private const string PrintSchemaNamespace = "http://schemas.vendor.example/briberix/ptpc/2006/1";

        /// <summary>
        /// Handlers run in the order they were added, and every pass (startup, change, resolve)
        /// visits all of them.
        /// </summary>
        private readonly List<IConstraintHandler> m_constraintChain = new List<IConstraintHandler>();
        private readonly IDriverState m_driverState;
        /// <summary>
        /// One callback per feature name; ConstrainFeatures calls it with the option name and true,
        /// UnconstrainFeatures with false.
        /// </summary>
        private readonly Dictionary<string, Action<string, bool>> m_subscribers = new Dictionary<string, Action<string, bool>>();
        private readonly ConstraintStringBuilder m_constraintStringBuilder;
        /// <summary>
        /// Counts how many constrain reports are outstanding for each pair; the key matches on
        /// feature and option name only.
        /// </summary>
        private readonly Dictionary<ConstraintInformation, int> m_areOptionsConstrainedMap = new Dictionary<ConstraintInformation, int>();
        /// <summary>
        /// Non-null only from a refused selection until its dialog closes;
        /// IsDriverInInvalidConstraintState reads this.
        /// </summary>
        private ConstraintRestoreContext m_constraintRestoreContext;

        public ConstraintChainManager(IDriverState driverState)
        {
            if (driverState == null)
            {
                // A null driver state goes to the exception service, and construction stops before
                // any field is set.
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }

            m_driverState = driverState;

            // From here on, every option change in the driver state is checked by this manager
            // before it takes effect.
            m_driverState.SubscribeToAnyChangeEventHandler += DriverStateOnSubscribeToAnyChangeEventHandler;

            // The builder shares this driver state, so dialog text shows each feature's current
            // option.
            m_constraintStringBuilder = new ConstraintStringBuilder(m_driverState);
        }

        public void AddConstraintManager(IConstraintHandler constraintHandler)
        {
            m_constraintChain.Add(constraintHandler);
        }

        public void UnregisterAllFeatures()
        {
            m_subscribers.Clear();
        }

        public void Register(string featureName, Action<string, bool> notifyConstraint)
        {
            // Dictionary.Add throws on a duplicate feature name, so each feature can register only
            // once until UnregisterAllFeatures runs.
            m_subscribers.Add(featureName, notifyConstraint);
        }

        public void Init()
        {
            // Every handler adds the constraints that come from the driver's startup options;
            // features with no registered subscriber are only logged.
            IList<ConstraintInformation> constraintList = new List<ConstraintInformation>();
            foreach (IConstraintHandler constraintHandler in m_constraintChain)
            {
                constraintHandler.AddStartupConstraintList(constraintList);
            }
            ConstrainFeatures(constraintList);
        }

        public bool IsDriverInInvalidConstraintState()
        {
            // True while a refused selection waits for its dialog to close.
            return m_constraintRestoreContext != null;
        }

        /// <summary>
        /// Needs a pending restore context, so call it only while IsDriverInInvalidConstraintState
        /// is true.
        /// </summary>
        public Task RestoreContext()
        {
            // The names are copied into locals before the task is dispatched, so the lambda still
            // works after OnDialogClosed clears the field.
            string modifiedFeatureName = m_constraintRestoreContext.OldFeatureOptionName.FeatureName;
            string oldOptionName = m_constraintRestoreContext.OldFeatureOptionName.OptionName;

            return ServiceLocator.GetService<IUiNavigation>().SetTaskToDispatcher(() =>
                m_driverState.SetOptionToFeature(modifiedFeatureName, oldOptionName));
        }

        /// <summary>
        /// Sets Result to false when the chosen feature/option pair is currently constrained and
        /// true otherwise.
        /// </summary>
        private void DriverStateOnSubscribeToAnyChangeEventHandler(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            bool result = true;
            var recentChangeConstraint = new ConstraintInformation(selectedIndexEventArgs.FeatureName, selectedIndexEventArgs.Option.OptionName);
            // Page size and scaling changes reach the handlers at once, even when the selection is
            // constrained, unlike other features.
            if (selectedIndexEventArgs.FeatureName.Equals("PageMediaSize") ||
                selectedIndexEventArgs.FeatureName.Equals("PageScaling"))
            {
                HandleFeatureOptionChange(selectedIndexEventArgs.FeatureName, selectedIndexEventArgs.Option);
            }

            // Example: if a handler has constrained JobInputBin/Manual, choosing Manual takes this
            // branch and the change is refused.
            if (m_areOptionsConstrainedMap.ContainsKey(recentChangeConstraint))
            {
                // Read before the refused option is applied, so this is the value RestoreContext
                // puts back on cancel.
                IFeatureOption oldFeatureOption = m_driverState.GetFeatureCurrentOption(recentChangeConstraint.FeatureName);
                var oldOptionConstraint = new ConstraintInformation(recentChangeConstraint.FeatureName, oldFeatureOption.OptionName);

                var neededChanges = new List<ConstraintInformation>();

                foreach (IConstraintHandler constraintHandler in m_constraintChain)
                {
                    // Every handler may add to neededChanges, so one selection can require changes
                    // to several features.
                    constraintHandler.ResolveConstraint(recentChangeConstraint.FeatureName, recentChangeConstraint.OptionName, neededChanges);
                }

                // Keeps everything OnDialogClosed needs to either restore the old option or apply
                // the new one together with neededChanges.
                m_constraintRestoreContext = new ConstraintRestoreContext(oldOptionConstraint, recentChangeConstraint, selectedIndexEventArgs.Option, neededChanges);

                // Calculate the number of changes that can be overruled.
                int numberOfOverrulableChanges = 0;
                foreach (ConstraintInformation constraint in neededChanges)
                {
                    if (constraint.MessageType == ConstraintDialogCategory.OVERRULE)
                    {
                        numberOfOverrulableChanges++;
                    }
                }

                // All changes must be OVERRULE: with 3 changes of which 2 are OVERRULE the result
                // is NONE, and an empty list gives OVERRULE because 0 equals 0.
                ConstraintDialogCategory messageType = (numberOfOverrulableChanges == neededChanges.Count) ? ConstraintDialogCategory.OVERRULE : ConstraintDialogCategory.NONE;

                //If all modifications can be overruled then post the warning message else post the error message
                if (messageType == ConstraintDialogCategory.NONE)
                {
                    var warningTitle = ServiceLocator.GetService<ILocalizationService>().LocalizeString("STR_INVALID_COMBINATION");
                    // Both branches pass the same arguments except for the title, and
                    // OnDialogClosed receives the user's button.
                    ServiceLocator.GetService<IUiNavigation>().ShowConstraintModalDialog(warningTitle,
                                                                                        m_constraintStringBuilder.GetLocalizedMessage(neededChanges),
                                                                                        messageType == ConstraintDialogCategory.NONE, 
                                                                                        messageType, 
                                                                                        OnDialogClosed);
                }
                else
                {
                    var warningTitle = ServiceLocator.GetService<ILocalizationService>().LocalizeString("STR_WARNING_MESSAGE_TITLE");
                    ServiceLocator.GetService<IUiNavigation>().ShowConstraintModalDialog(warningTitle,
                                                                                         m_constraintStringBuilder.GetLocalizedMessage(neededChanges),
                                                                                         messageType == ConstraintDialogCategory.NONE, 
                                                                                         messageType, 
                                                                                         OnDialogClosed);
                }

                // Reporting false tells the driver state not to keep the new selection while the
                // dialog is open.
                result = false;
            }
            else if (!selectedIndexEventArgs.FeatureName.Equals("PageMediaSize") &&
                     !selectedIndexEventArgs.FeatureName.Equals("PageScaling"))
            {
                // Page size and scaling were already handled above, so this skips them and avoids
                // running the handlers twice.
                HandleFeatureOptionChange(selectedIndexEventArgs.FeatureName, selectedIndexEventArgs.Option);
            }

            selectedIndexEventArgs.Result = result;
        }

        /// <summary>
        /// Every close ends the pending context, whichever branch runs.
        /// </summary>
        private void OnDialogClosed(object sender, ButtonPressed buttonPressed)
        {
            if (buttonPressed == ButtonPressed.ButtonTypeCancel)
            {
                // Cancel puts the old option back through the UI dispatcher; the returned task is
                // not awaited.
                RestoreContext();
            }
            else if (m_constraintRestoreContext != null)
            {
                // Set the state of the driver to the setting the user has overruled the constraint to.
                HandleFeatureOptionChange(m_constraintRestoreContext.NewFeatureOptionName.FeatureName, new FeatureOption(m_constraintRestoreContext.NewFeatureOptionName.OptionName, PrintSchemaNamespace));

                // Handle all overruled constraints
                foreach (ConstraintInformation constraintChange in m_constraintRestoreContext.ConstraintNeededChanges)
                {
                    // Set the state of the driver to the setting needed to overrule the constraint.
                    m_driverState.SetOptionToFeature(constraintChange.FeatureName, constraintChange.OptionName);
                }

                // The page size and scaling features are set independently so handled separately.
                if (m_constraintRestoreContext.NewFeatureOptionName.FeatureName == "PageMediaSize")
                {
                    // Page size keeps the option object from the original event, cast to
                    // IPageSizeFeatureOption because it carries more than a name.
                    m_driverState.SetChange(m_constraintRestoreContext.NewFeatureOptionName.FeatureName, (IPageSizeFeatureOption)m_constraintRestoreContext.NewFeatureOption);
                }
                else if (m_constraintRestoreContext.NewFeatureOptionName.FeatureName == "PageScaling" && m_constraintRestoreContext.NewFeatureOptionName.OptionName != "None")
                {
                    // Scaling options other than None also keep their original option object.
                    m_driverState.SetChange(m_constraintRestoreContext.NewFeatureOptionName.FeatureName, m_constraintRestoreContext.NewFeatureOption);
                }
                else
                {
                    // Every other feature is set from just the option name and the print-schema
                    // namespace.
                    var newStateFeatureOption = new FeatureOption(m_constraintRestoreContext.NewFeatureOptionName.OptionName, PrintSchemaNamespace);
                    m_driverState.SetChange(m_constraintRestoreContext.NewFeatureOptionName.FeatureName, newStateFeatureOption);
                }
            }

            // Clearing the context makes IsDriverInInvalidConstraintState false again.
            m_constraintRestoreContext = null;
        }

        /// <summary>
        /// Collects what every handler now constrains and releases for this option, then applies
        /// both lists to the counts.
        /// </summary>
        private void HandleFeatureOptionChange(string featureName, IFeatureOption featureOption)
        {
            IList<ConstraintInformation> unconstrainList = new List<ConstraintInformation>();
            IList<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            foreach (IConstraintHandler constraintHandler in m_constraintChain)
            {
                constraintHandler.HandleFeatureOptionChange(featureName, featureOption, constraintList, unconstrainList);
            }

            // Constrain runs before unconstrain, so a pair in both lists with count 1 goes to 2
            // and back to 1 and its subscriber is not called at all.
            ConstrainFeatures(constraintList);

            UnconstrainFeatures(unconstrainList);
        }

        private void UnconstrainFeatures(IEnumerable<ConstraintInformation> constraintList)
        {
            foreach (ConstraintInformation featureOptionConstrainPair in constraintList)
            {
                // Example: a count of 2 drops to 1 and the subscriber hears nothing, because
                // another report still holds the pair.
                if (m_areOptionsConstrainedMap.ContainsKey(featureOptionConstrainPair) && m_areOptionsConstrainedMap[featureOptionConstrainPair] > 1)
                {
                    m_areOptionsConstrainedMap[featureOptionConstrainPair]--;
                }
                else if (m_areOptionsConstrainedMap.ContainsKey(featureOptionConstrainPair))
                {
                    // The last report is released, so the feature's subscriber gets false and the
                    // pair leaves the map.
                    m_subscribers[featureOptionConstrainPair.FeatureName](featureOptionConstrainPair.OptionName, false);
                    m_areOptionsConstrainedMap.Remove(featureOptionConstrainPair);
                }
                else
                {
                    // Releasing a pair that was never constrained is only logged.
                    ServiceLocator.GetService<ILogger>().WriteWarning(string.Format(CultureInfo.InvariantCulture, "Not unconstraining {0} feature", featureOptionConstrainPair.FeatureName));
                }
            }
        }

        private void ConstrainFeatures(IEnumerable<ConstraintInformation> constraintList)
        {
            foreach (ConstraintInformation featureOptionConstrainPair in constraintList)
            {
                // An already constrained pair only gains a count; its subscriber was notified the
                // first time.
                if (m_areOptionsConstrainedMap.ContainsKey(featureOptionConstrainPair))
                {
                    m_areOptionsConstrainedMap[featureOptionConstrainPair]++;
                }
                else if (m_subscribers.ContainsKey(featureOptionConstrainPair.FeatureName))
                {
                    // Pairs enter the map only when their feature has a subscriber, and the
                    // callback gets true.
                    m_subscribers[featureOptionConstrainPair.FeatureName](featureOptionConstrainPair.OptionName, true);
                    m_areOptionsConstrainedMap.Add(featureOptionConstrainPair, 1);
                }
                else
                {
                    // With no subscriber for the feature, nothing is counted, so a later
                    // unconstrain of the same pair only logs a warning.
                    ServiceLocator.GetService<ILogger>().WriteWarning(string.Format(CultureInfo.InvariantCulture, "Not constraining {0} feature", featureOptionConstrainPair.FeatureName));
                }
            }
        }
    }
}
