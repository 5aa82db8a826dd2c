/*
 * Storage feature with four settable flags for public, delete, private and personal storage, plus
 * a settable Pin string.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    public interface IStorageViewModel : IFeatureViewModel
    {
        bool IsPublicStorageSelected { get; set; }
        bool IsDeleteStorageSelected { get; set; }
        bool IsPrivateStorageSelected { get; set; }
        bool IsPersonalStorageSelected { get; set; }
        string Pin { get; set; }
    }
}
