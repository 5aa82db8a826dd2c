using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The steps the constraint tests share: picking a constrained option, and reading the answer
    /// to the dialog back from the committed ticket.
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
            Assert.Equal(1, preferences.User.DialogsShown);
        }

        /// <summary>
        /// The feature's committed option is the one OK applies, or after Cancel the one kept.
        /// </summary>
        public static void AssertCommitted(XDocument ticket, ButtonPressed answer, string feature, string afterOk, string afterCancel)
        {
            Assert.Equal(answer == ButtonPressed.ButtonTypeOk ? afterOk : afterCancel, SamplePreferences.Option(ticket, feature));
        }
    }
}
