/*
 * Holds the currently selected option of each feature and routes selection changes. A change
 * reported to NotifyChange is first offered to the subscribers of
 * SubscribeToAnyChangeEventHandler. If the Result they leave is true, SetChange notifies that
 * feature's own observers and then stores the new option. Features can also register a callback,
 * which lets SetOptionToFeature push an option name back into them.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using System.Collections.Generic;
using System;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
     public class DriverState : IDriverState
    {
        /// <summary>
        /// Maps each feature name to its current option. The default string comparer is used, so
        /// keys are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, IFeatureOption> m_currentState = new Dictionary<string, IFeatureOption>();

        /// <summary>
        /// Per-feature multicast handlers, built up by SubscribeToFeature and invoked by SetChange.
        /// </summary>
        private readonly Dictionary<string, EventHandler<SelectedIndexEventArgs>> m_eventObservers = new Dictionary<string, EventHandler<SelectedIndexEventArgs>>();

        private readonly Dictionary<string, Action<string>> m_setOptionDictionary = new Dictionary<string, Action<string>>();

        public event EventHandler<SelectedIndexEventArgs> SubscribeToAnyChangeEventHandler;

        public Dictionary<string, IFeatureOption> CurrentState
        {
            get { return m_currentState; }
        }

        public void RegisterState(string featureName, IFeatureOption currentOption)
        {
            // Add throws ArgumentException for a feature that is already registered. Later updates
            // go through SetChange, which uses the indexer.
            m_currentState.Add(featureName, currentOption);
        }

        public void NotifyChange(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            if (selectedIndexEventArgs != null)
            {
                var eventArgs = new SelectedIndexEventArgs(selectedIndexEventArgs.FeatureName, selectedIndexEventArgs.Option);
                // The event is raised without a null check, so a subscriber must be attached
                // before NotifyChange gets non-null arguments. Subscribers get a new args object,
                // and only its Result decides whether the change is applied.
                SubscribeToAnyChangeEventHandler(this, eventArgs);
                if (eventArgs.Result)
                {
                    SetChange(selectedIndexEventArgs.FeatureName, selectedIndexEventArgs.Option);
                }
            }
        }

        public void SetChange(string featureName, IFeatureOption featureOption)
        {
            EventHandler<SelectedIndexEventArgs> eventHandler;
            if (m_eventObservers.TryGetValue(featureName, out eventHandler))
            {
                // Observers run before the store on the next line, so during their callback
                // GetFeatureCurrentOption still returns the previous option. The indexer then adds
                // the feature even if it was never registered.
                eventHandler(this, new SelectedIndexEventArgs(featureName, featureOption));
            }
            m_currentState[featureName] = featureOption;
        }

        public IFeatureOption GetFeatureCurrentOption(string featureName)
        {
            if (!m_currentState.ContainsKey(featureName))
            {
                return null;
            }
            return m_currentState[featureName];
        }

        public void SubscribeToFeature(string featureName, EventHandler<SelectedIndexEventArgs> eventHandler)
        {
            if (!m_eventObservers.ContainsKey(featureName))
            {
                m_eventObservers[featureName] = eventHandler;
            }
            else
            {
                // += combines the handlers into a multicast delegate, so a handler subscribed
                // twice is called twice.
                m_eventObservers[featureName] += eventHandler;
            }
        }

        public void SetOptionToFeature(string featureName, string optionName)
        {
            if (m_setOptionDictionary.ContainsKey(featureName))
            {
                // A feature with no registered callback is ignored silently.
                m_setOptionDictionary[featureName](optionName);
            }
        }

        public void RegisterChangeOptionCallback(string featureName, Action<string> setOptionNameToCurrentSelectedIndex)
        {
            // A later registration for the same feature replaces the earlier callback.
            m_setOptionDictionary[featureName] = setOptionNameToCurrentSelectedIndex;
        }
    }
}
