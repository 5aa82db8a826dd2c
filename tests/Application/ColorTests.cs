using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The colour tab's jobs: output colour, printer emulation and colour management.
    /// </summary>
    public class ColorTests
    {
        internal static void Choose(IFeatureListViewModel list, string option)
        {
            list.SelectedIndex = list.OptionList.FindIndex(o => o.FeatureOption.OptionName == option);
        }

        [Fact]
        public void OutputColor()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: Color.
                Choose(preferences.ViewModel.OutputColor, "Grayscale");

                Assert.Equal("Grayscale", SamplePreferences.Option(preferences.PressOk(), "PageOutputColor"));
            }
        }

        [Fact]
        public void PrinterEmulation()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: Off.
                Choose(preferences.ViewModel.PrinterEmulation, "Offset");

                Assert.Equal("Offset", SamplePreferences.Option(preferences.PressOk(), "JobPrinterEmulation"));
            }
        }

        /// <summary>
        /// The ticket's PageColorManagement option is read as printer-managed ("Driver") or
        /// application-managed ("None"); the other choice is written back with the RGB and CMYK choices.
        /// </summary>
        [Theory]
        [InlineData("Driver", "None")]
        [InlineData("None", "Driver")]
        public void ColorManagement(string ticketOption, string chosenOption)
        {
            using (var preferences = new SamplePreferences(folder => ReplaceInTicket(folder, "psk:Driver", "psk:" + ticketOption)))
            {
                // Sample: sRGB and CoatedOffset.
                var colorManagement = preferences.ViewModel.ColorManagement;
                Assert.Equal(ticketOption == "Driver", colorManagement.IsPrinterManagedColors);
                colorManagement.IsPrinterManagedColors = chosenOption == "Driver";
                Choose(colorManagement.RgbColorManagement, "WideGamutRGB");
                Choose(colorManagement.CmykColorManagement, "UncoatedOffset");

                var ticket = preferences.PressOk();

                Assert.Equal(chosenOption, SamplePreferences.Option(ticket, "PageColorManagement"));
                Assert.Equal("WideGamutRGB", SamplePreferences.Option(ticket, "PageRGBColorManagement"));
                Assert.Equal("UncoatedOffset", SamplePreferences.Option(ticket, "PageCMYKColorManagement"));
            }
        }

        /// <summary>
        /// The printer-managed choice's text, read before the RGB list as the colour tab binds them.
        /// </summary>
        [Fact]
        public void PrinterManagedColorsText()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: sRGB and WideGamutRGB.
                Assert.Equal(UIStrings.STR_PAGECOLORMANAGEMENTSRGB_DRIVER_ACCESSIBLE, preferences.ViewModel.ColorManagement.StringToShow);
            }
        }

        internal static void ReplaceInTicket(string folder, string oldText, string newText)
        {
            var path = Path.Combine(folder, "ticket.xml");
            File.WriteAllText(path, File.ReadAllText(path).Replace(oldText, newText));
        }
    }
}
