/*
 * Checks that LocalizationService turns feature and option names into upper-case resource IDs and
 * reads the matching strings from the generated resources. Unknown names come back as null, and
 * empty or null names throw ArgumentNullException. Each test builds its own class instance, so the
 * constructor maps the exception service and logger before any service call.
 */
using System;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using Xunit;

namespace Tests.Services
{
    public class LocalizationServiceTests
    {
        private readonly LocalizationService m_service = new LocalizationService();

        public LocalizationServiceTests()
        {
            TestSetup.MapServices();
        }

        [Fact]
        public void LocalizeStringReadsTheGeneratedResources()
        {
            // The resource holds a format pattern, and "Queue A" fills its placeholder to give
            // "Queue A Printing Preferences".
            string title = string.Format(CultureInfo.InvariantCulture, m_service.LocalizeString("STR_PREFERENCES_TITLE"), "Queue A");

            Assert.Equal("Queue A Printing Preferences", title);
        }

        /// <summary>
        /// The mixed-case row ("jobUserMargin", "autoSelect") still finds "Automatic", which shows
        /// the ID is upper-cased first. An unknown option returns null instead of throwing.
        /// </summary>
        [Theory]
        [InlineData("JobInputBin", "Roll1", "Roll 1")]
        [InlineData("jobUserMargin", "autoSelect", "Automatic")]
        [InlineData("JobInputBin", "NoSuchOption", null)]
        public void LocalizeOptionNameBuildsTheUpperCaseId(string feature, string option, string expected)
        {
            Assert.Equal(expected, m_service.LocalizeOptionName(feature, option));
        }

        /// <summary>
        /// Turkish upper-cases 'i' to a dotted capital, which no resource key holds.
        /// </summary>
        [Fact]
        public void NamesWithAnIUnderATurkishCulture()
        {
            CultureInfo previous = CultureInfo.CurrentCulture;
            // Under tr-TR, culture-sensitive upper-casing of "Roll1" or "PageMediaType" would give
            // a dotted capital I, so the expected strings pass only if the ID is built without the
            // current culture.
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                Assert.Equal("Roll 1", m_service.LocalizeOptionName("JobInputBin", "Roll1"));
                Assert.Equal("Paper type", m_service.LocalizeFeatureName("PageMediaType"));
            }
            finally
            {
                // Restoring the culture in finally keeps the Turkish setting from leaking into
                // later tests, even when an assertion fails.
                CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void GetOptionStrIdJoinsFeatureAndOption()
        {
            // For example, "JobUserMargin" and "AutoSelect" become STR_, then JOBUSERMARGIN, an
            // underscore, and AUTOSELECT.
            Assert.Equal("STR_JOBUSERMARGIN_AUTOSELECT", m_service.GetOptionStrId("JobUserMargin", "AutoSelect"));
        }

        [Theory]
        [InlineData("PageMediaType", "Paper type")]
        [InlineData("NoSuchFeature", null)]
        public void LocalizeFeatureNameReadsStrFeature(string feature, string expected)
        {
            Assert.Equal(expected, m_service.LocalizeFeatureName(feature));
        }

        [Fact]
        public void EmptyNamesGoThroughTheExceptionService()
        {
            // Empty strings and null both count as missing. ParamName names the first argument
            // that is checked.
            Assert.Equal("id", Assert.Throws<ArgumentNullException>(() => m_service.LocalizeString("")).ParamName);
            Assert.Equal("featureName", Assert.Throws<ArgumentNullException>(() => m_service.LocalizeFeatureName(null)).ParamName);
            Assert.Equal("featureName", Assert.Throws<ArgumentNullException>(() => m_service.GetOptionStrId("", "Tray")).ParamName);
            Assert.Equal("optionName", Assert.Throws<ArgumentNullException>(() => m_service.LocalizeOptionName("JobInputBin", "")).ParamName);
        }
    }
}
