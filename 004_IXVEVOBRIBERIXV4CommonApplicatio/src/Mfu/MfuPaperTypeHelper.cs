/*
 * Binds the base MFU helper to the "MFUPaperType" user property. It supplies the paper types
 * listed first when the stored property cannot be found.
 */
using System;
using System.Collections.Generic;

using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Mfu
{
	public class MfuPaperTypeHelper : MfuHelper
	{
		private const String PaperTypeUserProperty = "MFUPaperType";
		public MfuPaperTypeHelper(IPrintHelper printHelper)
			: base(printHelper, PaperTypeUserProperty)
		{ }


		protected override IList<String> DefaultOptionNames
		{
            // A fresh fixed-size array is returned on each read, and its order is the order the
            // default MFU list shows.
            get { return new[]
	            {
	                "AutoSelect",
	                "HPBrightWhiteInkjetPaper",
	                "HPUniversalBondPaper",
	                "HPCoatedPaper",
	                "Plainpaper",
	                "HeavyweightCoatedpaper",
	                "HPUniversalInstantdryGlossPhotoPaper"
	            }; }
		}
	}
}
