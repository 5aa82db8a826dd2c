/*
 * Groups a device's print heads and cartridges with a head count. The count is stored as given and
 * is neither derived from nor checked against PrintHeadsList.
 */
using System.Collections.Generic;
namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class InkSystem
	{
		public InkSystem(IEnumerable<PrintHeadInfo> printHeadsList, IEnumerable<CartridgeInfo> cartridgesList, int numberPrintHeads)
		{
			NumberPrintHeads = numberPrintHeads;
			CartridgesList = cartridgesList;
			PrintHeadsList = printHeadsList;
		}

		public int NumberPrintHeads { get; private set; }

		public IEnumerable<PrintHeadInfo> PrintHeadsList { get; private set; }

		public IEnumerable<CartridgeInfo> CartridgesList { get; private set; }
	}
}
