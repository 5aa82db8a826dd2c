namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
    #region Enums
    /// <summary>
    /// Verifies the available values for HRESULT.
    /// http://msdn.microsoft.com/en-us/library/bb782514(v=vs.85).aspx
    /// </summary>
    internal enum HRESULT
    {
        /// <summary>
        /// The task has been completed.
        /// </summary>
        S_OK = 0x0,

        /// <summary>
        /// The task is partly done.
        /// </summary>
        S_FALSE = 0x1,

        /// <summary>
        /// No conflict was detected.
        /// </summary>
        S_PT_NO_CONFLICT = 0x00040001
    }
    #endregion Enums
}
