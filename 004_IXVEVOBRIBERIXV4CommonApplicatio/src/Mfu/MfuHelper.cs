using System;
using System.Collections.Generic;
using System.IO;

using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
	public abstract class MfuHelper : IMfuHelper
	{
		/// <summary>
		/// Names are joined and split on newline, so an option name containing a newline would be
		/// split into two entries.
		/// </summary>
		private const char Separator = '\n';

		private readonly IPrintHelper m_printHelper;
		private readonly string m_userPropertyName;

		/// <summary>
		/// Sets up the user property dependencies
		/// </summary>
		/// <param name="printHelper">Print helper instance</param>
		/// <param name="userPropertyName">Name of user property associated with this MFU list</param>
		protected MfuHelper(IPrintHelper printHelper, String userPropertyName)
		{
			m_printHelper = printHelper;
			m_userPropertyName = userPropertyName;
		}

		protected abstract IList<String> DefaultOptionNames { get; }
		/// <summary>
		/// Cached after the first read; later changes to the user property are not reloaded.
		/// </summary>
		private IList<String> m_mfuOptionList;

		/// <summary>
		/// This list of MFU names are displayed in the Most Frequently Used list.
		/// </summary>
		public IList<String> MfuOptionNameList
		{
			get
			{
				if (m_mfuOptionList == null)
				{
					InitializeMfuOptionList();
				}
				return m_mfuOptionList;
			}
		}

		/// <summary>
		/// Writes out a list of MFU names to the UserProperties.
		/// </summary>
		/// <param name="optionNameList">List of names to be saved</param>
		public void SaveMfuList(IList<String> optionNameList)
		{
			// Whatever order is passed is the order stored and restored on the next load.
			String asSemiColonString = String.Join(Separator.ToString(), optionNameList);
			m_printHelper.SetUserProperty(m_userPropertyName, asSemiColonString);
		}

		/// <summary>
		/// Initialize the list of Mfu options
		/// </summary>
		private void InitializeMfuOptionList()
		{
			try
			{
				// Only FileNotFoundException selects the defaults; any other exception propagates
				// and leaves the list unset.
				String mfuOptionNames = m_printHelper.GetUserProperty(m_userPropertyName);
				// An empty stored string splits into a single empty entry, not an empty list.
				m_mfuOptionList = mfuOptionNames.Split(Separator);
			}
			catch (FileNotFoundException)
			{
				// The user properties did not exist, use the default
				m_mfuOptionList = DefaultOptionNames;
			}
		}
	}
}
