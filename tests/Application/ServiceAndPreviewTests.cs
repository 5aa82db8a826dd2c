/*
 * Runs whole SamplePreferences windows over the copied sample printer and checks what reaches the
 * user: Cancel leaving ticket.xml untouched, the title, the loaded paper reported over bidi, and
 * the preview and resolution texts derived from the current settings. Bidi answers are posted to
 * the window's thread, so those tests call Pump, which runs posted work until a condition holds
 * and returns false after five seconds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using Xunit;

namespace Tests.Application
{
    /// <summary>
    /// Cancel, the window title, the printer's loaded paper over bidi and the preview's texts.
    /// </summary>
    public class ServiceAndPreviewTests
    {
        [Fact]
        public void CancelKeepsTheTicket()
        {
            using (var preferences = new SamplePreferences())
            {
                // The text is read before any change, so the comparison below is exact to the
                // byte, formatting included.
                var ticket = File.ReadAllText(Path.Combine(preferences.Folder, "ticket.xml"));
                // Sample: Color; the choice is dropped.
                ColorTests.Choose(preferences.ViewModel.OutputColor, "Grayscale");

                preferences.ViewModel.CancelCommand.Execute(null);

                // Closing and cancel.txt show the request ended as cancelled, while the unchanged
                // text shows Grayscale never reached the ticket.
                Assert.True(preferences.Closed);
                Assert.True(File.Exists(Path.Combine(preferences.Folder, "cancel.txt")));
                Assert.Equal(ticket, File.ReadAllText(Path.Combine(preferences.Folder, "ticket.xml")));
            }
        }

        [Fact]
        public void WindowTitleNamesTheQueue()
        {
            using (var preferences = new SamplePreferences())
            {
                Assert.Equal("Sample Printer Printing Preferences", preferences.ViewModel.PrintingPreferencesWindowTitle);
            }
        }

        /// <summary>
        /// The queue answers after SendBidiQuery has returned. In this copy every source is ready
        /// (NotReady 0) and the first roll's media is protected (MediaProtected 2).
        /// </summary>
        [Fact]
        public void LoadedPaperFromThePrinter()
        {
            using (var preferences = new SamplePreferences(folder => ReplaceInBidi(folder)))
            {
                var bidi = preferences.ViewModel.BidiInformation;
                var roll1 = (IVisualProtectedState)preferences.ViewModel.PaperSources.OptionList
                    .First(o => o.FeatureOption.OptionName == "Roll1").VisualState;
                // Pumping waits for both, since the source list existing says nothing of whether
                // Roll1's visual state has been updated yet; a false result means five seconds
                // passed first.
                Assert.True(preferences.Pump(() => bidi.PaperSourceList != null && roll1.IsProtected));

                // 25920 and 17280 decipoints are 36 and 24 in.
                Assert.Equal(new[] { "Roll 1", "Roll 2", "Tray" }, bidi.PaperSourceList.Select(s => s.InputSourceName));
                Assert.EndsWith("36 in", bidi.PaperSourceList[0].InputSourceInformation);
                Assert.EndsWith("24 in", bidi.PaperSourceList[1].InputSourceInformation);
                // The tray holds 5953 x 8419 decipoints, the driver's ISOA4.
                Assert.EndsWith(", A4", bidi.PaperSourceList[2].InputSourceInformation);
                Assert.Equal(new[] { "Roll1" }, preferences.ViewModel.PaperSources.OptionList
                    .Where(o => ((IVisualProtectedState)o.VisualState).IsProtected).Select(o => o.FeatureOption.OptionName));
            }
        }

        /// <summary>
        /// A printer-status query sent while the window's loaded-paper queries are pending gets the
        /// answer to its own query.
        /// </summary>
        [Fact]
        public async Task PrinterStatusWhileTheLoadedPaperIsPending()
        {
            using (var preferences = new SamplePreferences())
            {
                // A second BidiService on the same queue sends its own query while the window's
                // queries are still outstanding.
                var ink = new BidiService(null).GetInkSystemInfoAsync(preferences.EventArgs.Queue);
                var bidi = preferences.ViewModel.BidiInformation;
                Assert.True(preferences.Pump(() => ink.IsCompleted && bidi.PaperSourceList != null));

                // Two heads and three sources show each caller got its own answer; the await
                // cannot block here because Pump already saw the task completed.
                Assert.Equal(2, (await ink).PrintHeadsList.Count());
                Assert.Equal(3, bidi.PaperSourceList.Count);
            }
        }

        [Fact]
        public void LoadedPaperOfAMediaTypeTheTableDoesNotKnow()
        {
            using (var preferences = new SamplePreferences(folder =>
            {
                // ReplaceInBidi runs first so the copy matches the other loaded-paper test, and
                // then only Roll 2's media id changes.
                ReplaceInBidi(folder);
                var path = Path.Combine(folder, "bidi.xml");
                File.WriteAllText(path, File.ReadAllText(path).Replace("Source2:Id\"><BIDI_STRING>1100", "Source2:Id\"><BIDI_STRING>9999"));
            }))
            {
                var bidi = preferences.ViewModel.BidiInformation;
                Assert.True(preferences.Pump(() => bidi.PaperSourceList != null));

                // Roll 2's media id 9999 is not in the table, so its type shows as any.
                Assert.Equal(new[] { "Roll 1", "Roll 2", "Tray" }, bidi.PaperSourceList.Select(s => s.InputSourceName));
                // The width part still reads 24 in; only the type falls back.
                Assert.Equal("Any, 24 in", bidi.PaperSourceList[1].InputSourceInformation);
            }
        }

        [Fact]
        public void ConceptPreviewMatrixAndPrintSize()
        {
            using (var preferences = new SamplePreferences())
            {
                // Sample: no rotation, A4 portrait.
                ColorTests.Choose(preferences.ViewModel.Rotate, "Rotate90");

                var preview = preferences.ViewModel.ConceptPreview;
                var matrix = preview.TransformMatrix;
                // Traced: a point (x, y) maps to (y, 210000 - x), so the corner (0, 0) goes to (0,
                // 210000) and (210000, 297000) to (297000, 0), keeping the rotated page in
                // positive coordinates.
                Assert.Equal(new double[] { 0, -1, 1, 0, 0, 210000 }, new[] { matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32 });
                Assert.Equal(new double[] { 210000, 297000 }, new[] { preview.PageWidth, preview.PageHeight });
                // The page is A4's 210 x 297 mm in microns, and the scaled pair is swapped by the
                // 90 degree rotation.
                Assert.Equal(new double[] { 297000, 210000 }, new[] { preview.ScaledPageWidth, preview.ScaledPageHeight });
            }
        }

        [Fact]
        public void PrintedOnSizeAndPrintingResolutionTexts()
        {
            using (var preferences = new SamplePreferences())
            {
                var pdo = preferences.ViewModel.PdoViewModel;
                var resolution = preferences.ViewModel.PrintingResolution;
                // Sample: Standard margins (nothing printed-on shown), plain paper's print mode 1.
                Assert.Equal(string.Empty, pdo.PrintedOnPageSize);
                Assert.Equal("1200 x 1200 dpi", resolution.PrintingResolution);

                var margins = preferences.ViewModel.MarginsLayout.PrintWithMarginsViewModel;
                margins.SelectedIndex = margins.OptionList.FindIndex(o => o.FeatureOption.OptionName == "Oversize");
                // Photo paper's default slider position is print mode 2.
                ColorTests.Choose(preferences.ViewModel.PaperTypes, "PhotoGlossPaper");

                // The unit follows the machine's region, so the expected text is chosen the same
                // way: 210 / 25.4 = 8.27 in and 297 / 25.4 = 11.69 in.
                var metric = RegionInfo.CurrentRegion.IsMetric;
                Assert.Equal(metric ? "210 x 297 mm" : "8.27 x 11.69 in", pdo.SelectedPageSize);
                Assert.Equal(metric ? "210 x 297 mm (margins added)" : "8.27 x 11.69 in (margins added)", pdo.PrintedOnPageSize);
                Assert.Equal("1200 x 2400 dpi", resolution.PrintingResolution);
            }
        }

        [Fact]
        public void RenderResolutionOfACustomSize()
        {
            using (var preferences = new SamplePreferences())
            {
                // A custom 178 x 748 mm size, as the paper list announces it: its product in
                // square microns is 31 times 2^32 plus 13824.
                var customSize = new PageSizeFeatureOption("_178.00x748.00mm", "178.00x748.00mm", 17, XmlNamespaces.PrivateNamespace, 178000, 748000);
                // The change is announced through the driver state, as the paper list would
                // announce it, instead of selecting an index in the list.
                preferences.State.NotifyChange(preferences.ViewModel.PaperSizes, new SelectedIndexEventArgs("PageMediaSize", customSize));

                // The product, 133,144,000,000, does not fit a 32-bit int; kept to its low 32 bits
                // it is 13824, and the expected 600 is pinned for this full size.
                Assert.Equal("600", preferences.ViewModel.PrintingResolution.RenderResolution);
            }
        }

        private static void ReplaceInBidi(string folder)
        {
            var path = Path.Combine(folder, "bidi.xml");
            // These are plain text replacements: a string not found leaves the file as it was, and
            // the pumped tests would then time out rather than see the edited values.
            File.WriteAllText(path, File.ReadAllText(path)
                .Replace("<BIDI_BLOB>Bw==</BIDI_BLOB>", "<BIDI_BLOB>AA==</BIDI_BLOB>")
                .Replace("Source1:MediaProtected\"><BIDI_INT>0", "Source1:MediaProtected\"><BIDI_INT>2"));
        }
    }
}
