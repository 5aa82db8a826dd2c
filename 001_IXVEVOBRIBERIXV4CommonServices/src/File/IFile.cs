using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.File
{
    /// <summary>
    /// Defines a file for the purpose of opening or writing to atomically.
    /// </summary>
    public interface IFile
    {
        /// <summary>
        /// Appends a line to the opened file.
        /// </summary>
        /// <param name="line">The line of text to append.</param>
        void Append(string line);

        /// <summary>
        /// Returns an array of strings, each of which represents a line of text in the file.
        /// </summary>
        /// <returns>An array of strings, each of which represents a line of text in the file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Returning the same type as call to Windows.Storage.FileIO.ReadLinesAsync")]
        IList<string> ReadAllLines();

        /// <summary>
        /// Returns a value containing the entire contents of the file.
        /// </summary>
        /// <returns>A value containing the entire contents of the file.</returns>
        string ReadToEnd();
    }
}
