/*
 * Base window that tells its subclass when its frame turns active or inactive by hooking the
 * native message loop, and loads the active and inactive border brushes from resources for that
 * subclass.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.UiHelper
{
    public abstract class FlashingWindow : Window
    {
        protected FlashingWindow()
        {
            // FindResource throws if either resource key is missing, and the cast requires both
            // resources to be a SolidColorBrush.
            this.ActiveBorderBrush = (SolidColorBrush)FindResource("DesktopUiActiveBorderBrush");
            this.UnactiveBorderBrush = (SolidColorBrush)FindResource("DesktopUiUnactiveBorderBrush");
        }

        protected SolidColorBrush UnactiveBorderBrush { get; private set; }
        protected SolidColorBrush ActiveBorderBrush { get; private set; }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The HWND exists only once the source is initialized, which is why the hook is added
            // here rather than in the constructor.
            var source = PresentationSource.FromVisual(this) as HwndSource;
            if( source != null )
            {
                source.AddHook(WndProc);
            }
        }

        private const int WM_NCACTIVATE = 0x0086;

        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            if( msg == WM_NCACTIVATE )
            {
                // For WM_NCACTIVATE, a nonzero wparam means the frame is drawn active and zero
                // means inactive; returning zero without setting handled lets normal processing
                // continue.
                Activate( Convert.ToBoolean(wparam.ToInt32()));
            }
            return IntPtr.Zero;
        }

        protected abstract void Activate(bool activateStatus);

    }
}
