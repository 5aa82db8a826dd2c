/*
 * Turns a user-entered custom paper width and height into an encoded paper entry and saves it
 * through the print helper. The constructor checks its arguments and then loads the size bounds
 * from the paper size provider. SaveCustomPageSizeFromButton calls CompoundCustomSize to build the
 * entry in m_customPaper. IsNewForm then checks that entry against the session and stored lists
 * for either WinForms or custom papers. A new entry is appended to the matching session list, and
 * the entry always becomes LastCustomPaper.
 */
using System;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;


namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public class CustomPageSizeViewModel
    {
        /// <summary>
        /// The helper supplies the session and stored form lists and receives every saved entry.
        /// </summary>
        readonly IPrintHelper m_helper;


        /// <summary>
        /// MinHeight and MinWidth are compared with micron values in CompoundCustomSize, so these
        /// bounds are treated as microns there.
        /// </summary>
        private double m_heightMax, m_heightMin, m_widthMax, m_widthMin;
        private float m_width;
        private float m_height;
        /// <summary>
        /// Holds the entry most recently built by CompoundCustomSize. It keeps its earlier value
        /// when a build is skipped because a dimension is zero.
        /// </summary>
        private string m_customPaper;
        PaperSizeInformationProvider m_paperInfoProvider;
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomPageSizeViewModel"/> class.
        /// </summary>
        /// <param name="printHelper">The print helper.</param>
        /// <param name="paperInfoProvider">The paper size information provider.</param>
        /// <param name="customHandler">The custom size handler.</param>
        public CustomPageSizeViewModel(IPrintHelper printHelper, PaperSizeInformationProvider paperInfoProvider, DataAccess.PaperSizes.ICustomSizeHandler customHandler)
        {
            // Each failed check returns before any field is assigned or any bound is read.
            if (printHelper == null)
            {

                IXVEVO.BRIBERIX.V4.Common.Services.ServiceLocator.GetService<Services.Exceptions.IExceptionService>().TraceAndThrow(new ArgumentNullException("printHelper"));
                return;
            }
            if (paperInfoProvider == null)
            {
                IXVEVO.BRIBERIX.V4.Common.Services.ServiceLocator.GetService<Services.Exceptions.IExceptionService>().TraceAndThrow(new ArgumentNullException("paperInfoProvider"));
                return;
            }
            if (customHandler == null)
            {
                IXVEVO.BRIBERIX.V4.Common.Services.ServiceLocator.GetService<Services.Exceptions.IExceptionService>().TraceAndThrow(new ArgumentNullException("customHandler"));
                return;
            }
            this.m_helper = printHelper;
            this.m_paperInfoProvider = paperInfoProvider;
            // This must run after m_paperInfoProvider is assigned, because InitializeBounds reads
            // it.
            InitializeBounds();
        }
        /// <summary>
        /// Gets a value indicating whether the current region uses the metric system.
        /// </summary>
        public static bool IsMetricRegion
        {
            get
            {
                // Follows the current region's settings. The result picks both the unit label and
                // whether entered values are converted from inches.
                if (RegionInfo.CurrentRegion.IsMetric)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        #region Unit Property Management
        /// <summary>
        /// Gets or sets the maximum height.
        /// </summary>
        /// <value>
        /// The maximum height.
        /// </value>
        public double MaxHeight
        {
            get { return this.m_heightMax; }
            // These setters only store the value. They do no clamping, validation or change
            // notification.
            set
            {
                if (this.m_heightMax != value)
                {
                    this.m_heightMax = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the minimum height.
        /// </summary>
        /// <value>
        /// The minimum height.
        /// </value>
        public double MinHeight
        {
            get { return this.m_heightMin; }
            set
            {
                if (this.m_heightMin != value)
                {
                    this.m_heightMin = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the maximum width.
        /// </summary>
        /// <value>
        /// The maximum width.
        /// </value>
        public double MaxWidth
        {
            get { return this.m_widthMax; }
            set
            {
                if (this.m_widthMax != value)
                {
                    this.m_widthMax = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the minimum width.
        /// </summary>
        /// <value>
        /// The minimum width.
        /// </value>
        public double MinWidth
        {
            get { return this.m_widthMin; }
            set
            {
                if (this.m_widthMin != value)
                {
                    this.m_widthMin = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the custom width in the current region's unit.
        /// </summary>
        /// <value>
        /// The custom width.
        /// </value>
        public float WidthCustom
        {
            get { return this.m_width; }
            set
            {
                if (this.m_width != value)
                {
                    this.m_width = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the custom height in the current region's unit.
        /// </summary>
        /// <value>
        /// The custom height.
        /// </value>
        public float HeightCustom
        {
            get { return this.m_height; }
            set
            {
                if (this.m_height != value)
                {
                    this.m_height = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the localized unit string for the current region.
        /// </summary>
        public static string CurrentUnitString()
        {
            if (!IsMetricRegion)
            {
                return (UIStrings.STR_INCHES);
            }
            else
            {
                return (UIStrings.STR_MM);
            }
        }
        /// <summary>
        /// Saves the custom page size to the current session and as the last custom paper.
        /// </summary>
        public void SaveCustomPageSizeFromButton(bool isWinForm)
        {
            // If either dimension is zero, nothing is saved and LastCustomPaper keeps its old
            // value.
            if (CompoundCustomSize(m_height, m_width))
            {
                if (isWinForm)
                {
                    if (IsNewForm(true))
                    {
                        // Session lists are separated by newlines. An empty or whitespace list is
                        // replaced by the entry alone.
                        m_helper.CurrentSessionWinForms = string.IsNullOrWhiteSpace(m_helper.CurrentSessionWinForms) ? m_customPaper : m_helper.CurrentSessionWinForms + "\n" + m_customPaper;
                    }
                }
                else
                {
                    if (IsNewForm(false))
                    {
                        m_helper.CurrentSessionCustomPapers = string.IsNullOrWhiteSpace(m_helper.CurrentSessionCustomPapers) ? m_customPaper : m_helper.CurrentSessionCustomPapers + "\n" + m_customPaper;
                    }
                }
                // This runs even when IsNewForm found a duplicate, so a repeated size still
                // becomes the last custom paper.
                m_helper.LastCustomPaper = m_customPaper;
            }
        }

        /// <summary>
        /// Inches are first multiplied by 25.4 to get millimetres, then every value is multiplied
        /// by 1000. For example, 8.5 in gives 215.9 mm, which gives 215900. Convert.ToInt32 rounds
        /// to the nearest integer and throws OverflowException for values outside the int range.
        /// </summary>
        private static int UnitToMicrons(double unit, bool isMetric)
        {
            if (!isMetric)
            {
                unit = unit * 25.4;
            }
            return Convert.ToInt32(unit * 1000);
        }

        private bool IsNewForm(bool isWinForm)
        {
            bool myReturn = true;
            // The session list and the stored list are joined and split on newlines. The
            // comparison is an exact string match, so the same size with a different label counts
            // as new.
            string[] forms = isWinForm ? (m_helper.CurrentSessionWinForms + "\n" + m_helper.WinFormsList).Split('\n') : (m_helper.CurrentSessionCustomPapers + "\n" + m_helper.CustomPapersList).Split('\n');
            if (forms.Any(option => option.ToString() == m_customPaper))
            {
                myReturn = false;
            }
            return myReturn;
        }

        private bool CompoundCustomSize(float height, float width)
        {
            if ((height != 0) && (width != 0))
            {
                // Swaps the sides so the width is always the shorter one. For example, 11 x 8.5 is
                // stored as 8.50x11.00.
                if (width > height)
                {
                    float switcher = width;
                    width = height;
                    height = switcher;
                }

                // The "######.00" format always gives two decimals and no leading zero, so 0.5
                // becomes ".50". The unit label is appended directly after the height.
                String printString = width.ToString("######.00", CultureInfo.InvariantCulture) + "x" + height.ToString("######.00", CultureInfo.InvariantCulture)
                    + CurrentUnitString();
                int tempH = UnitToMicrons(height, RegionInfo.CurrentRegion.IsMetric);
                // Values below the minimum are raised to it, while the label keeps the size the
                // user entered. Only the minimum is applied here.
                tempH = tempH < (int)MinHeight ? (int)MinHeight : tempH;
                int tempW = UnitToMicrons(width, RegionInfo.CurrentRegion.IsMetric);
                tempW = tempW < (int)MinWidth ? (int)MinWidth : tempW;
                // The entry has the form label&widthMicrons&heightMicrons. For example, 8.5 by 11
                // inches in a non-metric region gives "8.50x11.00", then the inches string, then
                // "&215900&279400".
                m_customPaper = (printString + "&" + tempW.ToString(CultureInfo.CurrentCulture)
                    + "&" + tempH.ToString(CultureInfo.InvariantCulture));
                return true;
            }
            return false;
        }

        private void InitializeBounds()
        {
            // The bounds are read once at construction and are not refreshed afterwards.
            this.MaxHeight = m_paperInfoProvider.MaxHeightSupported();
            this.MaxWidth = m_paperInfoProvider.MaxWidthSupported();
            this.MinHeight = m_paperInfoProvider.MinHeightSupported();
            this.MinWidth = m_paperInfoProvider.MinWidthSupported();
        }
    }
}
