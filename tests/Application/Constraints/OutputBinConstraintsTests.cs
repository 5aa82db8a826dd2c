/*
 * Checks the output bin's constraint handlers through the sample preferences window. Each test
 * sets features on the view model, picks an option that clashes with another setting, and checks
 * either the constrained visual state or what OK writes to the ticket. Theories run once for each
 * dialog answer, so one body covers both outcomes. AssertCommitted takes the value expected after
 * OK first and the value expected after Cancel second. Fixtures built with a folder callback edit
 * the sample ticket before the window loads, which is how a test starts from a state the sample
 * lacks.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using Xunit;

namespace Tests.Application
{
    public class StackerHoldForAttendedModeConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void LeavingTheStackerWithHoldOnAsksToTurnHoldOff(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                var viewModel = preferences.ViewModel;
                // The sample's output bin is AutoSelect: hold for attended mode needs the stacker.
                Assert.True(viewModel.HoldForAttendedMode.VisualState.IsConstrained);

                // Differs from the sample: Stacker, then hold ON, then Basket.
                ColorTests.Choose(viewModel.OutputBin, "Stacker");
                // Choosing the stacker lifts the constraint, so the hold checkbox can be turned on
                // in the next step.
                Assert.False(viewModel.HoldForAttendedMode.VisualState.IsConstrained);
                viewModel.HoldForAttendedMode.IsChecked = true;
                // Basket clashes with hold ON, so this choice goes through the dialog with the
                // given answer. OK takes the basket and turns the hold off, while Cancel keeps the
                // stacker with the hold on.
                ConstraintSteps.ChooseConstrained(preferences, viewModel.OutputBin, "Basket", answer);

                // PressOk returns the saved ticket, which both asserts below read.
                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "JobOutputBin", "Basket", "Stacker");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobHoldForAttendedMode", "OFF", "ON");
            }
        }
    }

    public class FolderStylesConstraintHandlerTests
    {
        [Fact]
        public void FolderStylesAreFreeOnlyWithTheFolderBin()
        {
            // Differs from the sample: alignment KeepRight, so the folder bin needs no dialog.
            using (var preferences = new SamplePreferences(folder => SamplePreferences.SetTicketOption(folder, "JobAlignment", "ns0000:KeepRight")))
            {
                var viewModel = preferences.ViewModel;
                // With the sample's AutoSelect bin the folder style starts constrained.
                Assert.True(viewModel.JobFolderStyle.VisualState.IsConstrained);

                ColorTests.Choose(viewModel.OutputBin, "Folder");
                Assert.False(viewModel.JobFolderStyle.VisualState.IsConstrained);
                // Leaving the folder bin puts the constraint back. The zero count shows that
                // neither bin change opened a dialog, because KeepRight was already set in the
                // ticket.
                ColorTests.Choose(viewModel.OutputBin, "Basket");
                Assert.True(viewModel.JobFolderStyle.VisualState.IsConstrained);
                Assert.Equal(0, preferences.User.DialogsShown);
            }
        }
    }

    public class AlignmentConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void TheFolderBinAsksToAlignRight(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                var viewModel = preferences.ViewModel;
                // The sample aligns left, which the folder bin cannot.
                ConstraintSteps.ChooseConstrained(preferences, viewModel.OutputBin, "Folder", answer);
                // A conflict the handler can resolve reports category NONE and offers Cancel,
                // unlike the OVERRULE warning in ConstraintChainManagerTests, which offers no
                // Cancel.
                Assert.Equal(ConstraintDialogCategory.NONE, preferences.User.LastCategory);
                Assert.True(preferences.User.LastCancelSupported);
                // Right alignment with the folder bin holds the other alignments.
                Assert.Equal(answer == ButtonPressed.ButtonTypeOk, ConstraintSteps.IsConstrained(viewModel.JobMarginsPolicy, "Center"));

                var ticket = preferences.PressOk();
                // AutoSelect is the sample's bin and KeepLeft its alignment, so Cancel leaves both
                // as loaded.
                ConstraintSteps.AssertCommitted(ticket, answer, "JobOutputBin", "Folder", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobAlignment", "KeepRight", "KeepLeft");
            }
        }
    }

    public class ConstraintChainManagerTests
    {
        [Fact]
        public void AChoiceNoHandlerResolvesIsAWarningTheUserOverrules()
        {
            // Differs from the sample: folder bin aligned right, which holds the left alignment.
            using (var preferences = new SamplePreferences(folder =>
            {
                SamplePreferences.SetTicketOption(folder, "JobOutputBin", "ns0000:Folder");
                SamplePreferences.SetTicketOption(folder, "JobAlignment", "ns0000:KeepRight");
            }))
            {
                // KeepLeft clashes with the folder bin set in the ticket, and the test answers OK
                // to the resulting warning.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.JobMarginsPolicy, "KeepLeft", ButtonPressed.ButtonTypeOk);
                Assert.Equal(ConstraintDialogCategory.OVERRULE, preferences.User.LastCategory);
                // With no Cancel on offer, OK is the only answer, and the ticket then keeps
                // KeepLeft alongside the folder bin.
                Assert.False(preferences.User.LastCancelSupported);
                Assert.Equal("KeepLeft", SamplePreferences.Option(preferences.PressOk(), "JobAlignment"));
            }
        }

        [Fact]
        public void APairStaysConstrainedUntilEveryHandlerReleasesIt()
        {
            // Differs from the sample: a paper type that cannot be folded, so the folder bin is
            // held by the paper type and by the left alignment.
            using (var preferences = new SamplePreferences(folder => SamplePreferences.SetTicketOption(folder, "PageMediaType", "ns0000:PosterMattePaper")))
            {
                var viewModel = preferences.ViewModel;
                // KeepRight removes the alignment's hold on the folder bin, yet Folder stays
                // constrained because the poster paper still holds it.
                ColorTests.Choose(viewModel.JobMarginsPolicy, "KeepRight");
                Assert.True(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Folder"));

                // Plain paper releases the last hold, and the zero count shows that neither change
                // opened a dialog.
                PaperTests.ChooseFromList(viewModel.PaperTypes.Mfu, "Plain paper");
                Assert.False(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Folder"));
                Assert.Equal(0, preferences.User.DialogsShown);
            }
        }
    }
}
