/*
 * Tests one bit of a colour bitmask per method, each bit a power of two from 1 up to 65536, so a
 * single value can report several colours at once.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	/// <summary>
	/// Bit tests on a printer colour bitmask, with the same bit values as ColorMapper.
	/// </summary>
	public static class SnmpColor
	{
		/// <summary>
		/// Example: a value of 9 (8 + 1) makes ContainsCyan and ContainsBlack true and every other
		/// test false.
		/// </summary>
		public static bool ContainsCyan(int snmpValue)
		{
			return (snmpValue & 1) != 0;
		}

		public static bool ContainsMagenta(int snmpValue)
		{
			return (snmpValue & 2) != 0;
		}

		public static bool ContainsYellow(int snmpValue)
		{
			return (snmpValue & 4) != 0;
		}

		public static bool ContainsBlack(int snmpValue)
		{
			return (snmpValue & 8) != 0;
		}

		public static bool ContainsRed(int snmpValue)
		{
			return (snmpValue & 16) != 0;
		}

		public static bool ContainsGreen(int snmpValue)
		{
			return (snmpValue & 32) != 0;
		}

		public static bool ContainsBlue(int snmpValue)
		{
			return (snmpValue & 64) != 0;
		}

		public static bool ContainsLightCyan(int snmpValue)
		{
			return (snmpValue & 128) != 0;
		}

		public static bool ContainsLightMagenta(int snmpValue)
		{
			return (snmpValue & 256) != 0;
		}

		public static bool ContainsOrange(int snmpValue)
		{
			return (snmpValue & 512) != 0;
		}

		public static bool ContainsGray(int snmpValue)
		{
			return (snmpValue & 1024) != 0;
		}

		public static bool ContainsLightGray(int snmpValue)
		{
			return (snmpValue & 2048) != 0;
		}

		public static bool ContainsPhotoBlack(int snmpValue)
		{
			return (snmpValue & 4096) != 0;
		}

		public static bool ContainsMatteBlack(int snmpValue)
		{
			return (snmpValue & 8192) != 0;
		}

		public static bool ContainsDarkGray(int snmpValue)
		{
			return (snmpValue & 16384) != 0;
		}

		public static bool ContainsGlossEnhancer(int snmpValue)
		{
			return (snmpValue & 32768) != 0;
		}

		public static bool ContainsViolet(int snmpValue)
		{
			// Bits above 65536 are never tested; a value of -1 sets every bit, so every test
			// returns true.
			return (snmpValue & 65536) != 0;
		}
	}
}
