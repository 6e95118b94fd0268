using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// This class gives a helper to work at registry.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Check whether the key exists in registry.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) 'Software\DynamsoftTWAIN\2.2'</param>
        /// <returns>True is the key is existed and opened, false does not.</returns>
        public static bool ExistKey(RegistryKey key, string subKey)
        {
            // ex)
            // subKey to 'Software\DynamsoftTWAIN\2.2'
            RegistryKey temp = key;
            // Opens read-only and returns null if the path is missing. Only this opened subkey is
            // closed, never the caller's root key.
            temp = temp.OpenSubKey(subKey);
            bool isExist = (temp != null);
            if (temp != null) temp.Close();
            return isExist;
        }

        /// <summary>
        /// Ceate subkey in registry.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        public static void CreateSubKey(RegistryKey key, string subKey)
        { // ex) subKey to 'Software\DynamsoftTWAIN\2.2'
            // Builds the path one level at a time. For example,
            // "Software\\Jalrirel\\GalviTec.NET" gives three parts, each created or opened under
            // the one before.
            string[] splitKeys = subKey.Split(new char[] { '\\' });
            RegistryKey temp = key;
            for (int i = 0; i < splitKeys.Length; i++)
            {
                // Stops walking once a level could not be obtained.
                if (temp == null) break;
                temp = temp.CreateSubKey(splitKeys[i]);
            }
            // Only the deepest key reached is closed here.
            if (temp != null) temp.Close();
        }

        /// <summary>
        /// Open the key which will be recived with parameters in registry.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        /// <param name="writable">This parameter defines key property. Default is false.</param>
        /// <returns>Registry instance you will get.</returns>
        public static RegistryKey OpenSubKey(RegistryKey key, string subKey, bool writable = false)
        {
            // Read-only by default. Writers must pass true, or RegistryKey.SetValue throws
            // UnauthorizedAccessException.
            return key.OpenSubKey(subKey, writable);
        }

        /// <summary>
        /// Get value by path and name in registry.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        /// <param name="name">This parameter defines the name in registry.</param>
        /// <returns>Registry value in the path you will get.</returns>
        public static string GetValue(RegistryKey key, string subKey, string name)
        {
            RegistryKey openKey = RegistryHelper.OpenSubKey(key, subKey);
            // A missing key and a missing value both give an empty string, so callers cannot tell
            // them apart.
            if (openKey == null) return string.Empty;

            // Convert.ToString turns null into an empty string and renders non-string data as
            // text; for example, a DWORD 27000 becomes "27000".
            string result = Convert.ToString(openKey.GetValue(name));
            openKey.Close();
            return result;
        }

        /// <summary>
        /// Get values by path and names in registry.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        /// <param name="name">This parameter defines the name list in registry which will be obtained.</param>
        /// <returns>Dictionary instance. This will have a name and value in registry.</returns>
        public static Dictionary<string, string> GetValue(RegistryKey key, string subKey, List<string> name)
        {
            RegistryKey openKey = RegistryHelper.OpenSubKey(key, subKey);
            Dictionary<string, string> result = new Dictionary<string, string>();
            // A missing key yields no entries at all, so callers that index by name must make sure
            // the key exists first.
            if (openKey == null) return result;

            foreach (string item in name)
            {
                string str = Convert.ToString(openKey.GetValue(item));
                // A duplicate name keeps its first entry, giving one entry per distinct name.
                if (result.ContainsKey(item) == false) result.Add(item, str);
            }
            openKey.Close();
            return result;
        }

        /// <summary>
        /// Set single value in path with subname.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        /// <param name="name">The name which is written in registry</param>
        /// <param name="value">The value for the name which is written in registry</param>
        public static void SetValue(RegistryKey key, string subKey, string name, string value)
        {
            RegistryKey openKey = RegistryHelper.OpenSubKey(key, subKey, true);
            // A missing key is a silent no-op; nothing is written and no error is raised.
            if (openKey == null) return;

            openKey.SetValue(name, value);
            openKey.Close();
        }
        /// <summary>
        /// Set multi value in path with subnames.
        /// </summary>
        /// <param name="key">This parameter defines the root key in registry. ex) Registry.LocalMachine</param>
        /// <param name="subKey">This parameter defines the path which will be found or setup. ex) Software\JalrirelEye</param>
        /// <param name="value">This contains names and values which will be setup in registry.</param>
        public static void SetValue(RegistryKey key, string subKey, Dictionary<string, string> value)
        {
            RegistryKey openKey = RegistryHelper.OpenSubKey(key, subKey, true);
            if (openKey == null) return;

            // Each pair is written separately, so an exception partway leaves the earlier names
            // already stored.
            foreach (KeyValuePair<string, string> item in value)
            {
                openKey.SetValue(item.Key, item.Value);
            }
            openKey.Close();
        }
    }
}
