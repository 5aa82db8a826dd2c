using System;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// Provides a data source for the Color Management view.
    /// </summary>
    public class ColorManagementViewModel : IColorManagementViewModel, IFeatureViewModel
    {
        readonly IColorManagementHelper m_colorHelper;
        private IFeatureListViewModel m_rgbColorViewModel, m_cmykColorViewModel;
        private bool? m_isPrinterManagedColorsSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorManagementViewModel"/> class with a given IColorManagementHelper to get the options from.
        /// </summary>
        /// <param name="colorHelper">The color helper.</param>
        public ColorManagementViewModel(IColorManagementHelper colorHelper)
        {
            if (colorHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("colorHelper"));
                return;
            }

            m_colorHelper = colorHelper;
        }

        /// <summary>
        /// Gets the RGB color management.
        /// </summary>
        /// <value>
        /// The RGB color management.
        /// </value>
        public IFeatureListViewModel RgbColorManagement
        {
            get
            {
                // The child view model is created lazily on first access, only when the helper
                // reports the feature; otherwise it stays null and is checked again on each read.
                if ((m_rgbColorViewModel == null) && m_colorHelper.RgbHelper.FeatureExists())
                {
                    m_rgbColorViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(m_colorHelper.RgbHelper, PrintSchemaNames.PageRgbColorManagement);
                }

                return m_rgbColorViewModel;
            }
        }

        /// <summary>
        /// Gets the CMYK color management.
        /// </summary>
        /// <value>
        /// The CMYK color management.
        /// </value>
        public IFeatureListViewModel CmykColorManagement
        {
            get
            {
                if ((m_cmykColorViewModel == null) && m_colorHelper.CmykHelper.FeatureExists())
                {
                    m_cmykColorViewModel = new FeatureListViewModel<DefaultVisualState, DefaultVisualState>(m_colorHelper.CmykHelper, PrintSchemaNames.PageCmykColorManagement);
                }

                return m_cmykColorViewModel;
            }
        }

        /// <summary>
        /// Gets the visibility of the color management options.
        /// </summary>
        /// <value>
        /// <c>null</c> if neither option is present or the feature does not exist, a non-null object otherwise.
        /// </value>
        public object IsColorManagementPresent
        {
            get
            {
                // A null return hides the view; otherwise the object is a placeholder whose only
                // meaning is "not null".
                if ((RgbColorManagement == null && CmykColorManagement == null) || !m_colorHelper.FeatureExists())
                {
                    return null;
                }

                return new object();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether application managed colors is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if application managed colors is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationManagedColors { get { return !IsPrinterManagedColors; } set { m_isPrinterManagedColorsSelected = !value; } }

        /// <summary>
        /// Gets or sets a value indicating whether printer managed colors is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if printer managed colors is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrinterManagedColors
        {
            get
            {
                // The helper value is read only on first access; after that, the local selection
                // takes precedence until the next set.
                if (!m_isPrinterManagedColorsSelected.HasValue)
                {
                    m_isPrinterManagedColorsSelected = m_colorHelper.IsPrinterManagedColors;
                }

                return m_isPrinterManagedColorsSelected.Value;
            }

            set
            {
                m_isPrinterManagedColorsSelected = value;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [RGB option has multiple values].
        /// </summary>
        /// <value>
        /// <c>true</c> if [RGB option has multiple values]; otherwise, <c>false</c>.
        /// </value>
        public bool HasMultipleOptions { get { return RgbColorManagement != null && RgbColorManagement.OptionList.Count > 2; } }
        /// <summary>
        /// Gets the string to show.
        /// </summary>
        /// <value>
        /// The string to show.
        /// </value>
        public string StringToShow
        {
            get
            {
                if (!HasMultipleOptions)
                {
                    return UIStrings.STR_PAGECOLORMANAGEMENTSRGB_DRIVER_ACCESSIBLE;
                }
                return UIStrings.STR_PAGECOLORMANAGEMENT_DRIVER;
            }
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>
        /// The name of the feature.
        /// </value>
        public string FeatureName
        {
            get
            {
                return PrintSchemaNames.PageColorManagement;
            }
        }
        
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void SaveRequested()
        {
            // If neither RGB nor CMYK are present, the view doesn't show up. Therefore, don't save anything because the user only sees that Printer Color Management is available.
            if (IsColorManagementPresent != null)
            {

                // An absent RGB or CMYK list is saved as index 0.
                int rgbIndex = 0, cmykIndex = 0;
                if (RgbColorManagement != null)
                {
                    rgbIndex = RgbColorManagement.SelectedIndex;
                }

                if (CmykColorManagement != null)
                {
                    cmykIndex = CmykColorManagement.SelectedIndex;
                }

                // Save Driver State.
                m_colorHelper.SetFeatureOption(IsPrinterManagedColors, rgbIndex, cmykIndex);
            }
        }
    }
}
