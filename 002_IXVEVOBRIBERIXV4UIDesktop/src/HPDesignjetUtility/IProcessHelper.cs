namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    /// <summary>
    /// Interface to start a process on the OS
    /// </summary>
    public interface IProcessHelper
    {
        /// <summary>
        /// Starts a process on the OS. The process will not wait for exit. Does not wait for response.
        /// </summary>
        /// <param name="fileName">Process file path</param>
        /// <param name="parameters">Process command line parameters</param>
        void StartProcess(string fileName, string parameters);
    }
}
