/*
 * Feature option whose scaling percentage is held as a string, not a number.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IScalingPercentageOption : IFeatureOption
    {
        string Percentage { get; }
    }
}
