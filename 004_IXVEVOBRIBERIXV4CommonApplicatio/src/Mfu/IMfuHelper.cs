using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
    /// <summary>
    /// MFU helper provide access to Driver MFU information
    /// </summary>
    public interface IMfuHelper
    {
        /// <summary>
        /// List of most frequent used options (prints tab)
        /// </summary>
        IList<string> MfuOptionNameList { get;}

        /// <summary>
        /// Save requested list
        /// </summary>
        /// <param name="optionNameList">List of option names</param>
        void SaveMfuList(IList<string> optionNameList);
    }
}
