using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Exceptions
{
    /// <summary>
    /// Handles unexpected behavior in the BRIBERIX
    /// </summary>
    public interface IExceptionService
    {
        /// <summary>
        /// Recieves unanticipated exceptions, traces them, then throws a general exception to the user
        /// BRIBERIX should have a generalized try catch that wraps all asyncronous awaits
        /// </summary>
        /// <param name="ex">Exception that was thrown</param>
        /// <param name="messageTrace">Any details (what were you trying to accomplish?) we want in the trace</param>
        /// <param name="callerName">The function name this exception was caught in</param>
        /// <param name="lineNumber">The line number the catch block is on</param>
        /// <param name="filePath">The file path this all took place in</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        void TraceAndThrow(
            Exception ex,
            string messageTrace = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerFilePath] string filePath = null);

        /// <summary>
        /// Recieves unanticipated null/missing argument exceptions, traces them, then throws a general exception to the user
        /// BRIBERIX should have a generalized try catch that wraps all asyncronous awaits
        /// </summary>
        /// <param name="ex">Exception that was thrown</param>
        /// <param name="messageTrace">Any details (what were you trying to accomplish?) we want in the trace</param>
        /// <param name="callerName">The function name this exception was caught in, defaults to name of function that called TraceAndThrow</param>
        /// <param name="lineNumber">The line number the catch block is on default to line number in caller function</param>
        /// <param name="filePath">The file path this all took place in. Automatically filled to the file name</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        void TraceAndThrow(
            ArgumentNullException ex,
            string messageTrace = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerFilePath] string filePath = null);

        /// <summary>
        /// Recieves unanticipated file not found exceptions, traces them, then throws a general exception to the user
        /// BRIBERIX should have a generalized try catch that wraps all asyncronous awaits
        /// </summary>
        /// <param name="ex">Exception that was thrown</param>
        /// <param name="messageTrace">Any details (what were you trying to accomplish?) we want in the trace</param>
        /// <param name="callerName">The function name this exception was caught in, defaults to name of function that called TraceAndThrow</param>
        /// <param name="lineNumber">The line number the catch block is on default to line number in caller function</param>
        /// <param name="filePath">The file path this all took place in. Automatically filled to the file name</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Used to fill with Caller Info")]
        void TraceAndThrow(
            FileNotFoundException ex,
            string messageTrace = null,
            [CallerMemberName] string callerName = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerFilePath] string filePath = null);

        /// <summary>
        /// Traces an exception that was not handled anywhere else
        /// </summary>
        /// <param name="ex">Exception that was thrown</param>
        void TraceUnhandled(Exception ex);
    }
}
