/*
 * Names a list of PaperSourceInfo items, adding nothing to List's behaviour.
 */
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class PaperSourceCollection : List<PaperSourceInfo>
	{

	}
}
