/*
 * Declares the preview view model contract and the alignment values it exposes. IStateObserver's
 * single method lets both the preview and its media-selection view model subscribe to the same
 * driver state.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    /// <summary>
    /// ConceptPreviewViewModel maps the option names KeepLeft, Center and KeepRight onto these
    /// values.
    /// </summary>
    public enum OutputAlignment
    {
        Left,
        Center,
        Right
    }

    public interface IConceptPreviewViewModel : IStateObserver
    {
        double PageHeight { get; set; }
        double PageWidth { get; set; }
        double ScaledPageWidth { get; set; }
        double ScaledPageHeight { get; set; }
        bool IsConceptPreviewRotated { get; }
        bool IsCutterOn { get; set; }
        bool IsVerticalCutterOn { get; set; }
        TransformMatrix TransformMatrix { get; set; }
        IMediaSelectedViewModel MediaSelected { get; }
        OutputColor PrintOutputColor { get; set; }
        bool BluePrintPaper { get; set; }
        OutputAlignment PrintAlignment { get; set; }
    }

    public interface IStateObserver
    {
        void RegisterToEvent(IDriverState driverState);

    }
}
