/*
 * Tests which storage option is selected among four kinds, and sets one by option name.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IStorageHelper
    {
        bool IsPublicStorageSelected();

        bool IsPersonalStorageSelected();

        bool IsDeleteStorageSelected();

        bool IsPrivateStorageSelected();

        void SetFeatureOption(string storageOption);
    }
}
