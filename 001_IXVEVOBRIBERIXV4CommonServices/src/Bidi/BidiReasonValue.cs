namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// Represents a BIDI property values
    /// </summary>
    public enum BidiReasonValue
    {
        /// <summary>
        /// Undefined property value.
        /// </summary>
        Undefined,

        /// <summary>
        /// The BIDI request was not supported
        /// </summary>
        RequestNotSupported,

        /// <summary>
        /// Some other reason
        /// </summary>
        Others
    }
}
