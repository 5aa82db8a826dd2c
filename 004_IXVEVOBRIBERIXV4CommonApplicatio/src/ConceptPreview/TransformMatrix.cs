/*
 * Six doubles in a 3×2 layout. The constructor sets M11 and M22 to 1 and leaves the rest at 0, the
 * identity that RotateTransform and ScaleTransform start from.
 */
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public class TransformMatrix
    {
        public TransformMatrix()
        {
            M11 = 1;
            M22 = 1;
        }

        public double M11
        {
            get;
            set;
        }

        public double M12
        {
            get;
            set;
        }

        public double M21
        {
            get;
            set;
        }

        public double M22
        {
            get;
            set;
        }

        public double M31
        {
            get;
            set;
        }

        public double M32
        {
            get;
            set;
        }
    }
}
