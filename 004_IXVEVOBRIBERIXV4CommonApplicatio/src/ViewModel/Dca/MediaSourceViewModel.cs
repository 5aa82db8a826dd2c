namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca
{
    using System;
    using System.Globalization;
    using System.Text;

    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
    using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    /// <summary>
    /// Media source view model.
    /// </summary>
    public class MediaSourceViewModel : IMediaSourceViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MediaSourceViewModel"/> class.
        /// </summary>
        /// <param name="paperSourceInfo">The paper source info.</param>
        public MediaSourceViewModel(IPaperSourceInfo paperSourceInfo)
        {
            // throw exception on invlaid input
            if (paperSourceInfo == null)
            {
                // TraceAndThrow is expected to throw, so the return only stops the code below from
                // running on a null argument.
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperSourceInfo"));
                return;
            }

            // The name is encoded as windows-1252 and the bytes are then decoded as UTF-8, so the
            // text is reinterpreted and this does not simply copy it.
            byte[] machineName = Encoding.GetEncoding("windows-1252").GetBytes(paperSourceInfo.Name);
            this.MediaSource = BidiPaperSourceDisplaySettings.FindLocalizedSourceType(paperSourceInfo.Position, paperSourceInfo.SourceType);
            // Media that is not ready shows an empty type instead of the name.
            this.MediaType = !paperSourceInfo.NotReady ? Encoding.UTF8.GetString(machineName, 0, machineName.Length) : string.Empty;
            // Width is converted with the invariant culture, so the result does not depend on the
            // user's locale.
            this.MediaSize = Convert.ToInt32(paperSourceInfo.Width, CultureInfo.InvariantCulture);
            this.IsAlertVisible = paperSourceInfo.NotReady;
            this.IsMediaProtected = paperSourceInfo.MediaProtected;
        }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets a value indicating whether the media source is protected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsMediaProtected { get; set; }

        /// <summary>
        /// Gets the Localized media source name.
        /// </summary>
        public string MediaSource { get; private set; }

        /// <summary>
        /// Gets the media type.
        /// </summary>
        public string MediaType { get; private set; }

        /// <summary>
        /// Gets the media size.
        /// </summary>
        public int MediaSize { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the alert is visible.
        /// </summary>
        public bool IsAlertVisible { get; private set; }
    }
}
