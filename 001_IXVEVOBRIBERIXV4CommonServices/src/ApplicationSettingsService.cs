/*
 * Parses a text file of key=value lines into an in-memory dictionary and answers lookups from it.
 * ConfigureFromFile reads every line through IFile, skips blank lines, comment lines and lines
 * without '=', trims both sides and strips one pair of matching quotes from the value. GetSetting
 * then answers from that dictionary, and until ConfigureFromFile has run every lookup returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.Common.Services
{
    /// <summary>
    /// provide easy access to settings retrieves from a file:
    /// * ConfigureFromFile needs to be called prior the first read access.
    /// </summary>
    public class ApplicationSettingsService
    {
        private readonly IDictionary<string, string> m_appSettings = new Dictionary<string, string>();

        public string GetSetting(string setting)
        {
            // Checking first turns a missing key into null instead of the KeyNotFoundException the
            // indexer would throw; LogConfiguration and LocalizationService both test for that
            // null.
            if (!m_appSettings.ContainsKey(setting))
            {
                return null;
            }

            return m_appSettings[setting];
        }

        public void ConfigureFromFile(IFile file)
        {
            if (file == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException(@"file"));
                return;
            }

            IList<string> lines = file.ReadAllLines();
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line)) continue;
                // Comment markers count only in the very first column, because the untrimmed line
                // is tested.
                if (line.StartsWith(";",StringComparison.Ordinal)) continue;
                if (line.StartsWith("#", StringComparison.Ordinal)) continue;
                if (line.StartsWith("'",StringComparison.Ordinal)) continue;
                if (!line.Contains("=")) continue;

                int index = line.IndexOf('=');
                // Only the first '=' splits the line, so "Path = a=b" gives key "Path" and value
                // "a=b".
                string key = line.Substring(0, index).Trim();
                string value = line.Substring(index + 1).Trim();

                // remove quotes if any
                if (value.Length >= 2 &&
                    ((value.StartsWith("\"",StringComparison.Ordinal) && value.EndsWith("\"",StringComparison.Ordinal)) ||
                    (value.StartsWith("'",StringComparison.Ordinal) && value.EndsWith("'",StringComparison.Ordinal))))
                {
                    value = value.Substring(1, value.Length - 2);
                }

                // Add throws ArgumentException when a key repeats, including a key read again by a
                // second ConfigureFromFile call.
                m_appSettings.Add(key, value);
            }
        }
    }
}
