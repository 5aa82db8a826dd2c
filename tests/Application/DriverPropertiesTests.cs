using System;
using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.UI.Desktop.Configuration;
using PrinterExtensionLibrary;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// DriverProperties over the sample printer's event with a driver property bag of one or two entries.
    /// </summary>
    public class DriverPropertiesTests
    {
        /// <summary>
        /// PS3 and PDF name their PDLs, anything else is PCL3; only Atlas is Atlas. Missing limits
        /// fall back to the defaults and a missing print mode entry reads as null.
        /// </summary>
        [Theory]
        [InlineData("PS3", "Atlas", Pdl.Postscript, Platform.Atlas)]
        [InlineData("PDF", "Other", Pdl.Pdf, Platform.Sirius)]
        [InlineData("PCL5", "Atlas", Pdl.Pcl3, Platform.Atlas)]
        public void ParsedWithFallbacks(string pdl, string platform, Pdl expectedPdl, Platform expectedPlatform)
        {
            TestSetup.MapServices();
            var bagFile = Path.Combine(Path.GetTempPath(), "driver-properties-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var eventArgs = SamplePrinter.Load(SamplePreferences.SampleFolder);
                eventArgs.DriverProperties = new PrinterPropertyBag(bagFile);
                eventArgs.DriverProperties.SetString("PDL", pdl);
                eventArgs.DriverProperties.SetString("Platform", platform);
                var properties = new DriverProperties(new PrintHelper(new DesktopContext(eventArgs)));

                Assert.Equal(expectedPdl, properties.DriverPdl);
                Assert.Equal(expectedPlatform, properties.Platform);
                Assert.Equal(600000, properties.MaxPrinterWidthInMicrons);
                Assert.Null(properties.GetPrintModeResolutionInformation("Plain", 1));
            }
            finally
            {
                File.Delete(bagFile);
            }
        }
    }
}
