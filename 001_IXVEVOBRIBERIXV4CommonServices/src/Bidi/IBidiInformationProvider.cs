using System.Threading.Tasks;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// Defines the interface for a class that can asynchronously request a BIDI document from the print queue
    /// This interface exists to abstract away the heavilty reliance this service has on Windows specific libraries
    /// </summary>
    public interface IBidiInformationProvider
    {
        /// <summary>
        /// Request BIDI information from the driver based on the query string
        /// </summary>
        /// <param name="queryString">Query String for retrieving bidi from the driver</param>
        /// <returns>A Task encapsulating that will eventually contain the requested XML string</returns>
        Task<string> GetBidirectionalDataAsync(string queryString);
    }
}
