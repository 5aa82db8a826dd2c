/*
 * Lists the paper sizes a page can be scaled to fit, grouped under localized size categories and
 * ordered for display, and stores the chosen size through the scaling helper. The MFU list base
 * class, configured with the PageScaling feature, calls back into GetCategory, SortCategoryList
 * and AddInitialOption to build its categories. The constructor preselects the option matching the
 * helper's current fit-to choice. SaveRequested writes the selected option's name, namespace and
 * dimensions back.
 */
#region using

using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
#endregion

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    public class ScalingFitToPaperViewModel<TVisualState, TOptionVisualState> : MfuFeatureListViewModel<TVisualState, TOptionVisualState>
        where TVisualState : IVisualState, new()
        where TOptionVisualState : IVisualState, new()
    {
        private readonly IScalingHelper m_scalingHelper;
        private readonly IFeatureListHelper m_featureHelper;
        private readonly IDriverState m_driverState;
        /// <summary>
        /// Maps each paper size category to its localized heading; GetCategory indexes it directly,
        /// so a category missing here would throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<EPaperSizeCategory, string> m_categoryToLocalizedStringsDictionary;

        /// <summary>
        /// Display order keyed by the localized heading, so sorting works on the Category names
        /// that GetCategory produced; ANSI comes first at 0 and Custom last at 8.
        /// </summary>
        private readonly Dictionary<string, int> m_categoryUiPosition;

        public ScalingFitToPaperViewModel(IFeatureListHelper featureHelper, IPrintHelper helper, IScalingHelper scalingHelper, IDriverState driverState, IMfuHelper mfuHelper)
            : base(mfuHelper, featureHelper, helper, null, "PageScaling", 5)
        {
            m_categoryToLocalizedStringsDictionary = new Dictionary<EPaperSizeCategory, string> {
                { EPaperSizeCategory.EAnsi, UIStrings.STR_PAGEMEDIASIZE_ANSI},
                { EPaperSizeCategory.EAmerican, UIStrings.STR_PAGEMEDIASIZE_AMERICAN},
                { EPaperSizeCategory.EIsoJis, UIStrings.STR_PAGEMEDIASIZE_ISOJIS},
                { EPaperSizeCategory.EJis, UIStrings.STR_PAGEMEDIASIZE_JIS},
                { EPaperSizeCategory.EArchitectural, UIStrings.STR_PAGEMEDIASIZE_ARCHITECTURAL},
                { EPaperSizeCategory.EIso, UIStrings.STR_PAGEMEDIASIZE_ISO},
                { EPaperSizeCategory.ESupersize, UIStrings.STR_PAGEMEDIASIZE_SUPERSIZES},
                { EPaperSizeCategory.EPhoto, UIStrings.STR_PAGEMEDIASIZE_PHOTOPAPERSIZES},
                { EPaperSizeCategory.ECustom, UIStrings.STR_PAGEMEDIASIZE_CUSTOM}
            };

            m_categoryUiPosition = new Dictionary<string, int>
            {
                {UIStrings.STR_PAGEMEDIASIZE_ANSI, 0},
                {UIStrings.STR_PAGEMEDIASIZE_AMERICAN, 1},
                {UIStrings.STR_PAGEMEDIASIZE_ISOJIS, 2},
                {UIStrings.STR_PAGEMEDIASIZE_JIS, 3},
                {UIStrings.STR_PAGEMEDIASIZE_ARCHITECTURAL, 4},
                {UIStrings.STR_PAGEMEDIASIZE_ISO, 5},
                {UIStrings.STR_PAGEMEDIASIZE_SUPERSIZES, 6},
                {UIStrings.STR_PAGEMEDIASIZE_PHOTOPAPERSIZES, 7},
                {UIStrings.STR_PAGEMEDIASIZE_CUSTOM, 8}
            };

            if (scalingHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("scalingHelper"));
                return;
            }
            if (featureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureHelper"));
                return;
            }
            if (mfuHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("mfuHelper"));
                return;
            }

            m_scalingHelper = scalingHelper;
            m_featureHelper = featureHelper;
            m_driverState = driverState;

            // Without a fit-to selection, SelectedIndex stays at whatever the base class set.
            if (!m_scalingHelper.IsFitToScalingSelected())
            {
                return;
            }

            var optionName = scalingHelper.SelectedFitToOptionName;
            var optionNamespace = scalingHelper.SelectedFitToOptionNamespace;

            // Options must match on both name and namespace, and the option's own Index (not its
            // position in the loop) becomes SelectedIndex; without a match, nothing is
            // preselected.
            foreach (var option in featureHelper.OptionsList)
            {
                if (option.OptionName == optionName && option.OptionNamespace == optionNamespace)
                {
                    SelectedIndex = option.Index;
                    return;
                }
            }
        }

        public override void SaveRequested()
        {
            // Uses an "as" cast, so a selected option that is not a page size is skipped without
            // saving.
            var optionPaper = m_featureHelper.OptionsList[SelectedIndex] as IPageSizeFeatureOption;
            // The current PageMediaSize option is only checked for being a page size; none of its
            // values are passed on.
            var currentPaper = m_driverState.GetFeatureCurrentOption("PageMediaSize") as IPageSizeFeatureOption;

            if (optionPaper != null && currentPaper != null)
            {
                m_scalingHelper.SetFitToPaperOption(optionPaper.OptionName, optionPaper.OptionNamespace, optionPaper.WidthInMicrons, optionPaper.HeightInMicrons);
            }
        }

        protected override string GetCategory(string optionName)
        {
            var paperSizeCategory = PaperSizeHelper.GetCategory(optionName);

            return m_categoryToLocalizedStringsDictionary[paperSizeCategory];
        }

        /// <summary>
        /// Empty override, so no extra initial option is added to the MFU result.
        /// </summary>
        protected override void AddInitialOption(IXVEVO.BRIBERIX.V4.Common.Application.Mfu.MfuInformation result)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cannot be null")]
        protected override void SortCategoryList(List<Category> categoryList)
        {
            // Orders categories by their fixed UI position; for example, ISO at 5 sorts after JIS
            // at 3.
            categoryList.Sort((pair, valuePair) => m_categoryUiPosition[pair.CategoryName].CompareTo(m_categoryUiPosition[valuePair.CategoryName]));

            foreach (var category in categoryList)
            {
                SortCategoryOptions(category.OptionViewModels);
            }
        }

        private void SortCategoryOptions(List<IOptionViewModel> optionViewModels)
        {
            // Within a category, sizes run from narrowest to widest. Equal widths have no
            // guaranteed order because List.Sort is unstable, and the hard casts throw
            // InvalidCastException for any option that is not a page size.
            optionViewModels.Sort((model, viewModel) =>
            {
                var modelOption = (IPageSizeFeatureOption)m_featureHelper.OptionsList[model.OptionIndex];
                var viewModelOption = (IPageSizeFeatureOption)m_featureHelper.OptionsList[viewModel.OptionIndex];

                return modelOption.WidthInMicrons.CompareTo(viewModelOption.WidthInMicrons);
            });
        }
    }
}
