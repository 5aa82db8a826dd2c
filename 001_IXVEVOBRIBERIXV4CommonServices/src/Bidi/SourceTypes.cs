using System;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    /// Represents the type of a PaperSource
    /// </summary>
    [Flags]
    public enum SourceTypes
    {
        /// <summary>
        /// None (probably not always supplied on all devices)
        /// </summary>
        None = 0,

        /// <summary>
        /// The source is a tray
        /// </summary>
        Tray = 1 << 0, //1

        /// <summary>
        /// The source is a roll of media
        /// </summary>
        Roll = 1 << 1, //10

        /// <summary>
        /// The "source" is manual feed
        /// </summary>
        Manual = 1 << 2 //100
    }
}
