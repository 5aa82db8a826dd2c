using Xunit;

namespace Tests.Application
{
    public class JobsSmokeTests
    {
        [Fact]
        public void OkCommitsTheTicket()
        {
            using (var preferences = new SamplePreferences())
            {
                var ticket = preferences.PressOk();
                System.IO.File.WriteAllText("/tmp/committed.xml", ticket.ToString());
                Assert.Equal(SamplePreferences.SampleOption("PageMediaSize"), SamplePreferences.Option(ticket, "PageMediaSize"));
            }
        }
    }
}
