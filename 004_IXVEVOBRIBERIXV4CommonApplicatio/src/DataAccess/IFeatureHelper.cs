/*
 * Base contract for one print feature, whose selected option is read and set by index.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IFeatureHelper
    {
        int SelectedOptionIndex { get;}

        string FeatureName { get; }

        void SetFeatureOption(int optionIndex);

        bool FeatureExists();
    }
}
