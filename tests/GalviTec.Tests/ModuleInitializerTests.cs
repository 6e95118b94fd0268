using System;
using System.IO;
using GalviTec.NET;
using Xunit;

namespace GalviTec.Tests
{
    /// <summary>Deploying the core library that GalviTec.NET.dll carries next to the application.</summary>
    public class ModuleInitializerTests
    {
        private static byte[] EmbeddedCore()
        {
            string name = "GalviTec.NET.Resources." + (Environment.Is64BitProcess ? "x64" : "x86") + ".GalviTec.Core.dll";
            using (var stream = typeof(ModuleInitializer).Assembly.GetManifestResourceStream(name))
            using (var copy = new MemoryStream())
            {
                Assert.NotNull(stream);
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>
        /// Replaces the file by a new one: the loaded core library stays mapped from the old file, which must not
        /// be rewritten in place.
        /// </summary>
        private static void Replace(string path, byte[] data)
        {
            File.Delete(path);
            File.WriteAllBytes(path, data);
        }

        [Fact]
        public void RunWritesTheEmbeddedCoreAndKeepsAnExistingOneWhenNotOverwriting()
        {
            string target = Path.Combine(ModuleInitializer.GetEntryAssemblyLocation(), "GalviTec.Core.dll");
            byte[] core = EmbeddedCore();
            try
            {
                Replace(target, new byte[] { 1, 2, 3 });
                ModuleInitializer.Run(false);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(target));

                ModuleInitializer.Run();
                Assert.Equal(core, File.ReadAllBytes(target));
                Assert.True(ModuleInitializer.ExistLibrary());
            }
            finally
            {
                Replace(target, core);
            }
        }
    }
}
