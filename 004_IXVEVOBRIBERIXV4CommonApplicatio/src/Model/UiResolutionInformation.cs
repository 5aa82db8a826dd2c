/*
 * A plain holder for the X and Y printing resolutions and the render resolution, all strings.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public class UiResolutionInformation
    {
        public string PrintingResolutionX { get; set; }

        public string PrintingResolutionY { get; set; }

        public string RenderResolution { get; set; }
    }
}
