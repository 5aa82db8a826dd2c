namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes
{
    /// <summary>
    /// PostScript and PDF custom sizes: the entry PSCustomMediaSize, sized by PageMediaSizePSWidth
    /// and PageMediaSizePSHeight.
    /// </summary>
    public class PostscriptCustomSizeHandler : BaseCustomSizeHandler
    {
        public PostscriptCustomSizeHandler(IXmlTicket xmlTicket)
            : base(xmlTicket, "PSCustomMediaSize", "PageMediaSizePSWidth", "PageMediaSizePSHeight")
        {
        }
    }
}
