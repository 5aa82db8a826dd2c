/*
 * State observer holding two settable strings: the printed-on page size and the selected page
 * size.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IPdoViewModel : IStateObserver
    {
        string PrintedOnPageSize { get; set; }
        string SelectedPageSize { get; set; }
    }
}
