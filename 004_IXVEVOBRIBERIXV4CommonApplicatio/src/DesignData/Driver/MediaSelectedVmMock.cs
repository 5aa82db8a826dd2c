/*
 * Holds selected-media dimensions and clipping flags as plain settable properties. Registering for
 * driver-state events is a no-op, so values change only when a caller sets them.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class MediaSelectedVmMock : IMediaSelectedViewModel
    {
        public bool IsAnyOrRollInput
        {
            get;
            set;
        }

        /// <summary>
        /// The width is stored as given, with no conversion, rounding or validation.
        /// </summary>
        public double MediaSelectedWidthInMicrons
        {
            get;
            set;
        }

        /// <summary>
        /// The four clipping flags are independent of each other and of the stored width and
        /// height.
        /// </summary>
        public bool HasClippingWidth
        {
            get;
            set;
        }

        public bool HasClippingLeft
        {
            get;
            set;
        }

        public bool HasClippingRight
        {
            get;
            set;
        }

        public bool HasClippingHeight
        {
            get;
            set;
        }

        public double MediaSelectedHeightInMicrons
        {
            get;
            set;
        }

        /// <summary>
        /// Does nothing with the driver state, accepts null without error, and subscribes to no
        /// events.
        /// </summary>
        public void RegisterToEvent(IDriverState driverState)
        {
        }
    }
}
