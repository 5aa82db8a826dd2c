using System;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// Exception collection for Bidirectional I/O system
    /// </summary>
    public class BidiException : Exception
    {
        /// <summary>
        /// Stays at the default enum value when a constructor without a reason is used.
        /// </summary>
        readonly BidiReasonValue m_reason;

        /// <summary>Default BiDi exception</summary>
        public BidiException() { }
        /// <summary>Exception with detail describing the reason why the exception happen</summary>
        /// <param name="message">details about the exception that happen</param>
        public BidiException(string message) : base(message) { }

        /// <summary>Exception with a failure reason</summary>
        /// <param name="reason">reason of the exception</param>
        /// <param name="message">details about the exception that happen</param>
        public BidiException(BidiReasonValue reason, string message) : base(message) { m_reason = reason; }
        /// <summary>Exception with detail describing the reason why the exception happen and an inner exception</summary>
        /// <param name="message">details about the exception that happen</param>
        /// <param name="inner">an inner exception to provide</param>
        public BidiException(string message, Exception inner) : base(message, inner) { }

        /// <summary>Exception with a failure reason, a detailed message and an inner exception</summary>
        /// <param name="reason">reason of the exception</param>
        /// <param name="message">details about the exception that happen</param>
        /// <param name="inner">an inner exception to provide</param>
        public BidiException(BidiReasonValue reason, string message, Exception inner) : base(message, inner) { m_reason = reason; }

        /// <summary>Reaason of the exception</summary>
        public BidiReasonValue Reason
        {
            // Returns default(BidiReasonValue) for exceptions built without a reason, so that
            // value cannot be told apart from an explicit one.
            get { return m_reason; }
        }    
    }
}
