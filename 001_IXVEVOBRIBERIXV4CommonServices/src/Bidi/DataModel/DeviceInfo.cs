/*
 * Carries identifying data reported for a device as read-only values fixed at construction. These
 * are ids, vendor and product names, serial number, firmware, host name, a presentation address
 * and machine width.
 */
using System;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class DeviceInfo
	{
		/// <summary>
		/// Parameters are assigned in a different order from their listing, but each goes to its
		/// same-named property. Nothing is checked, so nulls are kept as given.
		/// </summary>
		public DeviceInfo(string deviceId, string vendorName, string productName, string productNumber, string serialNumber, string firmwareVersion, string hostName, Uri presentationUrl, string machineWidth)
		{
			MachineWidth = machineWidth;
			HostName = hostName;
			PresentationUrl = presentationUrl;
			FirmwareVersion = firmwareVersion;
			SerialNumber = serialNumber;
			ProductNumber = productNumber;
			ProductName = productName;
			VendorName = vendorName;
			DeviceId = deviceId;
		}

		public string DeviceId { get; private set; }

		public string VendorName { get; private set; }

		public string ProductName { get; private set; }

		public string ProductNumber { get; private set; }

		public string SerialNumber { get; private set; }

		public string FirmwareVersion { get; private set; }

		public string HostName { get; private set; }

		public Uri PresentationUrl { get; private set; }

		public string MachineWidth { get; private set; }
	}
}
