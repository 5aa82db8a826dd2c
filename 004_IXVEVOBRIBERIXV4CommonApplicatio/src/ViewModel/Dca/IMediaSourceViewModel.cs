/*
 * Read-only view of one media source: its source, type, integer size, and alert and protection
 * flags.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    public interface IMediaSourceViewModel
    {
        string MediaSource { get; }
        string MediaType { get; }
        int MediaSize { get; }
        bool IsAlertVisible { get; }
        bool IsMediaProtected { get; }
    }
}
