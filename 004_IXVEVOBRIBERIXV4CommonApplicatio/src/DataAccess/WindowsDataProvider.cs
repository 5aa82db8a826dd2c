namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Class to retrieve data from Windows
    /// </summary>
    public sealed class WindowsDataProvider
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        private WindowsDataProvider()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the free space available
        /// </summary>
        /// <returns></returns>
        public static long RetrieveFreeSpaceAvailable()
        {
            return CalculateFreeRAMSpace();
        }

        /// <summary>
        /// Returns a fixed amount of free memory space
        /// </summary>
        private static long CalculateFreeRAMSpace()
        {
            // 2^31 bytes, 2147483648. This is one more than int.MaxValue, so the variable must
            // stay long.
            long freeSpace = 2147483648; // 2GB = 2^31
            return freeSpace;
        }

        #endregion
    }
}
