using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;

namespace Tests.Application
{
    /// <summary>
    /// What the constraint tests set as the UI and the printer folder would: a list choice by
    /// option name, and edits of the copied printer folder before it is loaded.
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
        /// Waits for the queue's bidi answer (raised on the thread pool) to reach the driver state,
        /// so that it does not arrive while a test drives the choices.
        /// </summary>
        public static void WaitForLoadedPaper(SamplePreferences preferences)
        {
            var watch = Stopwatch.StartNew();
            while (preferences.State.GetFeatureCurrentOption("CurrentLoadedPaper") == null && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(10);
            }
            Xunit.Assert.NotNull(preferences.State.GetFeatureCurrentOption("CurrentLoadedPaper"));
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

        /// <summary>
        /// Selects an option (a qualified name such as "ns0000:Stacker") in the copied ticket.xml.
        /// </summary>
        public static void SetTicketOption(string folder, string feature, string qualifiedOption)
        {
            var file = Path.Combine(folder, "ticket.xml");
            var ticket = XDocument.Load(file);
            XNamespace psf = ticket.Root.Name.Namespace;
            var featureElement = ticket.Root.Elements(psf + "Feature")
                .First(element => ((string)element.Attribute("name")).EndsWith(":" + feature, StringComparison.Ordinal));
            featureElement.Element(psf + "Option").SetAttributeValue("name", qualifiedOption);
            ticket.Save(file);
        }
    }
}
