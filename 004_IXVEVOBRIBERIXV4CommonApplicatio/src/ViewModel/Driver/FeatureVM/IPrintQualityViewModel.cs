/*
 * Print quality feature combining an output quality list, four on/off toggles named after the
 * PrintModeOption members, a slider index with a settable maximum position, an advanced-options
 * flag and a command that changes which options are shown. Its base interfaces add state
 * notification, state observation and constraint observation.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ConceptPreview;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IPrintQualityViewModel : IFeatureViewModel, IStateNotifier, IStateObserver, IConstraintNotificationObserver
    {
        IFeatureListViewModel OutputQuality { get; }
        IOnOffViewModel Economode { get; }
        IOnOffViewModel Unidirectional { get; }
        int SliderIndex { get; set; }
        int MaxSliderPosition { get; set; }
        IOnOffViewModel MaxDetail { get; }
        IOnOffViewModel MorePasses { get; }
        IDelegateCommand ChangePrintQualityDisplayedOptions { get; }
        bool IsAdvancedOptionsSelected { get; set; }
    }
}
