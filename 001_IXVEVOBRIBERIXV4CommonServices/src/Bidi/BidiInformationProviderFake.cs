/*
 * Answers every query, whatever its text, with the full content of the file given to the
 * constructor after a one-second delay, so no printer queue is involved.
 */
using System.Threading.Tasks;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
	public class BidiInformationProviderFake : IBidiInformationProvider
	{
		public BidiInformationProviderFake(IFile snmpFile)
		{
			m_snmpFile = snmpFile;
		}

		public async Task<string> GetBidirectionalDataAsync(string queryString)
		{
			await Task.Delay(1000);
			return m_snmpFile.ReadToEnd();
		}

		private readonly IFile m_snmpFile;
	}
}
