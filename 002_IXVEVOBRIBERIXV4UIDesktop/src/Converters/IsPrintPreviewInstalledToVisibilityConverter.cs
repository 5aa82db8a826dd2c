/*
 * Shows or collapses a WPF element depending on whether a named value exists under a fixed
 * registry key in HKEY_LOCAL_MACHINE. A null bound value always gives Collapsed without reading
 * the registry. Any other value, whatever its content, triggers a fresh registry lookup on each
 * conversion, because no result is cached. The conversion is one-way, so ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Microsoft.Win32;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.Converters
{
    public class IsPrintPreviewInstalledToVisibilityConverter : IValueConverter
    {
        private const string PrintPreviewRegistryHklmSubKey = @"SOFTWARE\IXVEVO\IXVEVO Print Preview";
        private const string PrintPreviewInstallPathKey = "PPExecPath";

        #region IValueConverter

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            Visibility retVal = Visibility.Collapsed;

            // Only null versus non-null matters here, so the bound value is used as a simple
            // switch.
            if (value == null)
            {
                return retVal;
            }

            retVal = IsPrintPreviewInstalled() ? Visibility.Visible : Visibility.Collapsed;

            return retVal;
        }

        public Object ConvertBack(Object value, System.Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks if the PrintPreview is installed.
        /// </summary>
        private static bool IsPrintPreviewInstalled()
        {
            RegistryKey localMachineRegKey = null;
            RegistryKey ppRootKey = null;
            bool pathFound = false;

            try
            {
                // Opening the 64-bit view on a 64-bit OS makes a 32-bit process read the native
                // registry instead of the redirected 32-bit view.
                localMachineRegKey = Environment.Is64BitOperatingSystem ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64) : RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);

                ppRootKey = localMachineRegKey.OpenSubKey(PrintPreviewRegistryHklmSubKey);

                // A missing subkey and a missing value both leave the result false. The value's
                // content is not checked, so an empty string still counts as installed.
                if (ppRootKey != null && ppRootKey.GetValue(PrintPreviewInstallPathKey) != null)
                {
                    pathFound = true;
                }

                // The finally block disposes both keys even if OpenSubKey throws, and the
                // exception still reaches the caller.
                return pathFound;
            }
            finally
            {
                if (localMachineRegKey != null)
                {
                    localMachineRegKey.Dispose();
                }

                if (ppRootKey != null)
                {
                    ppRootKey.Dispose();
                }
            }
        }

        #endregion
    }
}
