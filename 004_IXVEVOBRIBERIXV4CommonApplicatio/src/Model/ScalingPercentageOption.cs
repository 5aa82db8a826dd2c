/*
 * A feature option that adds a scaling percentage. It is kept as the string given at construction
 * and is not parsed or checked here.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public class ScalingPercentageOption : FeatureOption, IScalingPercentageOption
    {
        public ScalingPercentageOption(string optionName, string optionNamespace, string percentage)
            : base(optionName, optionNamespace)
        {
            Percentage = percentage;
        }

        public string Percentage { get; private set; }
    }
}
