/*
 * Reads the maximum log severity from the "Severity" application setting, for loggers such as
 * FileLogger.
 */
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Log
{
    public class LogConfiguration : ILogConfiguration
    {
        readonly LogCategory m_maxSeverity;

        public LogConfiguration(ApplicationSettingsService appSettings)
        {
            if (appSettings != null)
            {
                string severity = appSettings.GetSetting("Severity");
                if (severity != null)
                {
                    // Only the exact, case-sensitive strings "eWarning" and "eInfo" are
                    // recognized. A missing, unknown or null setting, or a null appSettings,
                    // leaves m_maxSeverity at the default value of LogCategory.
                    switch (severity)
                    {
                        case "eWarning":
                        m_maxSeverity = LogCategory.Warning;
                            break;
                        case "eInfo":
                            m_maxSeverity = LogCategory.Info;
                            break;
                    }
                }
            }

        }

        public LogCategory MaxSeverity
        {
            get { return m_maxSeverity; }
        }


    }
}
