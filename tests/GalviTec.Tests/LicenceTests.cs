using System.IO;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    /// <summary>
    /// The licence source a host stores, and the control's licence check reading it again: with a licence file or a
    /// server where nothing listens it stays refused. Runs in the control collection because the control reads the
    /// same settings; the server setting of ControlHost is put back afterwards.
    /// </summary>
    [Collection("control")]
    public class LicenceTests
    {
        private readonly ControlHost host;

        public LicenceTests(ControlHost host) { this.host = host; }

        /// <summary>
        /// Writes a file whose text is not a licence at a fixed temp path, so the helper has a real
        /// file to point at; the callers delete it.
        /// </summary>
        private static string LicenceFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "gvt-licence.lic");
            File.WriteAllText(file, "not a licence");
            return file;
        }

        [Fact]
        public void LicenceSourceIsStoredAndReadBack()
        {
            try
            {
                string file = LicenceFile();
                LicenseHelper.SetLicenseFile(file);
                Assert.Equal(LicenseHelper.LicenseData.FILE, LicenseHelper.GetLicenseDataKind());
                Assert.Equal(file, LicenseHelper.GetLicenseInformation()["LICENSE_FILE"]);
                // Deleting the file flips the kind to NONE, so the kind depends on whether the
                // stored file still exists, not only on what was stored.
                File.Delete(file);
                Assert.Equal(LicenseHelper.LicenseData.NONE, LicenseHelper.GetLicenseDataKind());

                LicenseHelper.SetLicenseServer("127.0.0.1", "8901");
                Assert.Equal(LicenseHelper.LicenseData.SERVER, LicenseHelper.GetLicenseDataKind());
                Assert.Equal("127.0.0.1", LicenseHelper.GetLicenseInformation()["LICENSE_IP"]);
                Assert.Equal("8901", LicenseHelper.GetLicenseInformation()["LICENSE_PORT"]);
                // Setting a server clears the stored file path to an empty string.
                Assert.Equal("", LicenseHelper.GetLicenseInformation()["LICENSE_FILE"]);
            }
            finally { LicenseHelper.SetLicenseServer("127.0.0.1", ControlHost.LicensePort); }
        }

        [Theory]
        [InlineData("file", LicenseResults.INVALID_LICENSE_TYPE)]
        [InlineData("0", LicenseResults.WRONG_SERVER_PORT)]
        [InlineData(ControlHost.LicensePort, LicenseResults.LICENSE_SERVER_DOWN)]
        public void ReconnectWithTheStoredSourceStaysRefused(string source, LicenseResults expected)
        {
            try
            {
                // "file" selects the on-disk licence; any other source value is used as a port on
                // the loopback address.
                if (source == "file") LicenseHelper.SetLicenseFile(LicenceFile());
                else LicenseHelper.SetLicenseServer("127.0.0.1", source);

                // Port "0" gives WRONG_SERVER_PORT, while the real port with no listener gives
                // LICENSE_SERVER_DOWN.
                Assert.Equal(expected, host.Invoke(c => c.License.ReconnectServer()));
                Assert.False(host.Invoke(c => c.License.IsAuthentication()));
            }
            finally
            {
                LicenseHelper.SetLicenseServer("127.0.0.1", ControlHost.LicensePort);
                // Runs for every case; File.Delete does not throw when the file is absent, as in
                // the port cases.
                File.Delete(Path.Combine(Path.GetTempPath(), "gvt-licence.lic"));
            }
        }
    }
}
