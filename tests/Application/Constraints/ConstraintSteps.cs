using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;

namespace Tests.Application
{
    /// <summary>
    /// What the constraint tests do as the UI and the app would: open the preferences, choose in a
    /// list by option name, and edit the copied driver properties before they are loaded.
    /// </summary>
    internal static class ConstraintSteps
    {
        /// <summary>
        /// Selects the option as the combo box's SelectedIndex binding does.
        /// </summary>
        public static void Choose(IListViewModel list, string optionName)
        {
            list.SelectedIndex = list.OptionList.FindIndex(option => option.FeatureOption.OptionName == optionName);
        }

        public static bool IsConstrained(IListViewModel list, string optionName)
        {
            return list.OptionList.First(option => option.FeatureOption.OptionName == optionName).VisualState.IsConstrained;
        }

        /// <summary>
        /// Opens the preferences as 002's App does on the WPF dispatcher: what the constructor
        /// posts (the queue's bidi answer) runs on this thread once the constructor has returned,
        /// not on the thread pool while the constraint chain is still being built.
        /// </summary>
        public static SamplePreferences Open(Action<string> prepare = null)
        {
            var previous = SynchronizationContext.Current;
            var dispatcher = new PostedWork();
            SynchronizationContext.SetSynchronizationContext(dispatcher);
            try
            {
                var preferences = new SamplePreferences(prepare);
                dispatcher.Run();
                Xunit.Assert.NotNull(preferences.State.GetFeatureCurrentOption("CurrentLoadedPaper"));
                return preferences;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Sets a property of the copied driver-properties.xml.
        /// </summary>
        public static void SetDriverProperty(string folder, string name, string value)
        {
            var file = Path.Combine(folder, "driver-properties.xml");
            var properties = XDocument.Load(file);
            properties.Root.Elements("Property").First(property => (string)property.Attribute("Name") == name).Value = value;
            properties.Save(file);
        }

        private sealed class PostedWork : SynchronizationContext
        {
            private readonly Queue<KeyValuePair<SendOrPostCallback, object>> m_posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                m_posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public void Run()
            {
                while (m_posted.Count > 0)
                {
                    var work = m_posted.Dequeue();
                    work.Key(work.Value);
                }
            }
        }
    }
}
