/*
 * Base option contract: an option identified by name and namespace strings.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface IFeatureOption
    {
        string OptionName { get; }
        string OptionNamespace { get; }
    }
}
