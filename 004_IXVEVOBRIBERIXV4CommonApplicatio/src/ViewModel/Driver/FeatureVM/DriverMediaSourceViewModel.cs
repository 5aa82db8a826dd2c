using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using System.Collections.Generic;
using System.Globalization;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// Provides input source information to Driver.
    /// </summary>
    public class DriverMediaSourceViewModel : ViewModelBase
    {
        private readonly IPaperSourceBidiModel m_paperSourceInfo;
        private readonly bool m_isMetric;

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverMediaSourceViewModel"/> class.
        /// </summary>
        /// <param name="paperSourceInfo">Paper Source Bidi model.</param>
        /// <param name="isMetric">Provides information about Metric.</param>
        public DriverMediaSourceViewModel(IPaperSourceBidiModel paperSourceInfo, bool isMetric)
        {
            m_paperSourceInfo = paperSourceInfo;
            m_isMetric = isMetric;
            // The name is loaded even when the source is not ready; only the media details depend
            // on IsReady.
            LoadInputSourceName();
            LoadMediaInformation();
        }
        /// <summary>
        /// Gets or sets the input source name.
        /// </summary>
        /// <value>
        /// The input source name.
        /// </value>
        public string InputSourceName { get; set; }
        /// <summary>
        /// Gets or sets the input source information.
        /// </summary>
        /// <value>
        /// The input source information.
        /// </value>
        public string InputSourceInformation { get; set; }

        /// <summary>
        /// Attempts to find a standard roll paper name for the specified roll width in microns.
        /// </summary>
        /// <param name="widthInMicrons">Roll width in microns.</param>
        /// <returns>Returns a string representing the standard roll paper name. If not found, returns null.</returns>
        private static string GetStandardRollPaperName(int widthInMicrons)
        {
            // Keys are roll widths in microns; an exact match is needed, so a width off by one
            // micron falls back to the numeric label.
            var standardRollPaperSizes = new Dictionary<int, string>
            {
                { 431800, UIStrings.STR_BIDI_STDPAPER_17INCHES },
                { 457200, UIStrings.STR_BIDI_STDPAPER_18INCHES },
                { 609600, UIStrings.STR_BIDI_STDPAPER_24INCHES },
                { 762000, UIStrings.STR_BIDI_STDPAPER_30INCHES },
                { 914400, UIStrings.STR_BIDI_STDPAPER_36INCHES },
                { 1066800, UIStrings.STR_BIDI_STDPAPER_42INCHES },
                { 1117600, UIStrings.STR_BIDI_STDPAPER_44INCHES },
                { 1270000, UIStrings.STR_BIDI_STDPAPER_50INCHES },
                { 1371600, UIStrings.STR_BIDI_STDPAPER_54INCHES },
                { 1524000, UIStrings.STR_BIDI_STDPAPER_60INCHES },
                { 841000, UIStrings.STR_BIDI_STDPAPER_A0 },
                { 594000, UIStrings.STR_BIDI_STDPAPER_A1 },
                { 420000, UIStrings.STR_BIDI_STDPAPER_A2 },
                { 728000, UIStrings.STR_BIDI_STDPAPER_B1JIS },
                { 1030000, UIStrings.STR_BIDI_STDPAPER_B0JIS },
            };

            if (standardRollPaperSizes.ContainsKey(widthInMicrons))
            {
                return standardRollPaperSizes[widthInMicrons];
            }
            
            return null; // no match
        }

        /// <summary>
        /// Localize width of roll paper.
        /// </summary>
        /// <param name="widthInMicrons">Paper width in microns</param>
        /// <returns>Roll paper width in appropriate measurement unit.</returns>
        private string LocalizeWidthInMicrons(int widthInMicrons)
        {
            // A zero or negative width, which a missing reading can produce, shows the
            // unknown-size text instead of a number.
            if (widthInMicrons <= 0)
            {
                return UIStrings.STR_BIDI_UNKNOWN_SIZE;
            }

            if (!m_isMetric)
            {
                return string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_WIDTH_INCHES, MeasureConverter.MicronsToInches(widthInMicrons));
            }
                
            return string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_WIDTH_MM,MeasureConverter.MicronsToMm(widthInMicrons));            
        }

        /// <summary>
        /// Localize width and height of sheet paper.
        /// </summary>
        /// <param name="widthInMicrons">Paper width in microns.</param>
        /// <param name="heightInMicrons">Paper height in microns</param>
        /// <returns>Sheet paper width and height in appropriate measurement unit.</returns>
        private string LocalizeWidthAndHeightInMicrons(int widthInMicrons, int heightInMicrons)
        {
            if (m_isMetric)
            {
                return string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_WIDTH_HEIGHT_MM, MeasureConverter.MicronsToMm(widthInMicrons), MeasureConverter.MicronsToMm(heightInMicrons));
            }
            
            return string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_WIDTH_HEIGHT_INCHES, MeasureConverter.MicronsToInches(widthInMicrons), MeasureConverter.MicronsToInches(heightInMicrons));
        }

        /// <summary>
        /// Gets loaded paper size.
        /// </summary>
        /// <param name="loadedWidthInMicrons">Loaded width in microns</param>
        /// <param name="loadedHeightInMicrons">Loaded height in microns</param>
        /// <param name="manualOptionName">Manual paper size option.</param>
        /// <returns>Loaded paper size.</returns>
        private string GetManualPaperSize(int loadedWidthInMicrons, int loadedHeightInMicrons, string manualOptionName)
        {
            // A height of zero or less is read as roll-like media of unknown length, and only the
            // width is shown.
            if (loadedHeightInMicrons <= 0)
            {
                return LocalizeWidthInMicrons(loadedWidthInMicrons);
            }

            if (manualOptionName != null)
            {
                // Landscape is only when width is strictly greater than height; a square sheet is
                // shown as portrait.
                bool isLandscape = loadedWidthInMicrons > loadedHeightInMicrons;
                string localizedOption = ServiceLocator.GetService<ILocalizationService>().LocalizeOptionName(PrintSchemaNames.PageMediaSize, manualOptionName);
                return isLandscape
                           ? string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_SHEET_STDPAPER_LANDSCAPE, localizedOption)
                           : localizedOption;
            }

            return LocalizeWidthAndHeightInMicrons(loadedWidthInMicrons, loadedHeightInMicrons);
        }

        /// <summary>
        /// Loads media information.
        /// </summary>
        private void LoadMediaInformation()
        {
            // When the source is not ready, the media type and size are never read, and only the
            // not-loaded text is shown.
            if (!m_paperSourceInfo.IsReady)
            {
                InputSourceInformation = UIStrings.STR_BIDI_PAPERSOURCE_NOT_LOADED;
                return;
            }

            string mediaSize;
            if (m_paperSourceInfo.SourceType.Equals(SourceTypes.Roll))
            {
                // prefer standardized roll paper name if found in dictionary
                mediaSize = GetStandardRollPaperName(m_paperSourceInfo.WidthInMicrons) ?? LocalizeWidthInMicrons(m_paperSourceInfo.WidthInMicrons); 
            }
            else
            {
                mediaSize = GetManualPaperSize(m_paperSourceInfo.WidthInMicrons, m_paperSourceInfo.HeightInMicrons, m_paperSourceInfo.ManualPaperSizeOptionName);
            }

            // Both branches already return text, so this fallback only covers a null value that a
            // localization lookup gives back.
            if (mediaSize == null)
            {
                mediaSize = UIStrings.STR_BIDI_UNKNOWN_SIZE;
            }

            // The media type is localized by the literal feature name "PageMediaType" rather than
            // through PrintSchemaNames.
            InputSourceInformation = string.Format(CultureInfo.InvariantCulture, UIStrings.STR_BIDI_PAPERTYPE_AND_PAPERSIZE, ServiceLocator.GetService<ILocalizationService>().LocalizeOptionName("PageMediaType", m_paperSourceInfo.MediaTypePtName), mediaSize);
        }

        /// <summary>
        /// Loads input source name.
        /// </summary>
        private void LoadInputSourceName()
        {
            InputSourceName = ServiceLocator.GetService<ILocalizationService>().LocalizeOptionName(PrintSchemaNames.JobInputBin, m_paperSourceInfo.MediaSourcePtName);
        }
    }
}
