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
            using (var preferences = ConstraintSteps.Open())
            {
                var viewModel = preferences.ViewModel;
                // The sample's output bin is AutoSelect: hold for attended mode needs the stacker.
                Assert.True(viewModel.HoldForAttendedMode.VisualState.IsConstrained);

                // Differs from the sample: Stacker, then hold ON, then Basket.
                ConstraintSteps.Choose(viewModel.OutputBin, "Stacker");
                Assert.False(viewModel.HoldForAttendedMode.VisualState.IsConstrained);
                viewModel.HoldForAttendedMode.IsChecked = true;
                Assert.True(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Basket"));
                preferences.User.Answer = answer;
                ConstraintSteps.Choose(viewModel.OutputBin, "Basket");

                Assert.Equal(1, preferences.User.DialogsShown);
                var ticket = preferences.PressOk();
                bool ok = answer == ButtonPressed.ButtonTypeOk;
                Assert.Equal(ok ? "Basket" : "Stacker", SamplePreferences.Option(ticket, "JobOutputBin"));
                Assert.Equal(ok ? "OFF" : "ON", SamplePreferences.Option(ticket, "JobHoldForAttendedMode"));
            }
        }
    }

    public class FolderStylesConstraintHandlerTests
    {
        [Fact]
        public void FolderStylesAreFreeOnlyWithTheFolderBin()
        {
            // Differs from the sample: alignment KeepRight, so the folder bin needs no dialog.
            using (var preferences = ConstraintSteps.Open(folder => SamplePreferences.SetTicketOption(folder, "JobAlignment", "ns0000:KeepRight")))
            {
                var viewModel = preferences.ViewModel;
                Assert.True(viewModel.JobFolderStyle.VisualState.IsConstrained);

                ConstraintSteps.Choose(viewModel.OutputBin, "Folder");
                Assert.False(viewModel.JobFolderStyle.VisualState.IsConstrained);
                ConstraintSteps.Choose(viewModel.OutputBin, "Basket");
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
            using (var preferences = ConstraintSteps.Open())
            {
                var viewModel = preferences.ViewModel;
                // The sample aligns left, which the folder bin cannot.
                Assert.True(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Folder"));
                preferences.User.Answer = answer;
                ConstraintSteps.Choose(viewModel.OutputBin, "Folder");

                Assert.Equal(ConstraintDialogCategory.NONE, preferences.User.LastCategory);
                Assert.True(preferences.User.LastCancelSupported);
                bool ok = answer == ButtonPressed.ButtonTypeOk;
                // Right alignment with the folder bin holds the other alignments.
                Assert.Equal(ok, ConstraintSteps.IsConstrained(viewModel.JobMarginsPolicy, "Center"));
                var ticket = preferences.PressOk();
                Assert.Equal(ok ? "Folder" : "AutoSelect", SamplePreferences.Option(ticket, "JobOutputBin"));
                Assert.Equal(ok ? "KeepRight" : "KeepLeft", SamplePreferences.Option(ticket, "JobAlignment"));
            }
        }
    }

    public class ConstraintChainManagerTests
    {
        [Fact]
        public void AChoiceNoHandlerResolvesIsAWarningTheUserOverrules()
        {
            // Differs from the sample: folder bin aligned right, which holds the left alignment.
            using (var preferences = ConstraintSteps.Open(folder =>
            {
                SamplePreferences.SetTicketOption(folder, "JobOutputBin", "ns0000:Folder");
                SamplePreferences.SetTicketOption(folder, "JobAlignment", "ns0000:KeepRight");
            }))
            {
                ConstraintSteps.Choose(preferences.ViewModel.JobMarginsPolicy, "KeepLeft");

                Assert.Equal(ConstraintDialogCategory.OVERRULE, preferences.User.LastCategory);
                Assert.False(preferences.User.LastCancelSupported);
                Assert.Equal("KeepLeft", SamplePreferences.Option(preferences.PressOk(), "JobAlignment"));
            }
        }

        [Fact]
        public void APairStaysConstrainedUntilEveryHandlerReleasesIt()
        {
            // Differs from the sample: a paper type that cannot be folded, so the folder bin is
            // held by the paper type and by the left alignment.
            using (var preferences = ConstraintSteps.Open(folder => SamplePreferences.SetTicketOption(folder, "PageMediaType", "ns0000:PosterMattePaper")))
            {
                var viewModel = preferences.ViewModel;
                ConstraintSteps.Choose(viewModel.JobMarginsPolicy, "KeepRight");
                Assert.True(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Folder"));

                PaperTests.ChooseFromList(viewModel.PaperTypes.Mfu, "Plain Paper");
                Assert.False(ConstraintSteps.IsConstrained(viewModel.OutputBin, "Folder"));
                Assert.Equal(0, preferences.User.DialogsShown);
            }
        }
    }
}
