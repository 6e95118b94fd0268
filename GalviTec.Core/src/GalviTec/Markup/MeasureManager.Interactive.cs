using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    /// <summary>
    /// The interactive measure modes: each lets the user click its points in the active view
    /// (picked on the model, see viz.InteractiveInput), then creates the measure, which is
    /// reported through Created. Esc cancels; a mode with an open list of points ends with Enter,
    /// a double click or a right click.
    /// </summary>
    public partial class MeasureManager
    {
        private unsafe viz.View* ActiveNativeView() => viz.InteractiveInput.ActiveView(m_measureManager->m_core);

        private unsafe void Begin(int maxPoints, int minPoints, Action<List<viz.InteractivePick>> complete, Func<viz.InteractivePick, int, bool> accept = null)
        {
            viz.InteractiveInput.Begin(ActiveNativeView(), new viz.InteractiveOperation
            {
                MaxPoints = maxPoints,
                MinPoints = minPoints,
                RequiresHit = i => true,
                Accept = accept,
                Complete = complete,
            });
            GC.KeepAlive(this);
        }

        private static Vector3 P(viz.InteractivePick pick) => new Vector3(pick.Position);

        private static Vector3 N(viz.InteractivePick pick) => new Vector3(pick.Normal);

        /// <summary>
        /// Creates a measure whose value the caller computed; all picked points stay with it.
        /// </summary>
        private unsafe Measure CreateMeasureOfValue(MeasureType type, Vector3 textPosition, Vector3 p0, Vector3 p1, Vector3 p2, float value, IEnumerable<Vector3> picked = null)
        {
            var list = picked?.Select(p => p.ToNative()).ToList();
            var measure = GetMeasure(m_measureManager->CreateMeasureOfValue((int)type, textPosition.ToNative(), p0.ToNative(), p1.ToNative(), p2.ToNative(), value, list));
            GC.KeepAlive(this);
            return measure;
        }

        /// <summary>
        /// Length of a step measured as the type says: along X, Y or Z, the sum of the three axis
        /// lengths, or straight.
        /// </summary>
        private static float StepLength(MeasureType type, Vector3 a, Vector3 b)
        {
            var d = b - a;
            switch (type)
            {
                case MeasureType.XAxisDistance: return Math.Abs(d.X);
                case MeasureType.YAxisDistance: return Math.Abs(d.Y);
                case MeasureType.ZAxisDistance: return Math.Abs(d.Z);
                case MeasureType.XYZAxisDistance: return Math.Abs(d.X) + Math.Abs(d.Y) + Math.Abs(d.Z);
                default: return d.Length;
            }
        }

        private static Vector3 Mid(Vector3 a, Vector3 b) => (a + b) * 0.5f;

        /// <summary>One click on the model: a measure of that point's position.</summary>
        public void CreatePointPositionMeasureInteractively()
        {
            Begin(1, 1, pts => CreateMeasureOfValue(MeasureType.Position, P(pts[0]), P(pts[0]), P(pts[0]), P(pts[0]), 0f));
        }

        /// <summary>
        /// Two clicks on the model: the distance between the points, straight (Distance), along
        /// one axis (X/Y/ZAxisDistance) or along all three (XYZAxisDistance).
        /// </summary>
        public void CreatePointPointDistanceMeasureInteractively(MeasureType type)
        {
            Begin(2, 2, pts =>
            {
                Vector3 a = P(pts[0]), b = P(pts[1]);
                if (type == MeasureType.Distance)
                    CreateDistanceMeasure(Mid(a, b), a, b);
                else if (type == MeasureType.XYZAxisDistance)
                    CreateAxisDistanceMeasure(Mid(a, b), a, b);
                else
                    CreateMeasureOfValue(type, Mid(a, b), a, b, b, StepLength(type, a, b));
            });
        }

        /// <summary>
        /// Clicks on the model until Enter/double click/right click (at least two): the length of
        /// the path through the points, measured as the type says.
        /// </summary>
        public void CreatePointsDistanceMeasureInteractively(MeasureType type)
        {
            Begin(int.MaxValue, 2, pts =>
            {
                var points = pts.Select(P).ToList();
                float length = 0f;
                for (int i = 1; i < points.Count; i++)
                    length += StepLength(type, points[i - 1], points[i]);
                var last = points[points.Count - 1];
                CreateMeasureOfValue(type == MeasureType.Unknown ? MeasureType.Distance : type, last, points[0], last, last, length, points);
            });
        }

        /// <summary>
        /// Clicks on the model until Enter/double click/right click (at least three): the area of
        /// the polygon through the points.
        /// </summary>
        public void CreatePointsAreaMeasureInteractively()
        {
            Begin(int.MaxValue, 3, pts =>
            {
                var points = pts.Select(P).ToList();
                // Half the length of the sum of the edge cross products (exact for a planar polygon).
                var sum = Vector3.Zero;
                for (int i = 0; i < points.Count; i++)
                    sum = sum + points[i].Cross(points[(i + 1) % points.Count]);
                var center = Vector3.Zero;
                foreach (var p in points)
                    center = center + p * (1f / points.Count);
                CreateMeasureOfValue(MeasureType.Area, center, points[0], points[1], points[2], sum.Length * 0.5f, points);
            });
        }

        /// <summary>Three clicks on the model: a side point, the vertex, the other side point.</summary>
        public void CreatePointsAngleMeasureInteractively()
        {
            Begin(3, 3, pts => CreateAngleMeasure(P(pts[1]), P(pts[1]), P(pts[0]), P(pts[2])));
        }

        /// <summary>Two clicked faces: the angle between their planes (0 to 90 degrees).</summary>
        public void CreatePlanePlaneAngleMeasureInteractively()
        {
            Begin(2, 2, pts =>
            {
                float cos = Math.Min(1f, Math.Abs(N(pts[0]).Dot(N(pts[1]))));
                float angle = (float)(Math.Acos(cos) * 180.0 / Math.PI);
                CreateMeasureOfValue(MeasureType.Angle, Mid(P(pts[0]), P(pts[1])), P(pts[0]), P(pts[1]), P(pts[1]), angle);
            });
        }

        /// <summary>
        /// Two clicked faces: the distance from the second click to the first face's plane,
        /// between the second point and its foot on that plane.
        /// </summary>
        public void CreatePlanePlaneDistanceMeasureInteractively()
        {
            Begin(2, 2, pts =>
            {
                Vector3 p = P(pts[0]), n = N(pts[0]), q = P(pts[1]);
                float d = (q - p).Dot(n);
                var foot = q - n * d;
                CreateMeasureOfValue(MeasureType.Distance, Mid(foot, q), foot, q, q, Math.Abs(d));
            });
        }

        /// <summary>
        /// The distance shown while the pointer moves from a first clicked point; the second click
        /// fixes it as a distance measure.
        /// </summary>
        public void CreateDynamicMeasureInteractively()
        {
            CreatePointPointDistanceMeasureInteractively(MeasureType.Distance);
        }

        /// <summary>
        /// Three clicks on the model: a face whose normal is the axis, then two points; the
        /// distance between the points along that axis.
        /// </summary>
        public void CreatePointPointCustomAxisDistanceMeasureInteractively()
        {
            Begin(3, 3, pts =>
            {
                Vector3 axis = N(pts[0]), a = P(pts[1]), b = P(pts[2]);
                float d = (b - a).Dot(axis);
                // The first end is moved along the axis so that the measured segment is parallel to it.
                var end = a + axis * d;
                CreateMeasureOfValue(MeasureType.Distance, Mid(a, end), a, end, b, Math.Abs(d), new[] { a, b });
            });
        }

        /// <summary>
        /// Two clicks on two different objects: the shortest distance between their bounds.
        /// </summary>
        public unsafe void CreateObjectObjectDistanceMeasureInteractively()
        {
            IntPtr first = IntPtr.Zero;
            Begin(2, 2, pts =>
            {
                var boxA = new BoundingBox3(pts[0].Node->GetWorldBoundingBox());
                var boxB = new BoundingBox3(pts[1].Node->GetWorldBoundingBox());
                var a = new Vector3();
                var b = new Vector3();
                for (int axis = 0; axis < 3; axis++)
                {
                    float aLo = boxA.Min[axis], aHi = boxA.Max[axis], bLo = boxB.Min[axis], bHi = boxB.Max[axis];
                    if (aHi < bLo) { a[axis] = aHi; b[axis] = bLo; }
                    else if (bHi < aLo) { a[axis] = aLo; b[axis] = bHi; }
                    else { a[axis] = b[axis] = (Math.Max(aLo, bLo) + Math.Min(aHi, bHi)) * 0.5f; }
                }
                CreateMeasureOfValue(MeasureType.MinDistance, Mid(a, b), a, b, b, (b - a).Length);
            }, (pick, index) =>
            {
                if (index == 0) { first = (IntPtr)pick.Node; return true; }
                return (IntPtr)pick.Node != first;
            });
        }

        /// <summary>
        /// A clicked cylinder, then a clicked face: the distance from the cylinder's axis to the
        /// face's plane (Distance) or from its surface (MinDistance); 0 when the axis crosses the
        /// plane. The cylinder is the clicked object's bounds: its axis along the longest side
        /// through the centre, its radius half the mean of the other two sides.
        /// </summary>
        public unsafe void CreateCylinderPlaneDistanceMeasureInteractively(MeasureType type)
        {
            Begin(2, 2, pts =>
            {
                var box = new BoundingBox3(pts[0].Node->GetWorldBoundingBox());
                var size = box.Max - box.Min;
                int axis = size.X >= size.Y && size.X >= size.Z ? 0 : size.Y >= size.Z ? 1 : 2;
                var axisDir = new Vector3(axis == 0 ? 1f : 0f, axis == 1 ? 1f : 0f, axis == 2 ? 1f : 0f);
                float radius = (size[(axis + 1) % 3] + size[(axis + 2) % 3]) * 0.25f;
                var center = Mid(box.Min, box.Max);
                Vector3 p = P(pts[1]), n = N(pts[1]);
                float signed = (center - p).Dot(n);
                float distance = Math.Abs(axisDir.Dot(n)) > 1e-4f ? 0f : Math.Abs(signed);
                var foot = center - n * signed;
                var from = center;
                if (type == MeasureType.MinDistance)
                {
                    distance = Math.Max(0f, distance - radius);
                    from = foot + n * (Math.Sign(signed) * distance);
                }
                CreateMeasureOfValue(type == MeasureType.Unknown ? MeasureType.Distance : type, Mid(from, foot), from, foot, foot, distance);
            });
        }

        /// <summary>
        /// One click on the model: a ray from that point along the face normal; the distance to
        /// the next object it meets. Nothing is created when it meets none.
        /// </summary>
        public void CreateRayDistanceMeasureInteractively()
        {
            Begin(1, 1, pts =>
            {
                var origin = P(pts[0]);
                var normal = N(pts[0]);
                // Started just off the face so that the clicked object itself is not met at 0.
                CreateRayDistanceMeasure(new Ray3(origin + normal * 1e-4f, normal), null, origin);
            });
        }

        /// <summary>
        /// Casts the ray against the visible objects (or the given nodes and their descendants,
        /// by their bounds) and creates a distance measure from the ray's origin to the nearest
        /// hit; null when the ray is invalid or hits nothing.
        /// </summary>
        public Measure CreateRayDistanceMeasure(Ray3 ray, IEnumerable<Node> targetNodes)
        {
            return CreateRayDistanceMeasure(ray, targetNodes, ray.Origin);
        }

        private unsafe Measure CreateRayDistanceMeasure(Ray3 ray, IEnumerable<Node> targetNodes, Vector3 start)
        {
            if (!ray.IsValid)
                return null;
            List<IntPtr> targets = targetNodes?.Where(n => n != null && n.IsValid).Select(n => (IntPtr)n.GetNative()).ToList();
            viz.Core* core = m_measureManager->m_core;
            if (!viz.InteractiveInput.Raycast(core != null ? core->m_scene : null, ray.Origin.ToNative(), ray.Direction.ToNative(), targets, 0f, out _, out viz.Vector3 hit, out _))
                return null;
            var end = new Vector3(hit);
            return CreateDistanceMeasure(Mid(start, end), start, end);
        }
    }
}
