namespace IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview
{
    using System;
    using System.Collections.Generic;

    using IXVEVO.BRIBERIX.V4.Common.Application.Model;

    /// <summary>
    /// Handles the logic and information related to the transformation of an image after an autorotate
    /// </summary>
    public class Autorotate : IAutorotate
    {
        /// <summary>
        /// No scaling margin as a constant
        /// </summary>
        private const int NoMargin = 0;

        /// <summary>Gets a map of dizaine enumerated translated to Microns</summary>
        /// <param name="maxPrinterWidthInMicrons">The max printer width in microns.</param>
        /// <returns>A map between the dimenssions in the enum and microns</returns>
        public static Dictionary<string, uint> GetOptionNameToMicronsMap(uint maxPrinterWidthInMicrons)
        {
            // "None" and "Printer" map to the printer's maximum width; the other keys are inch
            // widths at 25400 µm per inch, e.g. 24 × 25400 = 609600.
            var optionNameToMicronsMap = new Dictionary<string, uint>();
            optionNameToMicronsMap.Add("None", maxPrinterWidthInMicrons);
            optionNameToMicronsMap.Add("Printer", maxPrinterWidthInMicrons);
            optionNameToMicronsMap.Add("_17inches", 431800);
            optionNameToMicronsMap.Add("_18inches", 457200);
            optionNameToMicronsMap.Add("_24inches", 609600);
            optionNameToMicronsMap.Add("_30inches", 762000);
            optionNameToMicronsMap.Add("_36inches", 914400);
            optionNameToMicronsMap.Add("_42inches", 1066800);
            optionNameToMicronsMap.Add("_44inches", 1117600);
            optionNameToMicronsMap.Add("_50inches", 1270000);
            optionNameToMicronsMap.Add("_54inches", 1371600);
            optionNameToMicronsMap.Add("_60inches", 1524000);
            return optionNameToMicronsMap;
        }

        /// <summary>
        /// Determines whether autorotate is needed or not
        /// </summary>
        /// <param name="settings">The settings which include autorotation.</param>
        /// <returns>
        ///   <c>true</c> if autorotate is needed according to the given parameters, otherwise <c>false</c>.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "settings cannot be null")]
        public bool IsAutorotateNeeded(TransformSettings settings)
        {
            // Manual and tray sources are never rotated. The result is also stored on settings, so
            // later steps can read it.
            settings.HasBeenAutorotated = !settings.CandidateRoll.IsManualOrTray &&
                        (IsAutorotateNeededToAvoidClipping(settings) || IsAutorotateNeededToSavePaper(settings));

            return settings.HasBeenAutorotated;
        }

        /// <summary>
        /// Determines whether autorotate is needed to avoid clipping or not
        /// </summary>
        /// <param name="settings">The settings which include autorotation.</param>
        /// <returns>
        ///   <c>true</c> if autorotate is needed to avoid clipping, otherwise <c>false</c>.
        /// </returns>
        private static bool IsAutorotateNeededToAvoidClipping(TransformSettings settings)
        {
            uint rollWidthInMicrons = (uint)settings.CandidateRoll.WidthInMicrons;
            // The margin counts only for oversize output; otherwise the page alone must fit the
            // roll.
            Double marginInMicrons = settings.IsOversize
                ? settings.MarginInMicrons
                : NoMargin;

            // Rotate when the page is wider than tall and its width plus margin exceeds the roll,
            // e.g. a 1000000 µm width on a 914400 µm roll.
            return settings.FinalPageSizeInMicrons.Item1 > settings.FinalPageSizeInMicrons.Item2 &&
                   settings.FinalPageSizeInMicrons.Item1 + marginInMicrons > rollWidthInMicrons;
        }

        /// <summary>
        /// Determines whether autorotate is needed to save paper or not
        /// </summary>
        /// <param name="settings">The settings which include autorotation.</param>
        /// <returns>
        ///   <c>true</c> if autorotate is needed to save paper, otherwise <c>false</c>.
        /// </returns>
        private static bool IsAutorotateNeededToSavePaper(TransformSettings settings)
        {
            uint rollWidthInMicrons = (uint)settings.CandidateRoll.WidthInMicrons;
            Double marginInMicrons = settings.IsOversize
                ? settings.MarginInMicrons
                : NoMargin;

            // Rotation to save paper is opt-in: it needs a non-"None" autorotate option, and a
            // portrait page whose height plus margin still fits the roll width.
            return settings.Autorotate != null &&
                   settings.Autorotate.OptionName != "None" &&
                   settings.FinalPageSizeInMicrons.Item2 > settings.FinalPageSizeInMicrons.Item1 &&
                   settings.FinalPageSizeInMicrons.Item2 + marginInMicrons <= rollWidthInMicrons;
        }
    }
}
