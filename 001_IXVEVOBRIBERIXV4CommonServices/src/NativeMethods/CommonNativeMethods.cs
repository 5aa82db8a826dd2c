using System.Runtime.InteropServices;

namespace IXVEVO.BRIBERIX.V4.Common.Services.NativeMethods
{
    /// <summary>
    /// Provides support for native method calls that can't be accessed from the managed code
    /// </summary>
    public static class CommonNativeMethods
    {
        /// <summary>
        /// Returns the Win32 process id as an unsigned 32-bit DWORD. ExactSpelling holds because
        /// this export has no ANSI or Unicode variants.
        /// </summary>
        [DllImport("Kernel32", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// This is the native thread id, which is not the managed thread id, so it matches ids seen
        /// by native tools.
        /// </summary>
        [DllImport("Kernel32", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        internal static extern uint GetCurrentThreadId();
    }
}
