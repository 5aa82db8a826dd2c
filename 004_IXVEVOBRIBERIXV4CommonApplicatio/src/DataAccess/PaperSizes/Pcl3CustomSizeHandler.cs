namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes
{
    /// <summary>
    /// PCL3 custom sizes: the entry CustomMediaSize, sized by PageMediaSizeMediaSizeWidth and
    /// PageMediaSizeMediaSizeHeight.
    /// </summary>
    public class Pcl3CustomSizeHandler : BaseCustomSizeHandler
    {
        public Pcl3CustomSizeHandler(IXmlTicket xmlTicket)
            : base(xmlTicket, "CustomMediaSize", "PageMediaSizeMediaSizeWidth", "PageMediaSizeMediaSizeHeight")
        {
        }
    }
}
