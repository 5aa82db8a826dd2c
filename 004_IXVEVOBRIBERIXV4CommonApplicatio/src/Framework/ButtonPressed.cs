namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Defined button
    /// </summary>
    public enum ButtonPressed
    {
        /// <summary>
        /// Represent the OK button
        /// </summary>
        ButtonTypeOk,

        /// <summary>
        /// Represent the Cancel button
        /// </summary>
        ButtonTypeCancel
    }
}
