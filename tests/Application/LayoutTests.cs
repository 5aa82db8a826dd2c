/*
 * Checks that single changes on the quality and layout controls reach the saved ticket. Each test
 * moves one control from its sample value and reads that feature's option after PressOk. The last
 * test instead reads the current MatrixAndPrintSizeInformation option from preferences.State
 * through PrintSize to see whether the layout is autorotated.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// Print quality, margins and the page transforms.
    /// </summary>
    public class LayoutTests
    {
        [Fact]
        public void PrintQualitySlider()
        {
            using (var preferences = new SamplePreferences())
            {
                // The slider's last position on plain paper: best quality instead of normal.
                preferences.ViewModel.PrintQuality.SliderIndex = 2;
                // In the ticket the best-quality position is named High.
                Assert.Equal("High", SamplePreferences.Option(preferences.PressOk(), "PageOutputQuality"));
            }
        }

        [Fact]
        public void PrintQualityAdvancedFlag()
        {
            using (var preferences = new SamplePreferences())
            {
                // Custom options shown, economode on.
                var printQuality = preferences.ViewModel.PrintQuality;
                // The command switches the panel to custom options. Economode is set after it, and
                // the ticket then records Custom for the quality settings.
                printQuality.ChangePrintQualityDisplayedOptions.Execute(null);
                printQuality.Economode.IsChecked = true;
                var ticket = preferences.PressOk();
                Assert.Equal("Custom", SamplePreferences.Option(ticket, "JobPrintQualitySettings"));
                Assert.Equal("ON", SamplePreferences.Option(ticket, "JobEconomode"));
            }
        }

        [Fact]
        public void MarginsLayout()
        {
            using (var preferences = new SamplePreferences())
            {
                // Oversize instead of standard.
                preferences.ViewModel.MarginsLayout.PrintWithMarginsViewModel.SelectedIndex = 1;
                Assert.Equal("Oversize", SamplePreferences.Option(preferences.PressOk(), "JobMarginsLayout"));
            }
        }

        [Fact]
        public void UserMargin()
        {
            using (var preferences = new SamplePreferences())
            {
                // 3 mm instead of 5 mm.
                ((LayoutModeViewModel)preferences.ViewModel.MarginsLayout).UserMarginListIndex = 0;
                Assert.Equal("_3mm", SamplePreferences.Option(preferences.PressOk(), "JobUserMargin"));
            }
        }

        [Fact]
        public void Rotate()
        {
            using (var preferences = new SamplePreferences())
            {
                // A quarter turn instead of none.
                preferences.ViewModel.Rotate.SelectedIndex = 1;
                Assert.Equal("Rotate90", SamplePreferences.Option(preferences.PressOk(), "JobRotate"));
            }
        }

        [Fact]
        public void Mirror()
        {
            using (var preferences = new SamplePreferences())
            {
                // Mirror on.
                preferences.ViewModel.Mirror.SelectedIndex = 1;
                // Mirroring is a page-level feature, and index 1 writes MirrorImageWidth.
                Assert.Equal("MirrorImageWidth", SamplePreferences.Option(preferences.PressOk(), "PageMirrorImage"));
            }
        }

        [Fact]
        public void Autorotate()
        {
            using (var preferences = new SamplePreferences())
            {
                // Autorotate to the printer's width instead of off.
                preferences.ViewModel.AutorotateViewModel.SelectedIndex = 1;
                // Index 1 of the autorotate list is written as Printer.
                Assert.Equal("Printer", SamplePreferences.Option(preferences.PressOk(), "PageAutorotate"));
            }
        }

        [Fact]
        public void ExplicitRotationAfterAnAutorotatedLayoutIsNotAutorotated()
        {
            using (var preferences = new SamplePreferences())
            {
                // Autorotate turns the portrait A4 across the roll; a chosen quarter turn replaces it.
                preferences.ViewModel.AutorotateViewModel.SelectedIndex = 1;
                // Autorotation is read from the computed print size in the state, so it can be
                // checked before OK.
                Assert.True(PrintSize(preferences).IsAutorotated);
                preferences.ViewModel.Rotate.SelectedIndex = 1;
                // Rotate90 takes over: the layout no longer reports autorotation even though the
                // autorotate selection itself was left at index 1.
                Assert.False(PrintSize(preferences).IsAutorotated);
            }
        }

        private static IMatrixAndPrintSizeInformationOption PrintSize(SamplePreferences preferences)
        {
            // The cast throws InvalidCastException if the state holds an option of another type
            // for this feature.
            return (IMatrixAndPrintSizeInformationOption)preferences.State.GetFeatureCurrentOption("MatrixAndPrintSizeInformation");
        }
    }
}
