/*
 * Reads the library's embedded resources in three ways: through its internal Properties.Resources
 * class by reflection, through ResourceManager base names for the control and two dialogs, and as
 * manifest resource streams. Each test checks the type and size of what comes back, so a resource
 * that does not deserialize fails or arrives with the wrong type.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    /// <summary>
    /// The resources of GalviTec.NET.dll are embedded preserialized (System.Resources.Extensions):
    /// these read them back the way the library does, so they fail where that format does not load.
    /// </summary>
    public class ResourceTests
    {
        /// <summary>
        /// Any type from the library serves to reach its assembly. SecurityHelper is used only as
        /// that anchor.
        /// </summary>
        private static readonly Assembly Net = typeof(SecurityHelper).Assembly;

        /// <summary>
        /// Reads a static property of the generated resources class. GetType with throwOnError set
        /// fails at once if the class is missing, and NotNull catches a missing property.
        /// </summary>
        private static object Property(string name)
        {
            // Properties.Resources is internal, as its designer writes it.
            PropertyInfo p = Net.GetType("GalviTec.NET.Properties.Resources", true)
                .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(p);
            return p.GetValue(null);
        }

        [Theory]
        [InlineData("Command_Add_16x16", 16)]
        [InlineData("Up_32x32", 32)]
        [InlineData("VIZZARDX_128", 128)]
        [InlineData("Primitive_Box_Preview_512", 512)]
        public void PropertiesResourcesGivesAPlaceholderOfTheNamedSize(string name, int size)
        {
            // Each name ends in its size, for example 16x16 or 512, which the theory passes in as
            // the expected square edge.
            Bitmap bitmap = Assert.IsType<Bitmap>(Property(name));
            Assert.Equal(new Size(size, size), bitmap.Size);
        }

        [Fact]
        public void VizzardxIsAnIcon()
        {
            Icon icon = Assert.IsType<Icon>(Property("VIZZARDX"));
            Assert.True(icon.Width > 0);
        }

        [Fact]
        public void ComponentResourcesOfGalviTecControlHoldItsImageStreamsAndImages()
        {
            // A ComponentResourceManager over typeof(GalviTecControl) reads this same .resources.
            var resources = new ResourceManager("GalviTec.NET.GalviTecControl", Net);
            // Each image list is rebuilt from its serialized ImageListStreamer. The lists hold 6
            // and 3 images.
            var tabMain = new ImageList { ImageStream = (ImageListStreamer)resources.GetObject("imageListTabMain.ImageStream") };
            var tabAttribute = new ImageList { ImageStream = (ImageListStreamer)resources.GetObject("imageListTabAttribute.ImageStream") };
            Assert.Equal(6, tabMain.Images.Count);
            Assert.Equal(3, tabAttribute.Images.Count);
            Assert.Equal(new Size(16, 16), ((Image)resources.GetObject("toolbarSectionAddPartBox.Image")).Size);
            // A key that is not in the resources gives null rather than an exception.
            Assert.Null(resources.GetObject("toolbarSectionAddPartNothing.Image"));
        }

        [Theory]
        [InlineData("GalviTec.NET.Dialogs.AboutDialog")]
        [InlineData("GalviTec.NET.Dialogs.SettingsDialog")]
        public void DialogResourcesHoldTheFormIcon(string baseName)
        {
            // "$this.Icon" is the key the forms designer uses for a form's own icon.
            Assert.IsType<Icon>(new ResourceManager(baseName, Net).GetObject("$this.Icon"));
        }

        [Theory]
        [InlineData("SKY_CLEAR.png")]
        [InlineData("SEA_1.png")]
        public void EnvironmentTexturesAreManifestResources(string file)
        {
            // Manifest names are the namespace plus the folder path, joined with dots. An unknown
            // name gives a null stream, so it is checked before any decoding.
            using (Stream stream = Net.GetManifestResourceStream("GalviTec.NET.Resources.EnvTexture." + file))
            {
                Assert.NotNull(stream);
                using (var bitmap = new Bitmap(stream))
                    Assert.True(bitmap.Width > 0);
            }
        }
    }
}
