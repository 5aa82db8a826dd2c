/*
 * Checks constraint handlers that depend on paper. Two of them read the printer's bidi answer,
 * which the queue posts only after the query returns, so they pump until that answer has reached
 * the preference state. Another holds paper sizes narrower than the vertical cutter's minimum
 * width. All setup edits go to the copied sample folder before the preferences open.
 */
using System.IO;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using Xunit;

namespace Tests.Application
{
    public class BidiPaperSourcePaperTypeMismatchConstraintHandlerTests
    {
        [Fact]
        public void NoReadySourceHoldsTheAutomaticInputBin()
        {
            // The sample's bidi answer reports every source not ready.
            using (var preferences = new SamplePreferences())
            {
                // Pump waits until the posted bidi answer has filled CurrentLoadedPaper, and the
                // source constraint is checked only after that.
                Assert.True(preferences.Pump(() => preferences.State.GetFeatureCurrentOption("CurrentLoadedPaper") != null));
                Assert.True(preferences.ViewModel.PaperSources.VisualState.IsConstrained);
            }
        }

        [Fact]
        public void APaperTypeOtherThanTheLoadedOneIsHeld()
        {
            // Differs from the sample: every source ready; roll 2 holds coated paper.
            using (var preferences = new SamplePreferences(folder =>
            {
                var bidi = Path.Combine(folder, "bidi.xml");
                File.WriteAllText(bidi, File.ReadAllText(bidi).Replace("<BIDI_BLOB>Bw==</BIDI_BLOB>", "<BIDI_BLOB>AA==</BIDI_BLOB>"));
            }))
            {
                Assert.True(preferences.Pump(() => preferences.State.GetFeatureCurrentOption("CurrentLoadedPaper") != null));
                var viewModel = preferences.ViewModel;
                ColorTests.Choose(viewModel.PaperSources, "Roll2");
                PaperTests.ChooseFromList(viewModel.PaperTypes.Mfu, "Plain paper");
                Assert.True(viewModel.PaperTypes.VisualState.IsConstrained);

                // Choosing the type the roll holds clears the hold.
                PaperTests.ChooseFromList(viewModel.PaperTypes.Mfu, "Coated paper");
                Assert.False(viewModel.PaperTypes.VisualState.IsConstrained);
            }
        }

        [Fact]
        public void APrinterFoundOnRefreshKeepsThePaperType()
        {
            // Differs from the sample: plain paper, and the printer does not answer at first.
            using (var preferences = new SamplePreferences(folder =>
            {
                SamplePreferences.SetTicketOption(folder, "PageMediaType", "ns0000:Plainpaper");
                // Without bidi.xml the queue answers each query with RequestNotSupported. The
                // queue looks for the file on every query, so moving the file back later lets the
                // next query succeed.
                File.Move(Path.Combine(folder, "bidi.xml"), Path.Combine(folder, "bidi.later"));
            }))
            {
                var bidi = preferences.ViewModel.BidiInformation;
                preferences.RunPending();
                Assert.False(bidi.IsBidiAvailable);

                // The printer answers when the user refreshes.
                File.Move(Path.Combine(preferences.Folder, "bidi.later"), Path.Combine(preferences.Folder, "bidi.xml"));
                // Refresh sends a new query that now finds bidi.xml. The test pumps until the
                // source list arrives, then checks that the ticket still carries plain paper.
                bidi.RefreshBidiCommand.Execute(null);
                Assert.True(preferences.Pump(() => bidi.PaperSourceList != null));
                Assert.Equal("Plainpaper", SamplePreferences.Option(preferences.PressOk(), "PageMediaType"));
            }
        }
    }

    public class VerticalCutterPageSizeConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void APaperBelowTheCutterWidthAsksToTurnTheCutterOff(ButtonPressed answer)
        {
            // Differs from the sample: the cutter needs 300 mm, so A4 is below it on both edges.
            using (var preferences = new SamplePreferences(folder => ConstraintSteps.SetDriverProperty(folder, "MinVCutterWidthInMicrons", "300000")))
            {
                var viewModel = preferences.ViewModel;
                // A2, then the vertical cutter ON, then back to A4 from the most-used list.
                PaperTests.ChooseFromList(viewModel.PaperSizes.Mfu, "A2");
                viewModel.EnableVerticalCutter.IsChecked = true;
                // A4 is 210000 by 297000 microns, both below 300000, so it is shown as held; A2,
                // at 420000 by 594000, is not.
                Assert.True(ConstraintSteps.IsConstrained(viewModel.PaperSizes, "ISOA4"));
                preferences.User.Answer = answer;
                var mostUsed = viewModel.PaperSizes.Mfu;
                // Selecting A4 by display name in the most-used list raises the dialog from the
                // setter itself, so DialogsShown is checked with no RunPending.
                mostUsed.MfuSelectedIndex = mostUsed.MfuList.ToList().FindIndex(option => option.DisplayName == "A4");

                Assert.Equal(1, preferences.User.DialogsShown);
                var ticket = preferences.PressOk();
                // OK applies A4 and turns the cutter OFF; Cancel keeps A2 and leaves the cutter
                // ON.
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaSize", "ISOA4", "ISOA2");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobEnableVerticalCutter", "OFF", "ON");
            }
        }
    }
}
