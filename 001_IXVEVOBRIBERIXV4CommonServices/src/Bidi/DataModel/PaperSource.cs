/*
 * Holds a device's paper state: the default source, out-of-paper and paper status text, and the
 * list of sources, all kept exactly as passed in.
 */
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
    public class PaperSource
    {
        public PaperSource(string defaultSource, string outOfPaperStatus, string paperStatus, IEnumerable<PaperSourceInfo> paperSourceList)
        {
            // The sequence is stored by reference, so readers enumerate whatever it yields at the
            // time they read it.
            PaperSourceList = paperSourceList;
            PaperStatus = paperStatus;
            OutOfPaperStatus = outOfPaperStatus;
            DefaultSource = defaultSource;
        }

        public string DefaultSource { get; private set; }

        public string OutOfPaperStatus { get; private set; }

        public string PaperStatus { get; private set; }

        public IEnumerable<PaperSourceInfo> PaperSourceList { get; private set; }
    }
}
