using System.Collections.Generic;
using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider
{
    /// <summary>
    /// This class encapsulates the semantics of print modes.
    /// A print mode is an 8-bits value encoding a print quality option and
    /// on/off print technology options.
    /// The slidermap is a list of print modes organized by slider ticks.
    /// There are two special cases:
    /// - there are duplicates on the slidermap, and the information does not say which
    /// one of the duplicates is the one to be used. (2 slider tickers for "Normal" and "High" options)
    /// - the slidermap may shot slider positions bigger than 8
    /// </summary>
    public static class PrintMode
    {
        /// <summary>
        /// Bits 4 to 7 are independent on/off technology flags; bit 3 is never set by this class.
        /// </summary>
        private const int EconomodeMask = 1 << 4;
        private const int MaxdetailMask = 1 << 5;
        private const int MorePassesMask = 1 << 6;
        private const int UnidirectionalMask = 1 << 7;

        /// <summary>
        /// Low three bits hold the quality option, values 0 to 7; only 0 to 5 have names.
        /// </summary>
        private const int OutputqualityMask = 7;

        /// <summary>
        /// Determine the economode status from the print mode num
        /// </summary>
        /// <param name="printModeNumber">a print mode number</param>
        /// <returns>true if economode is on</returns>
        public static bool IsEconomodeOn(int printModeNumber)
        {
            return (printModeNumber & EconomodeMask) != 0;
        }

        /// <summary>
        /// Determine the maxdetail status from the print mode num
        /// </summary>
        /// <param name="printModeNumber">a print mode number</param>
        /// <returns>true if maxdetail is on</returns>
        public static bool IsMaxDetailOn(int printModeNumber)
        {
            return (printModeNumber & MaxdetailMask) != 0;
        }

        /// <summary>
        /// Determine the more passes status from the print mode num
        /// </summary>
        /// <param name="printModeNumber">a print mode number</param>
        /// <returns>true if more passes is on</returns>
        public static bool IsMorePassesOn(int printModeNumber)
        {
            return (printModeNumber & MorePassesMask) != 0;
        }

        /// <summary>
        /// Determine the unidirectional status from the print mode num
        /// </summary>
        /// <param name="printModeNumber">a print mode number</param>
        /// <returns>true if unidirectional is on</returns>
        public static bool IsUnidirectionalOn(int printModeNumber)
        {
            return (printModeNumber & UnidirectionalMask) != 0;
        }

        /// <summary>
        /// Determine the print quality option from the print mode num
        /// </summary>
        /// <remarks>
        /// This method is not used in production code, but there are FTs using it, and it
        /// is useful for debugging purposes during manual testing.
        /// </remarks>
        /// <param name="printModeNumber">a print mode number</param>
        /// <returns>the print quality option</returns>
        public static string OutputQualityName(int printModeNumber)
        {
            // Flag bits are stripped first, so 0x21 (max detail plus Normal) gives quality 1,
            // "Normal".
            int qualityOption = printModeNumber & OutputqualityMask;
            string semanticOutputQualityName = null;
            // Values 6 and 7 fall through with no case and return null.
            switch (qualityOption)
            {
                case 0:
                    semanticOutputQualityName = "Draft";
                    break;
                case 1:
                    semanticOutputQualityName = "Normal";
                    break;
                case 2:
                    semanticOutputQualityName = "High";
                    break;
                case 3:
                    semanticOutputQualityName = "LinesFast";
                    break;
                case 4:
                    semanticOutputQualityName = "UniformAreas";
                    break;
                case 5:
                    semanticOutputQualityName = "HighDetail";
                    break;
            }
            return semanticOutputQualityName;
        }

        /// <summary>
        /// Given the printMode semantic information and a slidermap, return the slider position.
        /// </summary>
        /// <param name="printQualityOptionName">print quality option</param>
        /// <param name="sliderMap">slidermap of the current print quality setting</param>
        /// <param name="isEconomodeOn">true if economode is on</param>
        /// <param name="isMaxDetailOn">true if maxdetail is on</param>
        /// <param name="isMorePassesOn">true if extra passes are to be used</param>
        /// <param name="isUnidirectionalOn">true if unidirectional mode is to be used</param>
        /// <returns>-1 if the slider position is not found, 0 if the sliderMap is null, else the actual slider position</returns>
        public static int GetSliderPosition(string printQualityOptionName, IList<int> sliderMap,
            bool isEconomodeOn, bool isMaxDetailOn, bool isMorePassesOn, bool isUnidirectionalOn)
        {
            // A null map yields position 0, not -1, so callers cannot tell it from a match at the
            // first tick.
            if (sliderMap == null)
            {
                return 0;
            }
            int printMode = GetPrintModeNumber(printQualityOptionName, isEconomodeOn, isMaxDetailOn, isMorePassesOn, isUnidirectionalOn);
            // Returns the first matching tick; when the map holds duplicates, later ticks with the
            // same mode are never returned.
            for (int sliderIndex = 0; sliderIndex < sliderMap.Count; ++sliderIndex)
            {
                if (sliderMap[sliderIndex] == printMode)
                {
                    return sliderIndex;
                }
            }

            // slider position not found
            return -1;
        }

        /// <summary>
        /// Compose a semantic print mode number with the information about the semantics of each print mode options.
        /// </summary>
        /// <param name="pageQualityOption">the page quality option</param>
        /// <param name="isEconomodeOn">true if economode is on</param>
        /// <param name="isMaxDetailOn">true if maxdetail is on</param>
        /// <param name="isMorePassesOn">true if extra passes are to be used</param>
        /// <param name="isUnidirectionalOn">true if unidirectional mode is to be used</param>
        /// <returns>a semantic print mode number</returns>
        public static int GetPrintModeNumber(string pageQualityOption, bool isEconomodeOn, bool isMaxDetailOn, bool isMorePassesOn, bool isUnidirectionalOn)
        {
            // Example: "High" with economode and unidirectional gives 2 | 16 | 128 = 146.
            var printModeNum = 0
                | (isEconomodeOn ? EconomodeMask : 0)
                | (isMaxDetailOn ? MaxdetailMask : 0)
                | (isMorePassesOn ? MorePassesMask : 0)
                | (isUnidirectionalOn ? UnidirectionalMask : 0)
                | GetOutputQualityOptionMask(pageQualityOption);
            return printModeNum;
        }

        /// <summary>
        /// Get a print mode option mask for the given print mode option name
        /// </summary>
        /// <returns>Returns the integer representation for the given print mode option name</returns>
        private static int GetOutputQualityOptionMask(string optionName)
        {
            int outputQualityBitMask = 0;

            // Any unrecognized name, including "Draft" and null, yields 0, which is the same value
            // as Draft.
            switch (optionName)
            {
                case "HighDetail":
                    outputQualityBitMask |= 5;
                    break;
                case "UniformAreas":
                    outputQualityBitMask |= 4;
                    break;
                case "LinesFast":
                    outputQualityBitMask |= 3;
                    break;
                case "High":
                    outputQualityBitMask |= 2;
                    break;
                case "Normal":
                    outputQualityBitMask |= 1;
                    break;
            }

            return outputQualityBitMask;
        }

        /// <summary>
        /// Get the mask of the given print mode option
        /// </summary>
        /// <param name="printModeOption">print mode option</param>
        /// <returns>integer representation for given print mode option</returns>
        private static int GetPrintModeOptionMask(PrintModeOption printModeOption)
        {
            int outputQualityBitMask = 0;
            switch (printModeOption)
            {
                case PrintModeOption.Economode:
                    outputQualityBitMask = EconomodeMask;
                    break;
                case PrintModeOption.MaxDetail:
                    outputQualityBitMask = MaxdetailMask;
                    break;
                case PrintModeOption.MorePasses:
                    outputQualityBitMask = MorePassesMask;
                    break;
                case PrintModeOption.Unidirectional:
                    outputQualityBitMask = UnidirectionalMask;
                    break;
                default:
                    // TraceAndThrow is expected to throw; if it returned, the mask would be 0 and
                    // callers would see no change.
                    ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new InvalidDataException("invalid print mode option"));
                    break;
            }

            return outputQualityBitMask;
        }

        /// <summary>
        /// Update the print mode number with the given output quality option, keeping the on/off print technology options
        /// </summary>
        /// <param name="currentPrintModeNumber">current print mode</param>
        /// <param name="outputQualityOptionName">Output quality option to be set</param>
        /// <returns>update option into new print mode number</returns>
        public static int UpdatePrintModeNumberForNewPageOutputQualityOption(int currentPrintModeNumber, string outputQualityOptionName)
        {
            int toBeUpdateMask = GetOutputQualityOptionMask(outputQualityOptionName);
            // Clears the low three bits and ORs in the new quality. Example: 0x32 with "Normal"
            // gives 0x30 | 1 = 0x31.
            return ((currentPrintModeNumber >> 3) << 3) | toBeUpdateMask;
        }

        /// <summary>
        /// Determine if the given print mode option has changed from print mode number 
        /// </summary>
        /// <param name="oldPrintModeNumber">Old print mode number</param>
        /// <param name="newPrintModeNumber">New print mode number</param>
        /// <param name="printModeOption">Given print mode option</param>
        /// <returns>Yes or no</returns>
        public static bool HasPrintModeOptionChangedAndIsOn(int oldPrintModeNumber, int newPrintModeNumber, PrintModeOption printModeOption)
        {
            int mask = GetPrintModeOptionMask(printModeOption);
            // True only for an off-to-on transition; turning an option off returns false.
            return HasPrintModeOptionChangedAndIsOn(oldPrintModeNumber, newPrintModeNumber, mask);
        }

        /// <summary>
        /// Update the print mode number with the given print mode option, considering that this method changes an existing option to its
        /// opposite value
        /// </summary>
        /// <param name="currentPrintModeNumber">current print mode</param>
        /// <param name="printModeOption">Option to be updated</param>
        /// <returns>updated print mode number</returns>
        public static int UpdatePrintModeNumber(int currentPrintModeNumber, PrintModeOption printModeOption)
        {
            int mask = GetPrintModeOptionMask(printModeOption);
            // Toggles the option rather than setting it, so calling twice restores the original
            // number.
            return UpdateOptionPrintModeNumber(currentPrintModeNumber, mask);
        }

        /// <summary>
        /// Determine if the given option mask has changed from one print mode
        /// to another 
        /// </summary>
        /// <param name="oldPrintModeNumber">Old print mode number</param>
        /// <param name="newPrintModeNumber">New print mode number</param>
        /// <param name="mask">Given option mask</param>
        /// <returns>true if the option was off and is now on</returns>
        private static bool HasPrintModeOptionChangedAndIsOn(int oldPrintModeNumber, int newPrintModeNumber, int mask)
        {
            // Example with economode mask 16: old 0x01, new 0x11 gives true; old 0x11, new 0x01
            // gives false.
            return (oldPrintModeNumber & mask) == 0 && (newPrintModeNumber & mask) != 0;
        }

        /// <summary>
        /// Update the printModeNumber with a given PrintMode option. This method overrides
        /// current value
        /// </summary>
        /// <param name="printModeNumber">printModeNumber used as base</param>
        /// <param name="mask">bits to be updated</param>
        /// <returns>updated printModeNumber</returns>
        private static int UpdateOptionPrintModeNumber(int printModeNumber, int mask)
        {
            // XOR flips the bit, so the result depends on the current value of the option.
            return printModeNumber ^ mask;
        }

        /// <summary>
        /// Given one print mode number, determine all the allowed print modes
        /// associated to semantic states reachable after one user interaction.
        /// For example, a one step print quality setting change on the slider,
        /// or a one step print tecnology setting change on the graphical user interface.
        /// The interaction must be accompanied by the next semantic print modes that must be set
        /// and determination of whether the given printmode is present in
        /// the returned list of one step pseudo-print-modes allows to determine
        /// if the given printmode is reachable with one interaction step.
        /// </summary>
        /// <param name="currentPrintModeNumber">the semantic print mode number</param>
        /// <param name="isEconomodeFeaturePresent">
        /// true if economode feature control is to be updated
        /// </param>
        /// <param name="isMaxDetailFeaturePresent">
        /// true if max detail feature control is to be updated
        /// </param>
        /// <param name="isMorePassesFeaturePresent">
        /// true if more passes feature control is to be updated
        /// </param>
        /// <param name="isUnidirectionalPresent">
        /// true if unidirectional feature control is to be updated
        /// </param>
        /// <returns>An enumeration of reachable semantic print modes</returns>
        public static IEnumerable<int> GetOneStepPossibleStates(int currentPrintModeNumber,
            bool isEconomodeFeaturePresent, bool isMaxDetailFeaturePresent,
            bool isMorePassesFeaturePresent, bool isUnidirectionalPresent)
        {
            List<int> states = new List<int>();
            // Masks off the quality bits and keeps the flag bits; the cast keeps the 32-bit
            // pattern without sign trouble.
            int printMode = (int)(currentPrintModeNumber & 0xfffffff8);
            // Qualities form two groups, 0 to 2 and 3 to 5; a single slider step only moves within
            // the current group. Example: quality 1 yields 0 and 2.
            switch (currentPrintModeNumber & 0x0007)
            {
                // Qualities 6 and 7 match no case, so only flag toggles are added for them.
                case 0:
                    states.Add(printMode | 1);
                    states.Add(printMode | 2);
                    break;
                case 1:
                    states.Add(printMode | 0);
                    states.Add(printMode | 2);
                    break;
                case 2:
                    states.Add(printMode | 0);
                    states.Add(printMode | 1);
                    break;
                case 3:
                    states.Add(printMode | 4);
                    states.Add(printMode | 5);
                    break;
                case 4:
                    states.Add(printMode | 3);
                    states.Add(printMode | 5);
                    break;
                case 5:
                    states.Add(printMode | 3);
                    states.Add(printMode | 4);
                    break;
            }
            // Each present feature adds the current mode with exactly that one flag flipped.
            // Example: 0x01 with economode adds 0x11.
            if (isEconomodeFeaturePresent)
            {
                states.Add((currentPrintModeNumber ^ EconomodeMask));
            }
            if (isMaxDetailFeaturePresent)
            {
                states.Add((currentPrintModeNumber ^ MaxdetailMask));
            }
            if (isMorePassesFeaturePresent)
            {
                states.Add((currentPrintModeNumber ^ MorePassesMask));
            }
            if (isUnidirectionalPresent)
            {
                states.Add((currentPrintModeNumber ^ UnidirectionalMask));
            }
            // The list may contain duplicates if the inputs produce equal values; it is never
            // null.
            return states;
        }
    }
}
