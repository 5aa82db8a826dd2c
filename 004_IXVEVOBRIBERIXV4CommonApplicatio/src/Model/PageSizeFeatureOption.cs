/*
 * An indexed feature option that also carries a page width and height in microns. Both are
 * unsigned and fixed at construction, so a negative size cannot be stored. The constructor takes
 * the display name and index before the namespace, in a different order from its base constructor.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Implements IPageSizeFeatureOption
    /// </summary>
    public class PageSizeFeatureOption : IndexedFeatureOption, IPageSizeFeatureOption
    {
        private readonly uint m_widthInMicrons;

        private readonly uint m_heightInMicrons;


        public PageSizeFeatureOption(string optionName, string displayName, int index, string optionNamespace, uint widthInMicrons, uint heightInMicrons)
            : base(optionName, optionNamespace, displayName, index)
        {
            m_widthInMicrons = widthInMicrons;
            m_heightInMicrons = heightInMicrons;
        }

        public uint WidthInMicrons
        {
            get { return m_widthInMicrons; }
        }

        public uint HeightInMicrons
        {
            get { return m_heightInMicrons; }
        }
    }
}
