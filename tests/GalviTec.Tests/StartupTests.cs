/*
 * Checks that the shared control fixture started and reported Initialized. Also checks that
 * opening a model without an authenticated licence is refused: the LicenseException arrives
 * wrapped in the AggregateException that host.Invoke throws.
 */
using System;
using System.ComponentModel;
using System.IO;
using Xunit;

namespace GalviTec.Tests
{
    /// <summary>Start-up as a host does it, and the licence check in front of the model files.</summary>
    [Collection("control")]
    public class StartupTests
    {
        private readonly ControlHost host;

        public StartupTests(ControlHost host) { this.host = host; }

        [Fact]
        public void ControlStartsAndRaisesInitialized()
        {
            Assert.True(host.Initialized);
            Assert.NotNull(host.Invoke(c => c.Model));
        }

        [Fact]
        public void OpenIsRefusedWithoutALicence()
        {
            // A unique name in the temp folder. Sixteen zero bytes will do, because the licence
            // check refuses the open before the content matters.
            string file = Path.Combine(Path.GetTempPath(), "gvt-" + Guid.NewGuid().ToString("N") + ".vizx");
            File.WriteAllBytes(file, new byte[16]);
            try
            {
                Assert.False(host.Invoke(c => c.License.IsAuthentication()));
                var error = Assert.Throws<AggregateException>(() => host.Invoke(c => c.Model.Open(file)));
                Assert.IsType<LicenseException>(error.InnerException);
            }
            finally { File.Delete(file); }
        }
    }
}
