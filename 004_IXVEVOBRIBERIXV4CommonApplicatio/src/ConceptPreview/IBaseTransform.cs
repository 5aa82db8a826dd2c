/*
 * A transform step that can link a following step and apply its settings to a matrix.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public interface IBaseTransform
    {
        void AddNext(BaseTransform nextTransform);
        void TransformMatrix(TransformMatrix transformationMatrix, TransformSettings settings);
    }
}
