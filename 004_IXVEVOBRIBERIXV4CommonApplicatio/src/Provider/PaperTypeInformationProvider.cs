/*
 * Answers per-paper-type questions from two JSON tables supplied by the driver properties. The
 * family map, read once in the constructor, maps each paper type name to a table of string
 * attributes. These include its print-mode category, UI category and position, and "1"-valued
 * feature flags. The slider table is keyed by print-mode category, so a slider lookup goes paper
 * type, then category, then slider data. The feature-flag queries turn a missing type, a missing
 * attribute or a null name into false and log it. The category, position, slider and resolution
 * lookups have no such handling and throw on missing keys.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
  public class PaperTypeInformationProvider : IPaperTypeInformationProvider
  {
    /// <summary>
    /// Attribute keys inside each paper type's entry in the family map.
    /// </summary>
    const string PmCategory = "PMCategory";
    const string UiCategory = "UICategory";
    const string UiPosition = "UIPosition";
    const string RenderRes = "RenderRes";
    const string PrintResX = "PrintResX";
    const string PrintResY = "PrintResY";
    const string Borderless = "Bord";
    const string VerticalBorderless = "CutBord";
    const string HoldForAttended = "Hold";
    const string SupportCutter = "Cut";
    const string SupportYCutter = "VCut";
    const string SupportFolder = "Fold";
    const string SupportGlossEnhancer = "Gloss";
    /// <summary>
    /// A flag counts as set only when its attribute string equals "1" exactly; any other value,
    /// such as "0" or "true", reads as false.
    /// </summary>
    const string SupportsBorderlessOption = "1";
    const string SupportsVerticalBorderlessOption = "1";
    const string SupportsAutoCutterOption = "1";
    const string SupportsAutoYCutterOption = "1";
    const string SupportsFolderOption = "1";
    const string ShouldBeHolded = "1";
    const string SupportGlossEnhancerOption = "1";

    private readonly IDriverProperties m_driverProperties;
    /// <summary>
    /// Turns the UI category strings found in the family map into enum values; a category absent
    /// from this table makes GetUiCategoryForPaperType throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, EPaperTypeCategory> m_categoryStringToCategoryEnum;
    /// <summary>
    /// Render resolution option names as they appear in the print-mode JSON, mapped to plain dpi
    /// strings.
    /// </summary>
    private readonly Dictionary<string, string> m_resolutionOptionNameToDpi;
    private Dictionary<string, SliderInformation> m_familySliderInformation;
    private Dictionary<string, Dictionary<string, string>> m_paperTypeToFamilyMap;

    public PaperTypeInformationProvider(IDriverProperties driverProperties)
    {
      m_categoryStringToCategoryEnum = new Dictionary<string, EPaperTypeCategory>
      {
        {"UsePrinterSettings", EPaperTypeCategory.EAny},
        {"BacklitMaterial", EPaperTypeCategory.EBacklitMaterial},
        {"BannerandSignMaterial", EPaperTypeCategory.EBannerAndSignMaterial},
        {"Blueprintpaper", EPaperTypeCategory.EBlueprintPaper},
        {"BondandCoatedPaper", EPaperTypeCategory.EBondAndCoatedPaper},
        {"Canvas", EPaperTypeCategory.ECanvas},
        {"CoatedPaper", EPaperTypeCategory.ECoatedPaper},
        {"Film", EPaperTypeCategory.EFilm},
        {"FineArtMaterial", EPaperTypeCategory.EFineArtMaterial},
        {"PhotoPaper", EPaperTypeCategory.EPhotoPaper},
        {"PlainPaper", EPaperTypeCategory.EPlainPaper},
        {"PosterPaper", EPaperTypeCategory.EPosterPaper},
        {"ProofingPaper", EPaperTypeCategory.EProofingPaper},
        {"SelfAdhesiveMaterial", EPaperTypeCategory.ESelfAdhesiveMaterial},
        {"TechnicalPaper", EPaperTypeCategory.ETechnicalPaper}
      };

      m_resolutionOptionNameToDpi = new Dictionary<string, string>
      {
        {"_300dpi", "300"},
        {"_600dpi", "600"},
        {"_1200dpi", "1200"}
      };
      // These empty dictionaries are replaced by the deserialized ones two lines below; they only
      // hold if deserialization is skipped.
      m_familySliderInformation = new Dictionary<string, SliderInformation>();
      m_paperTypeToFamilyMap = new Dictionary<string, Dictionary<string, string>>();
      m_driverProperties = driverProperties;
      LoadFamilyMap();
      DeserializeJsonSliderInformation();
    }

    public SliderInformation GetSliderInformationForPaperType(string paperTypeName)
    {
      // Two lookups: the paper type's PMCategory value names the slider family, and that family
      // keys the slider table. A missing key at either step throws KeyNotFoundException.
      return m_familySliderInformation[m_paperTypeToFamilyMap[paperTypeName][PmCategory]];
    }

    public EPaperTypeCategory GetUiCategoryForPaperType(string paperTypeName)
    {
      string uiCategory = m_paperTypeToFamilyMap[paperTypeName][UiCategory];
      return m_categoryStringToCategoryEnum[uiCategory];
    }

    public int GetUiPosition(string paperTypeName)
    {
      // Parsed with the invariant culture, so a non-numeric UIPosition string throws
      // FormatException instead of defaulting.
      return Convert.ToInt32(m_paperTypeToFamilyMap[paperTypeName][UiPosition], CultureInfo.InvariantCulture);
    }

    public bool IsPaperBorderless(string paperTypeName)
    {
      try
      {
        // KeyNotFoundException covers both an unknown paper type and an entry without this
        // attribute; ArgumentNullException comes from indexing the dictionary with a null name.
        return m_paperTypeToFamilyMap[paperTypeName][Borderless] == SupportsBorderlessOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Borderless not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool IsPaperYBorderless(string paperTypeName)
    {
      try
      {
        return m_paperTypeToFamilyMap[paperTypeName][VerticalBorderless] == SupportsVerticalBorderlessOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Vertical Borderless not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool IsPaperCutterSupported(string paperTypeName)
    {
      try
      {
        return m_paperTypeToFamilyMap[paperTypeName][SupportCutter] == SupportsAutoCutterOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Cutter support not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool IsPaperYCutterSupported(string paperTypeName)
    {
      try
      {
        return m_paperTypeToFamilyMap[paperTypeName][SupportYCutter] == SupportsAutoYCutterOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("YCutter support not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool IsPaperFolderSupported(string paperTypeName)
    {
      try
      {
        return m_paperTypeToFamilyMap[paperTypeName][SupportFolder] == SupportsFolderOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Folder option support not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool NeedsHoldMode(string paperTypeName)
    {
      try
      {
        // Same pattern as the other flag queries: only the exact string "1" asks for hold mode.
        return m_paperTypeToFamilyMap[paperTypeName][HoldForAttended] == ShouldBeHolded;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Hold option support not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public bool IsGlossEnhancerSupported(string paperTypeName)
    {
      try
      {
        return m_paperTypeToFamilyMap[paperTypeName][SupportGlossEnhancer] == SupportGlossEnhancerOption;
      }
      catch (KeyNotFoundException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Gloss option support not found in PB. Returning FALSE");
        return false;
      }
      catch (ArgumentNullException)
      {
        ServiceLocator.GetService<ILogger>().WriteInfo("Papertype is null. Returning FALSE");
        return false;
      }
    }

    public UiResolutionInformation GetCurrentResolutionForPrintModeAndPaperType(string paperTypeName, int currentPrintModeNumber)
    {
      // The paper type's PMCategory plus the print mode number select the resolution description;
      // an unknown paper type throws here before the driver is asked.
      var printMode = m_paperTypeToFamilyMap[paperTypeName][PmCategory];
      var jsonResolutionDescription = m_driverProperties.GetPrintModeResolutionInformation(printMode, currentPrintModeNumber);
      var resolutionInformation = new UiResolutionInformation();
      // When the driver has no description, an empty UiResolutionInformation is returned rather
      // than null.
      if (jsonResolutionDescription != null)
      {
        var resolutioninformation = JsonDeserializer.DeserializeJsonString<Dictionary<string, string>>(jsonResolutionDescription);
        // RenderRes is translated through the dpi table, for example "_600dpi" becomes "600".
        // PrintResX and PrintResY are copied unchanged, and any missing key throws
        // KeyNotFoundException.
        resolutionInformation.RenderResolution = m_resolutionOptionNameToDpi[resolutioninformation[RenderRes]];
        resolutionInformation.PrintingResolutionX = resolutioninformation[PrintResX];
        resolutionInformation.PrintingResolutionY = resolutioninformation[PrintResY];
      }
      return resolutionInformation;
    }

    private void LoadFamilyMap()
    {
      var json = m_driverProperties.FamilyPaperType;
      // Replaces the whole map, so every later query sees only the driver's family data.
      m_paperTypeToFamilyMap = JsonDeserializer.DeserializeJsonString<Dictionary<string, Dictionary<string, string>>>(json);
    }

    private void DeserializeJsonSliderInformation()
    {
      var json = m_driverProperties.SliderInformation;
      m_familySliderInformation = JsonDeserializer.DeserializeJsonString<Dictionary<string, SliderInformation>>(json);
    }

  }
}
