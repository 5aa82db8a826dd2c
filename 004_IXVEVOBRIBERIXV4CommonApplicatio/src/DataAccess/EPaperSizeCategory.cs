/*
 * Paper size family values, declared from EAnsi through ECustom and numbered from zero in that
 * order.
 */
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Enumerator naming convention specific")]
    public enum EPaperSizeCategory
    {
        EAnsi,
        EAmerican,
        EIsoJis,
        EJis,
        EArchitectural,
        EIso,
        ESupersize,
        EPhoto,
        ECustom
    }
}
