// Stand-in for the native 3D engine: node members the wrappers use beyond the scene graph itself
// (geometry property of a subtree, original colour, renaming, setting a node's world transform).
using System;
using System.Collections.Generic;

namespace viz
{
    public unsafe partial struct Node
    {
        /// <summary>
        /// Geometry property of this node and its descendants: summed area, volume and triangle count, and
        /// the centre of volume in world coordinates. The centre is the volume-weighted centroid of the
        /// nodes' meshes (signed tetrahedra against the origin); a node without mesh but with a volume
        /// counts with the centre of its bounds; with no volume at all it is the centre of the bounds.
        /// </summary>
        public void GetAllChildrenGeometryProperty(NodeGeometryProperty* result)
        {
            result->surfaceArea = GetAllChildrenSurfaceArea();
            result->volume = GetAllChildrenVolume();
            result->triangleCount = GetAllChildrenTriangleCount();
            double wx = 0, wy = 0, wz = 0, w = 0;
            AccumulateCenterOfVolume(Self, ref wx, ref wy, ref wz, ref w);
            if (w != 0)
            {
                result->centerOfVolume.x = wx / w;
                result->centerOfVolume.y = wy / w;
                result->centerOfVolume.z = wz / w;
            }
            else
            {
                var b = GetWorldBoundingBox();
                result->centerOfVolume = default;
                if (!b.IsEmpty)
                {
                    result->centerOfVolume.x = (b.minX + (double)b.maxX) / 2;
                    result->centerOfVolume.y = (b.minY + (double)b.maxY) / 2;
                    result->centerOfVolume.z = (b.minZ + (double)b.maxZ) / 2;
                }
            }
        }

        private static void AccumulateCenterOfVolume(Node* n, ref double wx, ref double wy, ref double wz, ref double w)
        {
            if (n->m_isObsolete != 0) return;
            Matrix4* t = n->GetTransformMatrix();
            double volume = 0, cx = 0, cy = 0, cz = 0;
            int count = n->GetMeshBufferCount();
            for (int b = 0; b < count; b++)
            {
                ColorMeshBuffer* buffer = n->GetMeshBuffer(b);
                for (int i = 0; i + 2 < buffer->indexCount; i += 3)
                {
                    qn* p0 = &buffer->vertices[buffer->indices[i]].position;
                    qn* p1 = &buffer->vertices[buffer->indices[i + 1]].position;
                    qn* p2 = &buffer->vertices[buffer->indices[i + 2]].position;
                    t->TransformPoint(p0->x, p0->y, p0->z, out var ax, out var ay, out var az);
                    t->TransformPoint(p1->x, p1->y, p1->z, out var bx, out var by, out var bz);
                    t->TransformPoint(p2->x, p2->y, p2->z, out var qx, out var qy, out var qz);
                    double v = (ax * ((double)by * qz - (double)bz * qy) - ay * ((double)bx * qz - (double)bz * qx) + az * ((double)bx * qy - (double)by * qx)) / 6.0;
                    volume += v;
                    cx += v * (ax + bx + qx) / 4.0;
                    cy += v * (ay + by + qy) / 4.0;
                    cz += v * (az + bz + qz) / 4.0;
                }
            }
            if (volume != 0)
            {
                wx += cx; wy += cy; wz += cz; w += volume;
            }
            else if (n->m_volume != 0 && !n->m_localBounds.IsEmpty)
            {
                var b = n->m_localBounds.Transformed(t);
                wx += n->m_volume * (b.minX + (double)b.maxX) / 2;
                wy += n->m_volume * (b.minY + (double)b.maxY) / 2;
                wz += n->m_volume * (b.minZ + (double)b.maxZ) / 2;
                w += n->m_volume;
            }
            for (var c = n->m_firstChild; c != null; c = c->m_next)
                AccumulateCenterOfVolume(c, ref wx, ref wy, ref wz, ref w);
        }

        /// <summary>
        /// Colour the node was loaded with (its default colour) as RGBA. Model colours carry no alpha,
        /// so the original colour is opaque.
        /// </summary>
        public void GetOriginalColor(Color4* color)
        {
            color->R = m_defaultColor.R;
            color->G = m_defaultColor.G;
            color->B = m_defaultColor.B;
            color->A = 1.0f;
        }

        /// <summary>The node and its descendants depth first (the node itself first), skipping deleted ones.</summary>
        public void CollectSubtree(List<IntPtr> nodes)
        {
            if (m_isObsolete != 0) return;
            nodes.Add((IntPtr)Self);
            for (var c = m_firstChild; c != null; c = c->m_next) c->CollectSubtree(nodes);
        }
    }
}
