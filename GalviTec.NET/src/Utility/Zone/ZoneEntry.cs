using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.NET.Utility.Zone
{
    /// <summary>
    /// One zone of the registry: its closed mesh, the half-spaces it was cut from (parametric zones),
    /// the face groups found on the mesh, display state and the shape objects drawing it.
    /// </summary>
    internal class ZoneEntry
    {
        public int ID;
        public string Name = string.Empty;
        public string Description = string.Empty;
        public object Tag;
        public bool Visible = true;
        public bool Selected;
        public Color FaceColor = Color.FromArgb(80, 160, 255);
        public Color LineColor = Color.FromArgb(0, 90, 200);
        /// <summary>Face opacity 0..100 (%).</summary>
        public int FaceOpacity = 30;
        public bool ViewPickable = true;

        public Mesh Mesh;
        /// <summary>Cutting planes of a parametric zone (null for a mesh zone).</summary>
        public List<HalfSpace> SourcePlanes;
        /// <summary>Offset applied to each source plane, parallel to SourcePlanes.</summary>
        public List<double> PlaneOffsets;
        /// <summary>A point the zone was grown from, if any.</summary>
        public V3? SourceSeed;

        /// <summary>Planar face groups of the mesh.</summary>
        public readonly List<ZoneFaceGroup> Faces = new List<ZoneFaceGroup>();
        /// <summary>Shape objects that draw the zone.</summary>
        public readonly List<object> Shapes = new List<object>();

        /// <summary>A zone built from half-spaces: its planes can be edited.</summary>
        public bool IsParametric { get { return SourcePlanes != null && SourcePlanes.Count > 0; } }

        /// <summary>Enclosed volume of the mesh (absolute signed volume).</summary>
        public double Volume { get { return Mesh == null ? 0.0 : Math.Abs(Mesh.SignedVolume()); } }

        /// <summary>Sum of the mesh's triangle areas.</summary>
        public double SurfaceArea
        {
            get
            {
                if (Mesh == null) return 0.0;
                double area = 0.0;
                for (int i = 0; i + 2 < Mesh.Indices.Count; i += 3)
                {
                    V3 a = Mesh.Vertices[Mesh.Indices[i]], b = Mesh.Vertices[Mesh.Indices[i + 1]], c = Mesh.Vertices[Mesh.Indices[i + 2]];
                    area += 0.5 * (b - a).Cross(c - a).Length;
                }
                return area;
            }
        }
    }

    /// <summary>
    /// Triangles of a zone mesh lying in one plane (normal, offset), with their area and centre, and
    /// the source plane they match (-1 if none).
    /// </summary>
    internal class ZoneFaceGroup
    {
        public V3 Normal;
        public double PlaneD;
        public int PlaneIndex = -1;
        /// <summary>Display name (number and axis label).</summary>
        public string Name = string.Empty;
        /// <summary>Vertex indices of this face's triangles, three per triangle.</summary>
        public readonly List<int> VertIdx = new List<int>();
        /// <summary>Start offsets into the mesh's Indices of this face's triangles.</summary>
        public readonly List<int> TriStarts = new List<int>();
        public double Area;
        public V3 Center;
    }
}
