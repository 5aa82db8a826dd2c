/*
 * Picks the input source (a roll, a manual feed or tray, or an unsized bin) that a job is expected
 * to print from, and publishes it as the "CandidateRollInformation" state. Load reads the paper
 * type, input bin, autorotate, loaded-paper and print-size options from the driver state. The
 * subscriptions made in RegisterToEvent then refresh one of those fields at a time. Every refresh
 * recomputes the candidate through UpdateCandidateInputSource. If the printer reports its loaded
 * media, the loaded rolls and feeds are matched against the job. Otherwise the result is built
 * from the selected bin and autorotate option alone. SelectedOptionChanged is raised only when the
 * computed source's size or manual flag really differs from the previous one.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
  public class CandidateRollProvider : IStateObserver, IStateNotifier, IInformationProvider
  {
    /// <summary>
    /// Width taken from the "None" entry of the autorotate map, used as the fallback width for any
    /// non-manual source that has no positive width of its own.
    /// </summary>
    private readonly int m_maxPrinterWidthInMicrons;
    /// <summary>
    /// Maps each autorotate option name to a width in microns; the option currently selected must
    /// be a key, or the non-bidi path throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, uint> m_autorotateOptionNameToMicrons;
    /// <summary>
    /// Fallback answer when no ready roll matches the job, also used as the initial candidate.
    /// </summary>
    private readonly ICandidateInputSource m_maxPrinterRollInputSource;
    private string m_paperTypeOptionName;
    private string m_inputBinOptionName;
    private ILoadedPaperOption m_loadedPaperOption;
    private IMatrixAndPrintSizeInformationOption m_printSizeOption;
    /// <summary>
    /// Backing field of CandidateInputSource; only the property setter should assign it so that
    /// change notification stays consistent.
    /// </summary>
    private ICandidateInputSource m_candidateRoll;
    private string m_autorotateOptionName;
    private ICandidateInputSource CandidateInputSource
    {
      get
      {
        return m_candidateRoll;
      }
      set
      {
        // Compares by value rather than by reference. A newly built source with the same width,
        // height and manual flag is dropped, so the old instance is kept and subscribers are not
        // notified again.
        if (m_candidateRoll == null || value.WidthInMicrons != m_candidateRoll.WidthInMicrons || value.HeightInMicrons != m_candidateRoll.HeightInMicrons || value.IsManualOrTray != m_candidateRoll.IsManualOrTray)
        {
          m_candidateRoll = value;
          ManualRaiseSelectedOptionChange();
        }
      }
    }

    public CandidateRollProvider(Dictionary<string, uint> autorotateOptionNameToMicrons)
    {
      if (autorotateOptionNameToMicrons == null)
      {
        ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("autorotateOptionNameToMicrons"), null);
        return;
      }
      m_autorotateOptionNameToMicrons = autorotateOptionNameToMicrons;
      // Throws KeyNotFoundException if the map has no "None" key.
      m_maxPrinterWidthInMicrons = (int)m_autorotateOptionNameToMicrons["None"];
      m_maxPrinterRollInputSource = GetMediaInstance(m_maxPrinterWidthInMicrons, -1, "AutoSelect");
      // Goes through the setter, but no handler can be attached yet inside the constructor, so no
      // event is raised here.
      CandidateInputSource = m_maxPrinterRollInputSource;
    }

    public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driver state cannot be null")]
    public void RegisterState(IDriverState driverState)
    {
      // Publishes the current candidate object under the same state name the change event uses.
      driverState.RegisterState("CandidateRollInformation", CandidateInputSource);
    }

    public void ManualRaiseSelectedOptionChange()
    {
      if (SelectedOptionChanged != null)
      {
        SelectedOptionChanged(this, new SelectedIndexEventArgs("CandidateRollInformation", CandidateInputSource));
      }
    }

    public void Load(IDriverState driverState)
    {
      // The fields must be filled before UpdateCandidateInputSource reads them; the event handlers
      // below only ever replace one of them.
      GetStateSettings(driverState);
      UpdateCandidateInputSource();
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driver state cannot be null")]
    public void RegisterToEvent(IDriverState driverState)
    {
      // Each handler stores the new option in its field and immediately recomputes the candidate,
      // so any of these five features can change the result.
      driverState.SubscribeToFeature("CurrentLoadedPaper", OnCurrentLoadedPaperChanged);
      driverState.SubscribeToFeature("PageMediaType", OnPageMediaTypeChanged);
      driverState.SubscribeToFeature("JobInputBin", OnJobInputBinChanged);
      driverState.SubscribeToFeature("MatrixAndPrintSizeInformation", OnPrintSizeInformationChanged);
      driverState.SubscribeToFeature("PageAutorotate", OnAutorotateChanged);
    }

    private void GetStateSettings(IDriverState driverState)
    {
      m_paperTypeOptionName = driverState.GetFeatureCurrentOption("PageMediaType").OptionName;
      m_inputBinOptionName = driverState.GetFeatureCurrentOption("JobInputBin").OptionName;
      m_autorotateOptionName = driverState.GetFeatureCurrentOption("PageAutorotate").OptionName;
      // Direct casts: an option of another type throws InvalidCastException instead of leaving the
      // field null.
      m_loadedPaperOption = (ILoadedPaperOption)driverState.GetFeatureCurrentOption("CurrentLoadedPaper");
      m_printSizeOption = (IMatrixAndPrintSizeInformationOption)driverState.GetFeatureCurrentOption("MatrixAndPrintSizeInformation");
    }

    private void OnAutorotateChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
    {
      m_autorotateOptionName = selectedIndexEventArgs.Option.OptionName;
      UpdateCandidateInputSource();
    }

    private void OnPrintSizeInformationChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
    {
      m_printSizeOption = (IMatrixAndPrintSizeInformationOption)selectedIndexEventArgs.Option;
      UpdateCandidateInputSource();
    }

    private void OnJobInputBinChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
    {
      m_inputBinOptionName = selectedIndexEventArgs.Option.OptionName;
      UpdateCandidateInputSource();
    }

    private void OnPageMediaTypeChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
    {
      m_paperTypeOptionName = selectedIndexEventArgs.Option.OptionName;
      UpdateCandidateInputSource();
    }

    private void OnCurrentLoadedPaperChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
    {
      m_loadedPaperOption = (ILoadedPaperOption)selectedIndexEventArgs.Option;
      UpdateCandidateInputSource();
    }

    private void UpdateCandidateInputSource()
    {
      // The bidi path needs a loaded-paper option that carries paper source data and reports bidi
      // as available; in any other case the choice comes only from the selected bin and autorotate
      // settings.
      if (m_loadedPaperOption == null || m_loadedPaperOption.PaperSourceInformation == null || !m_loadedPaperOption.IsBidiAvailable)
      {
        CandidateInputSource = GetSelectedInputSourceWithoutBidi();
        return;
      }
      CandidateInputSource = GetSelectedInputSourceUsingBidi();
    }

    private ICandidateInputSource GetSelectedInputSourceUsingBidi()
    {
      ICandidateInputSource candidateInputSourceFromManualAndRolls;
      // A specific bin wins outright. With "AutoSelect", a ready manual or tray feed is preferred
      // over any roll, and the roll search runs only when no such feed is found.
      if (m_inputBinOptionName != "AutoSelect")
      {
        candidateInputSourceFromManualAndRolls = GetCandidateInputSourceForSpecificInputBin();
      }
      else if ((candidateInputSourceFromManualAndRolls = GetManualSourceIfLoaded()) == null)
      {
        candidateInputSourceFromManualAndRolls = GetCandidateRoll();
      }
      return candidateInputSourceFromManualAndRolls;
    }

    private ICandidateInputSource GetSelectedInputSourceWithoutBidi()
    {
      // For a roll bin the width comes from the selected autorotate option. A manual or tray bin
      // gets -1 for both dimensions, which GetMediaInstance turns into -1 width and -1 height.
      if (!FeatureUtils.IsInputBinManualOrTray(m_inputBinOptionName))
      {
        return GetMediaInstance(
          (int)m_autorotateOptionNameToMicrons[m_autorotateOptionName],
          -1,
          m_inputBinOptionName);
      }
      return GetMediaInstance(-1, -1, m_inputBinOptionName);
    }

    private ICandidateInputSource GetCandidateRoll()
    {
      IList<IPaperSourceBidiModel> candidateRollList = FilterByTypeAndState(m_loadedPaperOption.PaperSourceInformation);
      // An empty filtered list (nothing ready, or nothing of the selected paper type) falls back
      // to the maximum-width roll that was built in the constructor.
      if (candidateRollList.Count > 0)
      {
        return GetCandidateRollFromCandidateRolls(candidateRollList);
      }
      return m_maxPrinterRollInputSource;
    }

    private ICandidateInputSource GetCandidateInputSourceForSpecificInputBin()
    {
      IPaperSourceBidiModel candidateRoll = null;
      foreach (var loadedRoll in m_loadedPaperOption.PaperSourceInformation)
      {
        // Takes the first ready entry whose source name equals the selected bin; if none is ready,
        // a source with only the bin name and default sizes is returned.
        if (loadedRoll.MediaSourcePtName == m_inputBinOptionName && loadedRoll.IsReady)
        {
          candidateRoll = loadedRoll;
          break;
        }
      }
      if (candidateRoll == null)
      {
        return GetMediaInstance(-1, -1, m_inputBinOptionName);
      }
      return GetMediaInstance(candidateRoll.WidthInMicrons, candidateRoll.HeightInMicrons, candidateRoll.MediaSourcePtName);
    }

    private ICandidateInputSource GetManualSourceIfLoaded()
    {
      foreach (var loadedRoll in m_loadedPaperOption.PaperSourceInformation)
      {
        // Returns the first ready manual or tray entry in list order, or null so the caller can go
        // on to the roll search.
        if (loadedRoll.IsReady && FeatureUtils.IsInputBinManualOrTray(loadedRoll.MediaSourcePtName))
        {
          return GetMediaInstance(loadedRoll.WidthInMicrons, loadedRoll.HeightInMicrons, loadedRoll.MediaSourcePtName);
        }
      }
      return null;
    }

    private ICandidateInputSource GetCandidateRollFromCandidateRolls(IList<IPaperSourceBidiModel> candidateRolls)
    {
      // Target width follows the page orientation: the end-page width when not autorotated, its
      // height when autorotated. The fallback target is the shorter page side.
      var printWidthInMicrons = m_printSizeOption.IsAutorotated == false ? m_printSizeOption.EndPageDimensions.WidthInMicrons : m_printSizeOption.EndPageDimensions.HeightInMicrons;
      var printHeightInMicrons = Math.Min(m_printSizeOption.EndPageDimensions.WidthInMicrons, m_printSizeOption.EndPageDimensions.HeightInMicrons);
      IPaperSourceBidiModel bestRollPrintWidth = null;
      IPaperSourceBidiModel bestRollPrintHeight = null;
      // Starts from the first roll. It only matters when no roll reaches either target, and then
      // every roll has passed through the last branch, so the start value is one of those rolls
      // too.
      IPaperSourceBidiModel candidateWithSmallerWidth = candidateRolls[0];
      foreach (var roll in candidateRolls)
      {
        // Three tiers: the narrowest roll at least as wide as the target width, else the narrowest
        // roll at least as wide as the shorter side, else the widest roll of all. Example: an
        // autorotated 400000 x 900000 page gives targets 900000 and 400000. With rolls 1067000,
        // 914000 and 610000, the choice is 914000. With only 610000 and 432000, the choice is
        // 432000.
        if (roll.WidthInMicrons >= printWidthInMicrons)
        {
          if (bestRollPrintWidth == null || bestRollPrintWidth.WidthInMicrons > roll.WidthInMicrons)
          {
            bestRollPrintWidth = roll;
          }
        }
        else if (roll.WidthInMicrons >= printHeightInMicrons)
        {
          if (bestRollPrintHeight == null || bestRollPrintHeight.WidthInMicrons > roll.WidthInMicrons)
          {
            bestRollPrintHeight = roll;
          }
        }
        else if (candidateWithSmallerWidth.WidthInMicrons < roll.WidthInMicrons)
        {
          candidateWithSmallerWidth = roll;
        }
      }
      var candidateRoll = bestRollPrintWidth ?? bestRollPrintHeight ?? candidateWithSmallerWidth;
      return GetMediaInstance(candidateRoll.WidthInMicrons, candidateRoll.HeightInMicrons, candidateRoll.MediaSourcePtName);
    }

    private IList<IPaperSourceBidiModel> FilterByTypeAndState(IEnumerable<IPaperSourceBidiModel> candidateRollList)
    {
      IList<IPaperSourceBidiModel> candidateRolls;
      // With a specific paper type, a roll must match that media type name and be ready; with
      // "AutoSelect", readiness alone decides.
      if (m_paperTypeOptionName != "AutoSelect")
      {
        candidateRolls = new List<IPaperSourceBidiModel>();
        foreach (var roll in candidateRollList)
        {
          if (roll.MediaTypePtName == m_paperTypeOptionName && roll.IsReady)
          {
            candidateRolls.Add(roll);
          }
        }
      }
      else
      {
        candidateRolls = candidateRollList.Where(roll => roll.IsReady).ToList();
      }
      return candidateRolls;
    }

    private ICandidateInputSource GetMediaInstance(int widthInMicrons, int heightInMicrons, string sourceName)
    {
      // Width is kept only when positive. Otherwise it becomes -1 for manual or tray sources and
      // the maximum printer width for rolls. Height is kept only for manual or tray sources with a
      // positive value and is -1 otherwise, so rolls never carry a height. Example: (0, 500000,
      // roll bin) gives width m_maxPrinterWidthInMicrons and height -1.
      var isManual = FeatureUtils.IsInputBinManualOrTray(sourceName);
      var defaultWidth = isManual ? -1 : m_maxPrinterWidthInMicrons;
      const int defaultHeight = -1;
      return new CandidateInputSource
      {
        HeightInMicrons = heightInMicrons > 0 && isManual ? heightInMicrons : defaultHeight,
        WidthInMicrons = widthInMicrons > 0 ? widthInMicrons : defaultWidth,
        IsManualOrTray = isManual,
      };
    }
  }
}
