using System.Collections.Generic;
using System.IO;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// This class gives a helper to work at license information.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// Registry key value is 'HKEY_CURRENT_USER'.
        /// </summary>
        internal static Microsoft.Win32.RegistryKey RootKey = null;
        /// <summary>
        /// Registry key value is 'Software\\Jalrirel\\GalviTec.NET'. This's a path in registry.
        /// </summary>
        internal static string SubKey = null;

        /// <summary>
        /// Obtain license data info.
        /// </summary>
        public static Products Product
        {
            // A fixed enum value; nothing here reads it from the registry.
            get { return Products.GALVITEC_NET; }
        }

        /// <summary>
        /// Obtain expired date info.
        /// </summary>
        public static string ExpiredDate
        {
            // Returns this fixed text itself, not a date read from the registry.
            get { return "ExpiredDate"; }
        }

        /// <summary>
        /// Called first by every public method. SetValue writes nothing when the key is missing,
        /// and the multi-name GetValue then returns an empty dictionary, so the key has to exist
        /// before either runs.
        /// </summary>
        internal static void InitLicense()
        {
            RootKey = Microsoft.Win32.Registry.CurrentUser;
            SubKey = "Software\\Jalrirel\\GalviTec.NET";
            if (RegistryHelper.ExistKey(RootKey, SubKey) == false)
                RegistryHelper.CreateSubKey(RootKey, SubKey);
        }

        /// <summary>
        /// Obtain license data kind.
        /// </summary>
        /// <returns>Return LicenseData instance which defines server/file.</returns>
        public static LicenseData GetLicenseDataKind()
        {
            // Because InitLicense creates the key, GetValue returns an entry for all three names,
            // so the indexers below cannot miss.
            InitLicense();
            RootKey = Microsoft.Win32.Registry.CurrentUser;
            SubKey = "Software\\Jalrirel\\GalviTec.NET";

            List<string> names = new List<string>();
            names.Add("LICENSE_IP");
            names.Add("LICENSE_PORT");
            names.Add("LICENSE_FILE");
            Dictionary<string, string> values = GalviTec.NET.Utility.RegistryHelper.GetValue(RootKey, SubKey, names);
            // Both IP and port must be non-empty. A server setting wins over a file setting when
            // both are stored.
            if (string.IsNullOrEmpty(values["LICENSE_IP"]) == false
                && string.IsNullOrEmpty(values["LICENSE_PORT"]) == false)
                return LicenseData.SERVER;
            // A stored path counts only while the file still exists; a path to a deleted file
            // gives NONE.
            if (string.IsNullOrEmpty(values["LICENSE_FILE"]) == false
                && File.Exists(values["LICENSE_FILE"]))
                return LicenseData.FILE;
            // CLOUD is never returned here.
            return LicenseData.NONE;
        }

        /// <summary>
        /// Obtain license data.
        /// </summary>
        /// <returns>Return Dictionary instance which's a key-value pair, string-string.</returns>
        public static Dictionary<string, string> GetLicenseInformation()
        {
            InitLicense();
            RootKey = Microsoft.Win32.Registry.CurrentUser;
            SubKey = "Software\\Jalrirel\\GalviTec.NET";

            List<string> names = new List<string>();
            names.Add("LICENSE_IP");
            names.Add("LICENSE_PORT");
            names.Add("LICENSE_FILE");
            Dictionary<string, string> datas = RegistryHelper.GetValue(RootKey, SubKey, names);

            // An empty string and an absent value count the same. The three-entry result is
            // returned only if at least one of them is non-empty.
            bool hasValue = false;
            foreach (KeyValuePair<string, string> values in datas)
            {
                if (string.IsNullOrEmpty(values.Value) == false)
                    hasValue = true;
            }
            if (hasValue)
                return datas;
            // With no settings stored, callers get a dictionary with Count == 0 rather than three
            // empty entries.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Setup libense server.
        /// </summary>
        /// <param name="ip">Server ip which will be registered.</param>
        /// <param name="port">Server port which will be registered.</param>
        public static void SetLicenseServer(string ip, string port)
        {
            InitLicense();
            RootKey = Microsoft.Win32.Registry.CurrentUser;
            SubKey = "Software\\Jalrirel\\GalviTec.NET";

            Dictionary<string, string> value = new Dictionary<string, string>();
            value.Add("LICENSE_IP", ip);
            value.Add("LICENSE_PORT", port);
            // Clearing the file path keeps only one license source stored.
            value.Add("LICENSE_FILE", "");
            RegistryHelper.SetValue(RootKey, SubKey, value);
        }
        /// <summary>
        /// Setup libense file.
        /// </summary>
        /// <param name="path">Library file path which will be registered.</param>
        public static void SetLicenseFile(string path)
        {
            InitLicense();
            RootKey = Microsoft.Win32.Registry.CurrentUser;
            SubKey = "Software\\Jalrirel\\GalviTec.NET";

            Dictionary<string, string> value = new Dictionary<string, string>();
            // The IP and port must be cleared, because GetLicenseDataKind checks for a server
            // first and a stale server setting would hide this file.
            value.Add("LICENSE_IP", "");
            value.Add("LICENSE_PORT", "");
            value.Add("LICENSE_FILE", path);
            RegistryHelper.SetValue(RootKey, SubKey, value);
        }

        /// <summary>
        /// Defines license data kind type.
        /// </summary>
        public enum LicenseData
        {
            /// <summary>
            /// Defines no license data.
            /// </summary>
            NONE = 0,
            /// <summary>
            /// Defines server which's used to obtain license informaiton.
            /// </summary>
            SERVER = 1,
            /// <summary>
            /// Defines local file which's used to obtain license information.
            /// </summary>
            FILE = 2,
            /// <summary>
            /// Defines cloud server which's used to obtain license information.
            /// </summary>
            CLOUD = 3
        }
    }
}
