/*
 * Builds the scale part of a transform matrix from settings.Scale, which is either a target page
 * size (fit-to) or a percentage. The matrix starts as the identity, so null settings, or a Scale
 * of neither type, return no scaling.
 */
using System;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public class ScaleTransform : BaseTransform
    {
        protected override TransformMatrix GetTransformMatrix(TransformSettings settings)
        {
            var scaleMatrix = new TransformMatrix();
            if (settings == null)
            {
                return scaleMatrix;
            }
            // The page-size interface is tested first, so an option implementing both interfaces
            // is treated as fit-to.
            var pageSizeFeatureOption = settings.Scale as IPageSizeFeatureOption;
            var scalingPercentageOption = settings.Scale as IScalingPercentageOption;
            IPageSizeFeatureOption mediaSize = settings.PageSize; /*Here page size is only media size*/
            if (pageSizeFeatureOption != null)
            {
                // Ratio of target to media size; for example, a 210000 µm target on 420000 µm
                // media gives 0.5.
                var xRatio = pageSizeFeatureOption.WidthInMicrons / (float)mediaSize.WidthInMicrons;
                var yRatio = pageSizeFeatureOption.HeightInMicrons / (float)mediaSize.HeightInMicrons;
                // Any orientation name other than "Landscape" keeps the ratios on their own axes;
                // Landscape swaps them, putting the width ratio on M22 and the height ratio on
                // M11.
                if (settings.Orientation.OptionName != "Landscape")
                {
                    scaleMatrix.M11 *= xRatio;
                    scaleMatrix.M22 *= yRatio;
                }
                else
                {
                    scaleMatrix.M22 *= xRatio;
                    scaleMatrix.M11 *= yRatio;
                }
            }
            else if (scalingPercentageOption != null)
            {
                // Parsed as a whole number with the invariant culture and divided by 100, so "150"
                // gives a uniform scale of 1.5 on both axes.
                var scale = Convert.ToInt32(scalingPercentageOption.Percentage, CultureInfo.InvariantCulture) / 100.0f;
                scaleMatrix.M11 *= scale;
                scaleMatrix.M22 *= scale;
            }
            return scaleMatrix;
        }
    }
}
