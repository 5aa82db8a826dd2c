using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
    /// <summary>
    /// Describes the format of the information that pertains to an INK.  For example, the name of the ink.
    /// </summary>
    public interface IColorInfo
    {
        /// <summary>
        /// Gets the color name of the ink(Cyan, Magenta, Yellow, etc).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the color code of the ink(CY, MG, YE, GY, etc).
        /// </summary>
        string Code { get; }

        /// <summary>
        /// Gets the color of the ink.  This value is a 32-bit value, not the typical 24-bit value.
        /// </summary>
        int Value { get; }

        /// <summary>
        /// Gets the alpha attribute of the value in the format of ARGB.
        /// </summary>
        int Alpha { get; }

        /// <summary>
        /// Gets the "Red" element of the color of the ink.  This value is an 8-bit value that ranges from 0 to 255.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "R", Justification = "R for RED")]
        int R { get; }

        /// <summary>
        /// Gets the "Green" element of the color of the ink.  This value is an 8-bit value that ranges from 0 to 255.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "G", Justification = "G for GREEN")]
        int G { get; }

        /// <summary>
        /// Gets the "Blue" element of the color of the ink.  This value is an 8-bit value that ranges from 0 to 255.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "B", Justification = "B for BLUE")]
        int B { get; }
    }
}
