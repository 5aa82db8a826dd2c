/*
 * Classifies option names by exact, case-sensitive comparison against fixed literals; a null or
 * differently cased name, such as "tray", yields false.
 */
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    public static class FeatureUtils
    {
        public static bool IsInputBinManualOrTray(string optionName)
        {
            return (optionName == @"Manual" || optionName == @"Tray");
        }

        public static bool IsOptionBorderless(string optionName)
        {
            return (optionName == @"BorderlessManual" || optionName == @"BorderlessAutomatic");
        }
    }
}
