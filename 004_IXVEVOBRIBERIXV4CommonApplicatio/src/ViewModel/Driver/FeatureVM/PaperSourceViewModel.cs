/*
 * Extends the option-list view model for paper sources by marking options whose media the printer
 * reports as protected. The constructor starts the bidirectional query for the queue's paper
 * sources without waiting, so protected states may be set after construction returns. Each option
 * name is matched to a reported source by roll position, or by containing the manual or tray word.
 * Its visual state is then told whether that source's media is protected.
 */
using System;
using System.Linq;

using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// PaperSourceViewModel
    /// </summary>
    /// <typeparam name="TVisualState">visual state</typeparam>
    /// <typeparam name="TOptionVisualState">option visual state</typeparam>
    public class PaperSourceViewModel<TVisualState, TOptionVisualState> : FeatureListViewModel<TVisualState, TOptionVisualState>
        where TVisualState : VisualState.IVisualProtectedState, new()
        where TOptionVisualState : VisualState.IVisualProtectedState, new()
    {
        private readonly IFeatureListHelper m_helper;
        /// <summary>
        /// Name prefix and fragments tested against option names to pair each option with a
        /// reported source type.
        /// </summary>
        private readonly string m_rollName = "Roll";
        private readonly string m_manual = "Manual";
        private readonly string m_tray = "Tray";

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperSourceViewModel{TVisualState, TOptionVisualState}"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="queue">print queue</param>
        public PaperSourceViewModel(IFeatureListHelper helper, string featureName, IPrinterQueue queue)
            : base(helper, featureName)
        {
            m_helper = helper;
            // Runs asynchronously; the constructor returns before the paper source information
            // arrives.
            MergeWithBidiInformation(queue);
        }

        /// <summary>
        /// Merge with bidi paper source information
        /// </summary>
        /// <param name="queue">Print queue</param>
        private async void MergeWithBidiInformation(IPrinterQueue queue)
        {
            try
            {
                PaperSourceCollection paperSources = await ServiceLocator.GetService<IBidiService>().GetPaperSourceInfoAsync(queue);

                // A null or empty answer leaves every option's protected state untouched.
                if (paperSources != null && paperSources.Count > 0)
                {
                    // Counts roll options in list order so the nth roll option pairs with the
                    // reported roll at Position n; two roll options get positions 1 and 2.
                    int numberOfRoll = 0;

                    foreach (var option in OptionList)
                    {
                        string key = m_helper.GetOptionName(option.OptionIndex);

                        if (key != null)
                        {
                            if (key.StartsWith(m_rollName))
                            {
                                numberOfRoll++;
                            }

                            // FirstOrDefault runs at once, so the lambda sees the count already
                            // raised for this option. The first source of a matching type wins,
                            // and an option with no match is marked unprotected.
                            PaperSourceInfo bidiDictToUse = paperSources.FirstOrDefault(item =>
                            {
                                if (key.StartsWith(m_rollName) && item.SourceType == SourceTypes.Roll && item.Position == numberOfRoll)
                                {
                                    return true;
                                }

                                if (key.Contains(m_manual) && item.SourceType == SourceTypes.Manual)
                                {
                                    return true;
                                }

                                if (key.Contains(m_tray) && item.SourceType == SourceTypes.Tray)
                                {
                                    return true;
                                }

                                return false;
                            });

                            ((VisualState.IVisualProtectedState)option.VisualState).NotifyProtectedState(bidiDictToUse != null && bidiDictToUse.MediaProtected);
                        }
                    }
                }
            }
            catch (BidiException)
            {
                // Only BidiException is caught and logged; the options then keep their current
                // protected state.
                ServiceLocator.GetService<ILogger>().WriteError("Failed to instanciate a Bidi service");
            }
        }
    }
}
