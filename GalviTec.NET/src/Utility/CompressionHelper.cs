/*
 * Turns text into GZip data and back, and packs a list of strings into one compressed Base64
 * string. Text is read as UTF-8, run through a GZipStream over a MemoryStream, and the bytes come
 * back raw, as Base64, or as Latin-1 characters. Decompression runs the other way, and the Base64
 * overload passes its decoded bytes to the byte overload. PackageString joins items with '§'
 * before compressing to Base64, and UnpackString decompresses and splits on the same character, so
 * the two work as a pair. Failures are caught and come back as null or an empty string rather than
 * as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 壓縮的輔助器
    /// </summary>
    internal static class CompressionHelper
    {
        public static byte[] CompressString(string str)
        {
            // A null str throws inside GetBytes and lands in the catch, so this overload returns
            // null for null input or any other failure.
            try
            {
                using (MemoryStream uncompressedStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
                {
                    using (MemoryStream compressedStream = new MemoryStream())
                    {
                        using (GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Compress))
                        {
                            uncompressedStream.CopyTo(compressionStream);
                        }
                        // The GZipStream has to be disposed before ToArray, because disposing it
                        // writes the final compressed block and the GZip footer; ToArray still
                        // works after the MemoryStream has been closed along with it.
                        return compressedStream.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static string CompressString(string str, bool EncodeBase64)
        {
            // Null or empty input returns string.Empty at once, and any exception also returns
            // string.Empty, so an empty result cannot tell a failure apart from empty text.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            try
            {
                using (MemoryStream uncompressedStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
                {
                    using (MemoryStream compressedStream = new MemoryStream())
                    {
                        using (GZipStream compressionStream = new GZipStream(compressedStream, CompressionMode.Compress))
                        {
                            uncompressedStream.CopyTo(compressionStream);
                        }
                        if (EncodeBase64)
                        {
                            return Convert.ToBase64String(compressedStream.ToArray());
                        }
                        else
                        {
                            // ISO-8859-1 maps each byte 0–255 to exactly one char, so the
                            // compressed bytes survive as a string and GetBytes with the same
                            // encoding recovers them; DecompressString(string) reads only Base64,
                            // so it pairs with the true branch.
                            return Encoding.GetEncoding("ISO-8859-1").GetString(compressedStream.ToArray());
                        }
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解壓縮字串 - Byte 對照
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string DecompressString(byte[] buffer)
        {
            // A null buffer or data that is not GZip throws, either in the MemoryStream
            // constructor or while reading, and ends in the catch as string.Empty, the same value
            // that compressed empty text decompresses to.
            try
            {
                using (MemoryStream compressedStream = new MemoryStream(buffer))
                {

                    using (MemoryStream decompressedStream = new MemoryStream())
                    {
                        using (GZipStream decompressingStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                        {
                            // Copying drains the GZipStream to its end before it is disposed; the
                            // bytes are then decoded as UTF-8, matching the encoding that
                            // CompressString uses.
                            decompressingStream.CopyTo(decompressedStream);
                        }
                        byte[] decompressedData = decompressedStream.ToArray();
                        return Encoding.UTF8.GetString(decompressedData);
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解壓縮字串 - Base64 對照
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DecompressString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            try
            {
                // Input that is not valid Base64 throws FormatException here and returns
                // string.Empty; the byte overload handles its own errors.
                byte[] buffer = Convert.FromBase64String(str);
                return DecompressString(buffer);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 將字串清單打包成 GZip
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static string PackageString(List<string> items)
        {
            string combinedString = string.Empty;
            // Items are joined with '§' between them and no trailing separator, so ["a", "b", "c"]
            // becomes "a§b§c"; an item that itself contains '§' comes back from UnpackString as
            // several items, and an empty list leaves the string empty, which CompressString
            // returns as string.Empty.
            for (int kk = 0; kk < items.Count; kk++)
            {
                if (kk == 0)
                {
                    combinedString = items[kk];
                }
                else
                {
                    combinedString = string.Format("{0}§{1}", combinedString, items[kk]);
                }
            }
            return CompressString(combinedString, true);
        }
        /// <summary>
        /// 將打包好的 GZip 還原成字串清單
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<string> UnpackString(string data)
        {
            char delimiter = '§';
            // Split always yields at least one element, so empty, invalid or undecodable input
            // produces a list holding one empty string rather than an empty list, while "a§b§c"
            // splits back into three items.
            string[] items = DecompressString(data).Split(delimiter);
            List<string> stringItems = new List<string>();
            for (int kk = 0; kk < items.Length; kk++)
            {
                string item = items[kk];
                stringItems.Add(item);
            }
            return stringItems;
        }
    }
}
