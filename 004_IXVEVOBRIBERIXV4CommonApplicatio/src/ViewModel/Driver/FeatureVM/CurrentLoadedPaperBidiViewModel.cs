/*
 * Asks the printer over bidirectional communication which paper is loaded in each source. The
 * result is exposed as a list of media source view models for the UI and as a LoadedPaperOption
 * for the driver state. The constructor and RefreshBidiCommand both start the same unawaited async
 * load, and when it finishes, the IsBidiAvailable and PaperSourceList setters raise
 * SelectedOptionChanged. RegisterState contributes only after a load has produced models, so
 * calling it before the query completes registers nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public class CurrentLoadedPaperBidiViewModel : ViewModelBase, ICurrentLoadedPaperBidiViewModel, IStateNotifier
    {
        private const string LoadedPaperPtName = "CurrentLoadedPaper";
        private readonly IPrinterQueue m_printerQueue;
        private readonly IList<IPageSizeFeatureOption> m_pageSizeFeatureOptions;
        /// <summary>
        /// Starts true, so the UI treats bidi as available until a query returns no sources or
        /// fails.
        /// </summary>
        private bool m_isBidiAvailable = true;
        private List<DriverMediaSourceViewModel> m_paperSourceList;
        private readonly IPrintHelper m_helper;
        private ICommand m_refreshBidiCommand;
        /// <summary>
        /// Models built from the last non-empty response, shared by RegisterState and the change
        /// event; they are left unchanged when a query returns nothing or fails.
        /// </summary>
        private IList<IPaperSourceBidiModel> m_paperSourcesModelList;

        public CurrentLoadedPaperBidiViewModel(IPrinterQueue queue, IList<IPageSizeFeatureOption> pageSizeFeatureOptions, IPrintHelper helper)
        {
            if (helper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
                return;
            }

            m_printerQueue = queue;
            m_helper = helper;
            m_pageSizeFeatureOptions = pageSizeFeatureOptions;

            // Not awaited: the constructor returns before the printer answers, and results arrive
            // later through the property setters.
            InitializeAsync();
        }

        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        public bool IsBidiAvailable
        {
            get { return m_isBidiAvailable; }
            set
            {
                if (SetProperty(ref m_isBidiAvailable, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
            }
        }

        public List<DriverMediaSourceViewModel> PaperSourceList
        {
            get { return m_paperSourceList; }
            private set
            {
                if (SetProperty(ref m_paperSourceList, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
            }
        }

        public ICommand RefreshBidiCommand
        {
            get
            {
                return m_refreshBidiCommand ?? (m_refreshBidiCommand = new DelegateCommand(o =>
                {
                    InitializeAsync();
                }));
            }
        }

        private async void InitializeAsync()
        {
            // Printers without bidi support are not queried, so IsBidiAvailable keeps its initial
            // true and PaperSourceList stays null.
            if (!m_helper.IsBidiSupported)
            {
                return;
            }

            try
            {
                var response = await ServiceLocator.GetService<IBidiService>().GetPaperSourceInfoAsync(m_printerQueue);

                IsBidiAvailable = response.Count > 0;

                if (IsBidiAvailable)
                {
                    m_paperSourcesModelList = response.Select(ConvertToPaperSourceModel).ToList();

                    // Counts roll sources but stops at two, because the later check only asks
                    // whether there is exactly one.
                    var mediaCount = 0;
                    foreach (var paperSource in m_paperSourcesModelList)
                    {
                        if (paperSource.SourceType == SourceTypes.Roll)
                        {
                            ++mediaCount;
                        }

                        if (mediaCount > 1)
                        {
                            break;
                        }
                    }

                    // The current region's measurement system decides the units each source view
                    // model is built with.
                    var isMetric = RegionInfo.CurrentRegion.IsMetric;
                    var driverMediaSources = m_paperSourcesModelList.Select(paperSource => new DriverMediaSourceViewModel(paperSource, isMetric)).ToList();

                    // With exactly one roll, its numbered label is replaced by the plain roll
                    // label; only the first source is checked, so a single roll in any other
                    // position keeps its numbered name.
                    if (mediaCount == 1 && driverMediaSources[0].InputSourceName == UIStrings.STR_JOBINPUTBIN_ROLL1)
                    {
                        driverMediaSources[0].InputSourceName = UIStrings.STR_JOBINPUTBIN_ROLL;
                    }

                    PaperSourceList = driverMediaSources;
                }
            }
            catch (BidiException)
            {
                // A bidi failure marks bidi unavailable but keeps the previous source list and
                // models.
                IsBidiAvailable = false;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "featureOption will never be null")]
        public void RegisterState(IDriverState driverState)
        {
            if (m_paperSourcesModelList != null)
            {
                driverState.RegisterState(LoadedPaperPtName, new LoadedPaperOption(m_paperSourcesModelList, IsBidiAvailable));
            }
        }

        public void ManualRaiseSelectedOptionChange()
        {
            if (SelectedOptionChanged != null)
            {
                // Builds a fresh option on each call; m_paperSourcesModelList can still be null
                // here, for example when IsBidiAvailable becomes false before any successful
                // query.
                SelectedOptionChanged(this, new SelectedIndexEventArgs(LoadedPaperPtName, new LoadedPaperOption(m_paperSourcesModelList, IsBidiAvailable)));
            }
        }

        private IPaperSourceBidiModel ConvertToPaperSourceModel(PaperSourceInfo paperSourceInfo)
        {
            return new PaperSourceBidiModel(paperSourceInfo, m_pageSizeFeatureOptions);
        }
    }
}
