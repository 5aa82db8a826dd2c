using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Configuration
{
    /// <summary>
    /// Both methods end the worker process, so only one of them should be called, as the last step
    /// of the dialog session.
    /// </summary>
    public interface IDesktopContext : IContext
    {
        /// <summary>
        /// Persist the context and close the worker process.
        /// </summary>
        void SaveContext();

        /// <summary>
        /// Persist the error and close the worker process.
        /// </summary>
        /// <param name="errorCode">Error code</param>
        /// <param name="errorDescription">Error description</param>
        void CancelContext(int errorCode, string errorDescription);
    }
}
