using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One entry of a batch of primitives (AddMultiPrimitive*): a body name, the per-axis anchors,
    /// a colour and a translation. Each shape adds its own size fields.
    /// </summary>
    public abstract class PrimitiveItemBase
    {
        public string Name { get; set; } = string.Empty;
        public Color Color { get; set; } = Color.Gray;
        public AxisAnchor XAxisAnchor { get; set; } = AxisAnchor.Center;
        public AxisAnchor YAxisAnchor { get; set; } = AxisAnchor.Center;
        public AxisAnchor ZAxisAnchor { get; set; } = AxisAnchor.Center;
        public Vector3D Move { get; set; } = new Vector3D(0, 0, 0);
    }

    /// <summary>Box with its full extent per axis.</summary>
    public class PrimitiveBox : PrimitiveItemBase
    {
        public Vector3D Size { get; set; } = new Vector3D(1, 1, 1);
    }

    /// <summary>Cylinder of a radius and height.</summary>
    public class PrimitiveCylinder : PrimitiveItemBase
    {
        public float Radius { get; set; }
        public float Height { get; set; }
        public UInt16 SegmentCount { get; set; } = 12;
    }

    /// <summary>Cone; a positive TopRadius makes a frustum, TopOffset shifts the top.</summary>
    public class PrimitiveCone : PrimitiveItemBase
    {
        public float Radius { get; set; }
        public float TopRadius { get; set; }
        public float Height { get; set; }
        public GalviTec.Vector2 TopOffset { get; set; }
        public UInt16 SegmentCount { get; set; } = 12;
    }

    /// <summary>Pyramid of a bottom size, an optional top size and an optional top offset.</summary>
    public class PrimitivePyramid : PrimitiveItemBase
    {
        public GalviTec.Vector2 BottomSize { get; set; }
        public GalviTec.Vector2 TopSize { get; set; }
        public GalviTec.Vector2 TopOffset { get; set; }
        public float Height { get; set; }
    }

    /// <summary>Ring with a rectangular tube section, optionally only between two angles.</summary>
    public class PrimitiveRectangularTorus : PrimitiveItemBase
    {
        public float TorusRadius { get; set; }
        public GalviTec.Vector2 TubeSize { get; set; }
        public float StartAngleDegree { get; set; }
        public float EndAngleDegree { get; set; } = 360F;
        public UInt16 TorusSegmentCount { get; set; } = 12;
    }

    /// <summary>Sphere of a radius.</summary>
    public class PrimitiveSphere : PrimitiveItemBase
    {
        public float Radius { get; set; }
        public UInt16 LatitudeSegmentCount { get; set; } = 12;
        public UInt16 LongitudeSegmentCount { get; set; } = 12;
    }

    /// <summary>Spherical cap of a sphere radius and a cap height.</summary>
    public class PrimitiveSphericalCap : PrimitiveItemBase
    {
        public float Radius { get; set; }
        public float Height { get; set; }
        public UInt16 LatitudeSegmentCount { get; set; } = 12;
        public UInt16 LongitudeSegmentCount { get; set; } = 12;
    }

    /// <summary>Ring with a round tube, optionally only between two angles.</summary>
    public class PrimitiveTorus : PrimitiveItemBase
    {
        public float TorusRadius { get; set; }
        public float TubeRadius { get; set; }
        public float StartAngleDegree { get; set; }
        public float EndAngleDegree { get; set; } = 360F;
        public UInt16 TorusSegmentCount { get; set; } = 12;
        public UInt16 TubeSegmentCount { get; set; } = 12;
    }

    /// <summary>Mesh of coloured vertices and triangle indices.</summary>
    public class PrimitiveMesh : PrimitiveItemBase
    {
        public List<GalviTec.ColorMeshVertex> ColorMeshVertexs { get; set; } = new List<GalviTec.ColorMeshVertex>();
        public List<UInt16> Indices { get; set; } = new List<UInt16>();
    }
}
