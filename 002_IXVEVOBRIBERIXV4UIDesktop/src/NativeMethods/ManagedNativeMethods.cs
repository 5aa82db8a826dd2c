using System;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.NativeMethods
{
    /// <summary>
    /// Window calls that App and Preferences use to bring the dialog to the front.
    /// </summary>
    public static class ManagedNativeMethods
    {
        /// <summary>
        /// Flashes the window's caption once.
        /// </summary>
        public static bool FlashWindow(IntPtr hwnd)
        {
            return DesktopNativeMethods.FlashWindow(hwnd, true);
        }

        public static IntPtr GetForegroundWindow()
        {
            return DesktopNativeMethods.GetForegroundWindow();
        }

        /// <summary>
        /// Returns the window's thread id, 0 on failure, and its process id through processId.
        /// </summary>
        public static uint GetWindowThreadProcessId(IntPtr hwnd, out uint processId)
        {
            return DesktopNativeMethods.GetWindowThreadProcessId(hwnd, out processId);
        }

        public static bool AllowSetForegroundWindow(uint processId)
        {
            return DesktopNativeMethods.AllowSetForegroundWindow(processId);
        }

        public static bool AttachThreadInput(uint attachThreadId, uint attachToThreadId, bool attach)
        {
            return DesktopNativeMethods.AttachThreadInput(attachThreadId, attachToThreadId, attach);
        }

        public static bool SetForegroundWindow(IntPtr hwnd)
        {
            return DesktopNativeMethods.SetForegroundWindow(hwnd);
        }
    }
}
