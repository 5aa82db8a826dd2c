/*
 * Answers questions about a paper type from its name alone: its UI category and position, slider
 * and resolution information, and boolean checks for borderless, cutter, folder, gloss enhancer
 * and hold mode support. EPaperTypeCategory lists the UI categories a paper type can fall into.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
    public enum EPaperTypeCategory
    {
        /// <summary>
        /// EAny is the first member, so it is the zero default of an EPaperTypeCategory.
        /// </summary>
        EAny,
        EBacklitMaterial,
        EBannerAndSignMaterial,
        EBlueprintPaper,
        EBondAndCoatedPaper,
        ECanvas,
        ECoatedPaper,
        EFilm,
        EFineArtMaterial,
        EPhotoPaper,
        EPlainPaper,
        EPosterPaper,
        EProofingPaper,
        ESelfAdhesiveMaterial,
        ETechnicalPaper,
    }

    public interface IPaperTypeInformationProvider
    {
        SliderInformation GetSliderInformationForPaperType(string paperTypeName);
        EPaperTypeCategory GetUiCategoryForPaperType(string paperTypeName);
        int GetUiPosition(string paperTypeName);
        bool IsPaperBorderless(string paperTypeName);
        bool IsPaperYBorderless(string paperTypeName);
        bool IsPaperCutterSupported(string paperTypeName);
        bool IsPaperYCutterSupported(string paperTypeName);
        bool IsPaperFolderSupported(string paperTypeName);
        bool IsGlossEnhancerSupported(string paperTypeName);
        bool NeedsHoldMode(string paperTypeName);
        /// <summary>
        /// Unlike the other lookups, this one depends on the print mode number as well as the paper
        /// type name.
        /// </summary>
        UiResolutionInformation GetCurrentResolutionForPrintModeAndPaperType(string paperTypeName, int currentPrintModeNumber);
    }
}
