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

    /// <summary>
    /// The ViewModel which represents a paper size feature and the different options associated.
    /// </summary>
    /// <typeparam name="TVisualState">The visual state of the feature.</typeparam>
    /// <typeparam name="TOptionVisualState">The visual state of the option.</typeparam>
    public class PaperSizeViewModel<TVisualState, TOptionVisualState> : MfuFeatureListViewModel<TVisualState, TOptionVisualState>
        where TVisualState : IVisualState, new()
        where TOptionVisualState : IVisualState, new()
    {   
        /// <summary>
        /// This is the same helper given to the base class. It is kept here because
        /// SortCategoryOptions reads its option list directly.
        /// </summary>
        private readonly IFeatureListHelper m_paperSizeHelper;
        /// <summary>
        /// Every value PaperSizeHelper.GetCategory can return needs an entry here, or GetCategory
        /// throws KeyNotFoundException when the option list is grouped.
        /// </summary>
        private readonly Dictionary<EPaperSizeCategory, string> m_categoryToLocalizedStringsDictionary = new Dictionary<EPaperSizeCategory, string>
        {
            { EPaperSizeCategory.EAnsi, UIStrings.STR_PAGEMEDIASIZE_ANSI },
            { EPaperSizeCategory.EAmerican, UIStrings.STR_PAGEMEDIASIZE_AMERICAN },
            { EPaperSizeCategory.EIsoJis, UIStrings.STR_PAGEMEDIASIZE_ISOJIS },
            { EPaperSizeCategory.EJis, UIStrings.STR_PAGEMEDIASIZE_JIS },
            { EPaperSizeCategory.EArchitectural, UIStrings.STR_PAGEMEDIASIZE_ARCHITECTURAL },
            { EPaperSizeCategory.EIso, UIStrings.STR_PAGEMEDIASIZE_ISO },
            { EPaperSizeCategory.ESupersize, UIStrings.STR_PAGEMEDIASIZE_SUPERSIZES },
            { EPaperSizeCategory.EPhoto, UIStrings.STR_PAGEMEDIASIZE_PHOTOPAPERSIZES },
            { EPaperSizeCategory.ECustom, UIStrings.STR_PAGEMEDIASIZE_CUSTOM }
        };

        /// <summary>
        /// Keyed by the translated category string, so each string must also match a key in the
        /// category dictionary above. SortCategoryList throws KeyNotFoundException for any category
        /// name not listed here.
        /// </summary>
        private readonly Dictionary<string, int> m_categoryUiPosition = new Dictionary<string, int>
        {
            { UIStrings.STR_PAGEMEDIASIZE_ANSI, 0 },
            { UIStrings.STR_PAGEMEDIASIZE_AMERICAN, 1 },
            { UIStrings.STR_PAGEMEDIASIZE_ISOJIS, 2 },
            { UIStrings.STR_PAGEMEDIASIZE_JIS, 3 },
            { UIStrings.STR_PAGEMEDIASIZE_ARCHITECTURAL, 4},
            { UIStrings.STR_PAGEMEDIASIZE_ISO, 5 },
            { UIStrings.STR_PAGEMEDIASIZE_SUPERSIZES, 6 },
            { UIStrings.STR_PAGEMEDIASIZE_PHOTOPAPERSIZES, 7 },
            { UIStrings.STR_PAGEMEDIASIZE_CUSTOM, 8 }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperSizeViewModel&lt;TVisualState, TOptionVisualState&gt;" /> class.
        /// </summary>
        /// <param name="mfuHelper">The MFU helper which will allow to determine the UI state of the MFU.</param>
        /// <param name="featureListHelper">The features list helper which contains some information about the feature and its associated options.</param>
        /// <param name="helper">The print helper which represents all the data model in use for a print job.</param>
        /// <param name="customSizeHandler">The custom page size handler used to handle custom sizes.</param>
        /// <param name="featureName">The driver name of the feature.</param>
        /// <param name="maxNumberOptionsDisplayed">Determines the maximum number of options being displayed at the same time on the MFU.</param>
        public PaperSizeViewModel(IMfuHelper mfuHelper, IFeatureListHelper featureListHelper, IPrintHelper helper, CustomPageSizeViewModel customSizeHandler, string featureName, int maxNumberOptionsDisplayed)
            : base(mfuHelper, featureListHelper, helper, customSizeHandler, featureName, maxNumberOptionsDisplayed)
        {
            // The options in this helper's OptionsList are later cast to IPageSizeFeatureOption. A
            // list holding any other option type fails with InvalidCastException during sorting.
            m_paperSizeHelper = featureListHelper;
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
            // 1. Get the paper size category for the current option
            EPaperSizeCategory paperSizeCategory = PaperSizeHelper.GetCategory(optionName);

            // 2. Get the translated string from the category
            return m_categoryToLocalizedStringsDictionary[paperSizeCategory];
        }

        /// <summary>
        /// Adds the initial options of the plugin to the MFU structure.
        /// </summary>
        /// <param name="result">The MFU structure to add the initial options to.</param>
        protected override void AddInitialOption(MfuInformation result)
        {
            // nothing to be added in BRIBERIX Driver
        }

        /// <summary>
        /// Sorts the category list.
        /// </summary>
        /// <param name="categoryList">The list to be sorted.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cannot be null")]
        protected override void SortCategoryList(List<Category> categoryList)
        {
            // 1. Sort each category based on their position provided by the user interface matrix
            categoryList.Sort((pair, valuePair) => m_categoryUiPosition[pair.CategoryName].CompareTo(m_categoryUiPosition[valuePair.CategoryName]));

            // 2. Sort the option of each category in ascending order
            foreach (Category category in categoryList)
            {
                // Categories are ordered first, then the options inside each one. The two sorts
                // are independent, so swapping their order gives the same result.
                SortCategoryOptions(category.OptionViewModels);
            }
        }

        /// <summary>
        /// Sorts the options of a category.
        /// </summary>
        /// <param name="optionViewModels">The list of options between to be sorted.</param>
        private void SortCategoryOptions(List<IOptionViewModel> optionViewModels)
        {
            // Options are sorted by width only, narrowest first. List.Sort is not stable, so two
            // sizes with equal width may appear in either order.
            optionViewModels.Sort((model, viewModel) =>
                                      {
                                          // OptionIndex is used as an index into OptionsList, so
                                          // it must be in range for that list.
                                          var modelOption = (IPageSizeFeatureOption)m_paperSizeHelper.OptionsList[model.OptionIndex];
                                          var viewModelOption = (IPageSizeFeatureOption)m_paperSizeHelper.OptionsList[viewModel.OptionIndex];
                                          // Height is not compared here. For example, 210 mm x 297
                                          // mm and 210 mm x 500 mm count as equal in this sort.
                                          return modelOption.WidthInMicrons.CompareTo(viewModelOption.WidthInMicrons);
                                      });
        }
    }
}
