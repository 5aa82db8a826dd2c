using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using System;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>Contains methods that allow extracting localized paper source names</summary>
    public static class BidiPaperSourceDisplaySettings
    {
        /// <summary>Finds localized source name</summary>
        /// <returns> LocalizedName of the source</returns>
        /// <param name="position">input source position</param>
        /// <param name="types">source type</param>
        /// <exception cref="System.ArgumentException">If types is Roll and position is not a valid roll number</exception>
        public static string FindLocalizedSourceType(int position, SourceTypes types)
        {
            // Any source type other than Tray, Roll or Manual falls through and returns this empty
            // string.
            string localizedSourceName = string.Empty;
            // Equals on the enum boxes the argument; this gives the same result as ==.
            if (types.Equals(SourceTypes.Tray))
            {
                // Specific treatment for Tray sources
                localizedSourceName = UIStrings.STR_JOBINPUTBIN_TRAY;
            }
            else if (types.Equals(SourceTypes.Roll))
            {
                // Specific treatment for Roll sources
                if (position < 1 || position > 6)
                {
                    // Checked before the switch, so only positions 1 to 6 reach it and every case
                    // assigns a name.
                    throw new ArgumentException("The position value is not a valid input roll number");
                }
                // Position is ignored for Tray and Manual; only rolls are numbered, from 1, not 0.
                switch (position)
                {
                    case 1:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL1;
                        break;
                    case 2:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL2;
                        break;
                    case 3:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL3;
                        break;
                    case 4:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL4;
                        break;
                    case 5:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL5;
                        break;
                    case 6:
                        localizedSourceName = UIStrings.STR_JOBINPUTBIN_ROLL6;
                        break;
                }
            }
            else if (types.Equals(SourceTypes.Manual))
            {
                // Specific treatment for manual source
                localizedSourceName = UIStrings.STR_JOBINPUTBIN_MANUAL;
            }

            // UIStrings values resolve in the current UI culture, so the result depends on the
            // thread's culture.
            return localizedSourceName;
        }
    }
}
