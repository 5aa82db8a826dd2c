/*
 * Covers the constraint handlers that tie paper source, rotation, autorotate, borderless printing
 * and the roll options (cutter, crop lines) to one another. Each test first adjusts the sample so
 * that one setting blocks the option under test. It then either checks the constrained state of
 * the other control or chooses through the dialog and reads the committed ticket.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using Xunit;

namespace Tests.Application
{
    public class ManualOutputRollOptionsConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void ManualFeedAsksToTurnTheCutterOff(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Rotated by 90 degrees, so only the sample's horizontal cutter holds manual feed back.
                ColorTests.Choose(preferences.ViewModel.Rotate, "Rotate90");
                // Manual feed with the cutter still ON raises the dialog. OK turns the cutter off,
                // while Cancel keeps the source at AutoSelect and the cutter on.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperSources, "Manual", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "JobInputBin", "Manual", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobEnableAutoCutter", "OFF", "ON");
            }
        }
    }

    public class ManualAutorotateConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void TrayWithoutRotationAsksForAnExplicitRotation(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Cutter off, so only the sample's rotation None holds the tray back.
                preferences.ViewModel.EnableAutoCutter.IsChecked = false;
                // With rotation None the tray clashes, and OK commits Rotate0 as the explicit
                // rotation.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperSources, "Tray", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "JobInputBin", "Tray", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobRotate", "Rotate0", "None");
            }
        }
    }

    public class AutorotateRotateConstraintHandlerTests
    {
        [Fact]
        public void ExplicitRotationConstrainsAutorotate()
        {
            using (var preferences = new SamplePreferences())
            {
                var autorotate = preferences.ViewModel.AutorotateViewModel;
                Assert.False(autorotate.VisualState.IsConstrained);
                // Rotate90 constrains autorotate and None releases it, so the constraint follows
                // the rotation in both directions.
                ColorTests.Choose(preferences.ViewModel.Rotate, "Rotate90");
                Assert.True(autorotate.VisualState.IsConstrained);
                ColorTests.Choose(preferences.ViewModel.Rotate, "None");
                Assert.False(autorotate.VisualState.IsConstrained);
            }
        }
    }

    public class BorderlessOutputRollOptionsConstraintHandlerTests
    {
        [Fact]
        public void BorderlessAndTheRollOptionsConstrainEachOther()
        {
            using (var preferences = new SamplePreferences())
            {
                // Coated paper, which can print borderless.
                var viewModel = preferences.ViewModel;
                ColorTests.Choose(viewModel.PaperTypes, "CoatedPaper");
                // Clearing print with margins selects borderless, which constrains both the cutter
                // and crop lines.
                viewModel.MarginsLayout.IsPrintWithMarginsSelected = false;
                Assert.True(viewModel.EnableAutoCutter.VisualState.IsConstrained);
                Assert.True(viewModel.EnableCropLines.VisualState.IsConstrained);

                // With margins back on, crop lines are free again. Turning the cutter off then
                // constrains the borderless choice, so the constraint is checked from the cutter's
                // side as well.
                viewModel.MarginsLayout.IsPrintWithMarginsSelected = true;
                Assert.False(viewModel.EnableCropLines.VisualState.IsConstrained);
                viewModel.EnableAutoCutter.IsChecked = false;
                Assert.True(viewModel.MarginsLayout.PrintBorderlessViewModel.VisualState.IsConstrained);
            }
        }
    }
}
