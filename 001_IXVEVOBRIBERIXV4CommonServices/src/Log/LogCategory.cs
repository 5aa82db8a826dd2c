namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    /// <summary>
    /// Describes the type of log entry
    /// </summary>
    public enum LogCategory
    {
         /// <summary>
        /// Defines that the entry is an Error
        /// </summary>
        Error,

        /// <summary>
        /// Defines that the entry is a Warning
        /// </summary>
        Warning,

        /// <summary>
        /// Defines that the entry is Information
        /// </summary>
        Info
    }
}
