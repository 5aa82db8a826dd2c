/*
 * Exposes the current process and thread identifiers through CommonNativeMethods. Each read calls
 * through again and nothing is cached, so CurrentThreadId reflects whichever thread reads it.
 */
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.NativeMethods
{
    public static class ManagedCommonNativeMethods
    {     
        public static uint CurrentProcessId
        {
            get { return CommonNativeMethods.GetCurrentProcessId(); }
        }

        public static uint CurrentThreadId
        {
            get { return CommonNativeMethods.GetCurrentThreadId(); }
        }      
    }
}
