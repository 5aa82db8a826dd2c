using System;
using System.Linq;
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using IXVEVO.BRIBERIX.V4.Common.Services.File;
using IXVEVO.BRIBERIX.V4.UI.Desktop.FileHelper;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// BidiService answers from a recorded response, set up as App.xaml.cs does for the Bidi setting.
    /// </summary>
    public class BidiServiceTests
    {
        public BidiServiceTests()
        {
            TestSetup.MapServices();
        }

        private static BidiService Service(string responseFile)
        {
            return new BidiService(((IFileManager)new DesktopFileManager()).GetIFile(TestSetup.DataFolder, responseFile));
        }

        [Fact]
        public async Task PaperSources()
        {
            PaperSourceCollection sources = await Service("bidi-response.xml").GetPaperSourceInfoAsync(null);

            // Source 4 has type 0 and is skipped; NotReady 0x05 sets bits for sources 1 and 3.
            Assert.Equal(new[] { SourceTypes.Roll, SourceTypes.Tray, SourceTypes.Manual }, sources.Select(s => s.SourceType));
            Assert.Equal(new[] { 1, 2, 3 }, sources.Select(s => s.Position));
            Assert.Equal(new[] { true, false, true }, sources.Select(s => s.NotReady));
            // Only MediaProtected 2 counts as protected.
            Assert.Equal(new[] { true, false, false }, sources.Select(s => s.MediaProtected));
            // Decipoints become microns: 17280 = 24 in, 8640 = 12 in, 12960 = 18 in.
            Assert.Equal(new int?[] { 609600, 304800, null }, sources.Select(s => s.Width));
            Assert.Equal(new int?[] { null, 457200, null }, sources.Select(s => s.Height));
            // An Id that is not a number reads as null.
            Assert.Equal(new int?[] { 1000, 1010, null }, sources.Select(s => s.Id));
            Assert.Equal("Roll 1", sources[0].Name);
        }

        [Fact]
        public async Task InkSystemCartridgesAndPrintHeads()
        {
            InkSystem ink = await Service("bidi-response.xml").GetInkSystemInfoAsync(null);

            Assert.Equal(2, ink.NumberPrintHeads);
            PrintHeadInfo[] heads = ink.PrintHeadsList.ToArray();
            // Colour mask 0x0A holds magenta and black; 0x10000 is violet.
            Assert.Equal(new[] { "M", "K" }, heads[0].ColorList.Select(c => c.Code));
            Assert.Equal(new[] { "V" }, heads[1].ColorList.Select(c => c.Code));
            Assert.Equal("PH-01", heads[0].PartNumber);
            Assert.Equal("PH-SN-1", heads[0].SerialNumber);
            Assert.Equal(new[] { 0x12, 0 }, heads.Select(h => h.UserStatus));

            // Cartridge 3 has no level and is left out.
            CartridgeInfo[] cartridges = ink.CartridgesList.ToArray();
            Assert.Equal(new[] { "80", "45" }, cartridges.Select(c => c.Level));
            Assert.Equal(new[] { "cyan", "yellow" }, cartridges.Select(c => c.Color.Name));
            Assert.Equal(new[] { 0x12, 0 }, cartridges.Select(c => c.UserStatus));
        }

        [Fact]
        public async Task DeviceInfo()
        {
            DeviceInfo device = await Service("bidi-response.xml").GetDeviceInfoAsync(null);

            Assert.Equal("Sample Printer 1", device.ProductName);
            Assert.Equal("Sample Vendor", device.VendorName);
            Assert.Equal("SP-1", device.ProductNumber);
            Assert.Equal("SN0001", device.SerialNumber);
            Assert.Equal("1.0.0", device.FirmwareVersion);
            Assert.Equal("printer-01", device.HostName);
            Assert.Equal(new Uri("http://127.0.0.1/"), device.PresentationUrl);
            Assert.Equal("24", device.MachineWidth);
        }

        [Fact]
        public async Task DeviceInfoWithARelativePresentationUrl()
        {
            DeviceInfo device = await Service("bidi-relative-url.xml").GetDeviceInfoAsync(null);

            // The URL is left out; the other fields are still read.
            Assert.Null(device.PresentationUrl);
            Assert.Equal("SN0003", device.SerialNumber);
        }

        [Theory]
        [InlineData("bidi-response.xml", "Sample Printer 1", 3, 2)]
        // Without a product name the serial number names the printer; without NotReady no
        // paper source is read.
        [InlineData("bidi-no-product-name.xml", "SN0002", 0, 0)]
        public async Task PrinterInfo(string responseFile, string name, int paperSources, int printHeads)
        {
            PrinterInfo info = await Service(responseFile).GetPrinterInfoAsync(null);

            Assert.Equal(name, info.PrinterName);
            Assert.Equal(paperSources, info.PaperSources.Count);
            Assert.Equal(printHeads, info.InkSystem.PrintHeadsList.Count());
            Assert.NotNull(info.DeviceInfo.PresentationUrl);
        }
    }
}
