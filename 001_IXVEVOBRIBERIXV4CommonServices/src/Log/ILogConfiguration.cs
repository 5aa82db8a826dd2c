namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    /// <summary>
    /// Allows reading the different log level properties
    /// </summary>
    public interface ILogConfiguration
    {
        /// <summary>
        /// Gets the maximimum <see cref="LogCategory"/> to be displayed in the log
        /// </summary>
        LogCategory MaxSeverity { get; }
    }
}
