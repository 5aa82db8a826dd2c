/*
 * Describes one colour with a name, a short code, a numeric value, and alpha, red, green and blue
 * components, all fixed at construction. ColorMapper builds its shared colour instances from this
 * type.
 */
using System.Diagnostics.CodeAnalysis;
namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class ColorInfo : IColorInfo
	{
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r", Justification = "r for RED")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "b for BLUE")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "g", Justification = "g for GREEN")]
		public ColorInfo(string name, string code, int value, int alpha, int r, int g, int b)
		{
			Name = name;
			Code = code;
			Value = value;
			Alpha = alpha;
			R = r;
			G = g;
			B = b;
		}

		public string Name { get; private set; }

		public string Code { get; private set; }

		/// <summary>
		/// In ColorMapper each colour's Value is its single COLOR_BIT, and UNDEFINED's is 0.
		/// FindColorList subtracts this number from the reported value.
		/// </summary>
		public int Value { get; private set; }

		/// <summary>
		/// ColorMapper passes components in the 0 to 255 range. This class itself checks no range.
		/// </summary>
		public int Alpha { get; private set; }

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "R", Justification = "R for RED")]
		public int R { get; private set; }

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "G", Justification = "G for GREEN")]
		public int G { get; private set; }

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "B", Justification = "B for BLUE")]
		public int B { get; private set; }
	}
}
