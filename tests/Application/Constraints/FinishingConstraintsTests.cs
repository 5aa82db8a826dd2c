/*
 * Checks constraint handlers on the finishing side. Each test opens the sample printer's
 * preferences, sometimes after editing the copied sample folder first. It then changes one
 * view-model choice and watches the IsConstrained state of a dependent control. Where a change
 * breaks a rule, the dialog answer set through ConstraintSteps decides which options PressOk
 * commits to the ticket.
 */
using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using Xunit;

namespace Tests.Application
{
    public class NumberOfCopiesConstraintHandlerTests
    {
        [Fact]
        public void CollateIsHeldForOneCopy()
        {
            using (var preferences = new SamplePreferences())
            {
                var viewModel = preferences.ViewModel;
                // The sample prints one copy.
                Assert.True(viewModel.Collate.VisualState.IsConstrained);

                // Two copies lift the hold on Collate. The assertion follows the setter directly,
                // with no RunPending between them.
                viewModel.Copies.NumberOfCopies = 2;
                Assert.False(viewModel.Collate.VisualState.IsConstrained);
            }
        }
    }

    public class CropLinesConstraintHandlerTests
    {
        [Fact]
        public void CropLinesHoldRemoveBlankAreas()
        {
            using (var preferences = new SamplePreferences())
            {
                var viewModel = preferences.ViewModel;
                Assert.False(viewModel.RemoveBlankAreas.VisualState.IsConstrained);

                // Differs from the sample: crop lines ON.
                viewModel.EnableCropLines.IsChecked = true;
                Assert.True(viewModel.RemoveBlankAreas.VisualState.IsConstrained);
                // Unchecking brings back the sample's state, which shows the hold follows crop
                // lines both ways instead of staying once set.
                viewModel.EnableCropLines.IsChecked = false;
                Assert.False(viewModel.RemoveBlankAreas.VisualState.IsConstrained);
            }
        }
    }

    public class RemoveBlankAreasConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void OnPdfNoRotationAsksToStopRemovingBlankAreas(ButtonPressed answer)
        {
            // Differs from the sample: a PDF driver, whose custom paper size is PSCustomMediaSize.
            using (var preferences = new SamplePreferences(folder =>
            {
                // Both edits reach the copied folder before the preferences open: the PDL driver
                // property, and every custom-size option name in the capabilities text.
                ConstraintSteps.SetDriverProperty(folder, "PDL", "PDF");
                var capabilities = Path.Combine(folder, "capabilities.xml");
                File.WriteAllText(capabilities, File.ReadAllText(capabilities).Replace("psk:CustomMediaSize", "psk:PSCustomMediaSize"));
            }))
            {
                var viewModel = preferences.ViewModel;
                // Rotated by 90 degrees, then blank areas removed, which holds crop lines.
                ColorTests.Choose(viewModel.Rotate, "Rotate90");
                viewModel.RemoveBlankAreas.IsChecked = true;
                Assert.True(viewModel.EnableCropLines.VisualState.IsConstrained);
                // Turning rotation back to None breaks the rule, so ChooseConstrained expects
                // exactly one dialog, answered with the theory's button.
                ConstraintSteps.ChooseConstrained(preferences, viewModel.Rotate, "None", answer);

                var ticket = preferences.PressOk();
                // OK changes both rotation and blank-area removal; Cancel keeps the earlier
                // Rotate90 and ON.
                ConstraintSteps.AssertCommitted(ticket, answer, "JobRotate", "None", "Rotate90");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobRemoveBlankAreas", "OFF", "ON");
            }
        }
    }

    public class UsingPassThroughConstraintHandlerTests
    {
        [Fact]
        public void PassThroughHoldsOrientationPaperSizeAndResolution()
        {
            using (var preferences = new SamplePreferences())
            {
                var viewModel = preferences.ViewModel;
                // Differs from the sample: pass-through on.
                ColorTests.Choose(viewModel.UsingPassThroughViewModel, "_1");
                // Choosing the pass-through option _1 holds all three lists at once.
                Assert.True(viewModel.Orientations.VisualState.IsConstrained);
                Assert.True(viewModel.PaperSizes.VisualState.IsConstrained);
                Assert.True(viewModel.PageResolution.VisualState.IsConstrained);

                // After switching back to _0, only PaperSizes is rechecked.
                ColorTests.Choose(viewModel.UsingPassThroughViewModel, "_0");
                Assert.False(viewModel.PaperSizes.VisualState.IsConstrained);
            }
        }
    }
}
