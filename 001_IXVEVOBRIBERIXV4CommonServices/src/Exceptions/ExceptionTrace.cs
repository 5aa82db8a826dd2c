/*
 * Builds one-line log text describing an exception. Each public overload collects key/value pairs
 * in a fixed order: developer message, HResult, Message, then at most one type-specific field
 * (ParamName, FileName or StackTrace). Null values are skipped, and FormatList joins the pairs
 * behind a common prefix. A null exception yields an empty string instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Exceptions
{
    public static class ExceptionTrace
    {
        public static string Trace(Exception ex, string messageTrace)
        {
            if (ex != null)
            {
                var argumentList = new List<Tuple<string, object>>();
                AddBaseExceptionInformation(ex, argumentList, messageTrace);
                return FormatList(argumentList);
            }
            return String.Empty;
        }

        /// <summary>
        /// ArgumentNullException and other ArgumentException subclasses also bind here when their
        /// static type allows it.
        /// </summary>
        public static string Trace(ArgumentException ex, string messageTrace)
        {
            if (ex != null)
            {
                var argumentList = new List<Tuple<string, object>>();
                AddBaseExceptionInformation(ex, argumentList, messageTrace);
                AddToListIfNotNull(argumentList, "ParamName", ex.ParamName);
                return FormatList(argumentList);
            }
            return String.Empty;
        }


        public static string Trace(FileNotFoundException ex, string messageTrace)
        {
            if (ex != null)
            {
                var argumentList = new List<Tuple<string, object>>();
                AddBaseExceptionInformation(ex, argumentList, messageTrace);
                AddToListIfNotNull(argumentList, "FileName", ex.FileName);
                return FormatList(argumentList);
            }
            return String.Empty;
        }

        public static string TraceUnhandled(Exception ex, string messageTrace)
        {
            if (ex != null)
            {
                var argumentList = new List<Tuple<string, object>>();
                AddBaseExceptionInformation(ex, argumentList, messageTrace);
                // Only this unhandled path records the stack trace; the other overloads leave it
                // out.
                AddToListIfNotNull(argumentList, "StackTrace", ex.StackTrace);
                return FormatList(argumentList);
            }
            return String.Empty;
        }

        private static string FormatList(IEnumerable<Tuple<string, object>> argumentList)
        {
            // Seeds with the prefix and appends "key : value " per pair using invariant
            // formatting; e.g. no dev message, HResult h and Message "bad" give "Exception caught
            // - HResult : h Message : bad ", trailing space included.
            return argumentList.Aggregate("Exception caught - ",
                (current, tuple) => current + String.Format(CultureInfo.InvariantCulture, "{0} : {1} ", tuple.Item1, tuple.Item2));
        }

        private static void AddBaseExceptionInformation(Exception ex, IList<Tuple<string, object>> argumentList, string messageTrace)
        {
            AddToListIfNotNull(argumentList, "Dev Message", messageTrace);
            // HResult is an int boxed to object, so it is never null and is always listed.
            AddToListIfNotNull(argumentList, "HResult", ex.HResult);
            AddToListIfNotNull(argumentList, "Message", ex.Message);
        }

        private static void AddToListIfNotNull(ICollection<Tuple<string, object>> argumentList, string key, object value)
        {
            // A null value drops the whole pair, so the key is absent rather than printed with
            // nothing after it.
            if (value != null)
            {
                argumentList.Add(new Tuple<string, object>(key, value));
            }
        }
    }
}
