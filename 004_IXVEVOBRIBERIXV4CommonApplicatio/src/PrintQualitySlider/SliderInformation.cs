using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider
{
    /// <summary>
    /// This entity contains the contents of printqualitysliders.xml
    /// </summary>
    public class SliderInformation
    {
        /// <summary>
        /// Index of the default slider position. It is valid only when PrintQualitySetting is StandardDefault.
        /// </summary>
        [DataMember(Name = "DefaultPosition")]
        public int DefaultPosition { get; set; }

        /// <summary>
        /// Array of semantic print mode values, ordered by slider position.
        /// </summary>
        private IList<int> m_sliderMap;
        /// <summary>
        /// Array of semantic print mode values, ordered by slider position.
        /// </summary>
        [DataMember(Name = "SliderMap")]
        public IList<int> SliderMap
        {
            // Lazily creates an empty list so callers never get null, even when deserialization
            // supplied no SliderMap.
            get { return m_sliderMap ?? (m_sliderMap = new List<int>()); }
        }

        /// <summary>
        /// Set semantics drop duplicate print mode values; membership tests are what the graying
        /// logic needs.
        /// </summary>
        private HashSet<int> m_printMode;

        /// <summary>
        /// Graying controls: the allowed semantic values of print mode
        /// </summary>
        [DataMember(Name = "PrintMode")]
        public HashSet<int> PrintMode
        {
            // Lazily created like SliderMap, so an absent PrintMode element yields an empty set
            // rather than null.
            get { return m_printMode ?? (m_printMode = new HashSet<int>()); }
        }
    }
}
