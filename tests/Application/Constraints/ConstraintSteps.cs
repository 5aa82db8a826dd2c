using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The user's steps the constraint tests share: picking an option in a list as its combo box
    /// does, and reading the answer to the dialog back from the committed ticket.
    /// </summary>
    internal static class ConstraintSteps
    {
        /// <summary>
        /// Selects an option by its name, as the list's combo box sets SelectedIndex.
        /// </summary>
        public static void Choose(IListViewModel list, string optionName)
        {
            list.SelectedIndex = list.OptionList.FindIndex(option => option.FeatureOption.OptionName == optionName);
        }

        /// <summary>
        /// Picks an option the rules constrain: it is shown constrained and the choice asks the dialog once.
        /// </summary>
        public static void ChooseConstrained(SamplePreferences preferences, IListViewModel list, string optionName, ButtonPressed answer)
        {
            Assert.True(list.OptionList.Find(option => option.FeatureOption.OptionName == optionName).VisualState.IsConstrained);
            preferences.User.Answer = answer;
            Choose(list, optionName);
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
