using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Textured ground under the model.
    /// A repeating terrain texture (a preset from the embedded EnvTexture resources, or a custom
    /// image file) on a quad over the scene footprint scaled by ExtentFactor.
    /// </summary>
    internal sealed class TexturedGroundLayer : IExternalRenderingLayer
    {
        public string Key { get { return "textured-ground"; } }
        public bool Enabled { get; set; }

        /// <summary>Ground Z. NaN = model minimum Z.</summary>
        public float FloorHeight = float.NaN;
        /// <summary>Extent multiplier. When positive, the far ground fades into distance fog.</summary>
        public double ExtentFactor;
        /// <summary>Texture repetitions per model size (the larger of the X/Y extents).</summary>
        public double TilesPerModel = 2.0;

        /// <summary>
        /// Embedded texture per preset, in EnvironmentGroundPreset order
        /// (Sand, Grass, Rock, Concrete, Asphalt, Gravel, Dirt, Brick, Snow).
        /// </summary>
        private static readonly string[] PresetFiles =
        {
            "GROUND_SAND.png", "GROUND_GRASS.png", "GROUND_ROCK.png", "GROUND_CONCRETE.png", "GROUND_ASPHALT.png",
            "GROUND_GRAVEL.png", "GROUND_DIRT.png", "GROUND_BRICK.png", "GROUND_SNOW.png"
        };

        /// <summary>Plain colour per preset, used while its texture is missing.</summary>
        private static readonly float[][] PresetColors =
        {
            new[] { 0.84f, 0.76f, 0.58f }, new[] { 0.38f, 0.55f, 0.27f }, new[] { 0.47f, 0.45f, 0.42f },
            new[] { 0.70f, 0.70f, 0.68f }, new[] { 0.27f, 0.28f, 0.29f }, new[] { 0.58f, 0.56f, 0.52f },
            new[] { 0.50f, 0.39f, 0.27f }, new[] { 0.62f, 0.33f, 0.25f }, new[] { 0.95f, 0.96f, 0.98f }
        };

        private int _preset;
        private string _customFile;
        private bool _reload = true;
        private uint _tex;

        /// <summary>Selects a preset texture and drops any custom file. Out-of-range indices are ignored.</summary>
        public void SetPreset(int preset)
        {
            if (preset < 0 || preset >= PresetFiles.Length) { return; }
            if (preset == _preset && _customFile == null) { return; }
            _preset = preset;
            _customFile = null;
            _reload = true;
        }

        /// <summary>Uses an image file as the ground texture. If it cannot be loaded the preset is drawn.</summary>
        public void SetCustomTexture(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || filePath == _customFile) { return; }
            _customFile = filePath;
            _reload = true;
        }

        public void OnDraw(ExternalRenderingContext context)
        {
            BoundingBox3 b = context.Bounds;
            double minX, minY, maxX, maxY;
            Mat4.Footprint(b, ExtentFactor, out minX, out minY, out maxX, out maxY);
            double z = float.IsNaN(FloorHeight) ? b.Min.Z : FloorHeight;
            double refSize = Math.Max(b.LengthX, b.LengthY);

            EnsureTexture();

            if (ExtentFactor > 0 && refSize > 0)
            {
                // Same fog as the floor grid, so an extended ground fades out towards the horizon.
                float[] fogCol = new float[] { 0.80f, 0.87f, 0.95f, 1f };
                GLNativeMethods.glEnable(GLNativeMethods.GL_FOG);
                GLNativeMethods.glFogi(GLNativeMethods.GL_FOG_MODE, (int)GLNativeMethods.GL_LINEAR);
                GLNativeMethods.glFogfv(GLNativeMethods.GL_FOG_COLOR, fogCol);
                GLNativeMethods.glFogf(GLNativeMethods.GL_FOG_START, (float)(refSize * 1.5));
                GLNativeMethods.glFogf(GLNativeMethods.GL_FOG_END, (float)(refSize * 12.0));
            }

            if (_tex != 0)
            {
                // Texture coordinates in world units / tile size, so the pattern keeps its scale
                // however far the ground extends. Example: model 10 wide, 2 tiles per model, a 600
                // wide ground gives 120 repetitions.
                double tile = refSize > 0 ? refSize / Math.Max(TilesPerModel, 0.01) : 1.0;
                float s0 = (float)(minX / tile), s1 = (float)(maxX / tile);
                float t0 = (float)(minY / tile), t1 = (float)(maxY / tile);
                GLNativeMethods.glEnable(GLNativeMethods.GL_TEXTURE_2D);
                GLNativeMethods.glBindTexture(GLNativeMethods.GL_TEXTURE_2D, _tex);
                GLNativeMethods.glColor4f(1f, 1f, 1f, 1f);
                GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
                GLNativeMethods.glTexCoord2f(s0, t0); GLNativeMethods.glVertex3d(minX, minY, z);
                GLNativeMethods.glTexCoord2f(s1, t0); GLNativeMethods.glVertex3d(maxX, minY, z);
                GLNativeMethods.glTexCoord2f(s1, t1); GLNativeMethods.glVertex3d(maxX, maxY, z);
                GLNativeMethods.glTexCoord2f(s0, t1); GLNativeMethods.glVertex3d(minX, maxY, z);
                GLNativeMethods.glEnd();
                GLNativeMethods.glBindTexture(GLNativeMethods.GL_TEXTURE_2D, 0u);
                GLNativeMethods.glDisable(GLNativeMethods.GL_TEXTURE_2D);
            }
            else
            {
                float[] c = PresetColors[_preset];
                GLNativeMethods.glColor4f(c[0], c[1], c[2], 1f);
                GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
                GLNativeMethods.glVertex3d(minX, minY, z);
                GLNativeMethods.glVertex3d(maxX, minY, z);
                GLNativeMethods.glVertex3d(maxX, maxY, z);
                GLNativeMethods.glVertex3d(minX, maxY, z);
                GLNativeMethods.glEnd();
            }
        }

        /// <summary>
        /// Loads on the first draw after a change (a GL context is current only here). A failed
        /// load is not retried until the next Set call.
        /// </summary>
        private void EnsureTexture()
        {
            if (!_reload) { return; }
            _reload = false;
            if (_tex != 0)
            {
                GLNativeMethods.glDeleteTextures(1, new uint[] { _tex });
                _tex = 0;
            }
            if (_customFile != null)
            {
                _tex = EnvTextureLoader.LoadFromFile(_customFile, true, true);
                if (_tex != 0) { return; }
            }
            _tex = EnvTextureLoader.Load(PresetFiles[_preset], true, true);
        }
    }
}
