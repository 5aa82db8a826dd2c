namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    /// <summary>
    /// Defines the different categories of dialogs
    /// </summary>
    public enum ConstraintDialogCategory
    {
        /// <summary>
        /// Defines an Error dialog: the change cannot be overruled
        /// </summary>
        NONE,

        /// <summary>
        /// Defines a Warning dialog: the change can be overruled
        /// </summary>
        OVERRULE,

        /// <summary>
        /// Defines an Error dialog that blocks the change
        /// </summary>
        BlockingError,

        /// <summary>
        /// Defines a dialog that asks OK or Cancel
        /// </summary>
        ButtonOkCancel
    }
}
