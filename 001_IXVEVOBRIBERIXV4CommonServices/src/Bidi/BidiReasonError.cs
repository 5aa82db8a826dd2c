namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// BiDi Error
    /// </summary>
    public class BidiReasonError
    {
        readonly BidiReasonValue m_reasonId;
        readonly string m_reasonMessage;

        /// <summary>
        /// Create a new Bidi Error instance
        /// </summary>
        /// <param name="reasonId">reason id</param>
        /// <param name="reasonMessage">reason message</param>
        public BidiReasonError(BidiReasonValue reasonId, string reasonMessage)
        {
            // Both values are set once here and are read-only afterwards; the message may be null.
            m_reasonId = reasonId;
            m_reasonMessage = reasonMessage;
        }

        /// <summary>
        /// Represent the reason Id 
        /// </summary>
        public BidiReasonValue ReasonId
        {
            get { return m_reasonId; }
        }

        /// <summary>
        /// The message associate to the reason Id
        /// </summary>
        public string ReasonMessage
        {
            get { return m_reasonMessage; }
        }
    }
}
