/*
 * Describes one paper source: a settable size in microns, source type, media type and source
 * names, readiness and protection flags, and the manual paper size option name.
 */
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IPaperSourceBidiModel
    {
        int WidthInMicrons { get; set; }
        int HeightInMicrons { get; set; }
        SourceTypes SourceType { get; }
        string MediaTypePtName { get; }
        string MediaSourcePtName { get; }
        bool IsReady { get; }
        bool IsMediaProtected { get; }
        string ManualPaperSizeOptionName { get; }
    }
}
