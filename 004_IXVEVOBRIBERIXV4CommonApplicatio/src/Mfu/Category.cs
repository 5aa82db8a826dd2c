/*
 * Pairs a category name with its option view models. The list reference is stored as passed and is
 * not copied, and neither property can be reassigned from outside.
 */
using System.Collections.Generic;

using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
	public class Category
	{
		public Category(string categoryName, List<IOptionViewModel> optionViewModels)
		{
			OptionViewModels = optionViewModels;
			CategoryName = categoryName;
		}

		public string CategoryName { get; private set; }

		public List<IOptionViewModel> OptionViewModels { get; private set; }
	}
}
