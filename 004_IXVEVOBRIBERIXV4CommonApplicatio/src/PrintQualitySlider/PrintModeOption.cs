/*
 * Print mode toggles pinned to explicit integer values 0 through 3.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider
{
    public enum PrintModeOption
    {
        Economode = 0,

        MaxDetail = 1,

        MorePasses = 2,

        Unidirectional = 3
    }
}
