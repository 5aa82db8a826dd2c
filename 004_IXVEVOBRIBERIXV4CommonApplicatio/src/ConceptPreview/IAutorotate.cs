/*
 * Reports whether a page with the given transform settings should be rotated automatically.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public interface IAutorotate
    {
        bool IsAutorotateNeeded(TransformSettings settings);
    }
}
