/*
 * Checks that ApplicationSettingsService parses a config.properties file into named settings, and
 * that LogConfiguration and LocalizationService take their severity and culture from it. The
 * constructor maps the shared services before each test, since xUnit builds a new instance of the
 * class for every test.
 */
using System;
using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.File;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.UI.Desktop.FileHelper;
using Xunit;

namespace Tests.Services
{
    public class ApplicationSettingsServiceTests
    {
        public ApplicationSettingsServiceTests()
        {
            TestSetup.MapServices();
        }

        [Fact]
        public void ConfigFileFeedsLogSeverityAndLanguage()
        {
            var settings = new ApplicationSettingsService();
            settings.ConfigureFromFile(((IFileManager)new DesktopFileManager()).GetIFile(TestSetup.DataFolder, "config.properties"));

            // Quotes and spaces around the value go, and only the first '=' splits.
            Assert.Equal("eInfo", settings.GetSetting("Severity"));
            Assert.Equal("fr-FR", settings.GetSetting("Language"));
            Assert.Equal("bidi=response.xml", settings.GetSetting("Bidi"));
            // Comment lines starting with '#', ';' or ''' are skipped.
            Assert.Null(settings.GetSetting("#Severity"));
            Assert.Null(settings.GetSetting(";Language"));
            Assert.Null(settings.GetSetting("'Bidi"));

            Assert.Equal(LogCategory.Info, new LogConfiguration(settings).MaxSeverity);
            try
            {
                // The culture is reset in finally so the fr-FR set here cannot leak into the
                // strings of later tests.
                LocalizationService.Configure(settings);
                Assert.Equal("fr-FR", UIStrings.Culture.Name);
            }
            finally
            {
                UIStrings.Culture = null;
            }
        }

        /// <summary>
        /// Only the exact "eWarning"-style name is taken; lower case or a missing Severity leaves
        /// MaxSeverity at Error.
        /// </summary>
        [Theory]
        [InlineData("Severity=eWarning", LogCategory.Warning)]
        [InlineData("Severity=einfo", LogCategory.Error)]
        [InlineData("Language=en-US", LogCategory.Error)]
        public void SeverityNeedsTheExactName(string line, LogCategory expected)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var file = new DesktopFileManager().GetIFile(folder, "config.properties", true);
            file.Append(line + "\n");
            var settings = new ApplicationSettingsService();
            settings.ConfigureFromFile(file);
            // The folder is removed before asserting, so MaxSeverity below comes from what
            // ConfigureFromFile had already read.
            Directory.Delete(folder, true);

            Assert.Equal(expected, new LogConfiguration(settings).MaxSeverity);
        }

        [Fact]
        public void NullFileGoesThroughTheExceptionService()
        {
            // The null check fails at the call itself, before any line is read, and the exception
            // keeps the parameter's name.
            var ex = Assert.Throws<ArgumentNullException>(() => new ApplicationSettingsService().ConfigureFromFile(null));
            Assert.Equal("file", ex.ParamName);
        }
    }
}
