namespace IXVEVO.BRIBERIX.V4.UI.Desktop.UiHelper
{
    #region Enums
    /// <summary>
    /// Contains available enumeration values based on each class declared
    /// in http://msdn.microsoft.com/en-us/library/ms644928(v=VS.85).aspx
    /// </summary>
    internal enum WMCOMMAND
    {
        /// <summary>
        /// Message sent when a window's non-client area must show an active or inactive state.
        /// </summary>
        WM_NCACTIVATE = 0x86
    }
    #endregion Enums
}
