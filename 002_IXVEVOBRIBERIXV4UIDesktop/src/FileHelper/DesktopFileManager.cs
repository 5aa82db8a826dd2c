/*
 * Returns an IFile for a directory and file name after making sure the file exists: with create
 * set, it builds a missing directory and an empty file, otherwise it reports a
 * FileNotFoundException through the exception service.
 */
using System.IO;

using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.FileHelper
{
    public class DesktopFileManager : IFileManager
    {

        public IFile GetIFile(string path, string fileName, bool create)
        {
            var fullPath = Path.Combine(path, fileName);
            if(!File.Exists(fullPath))
            {
                if(create)
                {
                    //Create destination directory if doesn´t exists
                    if(!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    if (!File.Exists(fullPath))
                    {
                        // Opening with FileMode.Create and disposing at once leaves a zero-length
                        // file.
                        using (var fileStream = new FileStream(fullPath, FileMode.Create))
                        {
                        }
                    }
                }
                else
                {
                    ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new FileNotFoundException("File not found", fullPath));
                }
            }
            // The returned object only holds the combined path; no stream stays open.
            return new DesktopFile(path, fileName);
        }
    }
}
