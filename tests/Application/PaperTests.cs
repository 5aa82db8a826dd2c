using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The paper tab's jobs: paper size, source, type and orientation.
    /// </summary>
    public class PaperTests
    {
        /// <summary>
        /// Picks an option of an expandable list as the combo box does: expand, select, contract.
        /// </summary>
        internal static void ChooseFromList(IMfuViewModelAdapter mfu, string displayName)
        {
            mfu.ExpandListCommand.Execute(null);
            mfu.MfuSelectedIndex = mfu.MfuList.ToList().FindIndex(option => option.DisplayName == displayName && !(option is CategoryHeaderOptionViewModel));
            mfu.ContractListCommand.Execute(null);
        }

        [Fact]
        public void PaperSizeFromTheList()
        {
            using (var preferences = new SamplePreferences())
            {
                // A2 instead of A4.
                ChooseFromList(preferences.ViewModel.PaperSizes.Mfu, "A2");
                Assert.Equal("ISOA2", SamplePreferences.Option(preferences.PressOk(), "PageMediaSize"));
            }
        }

        [Fact]
        public void PaperSizeFromTheMostUsedList()
        {
            using (var preferences = new SamplePreferences())
            {
                // A3, one of the default most-used sizes, instead of A4; it heads the list kept for next time.
                var mfu = preferences.ViewModel.PaperSizes.Mfu;
                mfu.MfuSelectedIndex = mfu.MfuList.ToList().FindIndex(option => option.DisplayName == "A3");
                Assert.Equal("ISOA3", SamplePreferences.Option(preferences.PressOk(), "PageMediaSize"));
                Assert.StartsWith("ISOA3\n", preferences.PrintHelper.GetUserProperty("MFUPaperSize"));
            }
        }

        [Fact]
        public void PaperSizeChosenInTheOpenListIsKeptOnOk()
        {
            using (var preferences = new SamplePreferences())
            {
                // A2 picked from the expanded list, then OK before the list is closed.
                var mfu = preferences.ViewModel.PaperSizes.Mfu;
                mfu.ExpandListCommand.Execute(null);
                mfu.MfuSelectedIndex = mfu.MfuList.ToList().FindIndex(option => option.DisplayName == "A2" && !(option is CategoryHeaderOptionViewModel));
                Assert.Equal("ISOA2", SamplePreferences.Option(preferences.PressOk(), "PageMediaSize"));
                Assert.StartsWith("ISOA2\n", preferences.PrintHelper.GetUserProperty("MFUPaperSize"));
            }
        }

        [Fact]
        public void CustomPaperSizeInASecondWindow()
        {
            // A custom size in one preferences window, then another in the next window of the same app.
            using (var first = new SamplePreferences())
            {
                first.ViewModel.CustomPageSizesViewModel.WidthCustom = 300;
                first.ViewModel.CustomPageSizesViewModel.HeightCustom = 400;
                first.ViewModel.PaperSizes.Mfu.CustomSizeListCommand.Execute(null);
                first.PressOk();
            }
            using (var second = new SamplePreferences())
            {
                second.ViewModel.CustomPageSizesViewModel.WidthCustom = 500;
                second.ViewModel.CustomPageSizesViewModel.HeightCustom = 700;
                second.ViewModel.PaperSizes.Mfu.CustomSizeListCommand.Execute(null);
                Assert.Equal("CustomMediaSize", SamplePreferences.Option(second.PressOk(), "PageMediaSize"));
            }
        }

        [Fact]
        public void CustomPaperSizeIsFoundAgainOnReopening()
        {
            using (var preferences = new SamplePreferences())
            {
                // A custom 300 x 400 size through the paper list's custom size command.
                var customSize = preferences.ViewModel.CustomPageSizesViewModel;
                customSize.WidthCustom = 300;
                customSize.HeightCustom = 400;
                preferences.ViewModel.PaperSizes.Mfu.CustomSizeListCommand.Execute(null);
                Assert.Equal("CustomMediaSize", SamplePreferences.Option(preferences.PressOk(), "PageMediaSize"));

                var paperSizes = new SamplePreferences(preferences.Folder).ViewModel.PaperSizes;
                Assert.Equal("300.00x400.00" + CustomPageSizeViewModel.CurrentUnitString(), paperSizes.OptionList[paperSizes.SelectedIndex].DisplayName);
            }
        }

        [Fact]
        public void PaperSource()
        {
            using (var preferences = new SamplePreferences())
            {
                // Roll 2 instead of automatic selection.
                preferences.ViewModel.PaperSources.SelectedIndex = 2;
                Assert.Equal("Roll2", SamplePreferences.Option(preferences.PressOk(), "JobInputBin"));
            }
        }

        [Fact]
        public void Orientation()
        {
            using (var preferences = new SamplePreferences())
            {
                // Landscape instead of portrait.
                ((IsSelectedOptionViewModel)preferences.ViewModel.Orientations.OrientationList[1]).IsSelected = true;
                Assert.Equal("Landscape", SamplePreferences.Option(preferences.PressOk(), "PageOrientation"));
            }
        }

        [Fact]
        public void PaperType()
        {
            using (var preferences = new SamplePreferences())
            {
                // Coated paper instead of the printer's setting.
                ChooseFromList(preferences.ViewModel.PaperTypes.Mfu, "Coated paper");
                Assert.Equal("CoatedPaper", SamplePreferences.Option(preferences.PressOk(), "PageMediaType"));
            }
        }
    }
}
