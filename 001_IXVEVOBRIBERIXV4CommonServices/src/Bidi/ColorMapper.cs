/*
 * Turns a hexadecimal colour number reported by a device into colour descriptions. MapColor runs
 * the DataModel.SnmpColor checks in a fixed order, cyan first and violet last, and returns the
 * first colour that matches, or UNDEFINED. FindColor parses the string and returns that single
 * colour. FindColorList calls MapColor repeatedly, removing each found colour's Value before the
 * next pass, to list several colours. All returned descriptions are shared static readonly
 * instances, so every caller receives the same objects.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
	public static class ColorMapper
	{
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "snmp", Justification = "Simple Network Management Protocol")]
		public static DataModel.ColorInfo FindColor(string snmpValue)
		{
			// A null or empty value returns UNDEFINED without parsing. Text that is not
			// hexadecimal makes int.Parse throw a FormatException, more than eight digits throw an
			// OverflowException, and "FFFFFFFF" parses to -1.
			if (string.IsNullOrEmpty(snmpValue)) return UNDEFINED;
			// The value is read as hexadecimal with the invariant culture, so "C" gives 12;
			// MapColor then returns only the lowest-ranked colour found, here yellow.
			return MapColor(int.Parse(snmpValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "snmp", Justification = "Simple Network Management Protocol")]
		public static ObservableCollection<DataModel.IColorInfo> FindColorList(string snmpValue)
		{
			ObservableCollection<DataModel.IColorInfo> result = new ObservableCollection<DataModel.IColorInfo>();

			// Empty input gives a one-item list holding UNDEFINED rather than an empty list.
			if (string.IsNullOrEmpty(snmpValue))
			{
				result.Add(UNDEFINED);
				return result;
			}

			int snmpIntValue = int.Parse(snmpValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			// The loop makes seventeen passes, one per COLOR_BIT member, so at most seventeen
			// colours are added. A pass in which MapColor finds nothing adds nothing.
			for (int colorNumber = 0; colorNumber < 17; colorNumber++)
			{
				DataModel.ColorInfo mappedColor = MapColor(snmpIntValue);
				// UNDEFINED is recognised by its Code "UN", so no real colour may reuse that code.
				if (!mappedColor.Code.Equals(UNDEFINED.Code))
				{
					result.Add(mappedColor);
					// Subtracting the matched bit clears it, letting the next pass find the next
					// colour; for "C" (12), yellow (4) is removed first, then black (8), giving
					// 0.
					snmpIntValue -= mappedColor.Value;
				}
			}

			return result;
		}

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "snmp", Justification = "Simple Network Management Protocol")]
		public static DataModel.ColorInfo MapColor(int snmpValue)
		{
			if (DataModel.SnmpColor.ContainsCyan(snmpValue))
				return CYAN;
			if (DataModel.SnmpColor.ContainsMagenta(snmpValue))
				return MAGENTA;
			if (DataModel.SnmpColor.ContainsYellow(snmpValue))
				return YELLOW;
			if (DataModel.SnmpColor.ContainsBlack(snmpValue))
				return BLACK;
			if (DataModel.SnmpColor.ContainsRed(snmpValue))
				return RED;
			if (DataModel.SnmpColor.ContainsGreen(snmpValue))
				return GREEN;
			if (DataModel.SnmpColor.ContainsBlue(snmpValue))
				return BLUE;
			if (DataModel.SnmpColor.ContainsLightCyan(snmpValue))
				return LIGHTCYAN;
			if (DataModel.SnmpColor.ContainsLightMagenta(snmpValue))
				return LIGHTMAGENTA;
			if (DataModel.SnmpColor.ContainsOrange(snmpValue))
				return ORANGE;
			if (DataModel.SnmpColor.ContainsGray(snmpValue))
				return GRAY;
			if (DataModel.SnmpColor.ContainsLightGray(snmpValue))
				return LIGHTGRAY;
			if (DataModel.SnmpColor.ContainsPhotoBlack(snmpValue))
				return PHOTOBLACK;
			if (DataModel.SnmpColor.ContainsMatteBlack(snmpValue))
				return MATTEBLACK;
			if (DataModel.SnmpColor.ContainsDarkGray(snmpValue))
				return DARKGRAY;
			if (DataModel.SnmpColor.ContainsGlossEnhancer(snmpValue))
				return GLOSSENHANCER;
			if (DataModel.SnmpColor.ContainsViolet(snmpValue))
				return VIOLET;
			return UNDEFINED;
		}

		/// <summary>
		/// Each colour has one bit, doubling from 1 to 65536 across seventeen members, which
		/// matches FindColorList's pass count. These numbers become each ColorInfo's Value and are
		/// what FindColorList subtracts.
		/// </summary>
		private enum COLOR_BIT
		{
			COLOR_BIT_CYAN = 1,
			COLOR_BIT_MAGENTA = 2,
			COLOR_BIT_YELLOW = 4,
			COLOR_BIT_BLACK = 8,
			COLOR_BIT_RED = 16,
			COLOR_BIT_GREEN = 32,
			COLOR_BIT_BLUE = 64,
			COLOR_BIT_LIGHT_CYAN = 128,
			COLOR_BIT_LIGHT_MAGENTA = 256,
			COLOR_BIT_ORANGE = 512,
			COLOR_BIT_GRAY = 1024,
			COLOR_BIT_LIGHT_GRAY = 2048,
			COLOR_BIT_PHOTO_BLACK = 4096,
			COLOR_BIT_MATTE_BLACK = 8192,
			COLOR_BIT_DARK_GRAY = 16384,
			COLOR_BIT_GLOSS_ENHANCER = 32768,
			COLOR_BIT_VIOLET = 65536
		} ;

		/// <summary>
		/// UNDEFINED's Value is 0, so it never changes the running number. After the value, the
		/// arguments are alpha, red, green and blue; CYAN's 255, 0, 255, 255 is opaque with no red
		/// and full green and blue.
		/// </summary>
		private static readonly DataModel.ColorInfo UNDEFINED = new DataModel.ColorInfo("undefined", "UN", (int)0, 255, 255, 255, 255);
		private static readonly DataModel.ColorInfo CYAN = new DataModel.ColorInfo("cyan", "C", (int)COLOR_BIT.COLOR_BIT_CYAN, 255, 0, 255, 255);
		private static readonly DataModel.ColorInfo MAGENTA = new DataModel.ColorInfo("magenta", "M", (int)COLOR_BIT.COLOR_BIT_MAGENTA, 255, 255, 0, 255);
		private static readonly DataModel.ColorInfo YELLOW = new DataModel.ColorInfo("yellow", "Y", (int)COLOR_BIT.COLOR_BIT_YELLOW, 255, 255, 255, 0);
		private static readonly DataModel.ColorInfo BLACK = new DataModel.ColorInfo("black", "K", (int)COLOR_BIT.COLOR_BIT_BLACK, 255, 0, 0, 0);
		private static readonly DataModel.ColorInfo RED = new DataModel.ColorInfo("red", "R", (int)COLOR_BIT.COLOR_BIT_RED, 255, 255, 0, 0);
		private static readonly DataModel.ColorInfo GREEN = new DataModel.ColorInfo("green", "GR", (int)COLOR_BIT.COLOR_BIT_GREEN, 255, 0, 128, 0);
		private static readonly DataModel.ColorInfo BLUE = new DataModel.ColorInfo("blue", "B", (int)COLOR_BIT.COLOR_BIT_BLUE, 255, 0, 0, 255);
		private static readonly DataModel.ColorInfo LIGHTCYAN = new DataModel.ColorInfo("light-cyan", "LC", (int)COLOR_BIT.COLOR_BIT_LIGHT_CYAN, 255, 224, 255, 255);
		private static readonly DataModel.ColorInfo LIGHTMAGENTA = new DataModel.ColorInfo("light-magenta", "LM", (int)COLOR_BIT.COLOR_BIT_LIGHT_MAGENTA, 255, 255, 224, 255);
		private static readonly DataModel.ColorInfo ORANGE = new DataModel.ColorInfo("orange", "O", (int)COLOR_BIT.COLOR_BIT_ORANGE, 255, 255, 165, 0);
		private static readonly DataModel.ColorInfo GRAY = new DataModel.ColorInfo("gray", "G", (int)COLOR_BIT.COLOR_BIT_GRAY, 255, 128, 128, 128);
		private static readonly DataModel.ColorInfo LIGHTGRAY = new DataModel.ColorInfo("light-gray", "LG", (int)COLOR_BIT.COLOR_BIT_LIGHT_GRAY, 255, 209, 208, 206);
		/// <summary>
		/// PHOTOBLACK shares BLACK's components, as do MATTEBLACK and GLOSSENHANCER; these four
		/// differ only in name, code and bit.
		/// </summary>
		private static readonly DataModel.ColorInfo PHOTOBLACK = new DataModel.ColorInfo("photo-black", "PK", (int)COLOR_BIT.COLOR_BIT_PHOTO_BLACK, 255, 0, 0, 0);
		private static readonly DataModel.ColorInfo MATTEBLACK = new DataModel.ColorInfo("matte-black", "MK", (int)COLOR_BIT.COLOR_BIT_MATTE_BLACK, 255, 0, 0, 0);
		private static readonly DataModel.ColorInfo DARKGRAY = new DataModel.ColorInfo("dark-gray", "DG", (int)COLOR_BIT.COLOR_BIT_DARK_GRAY, 255, 115, 111, 110);
		private static readonly DataModel.ColorInfo GLOSSENHANCER = new DataModel.ColorInfo("gloss-enhancer", "GK", (int)COLOR_BIT.COLOR_BIT_GLOSS_ENHANCER, 255, 0, 0, 0);
		private static readonly DataModel.ColorInfo VIOLET = new DataModel.ColorInfo("violet", "V", (int)COLOR_BIT.COLOR_BIT_VIOLET, 255, 141, 56, 201);
	}
}
