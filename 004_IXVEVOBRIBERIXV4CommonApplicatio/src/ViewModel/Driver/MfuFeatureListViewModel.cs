/*
 * Builds an option list view model that also keeps a short option list and a category tree, both
 * handed to an adapter. MfuInformation is built once, on first access. First the subclass adds its
 * initial options, and their count is stored as NumberOfTopOptions. Then the currently selected
 * option is added if it is missing, and then options named in the helper's MfuOptionNameList are
 * added until the cap is reached. CategoryList groups OptionList by the subclass's category names.
 * The Mfu adapter is created on first access and routes saving and name-based selection, so the
 * first call to either builds all of this.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
    using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

    public abstract class MfuFeatureListViewModel<TVisualState, TOptionVisualState> : FeatureListViewModel<TVisualState, TOptionVisualState>, IMfuFeatureListViewModel
            where TVisualState : IVisualState, new()
            where TOptionVisualState : IVisualState, new()
    {
        private readonly IFeatureListHelper m_featureListHelper;
        /// <summary>
        /// Caps only what FillMfu adds: it stops once Count reaches this value, but the initial
        /// options and the selected option are added regardless of it.
        /// </summary>
        private readonly int m_maxNumberOptionsDisplayed;
        private readonly IMfuHelper m_mfuHelper;

        private IMfuViewModelAdapter m_mfuViewModelAdapter;
        private IPrintHelper m_helper;
        private MfuInformation m_mfuInformation;
        private List<Category> m_categoryList;
        private CustomPageSizeViewModel m_customSizeHandler;

        /// <summary>
        /// Called once per option while CategoryList is built; options that return the same name
        /// share one Category.
        /// </summary>
        protected abstract string GetCategory(string optionName);

        /// <summary>
        /// Called first, on an empty MfuInformation; everything it adds is counted in
        /// NumberOfTopOptions.
        /// </summary>
        protected abstract void AddInitialOption(MfuInformation result);

        /// <summary>
        /// Sorts in place; before this call the order is whatever the dictionary enumerates.
        /// </summary>
        protected abstract void SortCategoryList(List<Category> categoryList);

        protected MfuFeatureListViewModel(IMfuHelper mfuHelper, IFeatureListHelper featureListHelper, IPrintHelper helper, CustomPageSizeViewModel customSizeHandler, string featureName, int maxNumberOptionsDisplayed)
            : base(featureListHelper, featureName)
        {
            m_maxNumberOptionsDisplayed = maxNumberOptionsDisplayed;
            m_mfuHelper = mfuHelper;
            m_featureListHelper = featureListHelper;
            m_helper = helper;
            m_customSizeHandler = customSizeHandler;
        }

        public IMfuViewModelAdapter Mfu
        {
            get
            {
                if (m_mfuViewModelAdapter == null)
                {
                    // The adapter receives this view model and the same helpers, so selection and
                    // saving flow back into the base class.
                    m_mfuViewModelAdapter = new MfuViewModelAdapter(m_mfuHelper, m_featureListHelper, this, m_helper, m_customSizeHandler); 
                    // The tree is passed as a factory, so CategoryList is grouped only when the
                    // adapter invokes it; reading MfuInformation here forces the short list to be
                    // built now.
                    m_mfuViewModelAdapter.Initialize(() => new TreeData(CategoryList), SelectedItemCallback, MfuInformation);
                }
                return m_mfuViewModelAdapter;
            }
        }

        protected MfuInformation MfuInformation
        {
            get
            {
                if (m_mfuInformation == null)
                {
                    m_mfuInformation = new MfuInformation();
                    AddInitialOption(m_mfuInformation);
                    // Taken before the selected and filled options are added. For example, 3
                    // initial options give 3 here, even if Count later reaches 6.
                    m_mfuInformation.NumberOfTopOptions = m_mfuInformation.Count;
                    // The selected option is added before filling, so it is present even when the
                    // cap is already reached, and FillMfu's checks then skip it.
                    AddSelectedItemToMfu(m_mfuInformation);
                    FillMfu(m_mfuInformation);
                }
                return m_mfuInformation;
            }
        }

        private List<Category> CategoryList
        {
            get
            {
                if (m_categoryList == null)
                {
                    Dictionary<string, List<IOptionViewModel>> categoryHierarchy = new Dictionary<string, List<IOptionViewModel>>();

                    foreach (IOptionViewModel optionViewModel in OptionList)
                    {
                        // The category key comes from the helper's option name, looked up by
                        // OptionIndex, not from the view model's display name.
                        IFeatureOption optionValue = m_featureListHelper.GetOptionByIndex(optionViewModel.OptionIndex);
                        string categoryName = GetCategory(optionValue.OptionName);
                        if (!categoryHierarchy.ContainsKey(categoryName))
                        {
                            categoryHierarchy.Add(categoryName, new List<IOptionViewModel>());
                        }
                        categoryHierarchy[categoryName].Add(optionViewModel);
                    }

                    m_categoryList = ConvertCategoryDictionaryToOrderedList(categoryHierarchy);
                }
                return m_categoryList;
            }
        }

        public override void SetOptionNameToCurrentSelectedIndex(string optionName)
        {
            // Turns the name into an OptionIndex and lets the adapter handle the selection.
            Mfu.SetOptionIndexToCurrentSelectedIndex(OptionViewModelByOptionName[optionName].OptionIndex);
        }
        
        public override void SaveRequested()
        {
            // The base save runs before the adapter saves its list.
            base.SaveRequested();
            Mfu.SaveMfuList();
        }

        /// <summary>
        /// MfuSelectedIndex points at the selected option, whether it was newly added or was
        /// already an initial option.
        /// </summary>
        private void AddSelectedItemToMfu(MfuInformation result)
        {
            // SelectedIndex is a position in OptionList, but MfuInformation is keyed by
            // OptionIndex, so the option is looked up first.
            IOptionViewModel selectedOption = OptionList[SelectedIndex];
            if (!result.Contains(selectedOption.OptionIndex))
            {
                result.Add(selectedOption);
            }
            result.MfuSelectedIndex = result.GetMfuIndexFromOptionIndex(selectedOption.OptionIndex);
        }

        private void SelectedItemCallback(int index)
        {
            // Passed to the adapter; forwards the index that the adapter reports as selected to
            // the base class.
            SetOptionIndexToCurrentUiSelectedIndex(index);
        }

        private void FillMfu(MfuInformation result)
        {
            // Stops when either the cap is reached or the names run out. Example: cap 5, Count 3,
            // names [A, B, C] with A already present: B and C are added and the loop ends at Count
            // 5.
            for (int index = 0; result.Count < m_maxNumberOptionsDisplayed && index < m_mfuHelper.MfuOptionNameList.Count; index++)
            {
                string mfuOptionName = m_mfuHelper.MfuOptionNameList[index];

                // Each entry is matched by option name first, then by display name; entries that
                // match neither are skipped.
                if (OptionViewModelByOptionName.ContainsKey(mfuOptionName))
                {
                    IOptionViewModel optionViewModel = OptionViewModelByOptionName[mfuOptionName];
                    // Skips duplicates and the selected option, which AddSelectedItemToMfu has
                    // already placed.
                    if (!result.Contains(optionViewModel.OptionIndex) && optionViewModel.OptionIndex != OptionList[SelectedIndex].OptionIndex)
                    {
                        result.Add(optionViewModel);
                    }
                }
                else if (OptionViewModelByDisplayName.ContainsKey(mfuOptionName))
                {
                    IOptionViewModel optionViewModel = OptionViewModelByDisplayName[mfuOptionName];
                    if (!result.Contains(optionViewModel.OptionIndex) && optionViewModel.OptionIndex != OptionList[SelectedIndex].OptionIndex)
                    {
                        result.Add(optionViewModel);
                    }
                }
            }
        }

        private List<Category> ConvertCategoryDictionaryToOrderedList(Dictionary<string, List<IOptionViewModel>> categoryDictionary)
        {
            // One Category per dictionary key, holding that key's options in their OptionList
            // order.
            List<Category> categoryList = categoryDictionary.Select(category => new Category(category.Key, category.Value)).ToList();
            SortCategoryList(categoryList);

            return categoryList;
        }
    }
}
