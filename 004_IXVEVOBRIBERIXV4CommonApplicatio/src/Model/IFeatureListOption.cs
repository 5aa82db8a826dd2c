/*
 * Feature option with a display name and a settable list index.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IFeatureListOption : IFeatureOption
    {
        string DisplayName { get; }
        int Index { get; set; }
    }
}
