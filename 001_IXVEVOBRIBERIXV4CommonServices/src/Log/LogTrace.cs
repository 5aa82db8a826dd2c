/*
 * Builds one comma-separated, newline-terminated log line for FileLogger.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Services.NativeMethods;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    static class LogTrace
    {
        internal static string Format(string severity, string trace, string callerName, int lineNumber, string filePath)
        {
            // These are raw Stopwatch ticks, not clock time; the difference between two lines
            // divided by Stopwatch.Frequency gives seconds.
            long ticks = Stopwatch.GetTimestamp();            
            // The source path is cut after the "LFPv4UI\" marker, so
            // "D:\work\LFPv4UI\Common\Log.cs" is logged as "Common\Log.cs".
            int indexOfDir = filePath.IndexOf(@"LFPv4UI\", StringComparison.Ordinal);
            // Field order: ticks, process id, thread id, severity, caller, line, short path,
            // message.
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}\n",
                            ticks,
                            ManagedCommonNativeMethods.CurrentProcessId,
                            ManagedCommonNativeMethods.CurrentThreadId,
                            severity,
                            callerName,
                            lineNumber,
                            filePath.Substring(indexOfDir + @"LFPv4UI\".Length),
                            trace);
        }    
    }
}
