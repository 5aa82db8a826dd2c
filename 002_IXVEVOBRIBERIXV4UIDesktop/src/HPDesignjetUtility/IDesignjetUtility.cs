namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    /// <summary>
    /// Interface to perform actions related to IXVEVO Designjet Utility
    /// </summary>
    public interface IDesignjetUtility
    {
        /// <summary>
        /// Verifies if DesignjetUtility is installed
        /// </summary>
        bool DesignjetUtilityInstalled { get; }

        /// <summary>
        /// Verifies if IXVEVO DesignjetUtility sends a jobsConfiguration.xml to IXVEVO ColorCenter
        /// </summary>
        bool ColorCenterAvailable { get; }

        /// <summary>
        /// Call Printer Status in DesignjetUtility
        /// </summary>
        void CallPrinterStatus();

        /// <summary>
        /// Call Troubleshoot in DesignjetUtility
        /// </summary>
        void CallTroubleshoot();

        /// <summary>
        /// Call Manage Queue in DesignjetUtility
        /// </summary>
        void CallManageQueue();

        /// <summary>
        /// Call jobsConfiguration.xml in IXVEVO ColorCenter
        /// </summary>
        void CallColorCenter();
    }
}
