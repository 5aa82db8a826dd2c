/*
 * Binds the base MFU helper to the "MFUPaperSize" user property. It supplies the paper sizes to
 * use when that property file is missing.
 */
using System;
using System.Collections.Generic;

using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
	public class MfuPaperSizeHelper : MfuHelper
	{
		private const String PaperSizeUserProperty = "MFUPaperSize";
		public MfuPaperSizeHelper(IPrintHelper printHelper)
			: base(printHelper, PaperSizeUserProperty)
		{ }

		protected override IList<String> DefaultOptionNames
		{
			// A new array is built on each read, so edits to one returned list never reach the
			// next.
			get{ return new[] { "NorthAmericaLetter", "NorthAmericaTabloid", "ISOA4", "ISOA3", "JISB4", "JISB3", "NorthAmericaSuperB", "SuperCA2" }; }
		}
	}
}
