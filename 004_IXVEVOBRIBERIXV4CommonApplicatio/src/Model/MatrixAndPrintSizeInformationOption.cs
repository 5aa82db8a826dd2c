namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// The page size, orientation, transform matrix and margin computed for the concept preview,
    /// stored under a feature option name.
    /// </summary>
    public class MatrixAndPrintSizeInformationOption : IMatrixAndPrintSizeInformationOption
    {
        public MatrixAndPrintSizeInformationOption(string optionName, string optionNamespace)
        {
            OptionNamespace = optionNamespace;
            OptionName = optionName;
        }

        public string OptionName { get; private set; }

        public string OptionNamespace { get; private set; }

        public ConceptPreview.TransformMatrix Matrix { get; set; }

        public PageSizeDimensions PageSize { get; set; }

        public IFeatureOption OrientationOption { get; set; }

        public PageSizeDimensions EndPageDimensions { get; set; }

        public bool IsAutorotated { get; set; }

        /// <summary>
        /// Returns the page Orientation when the page is autorotated
        /// </summary>
        public PageSizeDimensions PageSizeOrientation { get; set; }

        /// <summary>
        /// Returns IsOversize option when the page is autorotated
        /// </summary>
        public bool IsOversize { get; set; }

        /// <summary>
        /// Returns the margins in microns taking into account the page size
        /// </summary>
        public double MarginInMicrons { get; set; }
    }
}
