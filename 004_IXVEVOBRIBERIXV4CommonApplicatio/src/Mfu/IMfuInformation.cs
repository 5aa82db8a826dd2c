using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
    /// <summary>
    /// MFU Information
    /// </summary>
    public interface IMfuInformation
    {
        /// <summary>
        /// Current selected MFU index
        /// </summary>
        int MfuSelectedIndex { get; set; }

        /// <summary>
        /// MFU element count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Number of options on top of the list
        /// </summary>
        int NumberOfTopOptions { get; set; }

        /// <summary>
        /// Observable collection of MFUs
        /// </summary>
        ObservableCollection<IOptionViewModel> MfuOptionList { get;}

        /// <summary>
        /// Check if an option index is in the collection
        /// </summary>
        /// <param name="optionIndex">Option index</param>
        /// <returns>True if contained</returns>
        bool Contains(int optionIndex);

        /// <summary>
        /// Add a new element to the collection
        /// </summary>
        /// <param name="optionViewModel">Option to add</param>
        void Add(IOptionViewModel optionViewModel);
       
        /// <summary>
        /// Add option at the top of collection
        /// </summary>
        /// <param name="optionViewModel">Option to insert at the top</param>
        void InsertAtTop(IOptionViewModel optionViewModel);

        /// <summary>
        /// Remove element at index
        /// </summary>
        /// <param name="index">index</param>
        void RemoveAt(int index);

        /// <summary>
        /// Get MFU index from option index
        /// </summary>
        /// <param name="optionIndex">Option index</param>
        /// <returns>MFU index</returns>
        int GetMfuIndexFromOptionIndex(int optionIndex);
    }
}
