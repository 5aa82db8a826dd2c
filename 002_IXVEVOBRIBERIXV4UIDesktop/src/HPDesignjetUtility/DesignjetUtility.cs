/*
 * Launches an external utility for a print queue and finds it through the registry. The
 * constructor checks at once whether the AppExe value exists and whether the color center is
 * enabled, while the executable path is read lazily the first time a Call method needs it. Each
 * Call method passes the queue name and one switch, and does nothing when the utility is not
 * installed.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    public class DesignjetUtility : IDesignjetUtility
    {
        private readonly IRegistryHelper m_registryHelper;
        private readonly IProcessHelper m_processHelper;

        private readonly IPrintHelper m_printHelper;

        private string m_designjetUtilityPath;

        public DesignjetUtility(IPrintHelper printHelper, IRegistryHelper registryHelper, IProcessHelper processHelper)
        {
            m_processHelper = processHelper;
            m_printHelper = printHelper;
            m_registryHelper = registryHelper;
            Init();
        }

        public bool DesignjetUtilityInstalled
        {
            get;
            private set;
        }

        public bool ColorCenterAvailable
        {
            get;
            private set;
        }

        private static string DesignjetUtilityRegistryKey
        {
            // Registry.GetValue needs the full path including the root hive name; on a 64-bit OS
            // the Wow6432Node segment selects the 32-bit registry view.
            get { return @"HKEY_LOCAL_MACHINE\SOFTWARE\" + (Environment.Is64BitOperatingSystem ? @"Wow6432Node\" : String.Empty) + @"Velvito-Calmelix\IXVEVO Designjet Utility\"; }
        }

        private string DesignjetUtilityPath
        {
            get
            {
                if (m_designjetUtilityPath != null)
                {
                    return m_designjetUtilityPath;
                }
                var value = m_registryHelper.GetRegistryValue(DesignjetUtilityRegistryKey, "AppExe");
                // Only a string value is cached; any other type leaves the field null, so the
                // registry is read again on the next call.
                if (value != null && value.GetType() == Type.GetType("System.String"))
                {
                    m_designjetUtilityPath = (string)value;
                }
                return m_designjetUtilityPath;
            }
        }

        public void CallPrinterStatus()
        {
            if (DesignjetUtilityInstalled)
            {
                m_processHelper.StartProcess(DesignjetUtilityPath, FormatParameters("supplies"));
            }
        }
        public void CallTroubleshoot()
        {
            if (DesignjetUtilityInstalled)
            {
                m_processHelper.StartProcess(DesignjetUtilityPath, FormatParameters("support"));
            }
        }
        public void CallManageQueue()
        {
            if (DesignjetUtilityInstalled)
            {
                m_processHelper.StartProcess(DesignjetUtilityPath, FormatParameters("jobcenter"));
            }
        }
        public void CallColorCenter()
        {
            if (DesignjetUtilityInstalled)
            {
                m_processHelper.StartProcess(DesignjetUtilityPath, FormatParameters("colorcenter"));
            }
        }

        private void Init()
        {
            DesignjetUtilityInstalled = m_registryHelper.ExistRegistryKey(DesignjetUtilityRegistryKey, "AppExe");

            // Defaults to true, so a missing CC_Available value or one that is not a DWORD (Int32)
            // keeps the color center enabled; a DWORD of 1 keeps it true, while 0 or 2 turns it
            // off.
            ColorCenterAvailable = true;
            if (DesignjetUtilityInstalled)
            {
                var value = m_registryHelper.GetRegistryValue(DesignjetUtilityRegistryKey, "CC_Available");
                if (value != null && value.GetType() == Type.GetType("System.Int32"))
                {
                    ColorCenterAvailable = (int)value == 1;
                }
            }
        }

        private string FormatParameters(string parameter)
        {
            // For queue Plotter A and parameter jobcenter this yields: -printer "Plotter A"
            // -jobcenter.
            return "-printer \"" + m_printHelper.QueueName + "\" -" + parameter;
        }
    }
}
