/*
 * Feature helper that can also set its option from a string value.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IFeatureStringHelper : IFeatureHelper
    {
        void SetFeatureOptionToString(string optionName);
    }
}
