namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
    using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
    using IXVEVO.BRIBERIX.V4.Common.Services;

    using Provider;

    /// <summary>
    /// The ViewModel which represents a paper type feature and the different options associated
    /// </summary>
    /// <typeparam name="TVisualState">The visual state of the feature.</typeparam>
    /// <typeparam name="TOptionVisualState">The visual state of the option.</typeparam>
    public class PaperTypeViewModel<TVisualState, TOptionVisualState> : MfuFeatureListViewModel<TVisualState, TOptionVisualState>
        where TVisualState : IVisualState, new()
        where TOptionVisualState : IVisualState, new()
    {
        /// <summary>
        /// Supplies both the category and the in-category order for each paper type. Both are keyed
        /// by option name.
        /// </summary>
        private readonly IPaperTypeInformationProvider m_paperTypeInformationProvider;
        /// <summary>
        /// EAny maps to the AutoSelect string, so automatic selection gets its own category. Every
        /// value returned by GetUiCategoryForPaperType needs an entry here, or GetCategory throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<EPaperTypeCategory, string> m_categoryToLocalizedStringsDictionary = new Dictionary<EPaperTypeCategory, string>
        {
            { EPaperTypeCategory.EAny, UIStrings.STR_PAGEMEDIATYPE_AUTOSELECT },
            { EPaperTypeCategory.EBacklitMaterial, UIStrings.STR_BACKLITMATERIAL },
            { EPaperTypeCategory.EBannerAndSignMaterial, UIStrings.STR_BANNERANDSIGNMATERIAL },
            { EPaperTypeCategory.EBlueprintPaper, UIStrings.STR_BLUEPRINTPAPER },
            { EPaperTypeCategory.EBondAndCoatedPaper, UIStrings.STR_BONDANDCOATEDPAPER },
            { EPaperTypeCategory.ECanvas, UIStrings.STR_CANVAS },
            { EPaperTypeCategory.ECoatedPaper, UIStrings.STR_COATEDPAPER },
            { EPaperTypeCategory.EFilm, UIStrings.STR_FILM },
            { EPaperTypeCategory.EFineArtMaterial, UIStrings.STR_FINEARTMATERIAL },
            { EPaperTypeCategory.EPhotoPaper, UIStrings.STR_PHOTOPAPER },
            { EPaperTypeCategory.EPlainPaper, UIStrings.STR_PLAINPAPER },
            { EPaperTypeCategory.EPosterPaper, UIStrings.STR_POSTERPAPER },
            { EPaperTypeCategory.EProofingPaper, UIStrings.STR_PROOFINGPAPER },
            { EPaperTypeCategory.ESelfAdhesiveMaterial, UIStrings.STR_SELFADHESIVEMATERIAL },
            { EPaperTypeCategory.ETechnicalPaper, UIStrings.STR_TECHNICALPAPER }
        };

        /// <summary>
        /// Position 0 puts the AutoSelect category first. Every translated category name must
        /// appear here, or the category sort throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, int> m_categoryUiPosition = new Dictionary<string, int>
        {
            { UIStrings.STR_PAGEMEDIATYPE_AUTOSELECT, 0 },
            { UIStrings.STR_BACKLITMATERIAL, 1 },
            { UIStrings.STR_BANNERANDSIGNMATERIAL, 2 },
            { UIStrings.STR_BLUEPRINTPAPER, 3 },
            { UIStrings.STR_BONDANDCOATEDPAPER, 4 },
            { UIStrings.STR_CANVAS, 5 },
            { UIStrings.STR_COATEDPAPER, 6 },
            { UIStrings.STR_FILM, 7 },
            { UIStrings.STR_FINEARTMATERIAL, 8 },
            { UIStrings.STR_PHOTOPAPER, 9 },
            { UIStrings.STR_PLAINPAPER, 10 },
            { UIStrings.STR_POSTERPAPER, 11 },
            { UIStrings.STR_PROOFINGPAPER, 12 },
            { UIStrings.STR_SELFADHESIVEMATERIAL, 13 },
            { UIStrings.STR_TECHNICALPAPER, 14 }
        };

        /// <summary>
        /// This is kept alongside the base class's copy so that SortCategoryOptions can map each
        /// OptionIndex back to an option name.
        /// </summary>
        private readonly IFeatureListHelper m_featureListHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperTypeViewModel&lt;TVisualState, TOptionVisualState&gt;" /> class.
        /// </summary>
        /// <param name="mfuHelper">The MFU helper which will allow to determine the UI state of the MFU.</param>
        /// <param name="featureListHelper">The features list helper which contains some information about the feature and its associated options.</param>
        /// <param name="helper">The print helper which represents all the data model in use for a print job.</param>
        /// <param name="featureName">The driver name of the feature.</param>
        /// <param name="maxNumberOptionsDisplayed">Determines the maximum number of options being displayed at the same time on the MFU.</param>
        /// <param name="paperTypeInformationProvider">The provider giving more information about paper type.</param>
        public PaperTypeViewModel(IMfuHelper mfuHelper, IFeatureListHelper featureListHelper, IPrintHelper helper, string featureName, int maxNumberOptionsDisplayed, IPaperTypeInformationProvider paperTypeInformationProvider)
            : base(mfuHelper, featureListHelper, helper, null, featureName, maxNumberOptionsDisplayed)
        {
            // The provider is not checked for null here. A null provider fails at the first
            // GetCategory or sort call.
            m_paperTypeInformationProvider = paperTypeInformationProvider;
            m_featureListHelper = featureListHelper;
        }

        /// <summary>
        /// Gets the category to which the specified option belongs.
        /// </summary>
        /// <param name="optionName">Name of the option to get the category for.</param>
        /// <returns>
        /// The translated category for the given option.
        /// </returns>
        protected override string GetCategory(string optionName)
        {
            // 1. Get the paper type category for the current option
            EPaperTypeCategory paperTypeCategory = m_paperTypeInformationProvider.GetUiCategoryForPaperType(optionName);

            // 2. Get the translated string from the category
            return m_categoryToLocalizedStringsDictionary[paperTypeCategory];
        }

        /// <summary>
        /// Adds the initial options of the plugin to the MFU structure.
        /// </summary>
        /// <param name="result">The MFU structure to add the initial options to.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Will never be null")]
        protected override void AddInitialOption(MfuInformation result)
        {
            // Throws KeyNotFoundException if the feature has no option named exactly "AutoSelect".
            // This lookup is case-sensitive.
            IOptionViewModel autoSelectOption = OptionViewModelByOptionName["AutoSelect"];
            // Adds AutoSelect to the MFU structure as an initial option, alongside the categorised
            // lists.
            result.Add(autoSelectOption);
        }

        /// <summary>
        /// Sorts the category list.
        /// </summary>
        /// <param name="categoryList">The list to be sorted.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Will never be null")]
        protected override void SortCategoryList(List<Category> categoryList)
        {
            // 1. Sort each category based on their position provided by the user interface matrix
            categoryList.Sort((pair, valuePair) => m_categoryUiPosition[pair.CategoryName].CompareTo(m_categoryUiPosition[valuePair.CategoryName]));

            // 2. Sort the option of each category in ascending order
            foreach (Category category in categoryList)
            {
                // Only the options inside each category are reordered. Category order has already
                // been fixed by the sort above.
                SortCategoryOptions(category.OptionViewModels);
            }
        }

        /// <summary>
        /// Sorts the options of a category.
        /// </summary>
        /// <param name="optionViewModels">The list of options between to be sorted.</param>
        private void SortCategoryOptions(List<IOptionViewModel> optionViewModels)
        {
            // Orders options by a position supplied by the provider, not by name. Options that
            // share a position may come out in any order, because List.Sort is not stable.
            optionViewModels.Sort((model, viewModel) =>
                                      {
                                          IFeatureListOption modelOption = m_featureListHelper.OptionsList[model.OptionIndex];
                                          IFeatureListOption viewModelOption = m_featureListHelper.OptionsList[viewModel.OptionIndex];
                                          // Two positions are fetched on every comparison, so the
                                          // provider is called O(n log n) times per category.
                                          int modelPosition = m_paperTypeInformationProvider.GetUiPosition(modelOption.OptionName);
                                          int viewModelPosition = m_paperTypeInformationProvider.GetUiPosition(viewModelOption.OptionName);

                                          // The result is ascending, so a lower position is shown
                                          // first.
                                          return modelPosition.CompareTo(viewModelPosition);
                                      });
        }
    }
}
