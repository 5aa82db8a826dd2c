/*
 * Adds integer width and height in microns and a manual-or-tray flag to a feature option.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface ICandidateInputSource : IFeatureOption
    {
        int WidthInMicrons { get; }
        bool IsManualOrTray { get; }
        int HeightInMicrons { get; }
    }
}
