/*
 * State observer holding printing and render resolutions as settable strings, not numbers.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IPrintingResolutionViewModel : IStateObserver
    {
        string PrintingResolution { get; set; }
        string RenderResolution { get; set; }
    }
}
