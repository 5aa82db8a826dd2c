/*
 * Reads registry values with a null default, so a missing key and a missing value both come back
 * as null, and ExistRegistryKey tests the value rather than the key.
 */
using Microsoft.Win32;

namespace IXVEVO.BRIBERIX.V4.UI.Desktop.HPDesignjetUtility
{
    public class RegistryHelper : IRegistryHelper
    {
        public object GetRegistryValue(string keyPath, string keyName)
        {
            return Registry.GetValue(keyPath, keyName, null);
        }

        public bool ExistRegistryKey(string keyPath, string keyName)
        {
            return this.GetRegistryValue(keyPath, keyName) != null;
        }
    }
}
