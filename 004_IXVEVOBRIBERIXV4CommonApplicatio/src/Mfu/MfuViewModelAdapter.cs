using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
	public class MfuViewModelAdapter : ViewModelBase, IMfuViewModelAdapter
	{
		private readonly IMfuHelper m_mfuFeatureHelper;
		private readonly IFeatureListViewModel m_featureListViewModel;
		private readonly IFeatureListHelper m_featureListHelper;
		private readonly IPrintHelper m_helper;
		private ObserverMfuListAdapterViewModel m_mfuObserver;

		public MfuViewModelAdapter(IMfuHelper mfuFeatureHelper, IFeatureListHelper featureListHelper, IFeatureListViewModel featureListViewModel, IPrintHelper helper, CustomPageSizeViewModel customSizeHandler)
		{
			m_mfuFeatureHelper = mfuFeatureHelper;
			m_featureListHelper = featureListHelper;
			m_featureListViewModel = featureListViewModel;
			m_helper = helper;
			m_customSizeHandler = customSizeHandler;
		}

		private ObservableCollection<IOptionViewModel> m_mfuList;

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Without the set, Metro fails to close appropiately")]
		public ObservableCollection<IOptionViewModel> MfuList
		{
			// Needs Initialize to have been called first; before that m_mfuInformation is null.
			get { return m_mfuList ?? (m_mfuList = m_mfuInformation.MfuOptionList); }
			set { SetProperty(ref m_mfuList, value); }
		}

		private int? m_mfuSelectedIndex;

		public int MfuSelectedIndex
		{
			get
			{
				if (!m_mfuSelectedIndex.HasValue)
				{
					m_mfuSelectedIndex = m_mfuInformation.MfuSelectedIndex;
				}
				return m_mfuSelectedIndex.Value;
			}
			set
			{
				// Negative indices are ignored. The callback runs only when the value actually
				// changes, and receives the option index of the selected item rather than its list
				// position.
				if (value >= 0 && SetProperty(ref m_mfuSelectedIndex,value))
					m_selectedItemCallback.Invoke(MfuList[MfuSelectedIndex].OptionIndex);
			}
		}

		private Action<int> m_selectedItemCallback;
		private IMfuInformation m_mfuInformation;
		private Func<TreeData> m_categoryListCallback;
		public void Initialize(Func<TreeData> getCategoryListCallback, Action<int> selectedItemCallback, IMfuInformation mfuInformation)
		{
			m_categoryListCallback = getCategoryListCallback;
			m_selectedItemCallback = selectedItemCallback;
			m_mfuInformation = mfuInformation;

			m_mfuObserver = ObserverMfuListAdapterViewModel.Instance;
			// Paper type lists are not registered with the shared observer, so they do not receive
			// custom-size updates.
			if (m_featureListViewModel.FeatureName != "PageMediaType")
			{
				m_mfuObserver.AddNewMfuListToObserve(this);
			}
		}

		#region Expand & Contract Commands
		private ICommand m_expandListCommand;
		private ICommand m_contractListCommand;
		private ICommand m_customListCommand;

		public ICommand ContractListCommand { get { return m_contractListCommand ?? (m_contractListCommand = new DelegateCommand(ContractCommand)); } }
		public ICommand ExpandListCommand { get { return m_expandListCommand ?? (m_expandListCommand = new DelegateCommand(ExpandCommand)); } }
		public ICommand CustomSizeListCommand { get { return m_customListCommand ?? (m_customListCommand = new DelegateCommand(CustomSizeListHandler)); } }

		/// <summary>
		/// This allows the GUI to process a "MFU Expanded List" instead of a "MFU List"
		/// The code will select choice, repopulate lists as (between switching from expanded To Contracted lists),
		/// and still keep the MFU List an observed collection to be used within the GUI
		/// </summary>
		private ObservableCollection<IOptionViewModel> m_expandedList;
		public ObservableCollection<IOptionViewModel> ExpandedList 
		{ 
			get
			{
				if (m_expandedList == null)
				{
					m_expandedList = new ObservableCollection<IOptionViewModel>();

					// Placeholder headers, one per MFU entry, are inserted before the real
					// categories, so real entries in the expanded list start after that offset.
					AddUnvisibleOptionsForMetroEnvironmentToWork();

					foreach (Category category in m_categoryListCallback.Invoke().CategoryList)
					{
						// Headers use option index -1 so they never map to a real option.
						m_expandedList.Add(new CategoryHeaderOptionViewModel(category.CategoryName, -1));
						foreach (IOptionViewModel optionViewModel in category.OptionViewModels)
						{
							m_expandedList.Add(optionViewModel);
						}
					}
				}
				return m_expandedList;
			}
		}

		private void ExpandCommand(object obj)
		{
			IOptionViewModel selectedItem = MfuList[MfuSelectedIndex];
			MfuList = ExpandedList;

			// If the same instance is absent, the match falls back to display name; when several
			// share a name, the last one wins.
			if (MfuList.IndexOf(selectedItem)!=-1)
				m_mfuSelectedIndex = MfuList.IndexOf(selectedItem);
			else
			{
				foreach (IOptionViewModel optionViewModel in MfuList)
				{
					if (selectedItem.DisplayName == optionViewModel.DisplayName)
					{
						m_mfuSelectedIndex = MfuList.IndexOf(optionViewModel);
					}
				}				
			}
		}

		private void ContractCommand(object obj)
		{
			// Does nothing when no selection has been made yet.
			if (m_mfuSelectedIndex != null)
			{
				// The option index is read before the list is swapped, because the position refers
				// to the old list.
				int itemIndex = MfuList[m_mfuSelectedIndex.Value].OptionIndex;
				MfuList = m_mfuInformation.MfuOptionList;
				ChangeSelectedItem(itemIndex);
			}
		}

		
		#endregion
		private CustomPageSizeViewModel m_customSizeHandler;
		private void CustomSizeListHandler(object obj)
		{
			m_customSizeHandler.SaveCustomPageSizeFromButton(false);

			if (!string.IsNullOrEmpty(m_helper.LastCustomPaper))
			{
				// The last custom paper entry is split on '&' into name, width and height; width
				// and height must parse as unsigned integers or nothing is added.
				string[] paperPositionValues = RetrieveLastCustomPaperAdded().Split('&');

				// try parse width and height
				uint width;
				uint height;
                if (uint.TryParse(paperPositionValues[1], out width) &&
					uint.TryParse(paperPositionValues[2], out height))
				{
					IList<IFeatureListOption> options = m_featureListHelper.OptionsList;
                    // The new option's index is set to the current count, so it matches its
                    // position once appended.
                    PageSizeFeatureOption featureOption = new PageSizeFeatureOption("_" + paperPositionValues[0], paperPositionValues[0], options.Count, "http://schemas.hp.com/briberix/ptpc/2006/1", width, height);
					options.Add(featureOption);
                    NotifyToObserver(options); // we have added something to the featurelist, even if it is not anymore as an option.
					
					// If the name is not found this returns 0, which points at a placeholder
					// header.
					int index = RetrieveIndexOfPaper(paperPositionValues[0]);
		
					// The selection is resolved in the expanded list first, then mapped back by
					// option index to the contracted list.
					MfuList = ExpandedList;
					MfuSelectedIndex = index;
					index = MfuList[m_mfuSelectedIndex.Value].OptionIndex;
					MfuList = m_mfuInformation.MfuOptionList;
					SetOptionIndexToCurrentSelectedIndex(index);
				} 
			}
		}

		private string RetrieveLastCustomPaperAdded()
		{
			// Only the final newline-separated entry is used.
			return m_helper.LastCustomPaper.Split('\n').Last();
		}

		/// <summary>
		/// Special notification handling for CMFU
		/// </summary>
		public void NotifyToObserver(IList<IFeatureListOption> helperOptionList)
		{
			m_mfuObserver.Update(helperOptionList);
		}

		/// <summary>
		/// Special repopulation handle for CMFU
		/// </summary>
		public void RepopulateMfuAdapterLists(IList<IFeatureListOption> newHelperOptionList)
		{
			bool addCustomCategory = false;
			// The helper, the feature view model and the expanded list must be repopulated in this
			// order, because the newest option is read from the view model's list.
			m_featureListHelper.RepopulateOptionList(newHelperOptionList);

			m_featureListViewModel.RepopulateOptionList();
			if (m_expandedList == null)
			{
				m_expandedList = ExpandedList;
			}
			else
			{
				// A "Custom" header is added at most once, detected by display name.
				addCustomCategory = true;
				//Check is category added or not
				foreach (var expandItem in m_expandedList)
				{
					if (expandItem.DisplayName == "Custom")
					{
						addCustomCategory = false;
						break;
					}
				}
			}

			// Duplicates are detected by display name only.
			if(!FindItOnTheExpandedList(m_featureListViewModel.OptionList.Last(), m_expandedList))
			{
				if (addCustomCategory)
				{
					var option = new CategoryHeaderOptionViewModel("Custom", -1);
					m_expandedList.Add(option);
				}
				m_expandedList.Add(m_featureListViewModel.OptionList.Last());
			}
		}
		
		private static bool FindItOnTheExpandedList(IOptionViewModel option, ObservableCollection<IOptionViewModel> expandedList)
		{
			foreach (var item in expandedList)
			{
				if(item.DisplayName == option.DisplayName)
					return true;
			}

			return false;
		}

		public void SaveMfuList()
		{
			List<string> options = new List<string>();

			// The expanded list's headers map to no option, so it is contracted first, as closing
			// the drop-down does.
			if (MfuList == m_expandedList)
			{
				ContractCommand(null);
			}

			// Option indices are translated through the helper's list, so they must still be valid
			// indices there.
			for (int i = 0; i < MfuList.Count; i++)
			{
				int itemIndex = MfuList[i].OptionIndex;
				options.Add(m_featureListHelper.OptionsList[itemIndex].OptionName);
			}

			int Selected = MfuSelectedIndex;
			string temp = options[Selected];
			// The selected entry is moved to the front, so the next load starts with it first.
			options.RemoveAt(Selected);
			options.Insert(0, temp);

			m_mfuFeatureHelper.SaveMfuList(options);

		}
		#region Selection index handling
		/// <summary>
		/// Use in Cmfu, found the problem that I had in Cmfu right now.
		/// It let sets the selection index in the original place, we want to be ubicated in another place of the list depending on the option in the mfu
		/// </summary>
		/// <param name="optionIndex"></param>
		public void SetOptionIndexToCurrentSelectedIndex(int optionIndex)
		{
			ChangeSelectedItem(optionIndex);
		}

		//If selected index < numbers of Mfuitem, index is from Mfu. 
        public void SetSelectedIndex(int index)
        {
            // The index refers to a position in the expanded list and is converted to an option
            // index before switching back.
            MfuList = ExpandedList;

			MfuSelectedIndex = index;
			index = MfuList[MfuSelectedIndex].OptionIndex;
			MfuList = m_mfuInformation.MfuOptionList;
        
			SetOptionIndexToCurrentSelectedIndex(index);
        }
		#endregion
		/// <summary>
		/// In some peculiar situations that for a developers point of view are very dangerous,
		/// ONLY IF YOU KNOW WHAT YOU ARE DOING YOU USE RetrievaleIndexOfPaper
		/// </summary>
		/// <param name="optionName">Option that we want find the index</param>
		/// <returns>index of the option</returns>
		public int RetrieveIndexOfPaper(string optionName)
		{
			ObservableCollection<IOptionViewModel> list = ExpandedList; //We have to use the expanded list if the option selected is customized.
			int index = 0;
			foreach (var optionViewModel in list)
			{
				if (optionViewModel.DisplayName == optionName)
				{
					// Keeps the last match, so with duplicate names the later entry wins.
					index = list.IndexOf(optionViewModel);
				}
			}
			return index;
		}

		private void ChangeSelectedItem(int optionIndex)
		{
			if (!m_mfuInformation.Contains(optionIndex))
			{
				// When the option is absent, the bottom entry is evicted and the new option is
				// inserted at the top, keeping the list length fixed.
				m_mfuInformation.RemoveAt(MfuList.Count - 1);
				m_mfuInformation.InsertAtTop(m_featureListViewModel.GetOptionViewModelByOptionIndex(optionIndex));
				// The new item is selected at NumberOfTopOptions, which sits just after the top
				// options.
				MfuSelectedIndex = m_mfuInformation.NumberOfTopOptions;
			}
			else
			{	
				MfuSelectedIndex = m_mfuInformation.GetMfuIndexFromOptionIndex(optionIndex);
				m_mfuInformation.MfuSelectedIndex = MfuSelectedIndex;
			}
		}
		// This methods are adding unvisible options in the expanded list left and right from the item we want to HIGHLIT

		#region Metro getting working stuff; treeToCollectionViewSource, getting categories, comparing lists.....
		private void AddUnvisibleOptionsForMetroEnvironmentToWork()
		{
			// Adds through ExpandedList while the getter is still building it; m_expandedList is
			// already assigned, so this does not recurse.
			for (int i = 0; i < MfuList.Count; i++)
			{
				ExpandedList.Add(new CategoryHeaderOptionViewModel(string.Empty, -1));
			}
		}
		#endregion
	}
}
