namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	/// <summary>
	/// Immutable printer description built from one Bidi response; the constructor only copies
	/// its arguments.
	/// </summary>
	public class PrinterInfo
	{
		public PrinterInfo(string printerName, InkSystem inkSystem, PaperSourceCollection paperSources, DeviceInfo deviceInfo)
		{
			PrinterName = printerName;
			InkSystem = inkSystem;
			PaperSources = paperSources;
			DeviceInfo = deviceInfo;
		}

		public string PrinterName { get; private set; }

		public InkSystem InkSystem { get; private set; }

		public PaperSourceCollection PaperSources { get; private set; }

		public DeviceInfo DeviceInfo { get; private set; }
	}
}
