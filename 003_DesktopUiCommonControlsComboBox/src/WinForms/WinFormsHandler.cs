using System;
using System.Runtime.InteropServices;

namespace DesktopUiCommon.WinForms
{
    /// <summary>
    /// Registers custom paper sizes as forms with the Windows spooler. Free of WPF, so it can be
    /// compiled into other projects by link.
    /// </summary>
    public static class WinFormsHandler
    {
        /// <summary>
        /// Adds the paper as a user form on the queue; sizes are given in millimetres and passed
        /// to the spooler in thousandths of a millimetre, with the whole sheet as imageable area.
        /// Nothing is added when the queue cannot be opened.
        /// </summary>
        public static void AddCustomPaperSizeToDefaultPrinter(string queueName, string paperName, float widthMm, float heightMm)
        {
            IntPtr printerHandle;
            if (!NativeMethods.OpenPrinter(queueName, out printerHandle, IntPtr.Zero))
            {
                return;
            }

            var form = new NativeMethods.FormInfo1();
            form.Flags = NativeMethods.FormUser;
            form.Name = paperName;
            form.Width = (int)(widthMm * 1000);
            form.Height = (int)(heightMm * 1000);
            form.Right = form.Width;
            form.Bottom = form.Height;

            NativeMethods.AddForm(printerHandle, 1, ref form);
            NativeMethods.ClosePrinter(printerHandle);
        }

        private static class NativeMethods
        {
            internal const uint FormUser = 0;

            /// <summary>
            /// FORM_INFO_1 with its SIZEL and RECTL members laid out flat.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct FormInfo1
            {
                public uint Flags;
                public string Name;
                public int Width;
                public int Height;
                public int Left;
                public int Top;
                public int Right;
                public int Bottom;
            }

            [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool OpenPrinter(string printerName, out IntPtr printerHandle, IntPtr defaults);

            [DllImport("winspool.drv", EntryPoint = "AddFormW", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool AddForm(IntPtr printerHandle, uint level, ref FormInfo1 form);

            [DllImport("winspool.drv", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            internal static extern bool ClosePrinter(IntPtr printerHandle);
        }
    }
}
