namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    /// <summary>
    /// Defines the different categories of dialogs
    /// </summary>
    public enum ConstraintDialogCategory
    {
        /// <summary>
        /// Defines an Error dialog
        /// </summary>
        Error,

        /// <summary>
        /// Defines a Warning dialog
        /// </summary>
        Warning,

        /// <summary>
        /// Defines an informative dialog
        /// </summary>
        Info
    }
}
