namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    /// <summary>
    /// Post Script landscape rotation is applied to the target transformation matrix
    /// </summary>
    public class PostscriptLandscapeRotationTransform : BaseTransform
    {
        /// <summary>
        /// Get specific transform matrix from current transform. Rotating the final image when the orientation is landscape
        /// </summary>
        /// <param name="settings">TransformSettings</param>
        /// <returns>Transform matrix</returns>
        protected override TransformMatrix GetTransformMatrix(TransformSettings settings)
        {
            var postscriptLandscapeRotationTransformMatrix = new TransformMatrix();
            // Orientation is dereferenced without a check and must be set whenever settings is not
            // null.
            if (settings != null && settings.Orientation.OptionName == "Landscape")
            {
                // This is a 90° rotation matrix; width and height swap in the final page size.
                postscriptLandscapeRotationTransformMatrix.M11 = 0;
                postscriptLandscapeRotationTransformMatrix.M12 = -1;
                postscriptLandscapeRotationTransformMatrix.M21 = 1;
                postscriptLandscapeRotationTransformMatrix.M22 = 0;
            }

            return postscriptLandscapeRotationTransformMatrix;
        }
    }
}
