/*
 * Holds one print head's status number, serial and part numbers and its colour list. The list is
 * the same ObservableCollection type that FindColorList returns, and it is kept by reference, so
 * later changes to it show through ColorList.
 */
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class PrintHeadInfo
	{
		public PrintHeadInfo(int userStatus, string serialNumber, string partNumber, ObservableCollection<IColorInfo> colorList)
		{
			ColorList = colorList;
			PartNumber = partNumber;
			SerialNumber = serialNumber;
			UserStatus = userStatus;
		}

		public ObservableCollection<IColorInfo> ColorList { get; private set; }

		public string PartNumber { get; private set; }

		public string SerialNumber { get; private set; }

		public int UserStatus { get; private set; }
	}
}
