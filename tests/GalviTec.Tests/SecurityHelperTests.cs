/*
 * Tests that SecurityHelper round-trips a file through password encryption and rejects a wrong
 * password. Each test instance writes its inputs into its own temporary folder, which Dispose
 * deletes with everything in it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    public class SecurityHelperTests : IDisposable
    {
        private readonly string dir = TestKit.NewTempDir("gvt-sec-");


        public void Dispose() { Directory.Delete(dir, true); }

        private string Write(string name, byte[] data)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        [Theory]
        [InlineData("model.vizx", true)]
        [InlineData("model.viz", true)]
        public void EncryptThenDecryptRestoresTheFile(string name, bool strong)
        {
            // Seed 7 gives the same 5000 random bytes on every run, so a failure can be
            // reproduced.
            byte[] data = new byte[5000];
            new Random(7).NextBytes(data);
            string src = Write(name, data);
            string enc = Path.Combine(dir, "enc.bin"), dec = Path.Combine(dir, "dec.bin");

            Assert.True(SecurityHelper.EncryptFile(src, "pa55word", enc));
            // Both data rows expect IsEncryptedFile to report true for the encrypted output.
            Assert.Equal(strong, SecurityHelper.IsEncryptedFile(enc));
            Assert.True(SecurityHelper.DecryptFile(enc, "pa55word", dec));
            Assert.Equal(data, File.ReadAllBytes(dec));
        }

        [Fact]
        public void WrongPasswordFailsAndLeavesNoOutput()
        {
            string src = Write("a.vizx", new byte[] { 1, 2, 3, 4, 5 });
            string enc = Path.Combine(dir, "enc.bin"), dec = Path.Combine(dir, "dec.bin");
            SecurityHelper.EncryptFile(src, "right", enc);

            // ThrowsAny also accepts any type derived from CryptographicException, and the failed
            // decrypt must not leave a partial dec.bin behind.
            Assert.ThrowsAny<CryptographicException>(() => SecurityHelper.DecryptFile(enc, "wrong", dec));
            Assert.False(File.Exists(dec));
        }
    }
}
