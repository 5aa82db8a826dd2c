using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.File
{
    /// <summary>
    /// A helper class used to obtain IFile objects
    /// </summary>
    public interface IFileManager
    {
        /// <summary>
        /// Obtains an IFile object.
        /// </summary>
        /// <param name="path">The path to the file system folder where the file resides.</param>
        /// <param name="fileName">The name of the file to open.</param>
        /// <param name="create">Whether or not we should create the file if it doesn't exist.</param>
        /// <returns>An IFile.</returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "It only needs to be scecified when we want to create the file")]
        IFile GetIFile(string path, string fileName, bool create = false);
    }
}
