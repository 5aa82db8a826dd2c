using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    /// <summary>
    /// Provides the interface for the logging service
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Allows the service implementation to write a message of level error to the log. Will only be displayed in the log if error is selected as a MaxSeverity
        /// </summary>
        /// <param name="trace">Message to display in the log</param>
        /// <param name="callerName">Defaults to the CallerMemberName of the Caller</param>
        /// <param name="lineNumber">Defaults to the CallerLineNumber of the Caller</param>
        /// <param name="filePath">Defaults to the CallerFilePath of the Caller</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        void WriteError(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null);

        /// <summary>
        /// Allows the service implementation to write a message of level warning to the log. Will only be displayed in the log if warning is selected as a MaxSeverity
        /// </summary>
        /// <param name="trace">Message to display in the log</param>
        /// <param name="callerName">Defaults to the CallerMemberName of the Caller</param>
        /// <param name="lineNumber">Defaults to the CallerLineNumber of the Caller</param>
        /// <param name="filePath">Defaults to the CallerFilePath of the Caller</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        void WriteWarning(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null);

        /// <summary>
        /// Allows the service implementation to write a message of level info to the log. Will only be displayed in the log if info is selected as a MaxSeverity
        /// </summary>
        /// <param name="trace">Message to display in the log</param>
        /// <param name="callerName">Defaults to the CallerMemberName of the Caller</param>
        /// <param name="lineNumber">Defaults to the CallerLineNumber of the Caller</param>
        /// <param name="filePath">Defaults to the CallerFilePath of the Caller</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        void WriteInfo(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null);
    }
}
