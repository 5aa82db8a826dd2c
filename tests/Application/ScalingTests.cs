/*
 * Drives the scaling radio group of a SamplePreferences window, presses OK and reads the
 * PageScaling option back from ticket.xml. Two cases then open a second SamplePreferences on the
 * same folder, so the value can only come back through the written ticket and not through the
 * first view model. The outer using deletes that folder once both windows are done with it.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// Scaling: none, a percentage, or fit to a paper size; what is written is read back on reopening.
    /// </summary>
    public class ScalingTests
    {
        [Fact]
        public void NoScaling()
        {
            // The ticket is edited before the window loads it, so the window opens with percentage
            // scaling and choosing None is a real change.
            using (var preferences = new SamplePreferences(folder => SamplePreferences.SetTicketOption(folder, "PageScaling", "psk:CustomSquare")))
            {
                // None instead of the percentage the ticket starts with; the radio group unchecks the other.
                var scaling = (ScalingViewModel)preferences.ViewModel.Scaling;
                scaling.IsNoneScalingSelected = true;
                scaling.IsScalingPercentageSelected = false;
                Assert.Equal("None", SamplePreferences.Option(preferences.PressOk(), "PageScaling"));
            }
        }

        [Fact]
        public void PercentageIsReadBackOnReopening()
        {
            using (var preferences = new SamplePreferences())
            {
                // 50 % instead of none.
                var scaling = (ScalingViewModel)preferences.ViewModel.Scaling;
                scaling.IsScalingPercentageSelected = true;
                scaling.IsNoneScalingSelected = false;
                // Scale is a string, as a text box gives it, and the reopened window must hand
                // back the same "50".
                scaling.ScalingPercentageViewModel.Scale = "50";
                Assert.Equal("CustomSquare", SamplePreferences.Option(preferences.PressOk(), "PageScaling"));

                Assert.Equal("50", new SamplePreferences(preferences.Folder).ViewModel.Scaling.ScalingPercentageViewModel.Scale);
            }
        }

        [Fact]
        public void FitToPaperIsReadBackOnReopening()
        {
            using (var preferences = new SamplePreferences())
            {
                // Fit to A3 instead of none.
                var scaling = (ScalingViewModel)preferences.ViewModel.Scaling;
                scaling.IsFitToScalingSelected = true;
                scaling.IsNoneScalingSelected = false;
                PaperTests.ChooseFromList(scaling.FitToViewModel.Mfu, "A3");
                Assert.Equal("FitToPaper", SamplePreferences.Option(preferences.PressOk(), "PageScaling"));

                // The fitted paper size is read back as the selected option of the reopened
                // window's list, not from the ticket text.
                var fitTo = new SamplePreferences(preferences.Folder).ViewModel.Scaling.FitToViewModel;
                Assert.Equal("A3", fitTo.OptionList[fitTo.SelectedIndex].DisplayName);
            }
        }
    }
}
