namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    using System;

    /// <summary>
    /// Through configuration chain allow each concrete transformation complete transformation matrix as chain of responsibility pattern
    /// </summary>
    public abstract class BaseTransform : IBaseTransform
    {
        /// <summary>
        /// Next transformation in chain of responsibility
        /// </summary>
        private BaseTransform m_nextTransform;

        /// <summary>
        /// Update width and height according to a specific matrix
        /// </summary>
        /// <param name="width">Width to update</param>
        /// <param name="height">Height to update</param>
        /// <param name="transformMatrix">Transformation matrix that we will use to update values</param>
        /// <returns>Updated width and height</returns>
        public static Tuple<Double, Double> MatrixUpdateWidthAndHeight(Double width, Double height, TransformMatrix transformMatrix)
        {
            // A null matrix leaves the dimensions unchanged.
            var newWidth = width;
            var newHeight = height;
            if (transformMatrix != null)
            {
                // Abs keeps sizes positive after a mirror or rotation; with a 90° rotation width
                // and height swap.
                newWidth = Math.Abs((width * transformMatrix.M11) + (height * transformMatrix.M21));
                newHeight = Math.Abs((width * transformMatrix.M12) + (height * transformMatrix.M22));
            }

            return new Tuple<double, double>(newWidth, newHeight);            
        }

        /// <summary>
        /// Add to next transformation into chain of responsibility
        /// </summary>
        /// <param name="nextTransform">Next transformation</param>
        public void AddNext(BaseTransform nextTransform)
        {
            // Appends to the tail of the chain, so transforms run in the order they were added.
            if (m_nextTransform == null)
            {
                m_nextTransform = nextTransform;
                return;
            }

            m_nextTransform.AddNext(nextTransform);
        }

        /// <summary>
        /// Complete transformation matrix and the call the next transformation to complete the matrix again through chain transformation
        /// </summary>
        /// <param name="transformationMatrix">Passed through transformation matrix which initially is identify transform</param>
        /// <param name="settings">TransformSettings</param>
        public void TransformMatrix(TransformMatrix transformationMatrix, TransformSettings settings)
        {
            // Final page size is updated with each step's matrix before the next step runs, so
            // later steps such as autorotate see the already-transformed size.
            var newMatrix = GetTransformMatrix(settings);
            UpdateFinalPageDimensions(newMatrix, settings);
            MulMatrix(transformationMatrix, newMatrix);
            if (m_nextTransform != null)
            {
                m_nextTransform.TransformMatrix(transformationMatrix, settings);
            }
        }

        /// <summary>
        /// Abstraction to get specific transform matrix from current transform.
        /// </summary>
        /// <param name="settings">TransformSettings</param>
        /// <returns>Transform matrix</returns>
        protected abstract TransformMatrix GetTransformMatrix(TransformSettings settings);

        /// <summary>
        /// Multiply transform matrixes ( outLeftTransformMatrix = outLeftTransformMatrix *  rightTransformMatrix)
        /// </summary>
        /// <param name="outLeftTransformMatrix">Left Transform matrix which is updated</param>
        /// <param name="rightTransformMatrix">Right Transform Matrix</param>
        private static void MulMatrix(TransformMatrix outLeftTransformMatrix, TransformMatrix rightTransformMatrix)
        {
            // M11 and M21 are saved first because they are overwritten before the second product
            // in each row uses them.
            var m11 = outLeftTransformMatrix.M11;
            outLeftTransformMatrix.M11 = (m11 * rightTransformMatrix.M11) + (outLeftTransformMatrix.M12 * rightTransformMatrix.M21);
            outLeftTransformMatrix.M12 = (m11 * rightTransformMatrix.M12) + (outLeftTransformMatrix.M12 * rightTransformMatrix.M22);
            var m21 = outLeftTransformMatrix.M21;
            outLeftTransformMatrix.M21 = (m21 * rightTransformMatrix.M11) + (outLeftTransformMatrix.M22 * rightTransformMatrix.M21);
            outLeftTransformMatrix.M22 = (m21 * rightTransformMatrix.M12) + (outLeftTransformMatrix.M22 * rightTransformMatrix.M22);
        }

        /// <summary>
        /// Update the final page dimensions after applying transformation.
        /// </summary>
        /// <param name="transformationMatrix">Transformation Matrix</param>
        /// <param name="settings">TransformSettings</param>
        private static void UpdateFinalPageDimensions(TransformMatrix transformationMatrix, TransformSettings settings)
        {
            if (settings.FinalPageSizeInMicrons != null)
            {
                settings.FinalPageSizeInMicrons = MatrixUpdateWidthAndHeight(settings.FinalPageSizeInMicrons.Item1, settings.FinalPageSizeInMicrons.Item2, transformationMatrix);
            }
        }
    }
}
