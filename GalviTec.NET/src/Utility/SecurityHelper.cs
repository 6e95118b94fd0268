/*
 * Encrypts and decrypts whole files with AES over GZip-compressed content, in two layouts: a
 * headered one whose key comes from PBKDF2 with a random salt, and a headerless one whose key is a
 * SHA-256 hash of the password. EncryptFile chooses the layout from an EncryptionFormat value,
 * while DecryptFile chooses it by checking the leading bytes for STRONG_MAGIC through
 * IsEncryptedFile. Both public entries validate the source and password, delete the output if any
 * step throws, then rethrow. Encryption runs source, GZip, CryptoStream, destination; decryption
 * runs the same chain in reverse.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    public static class SecurityHelper
    {
        private static readonly byte[] STRONG_MAGIC = Encoding.ASCII.GetBytes("SHXENC02");
        /// <summary>
        /// DecryptStrong reads exactly this many bytes before handing the rest of the stream to
        /// AES, so the four header writes in EncryptStrong must add up to it.
        /// </summary>
        private const int STRONG_HEADER_SIZE = 44; // 8 magic + 4 iter(int32) + 16 salt + 16 iv
        /// <summary>
        /// Each header stores this count, and DecryptStrong uses the stored value, so changing it
        /// affects only newly written files.
        /// </summary>
        private const int STRONG_KDF_ITERATIONS = 100000;

        /// <summary>
        /// Encrypts any file, .VIZ models included, in the strong format (salted key, random IV,
        /// magic header). Legacy files still decrypt through DecryptFile.
        /// </summary>
        public static bool EncryptFile(string sourceFileName, string password, string destFileName)
        {
            // Defaults to the headered layout; the headerless one is produced only by passing
            // EncryptionFormat explicitly.
            return EncryptFile(sourceFileName, password, destFileName, EncryptionFormat.Strong);
        }

        public static bool EncryptFile(string sourceFileName, string password, string destFileName, EncryptionFormat format)
        {
            if (!File.Exists(sourceFileName))
            {
                throw new FileNotFoundException("Source is not exist.");
            }

            // Null and empty passwords are both rejected before any output file is created.
            if (string.IsNullOrEmpty(password))
            {
                throw new NullReferenceException("Password is null.");
            }

            try
            {
                // Any format value other than Strong takes the headerless path.
                if (format == EncryptionFormat.Strong)
                {
                    EncryptStrong(sourceFileName, password, destFileName);
                }
                else
                {
                    EncryptLegacy(sourceFileName, password, destFileName);
                }
            }
            catch (Exception)
            {
                // 실패한 출력 파일은 제거합니다.
                DeleteQuietly(destFileName);
                // The original exception reaches the caller, so failures never show up as a false
                // return.
                throw;
            }

            // True only when the destination exists after a write that completed without throwing.
            return File.Exists(destFileName);
        }

        /// <summary>
        /// 파일 형식을 자동 판별하여 복호화합니다.
        /// 매직 값으로 강화형/레거시를 식별하므로 레거시 파일은 그대로 풀립니다.
        /// </summary>
        public static bool DecryptFile(string sourceFileName, string password, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                throw new FileNotFoundException("Source is not exist.");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new NullReferenceException("Password is null.");
            }

            try
            {
                // A source shorter than the magic, or one that cannot be opened, is treated as
                // headerless, and any error then comes from DecryptLegacy.
                if (IsEncryptedFile(sourceFileName))
                {
                    DecryptStrong(sourceFileName, password, destFileName);
                }
                else
                {
                    DecryptLegacy(sourceFileName, password, destFileName);
                }
            }
            catch (Exception)
            {
                // Runs for failures that happen before the output stream is opened too, so a file
                // already at destFileName is removed in that case as well.
                DeleteQuietly(destFileName);
                throw;
            }

            return File.Exists(destFileName);
        }

        /// <summary>
        /// 지정한 파일이 본 엔진의 강화형 암호화 파일(매직 값 보유) 여부를 반환합니다.
        /// </summary>
        public static bool IsEncryptedFile(string path)
        {
            // Null, empty or missing paths answer false without opening anything.
            if (string.IsNullOrEmpty(path)) return false;
            if (!File.Exists(path)) return false;

            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    byte[] head = new byte[STRONG_MAGIC.Length];
                    // A file shorter than the magic gives false instead of throwing.
                    if (!ReadFull(fs, head, head.Length)) return false;
                    return HasMagic(head);
                }
            }
            catch (Exception)
            {
                // Any open or read error is reported as not being a headered file.
                return false;
            }
        }

        private static void EncryptLegacy(string sourceFileName, string password, string destFileName)
        {
            // The IV is the first 16 bytes of the 32-byte hash, so one password always yields the
            // same key and IV, and DecryptLegacy must rebuild them the same way.
            byte[] key = CreateKeyLegacy(password);
            byte[] iv = new byte[16];
            Array.Copy(key, iv, iv.Length);

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;

                using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                using (var input = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
                using (var output = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                using (var cs = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                using (var gzip = new GZipStream(cs, CompressionMode.Compress))
                {
                    // GZip is innermost, so data is compressed before encryption; disposal in
                    // reverse order flushes GZip, then writes the final padded AES block, then
                    // closes the file.
                    input.CopyTo(gzip);
                }
            }
        }

        private static void DecryptLegacy(string sourceFileName, string password, string destFileName)
        {
            byte[] key = CreateKeyLegacy(password);
            byte[] iv = new byte[16];
            Array.Copy(key, iv, iv.Length);

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;

                using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                using (var input = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
                using (var cs = new CryptoStream(input, decryptor, CryptoStreamMode.Read))
                using (var gzip = new GZipStream(cs, CompressionMode.Decompress))
                using (var output = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                {
                    // Decompression pulls through the CryptoStream, so a wrong password is
                    // expected to surface as an exception from this copy.
                    gzip.CopyTo(output);
                }
            }
        }

        private static void EncryptStrong(string sourceFileName, string password, string destFileName)
        {
            // A fresh salt and IV per call mean encrypting the same file twice with one password
            // gives different output.
            byte[] salt = CreateRandom(16);
            byte[] iv = CreateRandom(16);
            byte[] key = CreateKeyPbkdf2(password, salt, STRONG_KDF_ITERATIONS);

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;

                using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                using (var input = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
                using (var output = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                {
                    // 헤더: 매직 + KDF 반복횟수 + salt + iv (IV는 평문으로 시작하며 무작위이므로 안전합니다.)
                    output.Write(STRONG_MAGIC, 0, STRONG_MAGIC.Length);
                    // BitConverter writes in machine byte order, and DecryptStrong reads the value
                    // back with BitConverter.ToInt32 at offset 8.
                    output.Write(BitConverter.GetBytes(STRONG_KDF_ITERATIONS), 0, 4);
                    output.Write(salt, 0, salt.Length);
                    output.Write(iv, 0, iv.Length);

                    // The CryptoStream wraps the same output after the plain header, so ciphertext
                    // starts at byte 44.
                    using (var cs = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                    using (var gzip = new GZipStream(cs, CompressionMode.Compress))
                    {
                        input.CopyTo(gzip);
                    }
                }
            }
        }

        private static void DecryptStrong(string sourceFileName, string password, string destFileName)
        {
            using (var input = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
            {
                byte[] header = new byte[STRONG_HEADER_SIZE];
                // A file that carries the magic but is shorter than 44 bytes fails here.
                if (!ReadFull(input, header, header.Length))
                {
                    throw new InvalidDataException("Invalid encrypted header.");
                }

                // Offsets are iterations at 8 to 11, salt at 12 to 27 and IV at 28 to 43; the
                // stream is left at 44, exactly where the CryptoStream below must begin reading.
                int iterations = BitConverter.ToInt32(header, STRONG_MAGIC.Length);
                byte[] salt = new byte[16];
                byte[] iv = new byte[16];
                Array.Copy(header, STRONG_MAGIC.Length + 4, salt, 0, 16);
                Array.Copy(header, STRONG_MAGIC.Length + 4 + 16, iv, 0, 16);

                // The iteration count comes from the header rather than STRONG_KDF_ITERATIONS, so
                // files written with another count still derive the key they were written with.
                byte[] key = CreateKeyPbkdf2(password, salt, iterations);

                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = iv;

                    using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                    using (var cs = new CryptoStream(input, decryptor, CryptoStreamMode.Read))
                    using (var gzip = new GZipStream(cs, CompressionMode.Decompress))
                    using (var output = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
                    {
                        gzip.CopyTo(output);
                    }
                }
            }
        }

        private static byte[] CreateKeyLegacy(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 of the UTF-8 password gives exactly the 32 bytes an AES-256 key needs,
                // with no salt.
                return sha.ComputeHash(Encoding.UTF8.GetBytes(password));
            }
        }

        private static byte[] CreateKeyPbkdf2(string password, byte[] salt, int iterations)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256))
            {
                // 32 bytes makes the AES instance use a 256-bit key when assigned to aes.Key.
                return pbkdf2.GetBytes(32);
            }
        }

        private static byte[] CreateRandom(int length)
        {
            byte[] buffer = new byte[length];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }

            return buffer;
        }

        private static bool HasMagic(byte[] head)
        {
            // Only the first eight bytes are compared, so longer buffers are accepted.
            if (head == null || head.Length < STRONG_MAGIC.Length) return false;
            for (int i = 0; i < STRONG_MAGIC.Length; i++)
            {
                if (head[i] != STRONG_MAGIC[i]) return false;
            }

            return true;
        }

        private static bool ReadFull(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                // Stream.Read may return fewer bytes than asked for, so the loop keeps reading; a
                // zero return means end of stream and yields false, leaving the buffer partly
                // filled.
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }

            return true;
        }

        private static void DeleteQuietly(string path)
        {
            try
            {
                // Every error here is swallowed so that the exception rethrown by the caller stays
                // the original one.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
                // 정리 실패는 무시
            }
        }
    }
}
