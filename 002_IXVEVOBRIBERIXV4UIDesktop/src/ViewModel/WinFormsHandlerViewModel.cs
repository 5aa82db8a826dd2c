/*
 * Adds the most recent custom paper size to the printer and selects it in the paper size list. The
 * command saves the custom size, takes the last entry of the helper's LastCustomPaper text and
 * splits it into name, width and height. When no option has that name, it registers the size with
 * the default printer, appends it to the PageMediaSize options and notifies the observer. It then
 * selects the paper by name.
 */
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using System.Collections.Generic;
using DesktopUiCommon.WinForms;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    public class WinFormsHandlerViewModel : IWinFormsHandlerViewModel
    {
        private IDelegateCommand m_winFormsHandlerCommand;

        private CustomPageSizeViewModel m_customSizeHandler;
        private IPrintHelper            m_helper;
        private IMfuFeatureListViewModel m_paperSizes;
        private IFeatureListHelper      m_featureListHelper;

        public WinFormsHandlerViewModel(CustomPageSizeViewModel customPageSizesHandler,
                                        IPrintHelper helper,
                                        IMfuFeatureListViewModel paperSizes)
        {
            m_customSizeHandler = customPageSizesHandler;
            m_helper = helper;
            // Options of the PageMediaSize feature; new custom sizes are appended to this list.
            m_featureListHelper = FeatureHelperFactory.GetFeatureListHelper("PageMediaSize");
            m_paperSizes = paperSizes;
        }

        public IDelegateCommand WinFormsHandlerCommand
        {
            get
            {
                return m_winFormsHandlerCommand ?? 
                        (m_winFormsHandlerCommand = new DelegateCommand(ExecuteWinFormsHandlerCommand));
            }
        }

        private void ExecuteWinFormsHandlerCommand(object obj)
        {
            m_customSizeHandler.SaveCustomPageSizeFromButton(true);

            IMfuViewModelAdapter mfu = m_paperSizes.Mfu;

            if ( 
                !string.IsNullOrEmpty(m_helper.LastCustomPaper)
            )
            {
				// Each entry must hold at least three '&'-separated parts; for example,
				// "Poster&600000&900000" gives name Poster, width 600000 and height 900000.
				string[] aparams = this.RetrieveLastCustomPaperAdded().Split('&');

                float width;
                float height;

                bool addCustomPaper = true;

				//Here we check if the custom paper already exists
                IList<IFeatureListOption> PageMediumSizeList = m_featureListHelper.OptionsList;
					foreach(IFeatureListOption item in PageMediumSizeList)
					{
						// A name match anywhere in the list prevents the add, but the paper is
						// still selected below.
						if(item.DisplayName == aparams[0])
						{
							addCustomPaper = false;
						}
					}

                // If either number fails to parse, nothing is added or selected.
                if (float.TryParse(aparams[1], out width) && float.TryParse(aparams[2], out height))
                {
                    if (addCustomPaper)
                    {
                        // The printer gets width and height divided by 1000, so 600000 becomes
                        // 600; the list option below receives them unscaled, truncated to uint, at
                        // index Count, the end of the list.
                        WinFormsHandler.AddCustomPaperSizeToDefaultPrinter(m_helper.QueueName, aparams[0], width / 1000, height / 1000);
                        //Add paper into the list in the application
                        PageSizeFeatureOption customPageSize = new PageSizeFeatureOption(aparams[0],
                            aparams[0],
                            PageMediumSizeList.Count,
                            "http://schemas.hp.com/briberix/ptpc/2006/1",
                            (uint)width,
                            (uint)height);

                        PageMediumSizeList.Add(customPageSize);
                        // Observers receive the full updated list before the index lookup by name
                        // runs.
                        mfu.NotifyToObserver(PageMediumSizeList);
                    }

                    //Here we search the custom paper in the list
			        int index = mfu.RetrieveIndexOfPaper(aparams[0]);

                    //After getting its index,we set it as the selected paper
                    mfu.SetSelectedIndex(index);
                }
            }
        }
        private string RetrieveLastCustomPaperAdded()
        {
            // Takes the text after the last '\n'; with no newline the whole string is used, and a
            // trailing newline yields an empty entry.
            return m_helper.LastCustomPaper.Split('\n').Last();           
        }
    }
}
