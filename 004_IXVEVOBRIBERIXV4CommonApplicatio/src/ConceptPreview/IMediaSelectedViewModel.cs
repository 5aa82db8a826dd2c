/*
 * Media-selection state for the preview: selected size in microns, input kind and four clipping
 * flags. ConceptPreviewViewModel passes it its own driver state through RegisterToEvent.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public interface IMediaSelectedViewModel : IStateObserver
    {
        bool IsAnyOrRollInput { get; set; }
        double MediaSelectedWidthInMicrons { get; set; }
        bool HasClippingWidth { get; set; }
        bool HasClippingRight { get; set; }
        bool HasClippingLeft { get; set; }
        bool HasClippingHeight { get; set; }
        double MediaSelectedHeightInMicrons { get; set; }
    }
}
