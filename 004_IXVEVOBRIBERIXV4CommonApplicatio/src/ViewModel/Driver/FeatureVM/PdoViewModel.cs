namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    using System.Globalization;
    using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
    using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
    using IXVEVO.BRIBERIX.V4.Common.Application.Model;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
    using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
    using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
    using IXVEVO.BRIBERIX.V4.Common.Services;

    /// <summary>
    /// View model of the printed on page size.
    /// </summary>
    public class PdoViewModel : ViewModelBase, IPdoViewModel, IStateObserver
    {
        /// <summary>
        /// This PDL value decides whether landscape swaps width and height in UpdatePdoAndPageSize.
        /// </summary>
        private readonly Pdl m_pdl;
        /// <summary>
        /// Fixed at construction, so the unit cannot change for the lifetime of this view model.
        /// </summary>
        private readonly bool m_isMetric;
        private string m_printedOnPageSize;
        private string m_selectedPageSize;
        private bool m_isOversizeSelected;
        private string m_pdoStringToUse;
        private string m_pageSizeStringToUse;
        private IMatrixAndPrintSizeInformationOption m_pageSizeInformation;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdoViewModel" /> class.
        /// </summary>
        /// <param name="driverState">The state of current print job.</param>
        /// <param name="pdl">The pdl of current print job.</param>
        /// <param name="isMetric">Indicates whether the unit should be in metric.</param>
        public PdoViewModel(IDriverState driverState, Pdl pdl, bool isMetric)
        {
            if (driverState == null)
            {
                // If TraceAndThrow throws, the return is never reached. If it does not throw, the
                // object is left without any page size information.
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException("driverState"));
                return;
            }

            this.m_pdl = pdl;
            this.m_isMetric = isMetric;
            // The layout strings must be set before UpdatePdoAndPageSize runs, because that method
            // reads m_pageSizeStringToUse and m_pdoStringToUse.
            IFeatureOption jobMarginsLayoutFeature = driverState.GetFeatureCurrentOption("JobMarginsLayout");
            UpdateLocalizedString(jobMarginsLayoutFeature);
            // This option must be non-null and implement IMatrixAndPrintSizeInformationOption.
            // Otherwise the cast or the update that follows throws.
            m_pageSizeInformation = (IMatrixAndPrintSizeInformationOption)driverState.GetFeatureCurrentOption("MatrixAndPrintSizeInformation");
            UpdatePdoAndPageSize();
        }

        /// <summary>
        /// Gets or sets the printed on page size.
        /// </summary>
        /// <value>
        /// The printed on page size.
        /// </value>
        public string PrintedOnPageSize
        {
            get
            {
                return m_printedOnPageSize;
            }

            set
            {
                SetProperty(ref m_printedOnPageSize, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected page size.
        /// </summary>
        /// <value>
        /// The selected page size.
        /// </value>
        public string SelectedPageSize
        {
            get
            {
                return m_selectedPageSize;
            }

            set
            {
                SetProperty(ref m_selectedPageSize, value);
            }
        }

        /// <summary>
        /// Registers the PDO to updates from the embedded preview and the state.
        /// </summary>
        /// <param name="driverState">The state of the driver.</param>
        public void RegisterToEvent(IDriverState driverState)
        {
            // 1. Register to changes of print size information and Job Margins Layout
            if (driverState != null)
            {
                // Both handlers recompute the displayed strings. Calling this twice subscribes
                // them twice, so every update then runs twice.
                driverState.SubscribeToFeature("MatrixAndPrintSizeInformation", OnPrintSizeInformationChanged);
                driverState.SubscribeToFeature("JobMarginsLayout", OnJobMarginsLayoutChanged);
            }
        }

        /// <summary>
        /// Called when [job margins layout changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="selectedIndexEventArgs">The <see cref="SelectedIndexEventArgs"/> instance containing the event data.</param>
        private void OnJobMarginsLayoutChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // The strings are refreshed before recomputing, because whether Oversize is selected
            // changes both the PDO format and the rule for when it is shown.
            UpdateLocalizedString(selectedIndexEventArgs.Option);
            UpdatePdoAndPageSize();
        }

        /// <summary>
        /// Updates the localized string.
        /// </summary>
        /// <param name="marginsLayoutOption">The margins layout option.</param>
        private void UpdateLocalizedString(IFeatureOption marginsLayoutOption)
        {
            // 1. update some flags
            m_isOversizeSelected = marginsLayoutOption != null && marginsLayoutOption.OptionName == "Oversize";

            // The selected page size always uses the plain format. Only the printed-on string
            // switches to the margins variant when Oversize is selected.
            if (m_isMetric)
            {
                // 2. Get the correct localized string for the metric units.
                m_pageSizeStringToUse = UIStrings.STR_PDOSIZE_IN_MM;
                m_pdoStringToUse = m_isOversizeSelected ? UIStrings.STR_PDOSIZE_IN_MM_MARGINS : UIStrings.STR_PDOSIZE_IN_MM;
            }
            else
            {
                // 3. Get the correct localized string for the imperial units.
                m_pageSizeStringToUse = UIStrings.STR_PDOSIZE_IN_INCHES;
                m_pdoStringToUse = m_isOversizeSelected ? UIStrings.STR_PDOSIZE_IN_INCHES_MARGINS : UIStrings.STR_PDOSIZE_IN_INCHES;
            }
        }

        /// <summary>
        /// Gets the UI string for tuple in microns.
        /// </summary>
        /// <param name="pageDimensions">The tuple to display in microns.</param>
        /// <param name="localizedString">The localized string to use as is. The string has to total 2 arguments.</param>
        /// <returns>The localized string.</returns>
        private string GetUiStringForTupleInMicrons(PageSizeDimensions pageDimensions, string localizedString)
        {
            // Dimensions arrive in microns and are converted for display. For example, 210000
            // microns becomes 210 mm, or 8.27 inches.
            double width = m_isMetric 
                ? MeasureConverter.MicronsToMm(pageDimensions.WidthInMicrons) 
                : MeasureConverter.MicronsToInches(pageDimensions.WidthInMicrons);

            double height = m_isMetric
                ? MeasureConverter.MicronsToMm(pageDimensions.HeightInMicrons)
                : MeasureConverter.MicronsToInches(pageDimensions.HeightInMicrons);

            // The string must hold exactly two placeholders, {0} for width and {1} for height.
            // Numbers are formatted with the UI culture.
            return string.Format(CultureInfo.CurrentUICulture, localizedString, width, height);
        }

        /// <summary>
        /// Called when [matrix MAP option changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="selectedIndexEventArgs">The <see cref="SelectedIndexEventArgs"/> instance containing the event data.</param>
        private void OnPrintSizeInformationChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // The cast assumes this feature's option always implements
            // IMatrixAndPrintSizeInformationOption.
            m_pageSizeInformation = (IMatrixAndPrintSizeInformationOption)selectedIndexEventArgs.Option;
            UpdatePdoAndPageSize();
        }

        /// <summary>
        /// Updates the PDO and page size.
        /// </summary>
        private void UpdatePdoAndPageSize()
        {
            // 1.  Get the print size information tuple.
            var pageSize = new PageSizeDimensions(m_pageSizeInformation.PageSize.WidthInMicrons, m_pageSizeInformation.PageSize.HeightInMicrons);

            // 2. If the driver is working in postcript and is in landscape, we need to swap the page dimensions.
            if (m_pageSizeInformation.OrientationOption.OptionName == "Landscape"
                && m_pdl == Pdl.Postscript)
            {
                // The swap happens only when the page is landscape and the PDL is PostScript. For
                // example, 210 x 297 mm becomes 297 x 210 mm. Other PDLs show the dimensions as
                // received.
                double width = pageSize.WidthInMicrons;
                pageSize.WidthInMicrons = pageSize.HeightInMicrons;
                pageSize.HeightInMicrons = width;
            }

            // 3. Create the page size string.
            SelectedPageSize = GetUiStringForTupleInMicrons(pageSize, m_pageSizeStringToUse);

            // 4. Compares page dimensions with two tuples, the driver pages dimensions and the end page.
            PrintedOnPageSize = !pageSize.Equals(m_pageSizeInformation.EndPageDimensions) || m_isOversizeSelected
                                    ? GetUiStringForTupleInMicrons(m_pageSizeInformation.EndPageDimensions, m_pdoStringToUse)
                                    : string.Empty;
        }
    }
}
