/*
 * Reads and appends to one file whose path is fixed at construction, encoding and decoding all
 * text as UTF-8; every call opens and closes its own stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.FileHelper
{
    public class DesktopFile: IFile
    {
        private readonly string m_filePath;

        public DesktopFile( string path, string fileName)
        {
            m_filePath = Path.Combine(path, fileName);
        }

        public void Append( string line )
        {
            // FileMode.Append creates the file if it is missing; no line break is added, so
            // consecutive calls run together unless the text carries its own.
            using( var fileStream = new FileStream(m_filePath, FileMode.Append, FileAccess.Write) )
            {
                var buffer = Encoding.UTF8.GetBytes(line);
                fileStream.Write(buffer, 0, buffer.Length);
                fileStream.Flush();
            }
        }

        public IList<string> ReadAllLines()
        {
            // Splits on '\n' only, so '\r' from Windows line endings stays on each line and a
            // trailing newline gives a final empty entry.
            return ReadToEnd().Split('\n').ToList();
        }

        public string ReadToEnd()
        {
            using (var fileStream = new FileStream(m_filePath, FileMode.Open, FileAccess.Read))
            {
                var buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, (int)fileStream.Length);
                return Encoding.UTF8.GetString(buffer);
            }
        }
    }
}
