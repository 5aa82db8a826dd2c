/*
 * Declares the User32 functions that ManagedNativeMethods wraps, for flashing a window caption,
 * finding the foreground window and its thread, and handing focus to a window.
 */
using System;
using System.Runtime.InteropServices;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.NativeMethods
{
    /// <summary>
    /// User32 calls behind ManagedNativeMethods.
    /// </summary>
    internal static class DesktopNativeMethods
    {
        /// <summary>
        /// ExactSpelling binds to the export name exactly as written, with no A or W suffix lookup.
        /// </summary>
        [DllImport("User32", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FlashWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool invert);

        [DllImport("User32", ExactSpelling = true)]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// SetLastError keeps the Win32 error code for Marshal.GetLastWin32Error when the call
        /// returns 0.
        /// </summary>
        [DllImport("User32", SetLastError = true, ExactSpelling = true)]
        internal static extern uint GetWindowThreadProcessId(IntPtr hwnd, out uint processId);

        [DllImport("User32", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool AllowSetForegroundWindow(uint processId);

        /// <summary>
        /// A queue attached with attach true stays shared until the same call is made again with
        /// attach false.
        /// </summary>
        [DllImport("User32", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool AttachThreadInput(uint attachThreadId, uint attachToThreadId, [MarshalAs(UnmanagedType.Bool)] bool attach);

        [DllImport("User32", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hwnd);
    }
}
