using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
    /// <summary>
    /// Observable collection of Option View Models for the MFU Tree
    /// </summary>
    public class MfuInformation : IMfuInformation
    {
        /// <summary>
        /// Represents the option View model that UI needs to be focused
        /// </summary>
        public int MfuSelectedIndex
        {
            // Set by callers; nothing in this class reads or updates it.
            get;
            set;
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get
            {
                return m_mfuOptionList.Count;
            }
        }

        /// <summary>
        /// Number of top most options, that doesn't change
        /// </summary>
        public int NumberOfTopOptions
        {
            // InsertAtTop puts new options at this index, so it must not be larger than Count at
            // that time.
            get;
            set;
        }

        /// <summary>
        /// The list of options in the required order, this an
        /// observable collection and changes to this will notify UI
        /// </summary>
        public ObservableCollection<IOptionViewModel> MfuOptionList
        {
            get
            {
                return m_mfuOptionList;
            }
        }

        /// <summary>
        /// Gets or sets the number padding.
        /// </summary>
        /// <value>
        /// The number padding.
        /// </value>
        private int NumPadding
        {
            // Counts the InsertAtTop calls so far and only ever grows, even when options are
            // removed.
            get;
            set;
        }
        /// <summary>
        /// Queries if a specified optionIndex is present in this observable list
        /// </summary>
        /// <param name="optionIndex"></param>
        /// <returns></returns>
        public bool Contains(int optionIndex)
        {
            // Keyed by the driver's option index, not by the position in the list.
            return m_mfuOptionPositionInformationMap.ContainsKey(optionIndex);
        }

        /// <summary>
        /// Adds the specified option view model to bottom of the collection
        /// </summary>
        /// <param name="optionViewModel"></param>
        public void Add(IOptionViewModel optionViewModel)
        {
            if (optionViewModel != null)
            {
                // Recorded with the current padding, so only insertions at the top made after this
                // point shift it. A repeated option index makes Dictionary.Add throw before the
                // list is changed.
                m_mfuOptionPositionInformationMap.Add(optionViewModel.OptionIndex, new PositionInfo(m_mfuOptionList.Count, NumPadding));
                m_mfuOptionList.Add(optionViewModel);
                return;
            }

            // Reached only for a null argument, after which nothing has been recorded.
            ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionViewModel"));
        }

        /// <summary>
        /// Inserts the specified option view model at top most position
        /// </summary>
        /// <param name="optionViewModel"></param>
        public void InsertAtTop(IOptionViewModel optionViewModel)
        {
            if (optionViewModel != null)
            {
                // Padding is raised before the entry is recorded, so this option's own insertion
                // does not count as a later shift for it.
                NumPadding++;
                // Inserts just below the fixed top options, pushing every later entry down by one.
                m_mfuOptionList.Insert(NumberOfTopOptions, optionViewModel);
                m_mfuOptionPositionInformationMap.Add(optionViewModel.OptionIndex, new PositionInfo(NumberOfTopOptions, NumPadding));
                return;
            }

            ServiceLocator.GetService<IExceptionService>()
                .TraceAndThrow(new ArgumentNullException("optionViewModel"));
        }

        /// <summary>
        /// Removes the specified index from the observable collection 
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            var removedOption = m_mfuOptionList[index];
            m_mfuOptionList.RemoveAt(index);
            // Positions stored for the remaining options are left as they were, so index lookups
            // after a removal do not account for it.
            m_mfuOptionPositionInformationMap.Remove(removedOption.OptionIndex);
        }

        /// <summary>
        /// Get the MFU index (in UI featurelist) from the option's index
        /// </summary>
        /// <param name="optionIndex">Index of the option from the driver</param>
        /// <returns>Index in the UI FeaureList</returns>
        public int GetMfuIndexFromOptionIndex(int optionIndex)
        {
            // Throws KeyNotFoundException when the option index was never added or has been
            // removed.
            var initialPosition = m_mfuOptionPositionInformationMap[optionIndex].InitialPosition;
            var initalPadding = m_mfuOptionPositionInformationMap[optionIndex].InitialPadding;
            // Positions inside the fixed top block never shift, because InsertAtTop inserts at
            // NumberOfTopOptions, below them.
            if (NumberOfTopOptions > initialPosition)
            {
                return initialPosition;
            }

            // Options added after the top block shift down by one for each later InsertAtTop, so
            // the index is the stored position plus the paddings added since. Example: added at
            // position 5 with padding 1, now NumPadding is 3, giving 5 + 3 - 1 = 7.
            return initialPosition + NumPadding - initalPadding;
        }

        /// <summary>
        /// The option view model observable collection, this is actual collection
        /// of option of featurelist for which UI binds.
        /// </summary>
        private readonly ObservableCollection<IOptionViewModel> m_mfuOptionList = new ObservableCollection<IOptionViewModel>();

        /// <summary>
        /// Dictionary to get the position of the option-
        ///  from the driver index
        /// </summary>
        private readonly Dictionary<int, PositionInfo> m_mfuOptionPositionInformationMap = new Dictionary<int, PositionInfo>();

        /// <summary>
        /// Represents the actual and the padded position of option
        /// </summary>
        private struct PositionInfo
        {
            public PositionInfo(int initialPosition, int initalPadding)
                : this()
            {
                InitialPosition = initialPosition;
                InitialPadding = initalPadding;
            }

            /// <summary>
            /// Gets the initial position.
            /// </summary>
            /// <value>
            /// The initial position.
            /// </value>
            public int InitialPosition
            {
                get;
                private set;
            }

            /// <summary>
            /// Gets the initial padding.
            /// </summary>
            /// <value>
            /// The initial padding.
            /// </value>
            public int InitialPadding
            {
                get;
                private set;
            }
        }
    }
}
