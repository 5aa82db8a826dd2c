namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    /// <summary>
    /// Interface to get values from Windows registry
    /// </summary>
    public interface IRegistryHelper
    {
        /// <summary>
        /// Gets the value of a registry key
        /// </summary>
        /// <param name="keyPath">Registry key path (i) Software\IXVEVO\IXVEVO Designjet Utility)</param>
        /// <param name="keyName">Registry key name (i.e ProductVersion)</param>
        /// <returns>Object on success, null on failure or non existing value</returns>
        object GetRegistryValue(string keyPath, string keyName);

        /// <summary>
        /// Check if an registry key exists
        /// </summary>
        /// <param name="keyPath">Registry key path (i) Software\IXVEVO\IXVEVO Designjet Utility)</param>
        /// <param name="keyName">Registry key name (i.e ProductVersion)</param>
        /// <returns>true if registry key exists, false otherwise</returns>
        bool ExistRegistryKey(string keyPath, string keyName);
    }
}
