namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    /// <summary>
    /// Mirror Transformation is applied to the target transformation matrix
    /// </summary>
    public class MirrorTransform : BaseTransform
    {
        /// <summary>
        /// Get specific transform matrix from current transform. Mirroring on right or left the final image
        /// </summary>
        /// <param name="settings">TransformSettings</param>
        /// <returns>Transform matrix</returns>
        protected override TransformMatrix GetTransformMatrix(TransformSettings settings)
        {
            // A new TransformMatrix is taken as identity, so null settings or an unknown option
            // mean no mirroring.
            var transformMatrix = new TransformMatrix();
            
            if (settings != null)
            {
                var mirrorOption = settings.Mirror;
                if (mirrorOption != null)
                {
                    switch (mirrorOption.OptionName)
                    {
                        case "MirrorImageWidth":
                            // Negating one axis flips the image across the other axis.
                            transformMatrix.M11 = -1;
                            transformMatrix.M22 = 1;
                            break;
                        case "MirrorImageHeight":
                            transformMatrix.M11 = 1;
                            transformMatrix.M22 = -1;
                            break;
                    }
                }
            }

            return transformMatrix;
        }
    }
}
