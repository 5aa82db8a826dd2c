/*
 * Implements ILogger with three methods that discard every message. Mapping it in ServiceLocator
 * as the ILogger lets code that calls GetService<ILogger>() run without writing any log, whereas
 * an unmapped type would make GetService throw KeyNotFoundException. Because the bodies are empty,
 * the only cost of a call is evaluating its arguments, such as any string the caller concatenates.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    public class NullLogger:ILogger
    {
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteError(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null) { }
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteWarning(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null) { }
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We need to define these Default Parameters to use [CallerMemberName], [CallerLineNumber], [CallerFilePath]")]
        public void WriteInfo(string trace, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null) { }
    }
}
