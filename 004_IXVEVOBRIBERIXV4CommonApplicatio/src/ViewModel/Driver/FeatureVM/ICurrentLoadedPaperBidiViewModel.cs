/*
 * Notifier exposing driver media sources, a bidi availability flag and a refresh command.
 */
using System.Collections.Generic;
using System.Windows.Input;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface ICurrentLoadedPaperBidiViewModel : IStateNotifier
    {
        /// <summary>
        /// Because this is a List rather than an ObservableCollection, adding or removing items
        /// raises no change notification to a bound view.
        /// </summary>
        List<DriverMediaSourceViewModel> PaperSourceList { get; }

        ICommand RefreshBidiCommand { get; }

        bool IsBidiAvailable { get; }
    }
}
