namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
    /// <summary>
    /// Describes the format of the information that pertains to a PAPERSOURCE.  The PAPERSOURCE information
    /// can also include information about envelop trays, hop trays, and optional media. Only the values for PAPERSOURCE that are in use
    /// by the HPLFP are included in this format.
    /// </summary>
    public interface IPaperSourceInfo
    {
        /// <summary>
        /// Gets the position from which the PAPERSOURCE is fed including envelopes, media racks,etc <see cref="Position"/>
        /// </summary>
        int Position { get; }

        /// <summary>
        /// Gets the type of source the papersource is <see cref="SourceTypes"/>
        /// </summary>
        SourceTypes SourceType { get; }

        /// <summary>
        /// Gets the Tray Id <see cref="Id"/>
        /// </summary>
        int? Id { get; }

        /// <summary>
        /// Gets the tray name <see cref="Name"/>
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the width of the media mils
        /// </summary>
        /// <see cref="Width"/>
        int? Width { get; }

        /// <summary>
        /// Gets the height of the media mils
        /// </summary>
        /// <see cref="Height"/>
        int? Height { get; }

        /// <summary>
        ///Gets a value indicating whether the media protection flag is set for the PaperSource.
        /// True, if the protection flag is set and the papersource will not be available
        /// </summary>
        /// <see cref="MediaProtected"/>
        bool MediaProtected { get; }

        /// <summary>
        /// Gets a value indicating whether the NotReady flag is set for the PaperSource.
        /// True, if for any reason the PaperSource is not fed at the moment such as when the source is empty
        /// </summary>
        /// <see cref="NotReady"/>
        bool NotReady { get; }
    }
}
