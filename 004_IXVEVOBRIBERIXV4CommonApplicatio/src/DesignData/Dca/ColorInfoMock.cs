/*
 * Holds a colour description as independent settable values for the colour-info contract. Nothing
 * here computes one value from another, and setters raise no change notification of their own.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class ColorInfoMock : ViewModelBase, IColorInfo
    {
        #region IColorInfo Members

        public string Name
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Value is stored separately from R, G, B and Alpha, and nothing keeps it in step with
        /// them. A view that reads both can therefore show disagreeing colours unless the caller
        /// sets all of them consistently.
        /// </summary>
        public int Value
        {
            get;
            set;
        }

        public int Alpha
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute only silences a naming-rule warning about the one-letter property name and
        /// has no run-time effect.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "R", Justification = "R for RED")]
        public int R
        {
            get;
            set;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "G", Justification = "G for GREEN")]
        public int G
        {
            get;
            set;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "B", Justification = "B for BLUE")]
        public int B
        {
            get;
            set;
        }
        #endregion
    }
}
