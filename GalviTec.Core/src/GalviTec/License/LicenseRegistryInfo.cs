/*
 * Reads and writes per-user license settings under a product-specific key in HKEY_CURRENT_USER. A
 * license is configured either as a server, stored in LICENSE_IP and LICENSE_PORT, or as a file
 * path stored in LICENSE_FILE. Each setter writes one kind and deletes the other kind's values, so
 * only one configuration remains. GetLicenseMethod picks the server when both the endpoint and
 * port are non-empty. Every accessor goes through GetLicenseRegistryKey.
 */
using System;
using Microsoft.Win32;

namespace GalviTec.License
{
	public class LicenseRegistryInfo
	{
		public static RegistryKey GetLicenseRegistryKey(string registryProductPath)
		{
			string name = "Software\\Jalrirel\\" + registryProductPath;
			// Opens the key writable so the setters can change it. When the key is absent, it is
			// created, so callers never receive a null key for a fresh product path.
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name, true);
			if (registryKey == null)
			{
				string subkey = string.Format(@"Software\Jalrirel\{0}", registryProductPath);
				registryKey = Registry.CurrentUser.CreateSubKey(subkey);
			}
			return registryKey;
		}

		public static LicenseMethod GetLicenseMethod(string registryProductPath)
		{
			RegistryKey licenseRegistryKey = LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath);
			// Convert.ToString turns a missing value into an empty string, so absent values simply
			// fail the IsNullOrEmpty checks.
			string text = Convert.ToString(licenseRegistryKey.GetValue(LicenseRegistryInfo.ServerEndpointValueName));
			string text2 = Convert.ToString(licenseRegistryKey.GetValue(LicenseRegistryInfo.PortValueName));
			if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
			{
				return LicenseMethod.Server;
			}
			string text3 = Convert.ToString(licenseRegistryKey.GetValue(LicenseRegistryInfo.FileValueName));
			// A file path counts only if the file exists on disk. A stale path yields None rather
			// than File.
			if (!string.IsNullOrEmpty(text3) && System.IO.File.Exists(text3))
			{
				return LicenseMethod.File;
			}
			return LicenseMethod.None;
		}

		public static string GetLicenseServerEndpoint(string registryProductPath)
		{
			return Convert.ToString(LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath).GetValue(LicenseRegistryInfo.ServerEndpointValueName));
		}

		public static int GetLicenseServerPort(string registryProductPath)
		{
			RegistryKey licenseRegistryKey = LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath);
			// 8901 is returned only when the value is missing. If the value is present but not
			// numeric, such as "abc", TryParse sets the result to 0, and 0 is returned instead.
			int result = 8901;
			object value = licenseRegistryKey.GetValue(LicenseRegistryInfo.PortValueName);
			if (value != null)
			{
				int.TryParse(value.ToString(), out result);
			}
			return result;
		}

		public static void SetLicenseServer(string registryProductPath, string serverEndpoint, int port)
		{
			RegistryKey licenseRegistryKey = LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath);
			licenseRegistryKey.SetValue(LicenseRegistryInfo.ServerEndpointValueName, serverEndpoint);
			licenseRegistryKey.SetValue(LicenseRegistryInfo.PortValueName, port.ToString());
			// Passing false means no exception is thrown when the file value was never set.
			licenseRegistryKey.DeleteValue(LicenseRegistryInfo.FileValueName, false);
			licenseRegistryKey.Close();
		}

		public static string GetLicenseFile(string registryProductPath)
		{
			return Convert.ToString(LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath).GetValue(LicenseRegistryInfo.FileValueName));
		}

		public static void SetLicenseFile(string registryProductPath, string filePath)
		{
			RegistryKey licenseRegistryKey = LicenseRegistryInfo.GetLicenseRegistryKey(registryProductPath);
			licenseRegistryKey.SetValue(LicenseRegistryInfo.FileValueName, filePath);
			// Removes both server values so GetLicenseMethod, which checks the server first, will
			// report File.
			licenseRegistryKey.DeleteValue(LicenseRegistryInfo.ServerEndpointValueName, false);
			licenseRegistryKey.DeleteValue(LicenseRegistryInfo.PortValueName, false);
			licenseRegistryKey.Close();
		}

		internal static string ServerEndpointValueName = "LICENSE_IP";

		internal static string PortValueName = "LICENSE_PORT";

		internal static string FileValueName = "LICENSE_FILE";
	}
}
