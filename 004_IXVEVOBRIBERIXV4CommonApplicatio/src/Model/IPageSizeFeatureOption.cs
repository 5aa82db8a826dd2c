/*
 * List option with width and height in microns as uint, so neither can be negative.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IPageSizeFeatureOption : IFeatureListOption
    {
        uint WidthInMicrons { get; }
        uint HeightInMicrons { get; }
    }
}
