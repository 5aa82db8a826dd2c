/*
 * Computes two display strings for resolution. PrintingResolution comes from the provider's data
 * for the current paper type and print mode. RenderResolution comes from the same data after it is
 * capped by the user's chosen resolution and by free disk space compared with the page's plot
 * size. The constructor checks its arguments, reads the initial print mode number, paper type and
 * paper size from the driver state, and computes both values once. RegisterToEvent then subscribes
 * to four features, and each handler updates its own field before recomputing. Along the way the
 * helper's ResolutionPersistence and its "resolutionApp" user property are written.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// Manages the interaction between the represenation of the resolution and
    /// the rest of the program.
    /// </summary>
    public class PrintingResolutionViewModel : ViewModelBase, IPrintingResolutionViewModel
    {
        /// <summary>
        /// A provider entry whose X and Y printing resolutions both equal this value is shown as
        /// the automatic-resolution string.
        /// </summary>
        private const string AutomaticPrintResolutionValue = "0";
        /// <summary>
        /// Bytes per pixel passed to CalculatePlotSize.
        /// </summary>
        private const uint ColorProfileCMYKNeeded = 4;

        private readonly IPaperTypeInformationProvider m_paperTypeInformationProvider;
        private int m_currentPrintModeNumber;
        private string m_paperTypeName;
        /// <summary>
        /// Stays null until a PageResolution event arrives, and null falls to the default branch in
        /// GetResolutionWithUserPreferences.
        /// </summary>
        private string m_resolutionPrintValue;
        private string m_printingResolution;
        private string m_renderResolution;
        private IPageSizeFeatureOption m_paperSizeValue;

        private IPrintHelper m_helper;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="paperTypeInformationProvider"></param>
        /// <param name="driverState"></param>
        /// <param name="helper"></param>
        public PrintingResolutionViewModel(IPaperTypeInformationProvider paperTypeInformationProvider, IDriverState driverState, IPrintHelper helper)
        {
            if(paperTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeInformationProvider"));
                return;
            }
            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }
            if (helper==null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
                return;
            }

            m_paperTypeInformationProvider = paperTypeInformationProvider;
            m_helper = helper;

            IFeatureOption printModeNumberOption = driverState.GetFeatureCurrentOption("PrintModeNumberInformation");
            // The option name is parsed as an invariant-culture integer, so a non-numeric name
            // throws here and in OnPrintModeNumberChanged.
            m_currentPrintModeNumber = Convert.ToInt32(printModeNumberOption.OptionName, CultureInfo.InvariantCulture);
            m_paperTypeName = driverState.GetFeatureCurrentOption("PageMediaType").OptionName;
            // The current PageMediaSize option is cast to IPageSizeFeatureOption to get its
            // dimensions in microns.
            m_paperSizeValue = (IPageSizeFeatureOption) driverState.GetFeatureCurrentOption("PageMediaSize");

            // Computes both values at construction, before any event subscription exists.
            UpdateResolutionValues();
        }

        /// <summary>
        /// Gets or sets the printing resolution
        /// </summary>
        public string PrintingResolution
        {
            get { return m_printingResolution; }
            set { SetProperty(ref m_printingResolution, value); }
        }

        /// <summary>
        /// Gets or sets the render resolution
        /// </summary>
        public string RenderResolution
        {
            
            get { return m_renderResolution; }
            set { SetProperty(ref m_renderResolution, value); }
        }

        /// <summary>
        /// Initializes the viewmodel for use with the state observer.
        /// </summary>
        public void RegisterToEvent(IDriverState driverState)
        {
            if(driverState==null)
            {
                return;
            }
            // Each of these four handlers stores its new value and then calls
            // UpdateResolutionValues.
            driverState.SubscribeToFeature("PrintModeNumberInformation", OnPrintModeNumberChanged);
            driverState.SubscribeToFeature("PageMediaType", OnPageMediaTypeChanged);
            driverState.SubscribeToFeature("PageResolution", OnResolutionValueNumberChanged);
            driverState.SubscribeToFeature("PageMediaSize", OnPageMediaSizeChanged);
        }

        /// <summary>
        /// The height and width are converted by MicronsToInches before they are multiplied, and
        /// the product is truncated to uint before it is multiplied by the bytes per pixel.
        /// </summary>
        private static uint CalculatePlotSize(uint height, uint width, uint colorProfileBytes)
        {
            // If the converted dimensions are 11 and 8.5, the product 93.5 truncates to 93, and 93
            // * 4 gives 372.
            return (uint)(MeasureConverter.MicronsToInches(height)*MeasureConverter.MicronsToInches(width))*colorProfileBytes;
        }

        private void OnPageMediaTypeChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_paperTypeName = selectedIndexEventArgs.Option.OptionName;
            UpdateResolutionValues();
        }

        private void OnPrintModeNumberChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_currentPrintModeNumber = Convert.ToInt32(selectedIndexEventArgs.Option.OptionName, CultureInfo.InvariantCulture);
            UpdateResolutionValues();
        }

        private void OnResolutionValueNumberChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_resolutionPrintValue = selectedIndexEventArgs.Option.OptionName;
            UpdateResolutionValues();
        }

        private void OnPageMediaSizeChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_paperSizeValue = (IPageSizeFeatureOption)selectedIndexEventArgs.Option;
            UpdateResolutionValues();
        }

        private void UpdateResolutionValues()
        {
            UiResolutionInformation renderRes = m_paperTypeInformationProvider.GetCurrentResolutionForPrintModeAndPaperType(m_paperTypeName, m_currentPrintModeNumber);
            // PrintingResolution is taken from the provider's data before any cap is applied, so
            // it does not reflect the limits in the next two steps.
            SetCurrentPrintModeForPrintModeAndPaperType(renderRes);

            renderRes = GetResolutionWithUserPreferences(renderRes);
            // The free-space cap is applied last and decides the RenderResolution shown.
            renderRes = GetResolutionOfPaperSize(renderRes);

            RenderResolution = renderRes.RenderResolution;
        }

        private void SetCurrentPrintModeForPrintModeAndPaperType(UiResolutionInformation renderRes)
        {
            if (renderRes.PrintingResolutionX == AutomaticPrintResolutionValue && renderRes.PrintingResolutionY == AutomaticPrintResolutionValue)
            {
                PrintingResolution = UIStrings.STR_PRINTING_RESOLUTION_AUTOMATIC;
            }
            else
            {
                PrintingResolution = string.Format(CultureInfo.CurrentUICulture, UIStrings.STR_PRINTING_RESOLUTION_VALUE,
                                                   renderRes.PrintingResolutionX,
                                                   renderRes.PrintingResolutionY);
            }
        }

        private UiResolutionInformation GetResolutionWithUserPreferences(UiResolutionInformation renderRes)
        {
            UiResolutionInformation oldRenderRes = renderRes;
            // The known values limit the resolution and persist that choice. Any other value,
            // including null, falls to the default branch and is persisted as "Auto".
            switch (m_resolutionPrintValue)
            {
                case "_75dpi":
                    renderRes = LimitResolutionValue("_75dpi", oldRenderRes);
                    m_helper.ResolutionPersistence = "_75dpi";
                    break;
                case "_150dpi":
                    renderRes = LimitResolutionValue("_150dpi", oldRenderRes);
                    m_helper.ResolutionPersistence = "_150dpi";
                    break;
                case "_300dpi":
                    renderRes = LimitResolutionValue("_300dpi", oldRenderRes);
                    m_helper.ResolutionPersistence = "_300dpi";
                    break;
                case "_600dpi":
                    renderRes = LimitResolutionValue("_600dpi", oldRenderRes);
                    m_helper.ResolutionPersistence = "_600dpi";
                    break;
                default:
                    renderRes = m_paperTypeInformationProvider.GetCurrentResolutionForPrintModeAndPaperType(m_paperTypeName, m_currentPrintModeNumber);

                    // Records the provider's own render resolution as the app setting, so a
                    // provider value of "300" is stored as "_300dpi".
                    m_helper.SetUserProperty("resolutionApp", "_" + renderRes.RenderResolution + "dpi");
                    m_helper.ResolutionPersistence = "Auto";
                    break;
            }

            // Returns the argument it received, not the local renderRes assigned in the switch.
            return oldRenderRes;
        }

        private UiResolutionInformation GetResolutionOfPaperSize(UiResolutionInformation renderRes)
        {

            int renderRate = 75;
            IPageSizeFeatureOption pageSizeInformation = m_paperSizeValue;
            uint sizeInBytes = CalculatePlotSize(pageSizeInformation.HeightInMicrons, pageSizeInformation.WidthInMicrons,
                                          ColorProfileCMYKNeeded);

            // Free bytes divided by the plot size. With 1,000,000 bytes free and a plot size of
            // 372, this gives 2688.
            long freeSpaceRenderRate = WindowsDataProvider.RetrieveFreeSpaceAvailable()/(long) sizeInBytes;

            // Buckets the quotient: above 1200 becomes 1200, 601–1200 becomes 600, 301–600 becomes
            // 300, 151–300 becomes 150, 76–150 becomes 75, and 75 or less is left unchanged. So
            // 2688 becomes 1200, and exactly 1200 becomes 600.
            if(freeSpaceRenderRate > 1200)
                freeSpaceRenderRate = 1200;
            else if(freeSpaceRenderRate>600)
                freeSpaceRenderRate = 600;
            else if(freeSpaceRenderRate>300)
                freeSpaceRenderRate = 300;
            else if(freeSpaceRenderRate>150)
                freeSpaceRenderRate = 150;
            else if(freeSpaceRenderRate>75)
                freeSpaceRenderRate = 75;
            
            // A lower numeric render resolution wins, so 300 against 1200 gives 300. An unparsable
            // value leaves the free-space bucket in place.
            if (int.TryParse(renderRes.RenderResolution, out renderRate)
                && renderRate < freeSpaceRenderRate)
            {
                freeSpaceRenderRate = renderRate;
            }

            // Builds a name such as "_300dpi". Names outside the four cases in
            // LimitResolutionValue, such as "_1200dpi" or "_40dpi", change nothing there except
            // the user property.
            renderRes = LimitResolutionValue(string.Format(CultureInfo.InvariantCulture, "_{0}dpi", freeSpaceRenderRate), renderRes);
            return renderRes;
        }

        private UiResolutionInformation LimitResolutionValue(string resolutionValue, UiResolutionInformation renderRes)
        {
            uint maxRenderResolution;
            // Values are changed only when the current render resolution parses as an unsigned
            // number.
            if (uint.TryParse(renderRes.RenderResolution, out maxRenderResolution))
            {
                switch (resolutionValue)
                {
                    case "_75dpi":
                        renderRes.RenderResolution = "75";
                        renderRes.PrintingResolutionX = "75";
                        renderRes.PrintingResolutionY = "75";
                        break;
                    case "_150dpi":
                        renderRes.RenderResolution = "150";
                        renderRes.PrintingResolutionX = "150";
                        renderRes.PrintingResolutionY = "150";
                        break;
                    case "_300dpi":
                        renderRes.RenderResolution = "300";
                        renderRes.PrintingResolutionX = "300";
                        renderRes.PrintingResolutionY = "300";
                        break;
                    case "_600dpi":
                        // The 75, 150 and 300 cases overwrite all three values whatever the
                        // current render resolution is. The 600 case only lowers them, so 1200
                        // becomes 600 while 600 stays 600.
                        if (maxRenderResolution > 600)
                        {
                            renderRes.RenderResolution = "600";
                            renderRes.PrintingResolutionX = "600";
                            renderRes.PrintingResolutionY = "600";
                        }
                        break;
                }
            }

            // Runs whether or not the values changed, so the app setting always holds the render
            // resolution as it stands after this call.
            m_helper.SetUserProperty("resolutionApp", string.Format("_{0}dpi", renderRes.RenderResolution));
            return renderRes;
        }
    }
}
