/*
 * An indexed feature option that also carries a settable on/off flag, given at construction.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public class OnOffOption : IndexedFeatureOption
    {
        public OnOffOption(string optionName, string optionNamespace, string displayName, int index, bool isTrue)
            : base(optionName, optionNamespace, displayName, index)
        {
            IsTrue = isTrue;
        }

        public bool IsTrue { get; set; }
    }
}
