using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    /// <summary>
    /// Concept preview view model mock
    /// </summary>
    public class ConceptPreviewVmMock : IConceptPreviewViewModel
    {
        #region Implementation of IConceptPreviewViewModel

        /// <summary>
        /// Gets the transform matrix
        /// </summary>
        public TransformMatrix TransformMatrix { get; set; }
        /// <summary>
        /// Gets the media source
        /// </summary>
        public IMediaSelectedViewModel MediaSelected { get; set; }

        /// <summary>
        /// Gets the output color
        /// </summary>
        public OutputColor PrintOutputColor { get; set; }

        /// <summary>
        /// Gets the output alignment
        /// </summary>
        public OutputAlignment PrintAlignment { get; set; }

        /// <summary>
        /// Page width
        /// </summary>
        public double PageWidth { get; set; }

        /// <summary>
        /// Scaled page width
        /// </summary>
        public double ScaledPageWidth { get; set; }

        /// <summary>
        /// Scaled page height
        /// </summary>
        public double ScaledPageHeight { get; set; }

        /// <summary>
        /// Gets page height
        /// </summary>
        public double PageHeight { get; set; }

        /// <summary>
        /// Rotated state of the Preview
        /// </summary>
        public bool IsConceptPreviewRotated { get; set; }

        /// <summary>
        /// Gets a value indicating whether the cutter is on or not
        /// </summary>
        public bool IsCutterOn { get; set; }

        /// <summary>
        /// Gets a value indicating whether the vertical cutter is on or not
        /// </summary>
        public bool IsVerticalCutterOn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the paper is shown as blueprint paper.
        /// </summary>
        public bool BluePrintPaper { get; set; }

        #endregion

        #region Implementation of IStateObserver

        /// <summary>
        /// A method to register an event that is in the Driver State. The implementing Provider of
        /// IStateObserver will give the names of the events and its handlers.
        /// </summary>
        /// <param name="driverState">Driver state to register the handler.</param>
        public void RegisterToEvent(IDriverState driverState)
        {
        }
        #endregion
    }
}
