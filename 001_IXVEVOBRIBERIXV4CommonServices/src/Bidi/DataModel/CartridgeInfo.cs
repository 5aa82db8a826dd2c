/*
 * Holds one cartridge's status number, colour and level text, set once by the constructor and
 * read-only from outside.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class CartridgeInfo
	{
		public CartridgeInfo(int userStatus, ColorInfo color, string level)
		{
			Color = color;
			UserStatus = userStatus;
			Level = level;
		}

		public string Level { get; private set; }

		public ColorInfo Color { get; private set; }

		public int UserStatus { get; private set; }
	}
}
