/*
 * Implements ILogger by passing each message to one static WriteTrace method, tagged with the same
 * severity strings FileLogger uses ("eError", "eWarning", "eInfo"). Unlike FileLogger it takes no
 * ILogConfiguration, so no severity filter applies and every call reaches WriteTrace. The caller's
 * member name, line number and source path arrive through the compiler-filled caller-info
 * parameters and are forwarded unchanged.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using IXVEVO.BRIBERIX.V4.Common.Services.NativeMethods;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    public class OutputDebugLogger:ILogger
    {
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteError(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            // Errors, warnings and info all share one path; only the tag differs.
            WriteTrace("eError", trace, callerName, lineNumber, filePath);
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteWarning(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            WriteTrace("eWarning", trace, callerName, lineNumber, filePath);
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteInfo(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            WriteTrace("eInfo", trace, callerName, lineNumber, filePath);
        }

        /// <summary>
        /// WriteTrace takes the same five values that FileLogger hands to LogTrace.Format. Its body
        /// is empty, so every call returns without output or side effects, which is why the
        /// unused-parameter warnings are suppressed here.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "callerName", Justification = "This functionality is only avaible in Debug.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filePath", Justification = "This functionality is only avaible in Debug.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "severity", Justification = "This functionality is only avaible in Debug.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "trace", Justification = "This functionality is only avaible in Debug.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "lineNumber", Justification = "This functionality is only avaible in Debug.")]
        static void WriteTrace(string severity, string trace, string callerName, int lineNumber, string filePath)
        {
        }
    }
}
