using System;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Provider
{
    /// <summary>
    /// Class that provides the print mode number given the current information available in the driver state.
    /// </summary>
    public class PrintModeNumberProvider : IStateNotifier, IStateObserver
    {
        #region Private attributes

        /// <summary>
        /// Print Mode Number to be provided
        /// </summary>
        private int m_printModeNumber;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Print Mode Number class.
        /// </summary>
        /// <param name="driverState">Driver's state model.</param>
        /// <param name="economodeHelper">Economode helper.</param>
        /// <param name="maxDetailHelper">MaxDetail helper.</param>
        /// <param name="morePassesHelper">MorePasses helper.</param>
        /// <param name="unidirectionalHelper">Unidirectional helper.</param>
        public PrintModeNumberProvider(IDriverState driverState, IOnOffFeatureHelper economodeHelper,
            IOnOffFeatureHelper maxDetailHelper,
            IOnOffFeatureHelper morePassesHelper,
            IOnOffFeatureHelper unidirectionalHelper)
        {
            // Each null check throws through the exception service; the return after it only runs
            // if that service does not throw, and leaves the number at zero.
            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }

            if (economodeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("economodeHelper"));
                return;
            }

            if (maxDetailHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("maxDetailHelper"));
                return;
            }

            if (morePassesHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("morePassesHelper"));
                return;
            }

            if (unidirectionalHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("unidirectionalHelper"));
                return;
            }

            // The quality option is read unconditionally, so the driver state must always hold a
            // PageOutputQuality option here.
            var pageOutputQuality = driverState.GetFeatureCurrentOption("PageOutputQuality");
            var economode = economodeHelper.FeatureExists();
            var maxDetail = maxDetailHelper.FeatureExists();
            var morePasses = morePassesHelper.FeatureExists();
            var unidirectional = unidirectionalHelper.FeatureExists();

            // Each flag counts as on only when its feature exists and its current option name
            // equals the helper's true option name. The feature-exists test comes first, so an
            // absent feature's option is never read.
            m_printModeNumber = PrintMode.GetPrintModeNumber(
                pageOutputQuality.OptionName,
                economode && driverState.GetFeatureCurrentOption("JobEconomode").OptionName == economodeHelper.TrueOptionName,
                maxDetail && driverState.GetFeatureCurrentOption("JobMaxDetail").OptionName == maxDetailHelper.TrueOptionName,
                morePasses && driverState.GetFeatureCurrentOption("JobMorePasses").OptionName == morePassesHelper.TrueOptionName,
                unidirectional && driverState.GetFeatureCurrentOption("JobUnidirectional").OptionName == unidirectionalHelper.TrueOptionName);
        }

        #endregion

        #region IInformationProvider Members

        /// <summary>
        /// Event to be sent when a the informationOption is up to date.
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// A method to be invoked to manually raise the SelectedOptionChanged event. It will send to the subscriber
        /// the element gathered.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            // Without subscribers nothing is sent; the number is still kept and is registered
            // later through RegisterState.
            if (SelectedOptionChanged != null)
            {
                // The number travels as an invariant-culture string, so it parses the same way
                // whatever the user's locale.
                SelectedOptionChanged(this, new SelectedIndexEventArgs(
                            "PrintModeNumberInformation",
                            new FeatureOption(m_printModeNumber.ToString(CultureInfo.InvariantCulture), "http://schemas.hp.com/briberix/ptpc/2006/1")));
            }
        }

        #endregion

        #region IStateNotifier Members
        /// <summary>
        /// Sets the state for the specific notifier. Taking in account the element showed
        /// in the preview.
        /// </summary>
        /// <param name="driverState">Driver State to keep the states</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                // This registers the number worked out at construction or by the latest handler,
                // under the same feature name the change event uses.
                driverState.RegisterState("PrintModeNumberInformation", new FeatureOption(m_printModeNumber.ToString(CultureInfo.InvariantCulture), "http://schemas.hp.com/briberix/ptpc/2006/1"));
            }
        }
        #endregion

        #region IStateObserver Members

        /// <summary>
        /// Register to a specific event.
        /// </summary>
        /// <param name="driverState">Driver State to keep the states</param>
        public void RegisterToEvent(IDriverState driverState)
        {
            if (driverState != null)
            {
                // After these subscriptions, the number is only ever updated by the handlers
                // below; the constructor does not run again.
                driverState.SubscribeToFeature("JobEconomode", OnEconomodeChanged);
                driverState.SubscribeToFeature("JobMaxDetail", OnMaxDetailChanged);
                driverState.SubscribeToFeature("JobMorePasses", OnMorePassesChanged);
                driverState.SubscribeToFeature("JobUnidirectional", OnUnidirectionalChanged);
                driverState.SubscribeToFeature("PageOutputQuality", OnPageOutputQualityChanged);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Event triggered when JobEconomode is changed in the driver state.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="selectedIndexEventArgs">Arguments of the event containing optionName.</param>
        private void OnEconomodeChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // The option name in the event is not read. The update depends only on the current
            // number and which option changed, so each event must match exactly one real change,
            // or the number drifts from the state.
            m_printModeNumber = PrintMode.UpdatePrintModeNumber(m_printModeNumber, PrintModeOption.Economode);
            ManualRaiseSelectedOptionChange();
        }

        /// <summary>
        /// Event triggered when JobMaxDetail is changed in the driver state.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="selectedIndexEventArgs">Arguments of the event containing optionName.</param>
        private void OnMaxDetailChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_printModeNumber = PrintMode.UpdatePrintModeNumber(m_printModeNumber, PrintModeOption.MaxDetail);
            ManualRaiseSelectedOptionChange();
        }

        /// <summary>
        /// Event triggered when JobMorePasses is changed in the driver state.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="selectedIndexEventArgs">Arguments of the event containing optionName.</param>
        private void OnMorePassesChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_printModeNumber = PrintMode.UpdatePrintModeNumber(m_printModeNumber, PrintModeOption.MorePasses);
            ManualRaiseSelectedOptionChange();
        }

        /// <summary>
        /// Event triggered when JobUnidirectional is changed in the driver state.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="selectedIndexEventArgs">Arguments of the event containing optionName.</param>
        private void OnUnidirectionalChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            m_printModeNumber = PrintMode.UpdatePrintModeNumber(m_printModeNumber, PrintModeOption.Unidirectional);
            ManualRaiseSelectedOptionChange();
        }

        /// <summary>
        /// Event handler when page output quality changes.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="selectedIndexEventArgs">Arguments of the event containing optionName.</param>
        private void OnPageOutputQualityChanged(object sender, SelectedIndexEventArgs selectedIndexEventArgs)
        {
            // Unlike the on/off handlers, this one passes the new quality option name, because
            // quality is a value rather than a toggle.
            m_printModeNumber = PrintMode.UpdatePrintModeNumberForNewPageOutputQualityOption(m_printModeNumber, selectedIndexEventArgs.Option.OptionName);
            ManualRaiseSelectedOptionChange();
        }
        #endregion
    }
}
