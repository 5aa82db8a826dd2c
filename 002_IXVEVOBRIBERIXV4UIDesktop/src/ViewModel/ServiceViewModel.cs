/*
 * Backs the service page: links to the software and support pages, and commands that open the
 * external utility for the current queue. Which entries show depends on driver properties read
 * once at construction, combined for the color center with the registry flag from
 * IDesignjetUtility. Commands are created on first access and cached, and the utility commands do
 * nothing when the utility is not installed.
 */
using System;
using System.Diagnostics;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    public class ServiceViewModel : IServiceViewModel
    {
        private const string SoftwareUrl = "http://www.vendor.example/go/{0:S}/software";
        private const string SupportUrl = "http://www.vendor.example/go/{0:S}/support";

        private readonly IPrintHelper m_printHelper;
        private readonly IDesignjetUtility m_designjetUtility;

        /// <summary>
        /// Holds the driver's ColorCenter flag; it stays private because ColorCenterVisibility also
        /// requires the utility to report the color center as available.
        /// </summary>
        private bool m_colorCenterVisibility;

        private IDelegateCommand m_supportLinkCommand;

        private IDelegateCommand m_downloadLinkCommand;

        private IDelegateCommand m_printerStatus;
        private IDelegateCommand m_troubleshoot;
        private IDelegateCommand m_manageQueue;
        private IDelegateCommand m_colorCenter;

        public ServiceViewModel(IPrintHelper printHelper, IDesignjetUtility designjetUtility)
        {
            if (printHelper == null)
            {
                IXVEVO.BRIBERIX.V4.Common.Services.ServiceLocator.GetService<IXVEVO.BRIBERIX.V4.Common.Services.Exceptions.IExceptionService>().TraceAndThrow(
                    new ArgumentNullException("printHelper"));
                return;
            }
            m_printHelper = printHelper;
            // DesignjetUtilityInstalled, ColorCenterVisibility and the four utility commands all
            // go through this instance.
            m_designjetUtility = designjetUtility;
            
            InitProperties();
        }

        public bool DesignjetUtilityInstalled
        {
            get
            {
                return m_designjetUtility.DesignjetUtilityInstalled;
            }
        }

        /// <summary>
        /// Set from the driver's JobQueue property in InitProperties.
        /// </summary>
        public bool ManageQueueVisibility
        {
            get;
            private set;
        }

        public bool ColorCenterVisibility
        {
            get
            {
                // True only when the driver enables it and the registry check in DesignjetUtility
                // allows it; for example, driver true with CC_Available 0 gives false.
                return m_colorCenterVisibility && m_designjetUtility.ColorCenterAvailable;
            }
        }

        public IDelegateCommand DownloadLinkCommand
        {
            get
            {
                return m_downloadLinkCommand ?? (m_downloadLinkCommand = new DelegateCommand(ExecuteDownloadLinkCommand));
            }
        }

        public IDelegateCommand SupportLinkCommand
        {
            get
            {
                return m_supportLinkCommand ?? (m_supportLinkCommand = new DelegateCommand(ExecuteSupportLinkCommand));
            }
        }

        public IDelegateCommand PrinterStatusCommand
        {
            get
            {
                return m_printerStatus ?? (m_printerStatus = new DelegateCommand(ExecutePrinterStatusCommand));
            }
        }

        public IDelegateCommand TroubleshootCommand
        {
            get
            {
                return m_troubleshoot ?? (m_troubleshoot = new DelegateCommand(ExecuteTroubleshootCommand));
            }
        }

        public IDelegateCommand ManageQueueCommand
        {
            get
            {
                return m_manageQueue ?? (m_manageQueue = new DelegateCommand(ExecuteManageQueueCommand));
            }
        }

        public IDelegateCommand ColorCenterCommand
        {
            get
            {
                return m_colorCenter ?? (m_colorCenter = new DelegateCommand(ExecuteColorCenterCommand));
            }
        }

        private void InitProperties()
        {
            // Read once; neither value is read again after construction.
            m_colorCenterVisibility = m_printHelper.GetDriverBooleanProperty("ColorCenter");
            ManageQueueVisibility = m_printHelper.GetDriverBooleanProperty("JobQueue");
        }

        private void ExecuteDownloadLinkCommand(object obj)
        {
            // Process.Start with a single string hands the driver's SoftwareUrl value to the
            // shell, which opens it with the associated program, such as the browser for a web
            // address.
            Process.Start(m_printHelper.GetDriverStringProperty("SoftwareUrl"));
        }

        private void ExecuteSupportLinkCommand(object obj)
        {
            // The same shell launch, for the driver's SupportUrl property.
            Process.Start(m_printHelper.GetDriverStringProperty("SupportUrl"));
        }

        private void ExecutePrinterStatusCommand(object obj)
        {
            // Delegates to IDesignjetUtility, which checks the installation and builds the command
            // line with the queue name.
            m_designjetUtility.CallPrinterStatus();
        }

        private void ExecuteTroubleshootCommand(object obj)
        {
            m_designjetUtility.CallTroubleshoot();
        }
        private void ExecuteManageQueueCommand(object obj)
        {
            m_designjetUtility.CallManageQueue();
        }
        private void ExecuteColorCenterCommand(object obj)
        {
            m_designjetUtility.CallColorCenter();
        }
    }
}
