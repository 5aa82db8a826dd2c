/*
 * Carries the inputs a transform pass reads: feature options, the media size, candidate roll,
 * oversize flag, margin and final page size. RotateTransform reads Rotation, InputBin, PageSize
 * and Autorotate; ScaleTransform reads Scale, PageSize and Orientation.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    public class TransformSettings
    {
        public IFeatureOption Rotation
        {
            get; set;
        }

        public IFeatureOption Mirror
        {
            get; set;
        }

        public IFeatureOption Scale
        {
            get; set;
        }

        /// <summary>
        /// ScaleTransform treats this as the media size and divides the Scale target size by it.
        /// </summary>
        public IPageSizeFeatureOption PageSize
        {
            get; set;
        }

        public IFeatureOption Orientation
        {
            get;
            set;
        }

        public IFeatureOption InputBin
        {
            get; set;
        }

        public IFeatureOption Autorotate
        {
            get; set;
        }

        public Tuple<double, double> FinalPageSizeInMicrons
        {
            get;
            set;
        }

        /// <summary>
        /// RotateTransform resets this to false at the start of each pass it receives settings for,
        /// so the value never carries over from an earlier pass.
        /// </summary>
        public bool HasBeenAutorotated
        {
            get;
            set;
        }

        public ICandidateInputSource CandidateRoll
        {
            get;
            set;
        }

        public bool IsOversize
        {
            get;set;
        }

        public double MarginInMicrons
        {
            get;
            set;
        }
    }
}
