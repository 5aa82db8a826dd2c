/*
 * Wraps Process.Start behind IProcessHelper, so DesignjetUtility takes process launching as a
 * constructor dependency.
 */
using System.Diagnostics;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    public class ProcessHelper : IProcessHelper
    {
        public void StartProcess(string fileName, string parameters)
        {
            Process.Start(fileName, parameters);
        }
    }
}
