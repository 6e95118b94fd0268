/*
 * Reads the machine's network adapters to tell whether it matches a stored set of MAC addresses.
 * GetNetworkInterfaces keeps only adapters of known, non-loopback, non-tunnel types.
 * GetNetworkInterfacesTable maps each kept adapter's name to its MAC in upper-case dashed form
 * through GetMacAddressFormatString, and ContainsMacAddress checks those addresses against a
 * dictionary the caller supplies. GetNetworkMacAddress applies the same filter but returns the
 * first adapter's address unformatted.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 硬體資訊，方便識別是否為綁定的電腦
    /// </summary>
    internal sealed class HardwareHelper
    {
        #region MAC
        /// <summary>
        /// 是否包含有 Mac Address
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool ContainsMacAddress(Dictionary<string, string> source)
        {
            bool containsMac = false;
            // Only the dictionary values are compared, not the keys, so they must already be in
            // the dashed form built by the table; the first match ends the scan, and an empty
            // table gives false.
            foreach (KeyValuePair<string, string> kv in GetNetworkInterfacesTable())
            {
                if (source.ContainsValue(kv.Value))
                {
                    containsMac = true;
                    break;
                }
            }
            return containsMac;
        }
        /// <summary>
        /// 取得網路卡列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetNetworkInterfacesTable()
        {
            Dictionary<string, string> interfacesTable = new Dictionary<string, string>();
            foreach (var item in GetNetworkInterfaces())
            {
                // PhysicalAddress.ToString gives bare hex digits such as "001A2B3C4D5E", which the
                // formatter turns into "00-1A-2B-3C-4D-5E"; an adapter with no address gives an
                // empty string.
                string Mac = item.GetPhysicalAddress().ToString().ToUpper();
                Mac = GetMacAddressFormatString(Mac);
                // Adapter names are the keys, so a later adapter with the same name is skipped and
                // the first one's address is kept.
                if (!interfacesTable.ContainsKey(item.Name))
                {
                    interfacesTable.Add(item.Name, Mac);
                }
            }
            return interfacesTable;
        }
        /// <summary>
        /// 取得所有網路介面
        /// </summary>
        /// <returns></returns>
        public static NetworkInterface[] GetNetworkInterfaces()
        {
            NetworkInterface[] nicCards = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> realCards = new List<NetworkInterface>();
            foreach (System.Net.NetworkInformation.NetworkInterface nic in nicCards)
            {
                // Enum.IsDefined drops type values that lie outside the enum, then Unknown,
                // Loopback and Tunnel adapters are left out as well.
                if (Enum.IsDefined(typeof(NetworkInterfaceType), nic.NetworkInterfaceType) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Unknown) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    )
                {
                    realCards.Add(nic);
                }
            }
            return realCards.ToArray();
        }

        /// <summary>
        /// 取得網路卡的 MAC Address
        /// </summary>
        /// <returns></returns>
        public static string GetNetworkMacAddress()
        {
            NetworkInterface[] nicCards = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> realCards = new List<NetworkInterface>();
            foreach (System.Net.NetworkInformation.NetworkInterface nic in nicCards)
            {
                if (Enum.IsDefined(typeof(NetworkInterfaceType), nic.NetworkInterfaceType) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Unknown) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback) &&
                    (nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    )
                {
                    realCards.Add(nic);
                }
            }
            // The first adapter in the system's enumeration order is used, and its address is
            // returned as bare hex without dashes, unlike the values in GetNetworkInterfacesTable.
            if (realCards.Count > 0)
            {
                return realCards[0].GetPhysicalAddress().ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 處理 Mac Address 含有特殊字元的問題，建立成轉義的格式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetMacAddressFormatString(string str)
        {
            // Separators are stripped, and then a dash goes before every even index after the
            // first, so "00:1a:2b" becomes "001A2B" and then "00-1A-2B"; an odd number of digits
            // leaves a single character at the end, and empty input gives empty output.
            str = str.ToUpper();
            string retVal = string.Empty;
            str = str.Replace("-", "");
            str = str.Replace(":", "");
            for (int i = 0; i < str.Length; i++)
            {
                if (i == 0)
                {
                    retVal = str.Substring(0, 1);
                }
                else
                {
                    if (i % 2 == 0)
                    {
                        retVal += "-";
                    }
                    retVal += str.Substring(i, 1);
                }
            }
            return retVal;
        }

        #endregion


    }
}
