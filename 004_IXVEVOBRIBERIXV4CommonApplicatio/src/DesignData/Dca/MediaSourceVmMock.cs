/*
 * Holds media-source display values as plain settable properties for the media-source view-model
 * contract, with no notification raised by the setters.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class MediaSourceVmMock : ViewModelBase, IMediaSourceViewModel
    {
        public string MediaSource
        {
            get;
            set;
        }

        public string MediaType
        {
            get;
            set;
        }

        /// <summary>
        /// MediaSize is stored as given, with no conversion or validation.
        /// </summary>
        public int MediaSize
        {
            get;
            set;
        }

        public bool IsAlertVisible
        {
            get;
            set;
        }

        public bool IsMediaProtected
        {
            get;
            set;
        }
    }
}
