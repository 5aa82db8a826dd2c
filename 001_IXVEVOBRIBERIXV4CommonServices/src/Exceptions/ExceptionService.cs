/*
 * Logs an exception through the ILogger obtained from ServiceLocator and then throws the same
 * exception object back to the caller, or only logs it when it was unhandled. Each TraceAndThrow
 * overload formats the exception with the matching ExceptionTrace overload. It then passes that
 * text, with the caller member, line and file filled in by the caller-info attributes, to
 * LogAndThrow, which writes the error before throwing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Exceptions
{
    /// <summary>
    ///     This class provides centralized exception trace and logging and re-throws the exception to the caller.
    /// </summary>
    public class ExceptionService : IExceptionService
    {
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        public void TraceAndThrow(Exception ex, string messageTrace = null, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            LogAndThrow(ex, ExceptionTrace.Trace(ex, messageTrace), callerName, lineNumber, filePath);
        }

        /// <summary>
        /// This binds to ExceptionTrace.Trace(ArgumentException), so ParamName is added; overloads
        /// are chosen by static type, so one held in an Exception variable gets the general
        /// overload and no ParamName.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        public void TraceAndThrow(ArgumentNullException ex, string messageTrace = null, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            LogAndThrow(ex, ExceptionTrace.Trace(ex, messageTrace), callerName, lineNumber, filePath);
        }

        /// <summary>
        /// Picks the FileNotFoundException trace so that FileName appears in the log.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        public void TraceAndThrow(System.IO.FileNotFoundException ex, string messageTrace = null, [CallerMemberName] string callerName = null, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string filePath = null)
        {
            LogAndThrow(ex, ExceptionTrace.Trace(ex, messageTrace), callerName, lineNumber, filePath);
        }

        /// <summary>
        /// Adds the stack trace to the text but does not throw, so the caller carries on.
        /// </summary>
        public void TraceUnhandled(Exception ex)
        {
            ServiceLocator.GetService<ILogger>().WriteError(ExceptionTrace.TraceUnhandled(ex, "Unhandled Exception"));
        }


        private static void LogAndThrow(Exception ex, string message, string callerName, int lineNumber, string filePath)
        {
            // Logging comes first so the message is written even though the next line leaves the
            // method.
            ServiceLocator.GetService<ILogger>().WriteError(message, callerName, lineNumber, filePath);
            throw ex;
        }
    }
}
