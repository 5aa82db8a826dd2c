/*
 * Feature option carrying settable print geometry: a transform matrix, page size, orientation
 * option, end page dimensions, autorotate and oversize flags, and a margin in microns held as a
 * double.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IMatrixAndPrintSizeInformationOption : IFeatureOption
    {
        TransformMatrix Matrix { get; set; }
        PageSizeDimensions PageSize { get; set; }
        IFeatureOption OrientationOption { get; set; }
        PageSizeDimensions EndPageDimensions { get; set; }
        bool IsAutorotated { get; set; }
        bool IsOversize { get; set; }
        double MarginInMicrons { get; set; }
    }
}
