using System.IO;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel;
using PrinterExtensionLibrary;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// The output and job tabs' jobs: on/off features, copies, the output lists, storage and account id.
    /// </summary>
    public class OutputTests
    {
        private static T Feature<T>(SamplePreferences preferences, string property)
        {
            return (T)typeof(MainPreferencesViewModel).GetProperty(property).GetValue(preferences.ViewModel);
        }

        /// <summary>
        /// A plain on/off feature, turned off and turned on.
        /// </summary>
        [Theory]
        [InlineData("Collate", "DocumentCollate", false, "OFF")]
        [InlineData("PantoneEmulation", "PagePantoneEmulation", true, "ON")]
        public void OnOffFeature(string property, string feature, bool isChecked, string expected)
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: the opposite of isChecked.
                var onOff = Feature<IOnOffViewModel>(preferences, property);
                Assert.NotEqual(isChecked, onOff.IsChecked);
                onOff.IsChecked = isChecked;

                Assert.Equal(expected, SamplePreferences.Option(preferences.PressOk(), feature));
            }
        }

        [Fact]
        public void Copies()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: 1 copy.
                preferences.ViewModel.Copies.NumberOfCopies = 3;

                var copies = preferences.PressOk().Descendants().First(e => (string)e.Attribute("name") == "psk:JobCopiesAllDocuments");
                Assert.Equal("3", copies.Value);
            }
        }

        [Theory]
        [InlineData("OutputBin", "JobOutputBin", "Basket")]
        [InlineData("JobFolderStyle", "JobFolderStyle", "NotFolded")]
        [InlineData("JobMarginsPolicy", "JobAlignment", "Center")]
        [InlineData("Reverse", "JobPageOrder", "Reverse")]
        [InlineData("PageResolution", "PageResolution", "_300dpi")]
        [InlineData("GlossEnhancer", "JobGlossEnhancer", "FullPage")]
        [InlineData("UsingPassThroughViewModel", "JobUsingPassThrough", "_1")]
        public void OutputList(string property, string feature, string option)
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: the list's first option.
                ColorTests.Choose(Feature<IFeatureListViewModel>(preferences, property), option);

                Assert.Equal(option, SamplePreferences.Option(preferences.PressOk(), feature));
            }
        }

        [Fact]
        public void StorageWithPin()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: Delete, no PIN stored.
                var storage = preferences.ViewModel.Storage;
                storage.IsDeleteStorageSelected = false;
                storage.IsPrivateStorageSelected = true;
                storage.Pin = "1234";

                Assert.Equal("Pin", SamplePreferences.Option(preferences.PressOk(), "JobStorage"));
                Assert.Equal("1234", UserProperties(preferences.Folder).GetString("PinId"));
            }
        }

        /// <summary>
        /// The account id is kept in the user property; JobAccountId keeps its option.
        /// </summary>
        [Fact]
        public void AccountId()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: no account id stored. The binding sets the view model's own property.
                ((AccountIdViewModel)preferences.ViewModel.JobAccountId).AccountId = "ACC-7";

                Assert.Equal(SamplePreferences.SampleOption("JobAccountId"), SamplePreferences.Option(preferences.PressOk(), "JobAccountId"));
                Assert.Equal("ACC-7", UserProperties(preferences.Folder).GetString("AccountId"));
            }
        }

        /// <summary>
        /// A feature string that names one of the feature's options selects it.
        /// </summary>
        [Fact]
        public void FeatureStringNamingAnOptionSelectsIt()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: JobAccountId OFF.
                new FeatureStringHelper(preferences.PrintHelper, "JobAccountId").SetFeatureOptionToString("ON");

                Assert.Equal("ON", SamplePreferences.Option(preferences.PressOk(), "JobAccountId"));
            }
        }

        /// <summary>
        /// StorageHelper reads the ticket's option by name in the private namespace; the stored PIN
        /// is read back from the user property.
        /// </summary>
        [Theory]
        [InlineData("Public")]
        [InlineData("Personal")]
        [InlineData("Pin")]
        public void StorageReadsTheTicketsOption(string option)
        {
            using (var preferences = new SamplePreferences(folder =>
            {
                ColorTests.ReplaceInTicket(folder, "ns0000:Delete", "ns0000:" + option);
                UserProperties(folder).SetString("PinId", "1234");
            }))
            {
                var storage = preferences.ViewModel.Storage;

                Assert.Equal(new[] { option == "Public", false, option == "Personal", option == "Pin" },
                    new[] { storage.IsPublicStorageSelected, storage.IsDeleteStorageSelected, storage.IsPersonalStorageSelected, storage.IsPrivateStorageSelected });
                Assert.Equal("1234", storage.Pin);
            }
        }

        [Fact]
        public void PinIsKeptOnlyForAPrivateJob()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: Delete; Personal chosen with a PIN typed.
                var storage = preferences.ViewModel.Storage;
                storage.IsDeleteStorageSelected = false;
                storage.IsPersonalStorageSelected = true;
                storage.Pin = "1234";

                Assert.Equal("Personal", SamplePreferences.Option(preferences.PressOk(), "JobStorage"));
                Assert.Equal(string.Empty, preferences.PrintHelper.Pin);
            }
        }

        internal static PrinterPropertyBag UserProperties(string folder)
        {
            return new PrinterPropertyBag(Path.Combine(folder, "user-properties.xml"));
        }
    }
}
