/*
 * IDriverState keeps a dictionary from feature name to that feature's current option, and lets
 * callers register, change, query and subscribe to features, set an option by name and register
 * per-feature callbacks. IStateNotifier is the raising side: it exposes SelectedOptionChanged and
 * is handed an IDriverState through RegisterState.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using System.Runtime.CompilerServices;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IDriverState
    {
        event EventHandler<SelectedIndexEventArgs> SubscribeToAnyChangeEventHandler;

        System.Collections.Generic.Dictionary<string, IFeatureOption> CurrentState { get; }

        void RegisterState(String featureName, IFeatureOption currentOption);
        void NotifyChange(object sender, SelectedIndexEventArgs selectedIndexEventArgs);
        void SetChange(String featureName, IFeatureOption featureOption);
        IFeatureOption GetFeatureCurrentOption(String featureName);
        void SubscribeToFeature(string featureName, EventHandler<SelectedIndexEventArgs> eventHandler);
        void SetOptionToFeature(string featureName, string optionName);
        /// <summary>
        /// The callback takes an option name, so the state can push a selection back to a feature
        /// by name rather than by index.
        /// </summary>
        void RegisterChangeOptionCallback(string featureName, Action<string> setOptionNameToCurrentSelectedIndex);
    }

    public interface IStateNotifier
    {
        event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;
        void RegisterState(IDriverState driverState);
        /// <summary>
        /// Takes no arguments, so the notifier must build the event data from its own current
        /// selection.
        /// </summary>
        void ManualRaiseSelectedOptionChange();
    }
}
