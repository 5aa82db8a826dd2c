/*
 * Writes log lines to a file through IFile, one formatted line per call. Errors are always
 * written, while warnings and info lines are written only when the LogCategory held by the
 * ILogConfiguration allows them. Each line is built by LogTrace.Format from the severity tag, the
 * message and the caller's member name, line number and source path. The compiler fills in those
 * caller values at each call site through the caller-info attributes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    public class FileLogger:ILogger
    {
        readonly IFile m_file;
        readonly ILogConfiguration m_logConfiguration;
        readonly object m_lockWrite = new object();

        public FileLogger(IFile file, ILogConfiguration logConfiguration)
        {
            m_file = file;
            m_logConfiguration = logConfiguration;
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteError(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            WriteTrace("eError", trace, callerName, lineNumber, filePath);
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteInfo(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            // The severity is compared on every call, so the filter follows the configuration
            // object passed in; WriteError has no such check.
            if (m_logConfiguration.MaxSeverity >= LogCategory.Info)
            {
                WriteTrace("eInfo", trace, callerName, lineNumber, filePath);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteWarning(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            if (m_logConfiguration.MaxSeverity >= LogCategory.Warning)
            {
                WriteTrace("eWarning", trace, callerName, lineNumber, filePath);
            }
        }

        void WriteTrace(string severity, string trace, string callerName, int lineNumber, string filePath)
        {
            // The lock makes formatting and appending one step per writer, so lines from
            // concurrent threads don't interleave within this logger instance.
            lock (m_lockWrite)
            {
                m_file.Append(LogTrace.Format(severity, trace, callerName, lineNumber, filePath));
            }
        }
    }
}
