/*
 * Adds the edge shading mode plus depth test and shadow flags to the view settings, each at a
 * fixed byte offset under the explicit layout declared elsewhere, with setters writing straight
 * into the struct.
 */
using System.Runtime.InteropServices;

namespace viz
{
    public partial struct ViewSettings
    {
        [FieldOffset(192)] private EdgeRenderingMode edgeShadingMode;
        [FieldOffset(197)] private bool depthTestEnabled;
        [FieldOffset(198)] private bool shadowEnabled;

        public EdgeRenderingMode EdgeShadingMode
        {
            get { return edgeShadingMode; }
            set { edgeShadingMode = value; }
        }

        public bool DepthTestEnabled
        {
            get { return depthTestEnabled; }
            set { depthTestEnabled = value; }
        }

        public bool ShadowEnabled
        {
            get { return shadowEnabled; }
            set { shadowEnabled = value; }
        }
    }
}
