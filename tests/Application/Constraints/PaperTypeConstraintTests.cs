/*
 * Tests the paper type constraint handlers, where a PageMediaType change clashes with print
 * quality, margins layout, the cutters, the folder bin, hold for attended mode or the gloss
 * enhancer. Most tests are theories over both dialog answers. After PressOk they expect the new
 * paper and the resolved second feature with OK, or the earlier values with Cancel. Some tests
 * first assert a VisualState to show the sample starting constrained, then pick a paper that lifts
 * it before building the conflict. The hold test differs: OK keeps the hold off, and the window's
 * IsHoldForAttendedConstrained flag reports the conflict instead.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using Xunit;

namespace Tests.Application
{
    public class PrintModeConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperWhoseSliderLacksTheModeAsksToChangeQuality(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Slider at Fast (Draft); coated paper has no Draft print mode.
                preferences.ViewModel.PrintQuality.SliderIndex = 0;
                // Cancel keeps AutoSelect paper and Draft, which is the second value in each
                // assert below.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "CoatedPaper", answer);

                // OK leaves Draft and the coated slider's default position gives Best (High).
                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "CoatedPaper", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "PageOutputQuality", "High", "Draft");
            }
        }
    }

    public class BorderlessPaperTypeManualConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperWithoutBorderlessAsksForStandardMargins(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Borderless on coated paper; plain paper can't print borderless.
                var layout = preferences.ViewModel.MarginsLayout;
                // The sample's paper constrains borderless from the start, and coated paper lifts
                // that so borderless can be turned on for the conflict.
                Assert.True(layout.PrintBorderlessViewModel.VisualState.IsConstrained);
                ColorTests.Choose(preferences.ViewModel.PaperTypes, "CoatedPaper");
                Assert.False(layout.PrintBorderlessViewModel.VisualState.IsConstrained);
                layout.IsPrintWithMarginsSelected = false;
                // OK sets the layout to Standard, while Cancel keeps coated paper with
                // BorderlessAutomatic.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "Plainpaper", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "Plainpaper", "CoatedPaper");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobMarginsLayout", "Standard", "BorderlessAutomatic");
            }
        }

        [Fact]
        public void StandardMarginsSetFromThePaperTabSaveAStandardMargin()
        {
            using (var preferences = new SamplePreferences())
            {
                // Borderless on coated paper with the margin list shown, as the layout tab shows
                // it; then plain paper on the paper tab, whose answer OK sets standard margins.
                var layout = (LayoutModeViewModel)preferences.ViewModel.MarginsLayout;
                ColorTests.Choose(preferences.ViewModel.PaperTypes, "CoatedPaper");
                // Index 1 is the 5 mm margin, matching the _5mm expected below; LayoutTests shows
                // index 0 saving _3mm.
                Assert.Equal(1, layout.UserMarginListIndex);
                layout.IsPrintWithMarginsSelected = false;
                // With the margin list shown, the test checks that standard margins set by the
                // paper dialog still save the 5 mm user margin the list held.
                layout.ChangeListCommand.Execute(null);
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "Plainpaper", ButtonPressed.ButtonTypeOk);

                var ticket = preferences.PressOk();
                Assert.Equal("Standard", SamplePreferences.Option(ticket, "JobMarginsLayout"));
                Assert.Equal("_5mm", SamplePreferences.Option(ticket, "JobUserMargin"));
            }
        }
    }

    public class CutterPaperTypeConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperTheCutterCantCutAsksToTurnItOff(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // The sample's horizontal cutter is on; matte film can't be cut.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "MatteFilm", answer);

                var ticket = preferences.PressOk();
                // Cancel keeps AutoSelect paper with the cutter ON, while OK commits matte film
                // with the cutter OFF.
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "MatteFilm", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobEnableAutoCutter", "OFF", "ON");
            }
        }
    }

    public class FoldableMediaConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperTheFolderCantFoldAsksForAnotherBin(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Right alignment and output to the folder; poster matte paper can't be folded.
                ColorTests.Choose(preferences.ViewModel.JobMarginsPolicy, "KeepRight");
                // Right alignment is set first because AlignmentConstraintHandlerTests shows the
                // folder bin clashing with the sample's left alignment, which would raise its own
                // dialog here.
                ColorTests.Choose(preferences.ViewModel.OutputBin, "Folder");
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "PosterMattePaper", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "PosterMattePaper", "AutoSelect");
                // OK keeps the poster paper and moves the bin from Folder to AutoSelect.
                ConstraintSteps.AssertCommitted(ticket, answer, "JobOutputBin", "AutoSelect", "Folder");
            }
        }
    }

    public class HoldForAttendedModeMediaConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperNeedingHoldOnTheStackerAsksTheDialog(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Output to the stacker with hold off; photo gloss paper needs the hold.
                ColorTests.Choose(preferences.ViewModel.OutputBin, "Stacker");
                // Photo gloss paper on the stacker with the hold off raises the dialog.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "PhotoGlossPaper", answer);

                // OK keeps the hold off and the paper, which the window then warns of.
                Assert.Equal(answer == ButtonPressed.ButtonTypeOk, preferences.ViewModel.IsHoldForAttendedConstrained);
                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "PhotoGlossPaper", "AutoSelect");
                // The hold reads OFF after either answer, so it is asserted directly rather than
                // through AssertCommitted.
                Assert.Equal("OFF", SamplePreferences.Option(ticket, "JobHoldForAttendedMode"));
            }
        }
    }

    public class VerticalCutterConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperTheVerticalCutterCantCutAsksToTurnItOff(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Vertical cutter on; blueprint paper can't be cut lengthwise.
                preferences.ViewModel.EnableVerticalCutter.IsChecked = true;
                // Blueprint paper with the vertical cutter on raises the dialog, and OK turns that
                // cutter off.
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "DigitalBlueprintPaper", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "DigitalBlueprintPaper", "AutoSelect");
                ConstraintSteps.AssertCommitted(ticket, answer, "JobEnableVerticalCutter", "OFF", "ON");
            }
        }
    }

    public class GlossEnhancerConstraintHandlerTests
    {
        [Theory]
        [InlineData(ButtonPressed.ButtonTypeOk)]
        [InlineData(ButtonPressed.ButtonTypeCancel)]
        public void PaperWithoutGlossAsksToTurnTheEnhancerOff(ButtonPressed answer)
        {
            using (var preferences = new SamplePreferences())
            {
                // Gloss enhancer on the whole page of proofing gloss paper; plain paper takes no gloss.
                var gloss = preferences.ViewModel.GlossEnhancer;
                // The sample's paper starts with the gloss enhancer constrained; proofing gloss
                // paper lifts it so FullPage can be chosen.
                Assert.True(gloss.VisualState.IsConstrained);
                ColorTests.Choose(preferences.ViewModel.PaperTypes, "ProofingGlossPaper");
                ColorTests.Choose(gloss, "FullPage");
                ConstraintSteps.ChooseConstrained(preferences, preferences.ViewModel.PaperTypes, "Plainpaper", answer);

                var ticket = preferences.PressOk();
                ConstraintSteps.AssertCommitted(ticket, answer, "PageMediaType", "Plainpaper", "ProofingGlossPaper");
                // The enhancer's off option is written Off here, not OFF as in the on/off
                // features.
                ConstraintSteps.AssertCommitted(ticket, answer, "JobGlossEnhancer", "Off", "FullPage");
            }
        }
    }
}
