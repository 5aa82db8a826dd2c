using System.IO;
using System.Linq;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The steps the constraint tests share: picking a constrained option, reading the answer to
    /// the dialog back from the committed ticket, and editing the copied driver properties.
    /// </summary>
    internal static class ConstraintSteps
    {
        /// <summary>
        /// Picks an option the rules constrain: it is shown constrained and the choice asks the dialog once.
        /// </summary>
        public static void ChooseConstrained(SamplePreferences preferences, IFeatureListViewModel list, string optionName, ButtonPressed answer)
        {
            Assert.True(list.OptionList.Find(option => option.FeatureOption.OptionName == optionName).VisualState.IsConstrained);
            preferences.User.Answer = answer;
            ColorTests.Choose(list, optionName);
            preferences.RunPending();
            Assert.Equal(1, preferences.User.DialogsShown);
        }

        /// <summary>
        /// The feature's committed option is the one OK applies, or after Cancel the one kept.
        /// </summary>
        public static void AssertCommitted(XDocument ticket, ButtonPressed answer, string feature, string afterOk, string afterCancel)
        {
            Assert.Equal(answer == ButtonPressed.ButtonTypeOk ? afterOk : afterCancel, SamplePreferences.Option(ticket, feature));
        }

        public static bool IsConstrained(IFeatureListViewModel list, string optionName)
        {
            return list.OptionList.Find(option => option.FeatureOption.OptionName == optionName).VisualState.IsConstrained;
        }

        /// <summary>
        /// Sets a property of a folder's driver-properties.xml.
        /// </summary>
        public static void SetDriverProperty(string folder, string name, string value)
        {
            var file = Path.Combine(folder, "driver-properties.xml");
            var properties = XDocument.Load(file);
            properties.Root.Elements("Property").First(property => (string)property.Attribute("Name") == name).Value = value;
            properties.Save(file);
        }
    }
}
