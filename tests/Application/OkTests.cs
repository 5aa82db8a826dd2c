/*
 * Round-trips the sample ticket. Each Feature element's name is split on the colon to drop its
 * prefix, and every feature must come back from OK with the sample's option.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests.Application
{
    public class OkTests
    {
        /// <summary>
        /// OK with nothing changed saves every feature back as the sample ticket has it.
        /// </summary>
        [Fact]
        public void OkWithoutChangesKeepsEveryFeature()
        {
            using (var preferences = new SamplePreferences())
            {
                var ticket = preferences.PressOk();
                XNamespace psf = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
                var features = XDocument.Load(Path.Combine(SamplePreferences.SampleFolder, "ticket.xml"))
                    .Descendants(psf + "Feature").Select(feature => ((string)feature.Attribute("name")).Split(':')[1]);
                // Assert.All checks every feature and reports all of those that differ, not just
                // the first.
                Assert.All(features, feature => Assert.Equal(SamplePreferences.SampleOption(feature), SamplePreferences.Option(ticket, feature)));
            }
        }
    }
}
