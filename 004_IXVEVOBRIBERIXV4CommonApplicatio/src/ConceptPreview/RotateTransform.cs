/*
 * Builds the 2×2 rotation part of a transform matrix for one page. A recognised Rotation option
 * decides the angle directly. When Rotation is absent or unrecognised, the input bin decides:
 * manual or tray input rotates only in one platform case, and other inputs ask IAutorotate, except
 * for PDF with Autorotate set to "None". The chosen enum value then selects one of four fixed
 * matrices, with M31 and M32 left at zero.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public class RotateTransform : BaseTransform
    {
        /// <summary>
        /// ERotateNone means no rotation was asked for, so the automatic checks may still pick
        /// ERotate90. ERotate0 means an explicit zero rotation, which skips those checks. Both end
        /// as the identity matrix.
        /// </summary>
        private enum Rotate
        {
            ERotateNone = 0,
            ERotate90,
            ERotate180,
            ERotate270,
            ERotate0
        }

        private readonly IAutorotate m_autorotate;
        private readonly Platform m_platform;
        private readonly Pdl m_pdl;

        public RotateTransform(IAutorotate autorotate, Platform platform, Pdl pdl)
        {
            m_autorotate = autorotate;
            m_platform = platform;
            m_pdl = pdl;
        }

        protected override TransformMatrix GetTransformMatrix(TransformSettings settings)
        {
            var spTransformMatrix = new TransformMatrix { M11 = 1, M12 = 0, M21 = 0, M22 = 1 };
            var rotation = Rotate.ERotateNone;
            if (settings != null)
            {
                // The settings object is reused for every layout, so the flag of an earlier
                // autorotated layout is cleared; only IsAutorotateNeeded below sets it again.
                settings.HasBeenAutorotated = false;
                // An unrecognised option name maps to ERotateNone as well, so it is treated like
                // an absent Rotation option and falls into the automatic checks.
                rotation = (settings.Rotation != null) ? GetEnumRotationValue(settings.Rotation.OptionName) : Rotate.ERotateNone;
                if (rotation == Rotate.ERotateNone)
                {
                    // For input that FeatureUtils counts as manual or tray, IAutorotate is never
                    // consulted. Only a Sirius Tray page wider than tall rotates; for example,
                    // 420000 × 297000 µm rotates 90°, while a square page does not.
                    if (FeatureUtils.IsInputBinManualOrTray(settings.InputBin.OptionName))
                    {
                        if (m_platform == Platform.Sirius &&
                            settings.InputBin.OptionName == "Tray" &&
                            settings.PageSize.WidthInMicrons > settings.PageSize.HeightInMicrons)
                        {
                            rotation = Rotate.ERotate90;
                        }
                    }
                    else if (m_pdl != Pdl.Pdf || (settings.Autorotate.OptionName != "None"))
                    {
                        rotation = m_autorotate.IsAutorotateNeeded(settings) ? Rotate.ERotate90 : Rotate.ERotateNone;
                    }
                }
            }
            // ERotateNone has no case, so it keeps the identity set above. The 90° and 270°
            // matrices are transposes of each other, and 180° negates both axes.
            switch (rotation)
            {
                case Rotate.ERotate0:
                    spTransformMatrix.M11 = 1;
                    spTransformMatrix.M12 = 0;
                    spTransformMatrix.M21 = 0;
                    spTransformMatrix.M22 = 1;
                    break;
                case Rotate.ERotate90:
                    spTransformMatrix.M11 = 0;
                    spTransformMatrix.M12 = -1;
                    spTransformMatrix.M21 = 1;
                    spTransformMatrix.M22 = 0;
                    break;
                case Rotate.ERotate180:
                    spTransformMatrix.M11 = -1;
                    spTransformMatrix.M12 = 0;
                    spTransformMatrix.M21 = 0;
                    spTransformMatrix.M22 = -1;
                    break;
                case Rotate.ERotate270:
                    spTransformMatrix.M11 = 0;
                    spTransformMatrix.M12 = 1;
                    spTransformMatrix.M21 = -1;
                    spTransformMatrix.M22 = 0;
                    break;
            }
            
            return spTransformMatrix;
        }

        /// <summary>
        /// Names outside the four listed return ERotateNone, which means "not set" rather than zero
        /// rotation.
        /// </summary>
        private static Rotate GetEnumRotationValue(string optionName)
        {
            var rotation = Rotate.ERotateNone;
            switch (optionName)
            {
                case "Rotate90":
                    rotation = Rotate.ERotate90;
                    break;
                case "Rotate180":
                    rotation = Rotate.ERotate180;
                    break;
                case "Rotate270":
                    rotation = Rotate.ERotate270;
                    break;
                case "Rotate0":
                    rotation = Rotate.ERotate0;
                    break;
            }
            return rotation;
        }
    }
}
