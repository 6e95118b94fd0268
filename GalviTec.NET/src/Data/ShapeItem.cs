/*
 * Wraps a shape and its concrete kinds in public classes whose properties read and write the
 * wrapped shape directly, converting vectors, rotations, colours and enums on the way in and out.
 * The base class holds the shape in one field. Each nested subclass reaches its own members
 * through a private getter that casts that field, so a wrapper must be built over a shape of the
 * matching kind. StrokedShape supplies colour, pattern, thickness and per-vertex colours, and the
 * circle, line segment, line segments, polyline, rectangle and triangle wrappers extend it. The
 * point and mesh wrappers derive from the base directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Every forwarding property dereferences Shape without a check, so reading one while Shape is
    /// still null throws NullReferenceException. Shape stays null after the protected constructor.
    /// Type is the only member that guards against this.
    /// </summary>
    public class ShapeItem : Interop.VIZCoreBase
    {
        /// <summary>
        /// Set by the internal constructors; every property of this class and of its nested
        /// subclasses reads through it.
        /// </summary>
        internal GalviTec.Shape Shape;

        /// <summary>
        /// Tag lives only on this wrapper and is never passed to the wrapped shape; only the
        /// three-argument constructor sets it.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Category, Description and the flag properties below simply forward to the member of the
        /// same name on Shape.
        /// </summary>
        public string Category
        {
            get
            {
                return Shape.Category;
            }
            set
            {
                Shape.Category = value;
            }
        }
        public string Description
        {
            get
            {
                return Shape.Description;
            }
            set
            {
                Shape.Description = value;
            }
        }
        /// <summary>
        /// IsDeleted and IsValid have getters only, so this wrapper can report them but cannot
        /// change them.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Shape.IsDeleted;
            }
        }
        public bool IsDepthTestEnabled
        {
            get
            {
                return Shape.IsDepthTestEnabled;
            }
            set
            {
                Shape.IsDepthTestEnabled = value;
            }
        }
        public bool IsPickingDepthTestEnabled
        {
            get
            {
                return Shape.IsPickingDepthTestEnabled;
            }
            set
            {
                Shape.IsPickingDepthTestEnabled = value;
            }
        }
        public bool IsSectionClippingEnabled
        {
            get
            {
                return Shape.IsSectionClippingEnabled;
            }
            set
            {
                Shape.IsSectionClippingEnabled = value;
            }
        }
        public bool IsSelectable
        {
            get
            {
                return Shape.IsSelectable;
            }
            set
            {
                Shape.IsSelectable = value;
            }
        }
        public bool IsSelected
        {
            get
            {
                return Shape.IsSelected;
            }
            set
            {
                Shape.IsSelected = value;
            }
        }
        public bool IsHighlighted
        {
            get
            {
                return Shape.IsHighlighted;
            }
            set
            {
                Shape.IsHighlighted = value;
            }
        }
        public bool IsHighlightable
        {
            get
            {
                return Shape.IsHighlightable;
            }
            set
            {
                Shape.IsHighlightable = value;
            }
        }
        public bool IsValid
        {
            get
            {
                return Shape.IsValid;
            }
        }
        public bool IsVisible
        {
            get
            {
                return Shape.IsVisible;
            }
            set
            {
                Shape.IsVisible = value;
            }
        }
        public ShapeType Type
        {
            get
            {
                // A missing or invalid shape maps to ShapeType.None before any conversion is
                // tried, so Type is safe to read on an empty wrapper.
                if (Shape == null || !Shape.IsValid) return ShapeType.None;
                return SHAPE_ToShapeType(Shape.Type);
            }
        }
        public Vector3D Position
        {
            get
            {
                // Each read builds a new Vector3D from the shape's position.
                return new Vector3D(Shape.Position);
            }
            set
            {
                // A null assignment is ignored and leaves the position unchanged instead of
                // throwing.
                if (value == null) return;
                Shape.Position = value.ToVector3();
            }
        }
        public Quaternion Rotation
        {
            get
            {
                return new Quaternion(Shape.Rotation);
            }
            set
            {
                // As with Position, a null rotation is silently ignored.
                if (value == null) return;
                Shape.Rotation = value.ToQuaternion();
            }
        }
        /// <summary>
        /// IsFixedScreenSize and ScreenSize are forwarded independently; nothing in this wrapper
        /// links one to the other.
        /// </summary>
        public bool IsFixedScreenSize
        {
            get
            {
                return Shape.IsFixedScreenSize;
            }
            set
            {
                Shape.IsFixedScreenSize = value;
            }
        }
        public float ScreenSize
        {
            get
            {
                return Shape.ScreenSize;
            }
            set
            {
                Shape.ScreenSize = value;
            }
        }

        /// <summary>
        /// Leaves Shape null; the nested subclasses' protected constructors chain to it.
        /// </summary>
        protected ShapeItem() : base(null) { }

        /// <summary>
        /// The shape is stored as given with no null check, and Tag stays null.
        /// </summary>
        internal ShapeItem(Core vizcore, GalviTec.Shape shape) : base(vizcore)
        {
            Shape = shape;
        }

        internal ShapeItem(Core vizcore, GalviTec.Shape shape, object tag) : base(vizcore)
        {
            Shape = shape;
            Tag = tag;
        }

        /// <summary>
        /// Wraps a point shape, which the internal constructor hands to the base as the stored
        /// Shape.
        /// </summary>
        public class PointShape : ShapeItem
        {
            /// <summary>
            /// Casts on every access. If Shape is another kind the cast throws
            /// InvalidCastException; if it is null, the following member access throws
            /// NullReferenceException.
            /// </summary>
            GalviTec.PointShape xPointShape { get { return (GalviTec.PointShape)Shape; } }

            public Vertex3D Point
            {
                get
                {
                    return new Vertex3D(xPointShape.Point);
                }
                set
                {
                    // Unlike the base Position setter, there is no null guard before ToVector3.
                    xPointShape.Point = value.ToVector3();
                }
            }

            public float Size
            {
                get
                {
                    return xPointShape.Size;
                }
                set
                {
                    xPointShape.Size = value;
                }
            }

            protected PointShape() { }

            internal PointShape(Core vizcore, GalviTec.PointShape pointShape) : base(vizcore, pointShape)
            {
            }
        }

        /// <summary>
        /// Base for the outlined kinds; its members work for any Shape of the stroked shape type,
        /// which each nested subclass passes up through its constructor.
        /// </summary>
        public class StrokedShape : ShapeItem
        {
            GalviTec.StrokedShape xStrokedShape { get { return (GalviTec.StrokedShape)Shape; } }

            public System.Drawing.Color StrokeColor
            {
                get
                {
                    // Colours are held as Color4 inside and exposed as System.Drawing.Color,
                    // converted on every get and set.
                    return xStrokedShape.StrokeColor.ToColor();
                }
                set
                {
                    xStrokedShape.StrokeColor = new Color4(value);
                }
            }

            public StrokePattern StrokePattern
            {
                get
                {
                    // Both directions cast by underlying integer value, so the two StrokePattern
                    // enums must keep identical numbers for each member.
                    return (StrokePattern)xStrokedShape.StrokePattern;
                }
                set
                {
                    xStrokedShape.StrokePattern = (GalviTec.StrokePattern)value;
                }
            }

            public float StrokeThickness
            {
                get
                {
                    return xStrokedShape.StrokeThickness;
                }
                set
                {
                    xStrokedShape.StrokeThickness = value;
                }
            }

            /// <summary>
            /// The getter returns a newly built list each time, so adding to or removing from it
            /// does not change the shape; assign a whole list to the setter instead.
            /// </summary>
            public List<System.Drawing.Color> VertexColors
            {
                get
                {
                    var result = new List<System.Drawing.Color>();
                    foreach (var c in xStrokedShape.GetVertexColors()) result.Add(c.ToColor());
                    return result;
                }
                set
                {
                    var colors = new List<Color4>();
                    // A null list makes foreach throw NullReferenceException before
                    // SetVertexColors is reached; an empty list is passed through as empty.
                    foreach (var c in value) colors.Add(new Color4(c));
                    xStrokedShape.SetVertexColors(colors);
                }
            }

            protected StrokedShape() { }
            internal StrokedShape(Core vizcore, GalviTec.StrokedShape strokedShape) : base(vizcore, strokedShape)
            {
            }

            /// <summary>
            /// Wraps a circle given by a centre, a normal and a radius.
            /// </summary>
            public class CircleShape : ShapeItem.StrokedShape
            {
                GalviTec.CircleShape xCircleShape { get { return (GalviTec.CircleShape)Shape; } }

                public Vertex3D Center
                {
                    get
                    {
                        return new Vertex3D(xCircleShape.Center);
                    }
                    set
                    {
                        xCircleShape.Center = value.ToVector3();
                    }
                }

                public Vector3D Normal
                {
                    get
                    {
                        return new Vector3D(xCircleShape.Normal);
                    }
                    set
                    {
                        // The normal is forwarded as given; nothing here normalises it.
                        xCircleShape.Normal = value.ToVector3();
                    }
                }

                public float Radius
                {
                    get
                    {
                        return xCircleShape.Radius;
                    }
                    set
                    {
                        xCircleShape.Radius = value;
                    }
                }

                protected CircleShape() { }

                /// <summary>
                /// The circle shape is passed up through StrokedShape to ShapeItem, so the stroke
                /// getter and the circle getter both cast the same object.
                /// </summary>
                internal CircleShape(Core vizcore, GalviTec.CircleShape circleShape) : base(vizcore, circleShape)
                {
                }
            }

            /// <summary>
            /// Wraps a single segment between Point1 and Point2.
            /// </summary>
            public class LineSegmentShape : ShapeItem.StrokedShape
            {
                GalviTec.LineSegmentShape xLineShape { get { return (GalviTec.LineSegmentShape)Shape; } }

                public Vertex3D Point1
                {
                    get
                    {
                        return new Vertex3D(xLineShape.Point1);
                    }
                    set
                    {
                        xLineShape.Point1 = value.ToVector3();
                    }
                }

                public Vertex3D Point2
                {
                    get
                    {
                        return new Vertex3D(xLineShape.Point2);
                    }
                    set
                    {
                        xLineShape.Point2 = value.ToVector3();
                    }
                }

                protected LineSegmentShape() { }

                internal LineSegmentShape(Core vizcore, GalviTec.LineSegmentShape lineSegmentShape) : base(vizcore, lineSegmentShape)
                {
                }
            }

            /// <summary>
            /// Wraps a collection of segments exposed as a list of Line3D values.
            /// </summary>
            public class LineSegmentsShape : ShapeItem.StrokedShape
            {
                GalviTec.LineSegmentsShape xLineSegmentsShape { get { return (GalviTec.LineSegmentsShape)Shape; } }

                public List<Line3D> LineSegments
                {
                    get
                    {
                        var result = new List<Line3D>();
                        // Each segment is wrapped with this item's VIZCore, and the list is
                        // rebuilt on every read, so changes to the returned list itself are not
                        // seen by the shape until a list is assigned back.
                        foreach (var l in xLineSegmentsShape.LineSegments) result.Add(new Line3D(VIZCore, l));
                        return result;
                    }
                    set
                    {
                        // Select and ToList replace the whole segment list at once; a null value
                        // makes Select throw ArgumentNullException.
                        xLineSegmentsShape.LineSegments = value.Select(l => l.ToLineSegment3()).ToList();
                    }
                }

                protected LineSegmentsShape() { }

                internal LineSegmentsShape(Core vizcore, GalviTec.LineSegmentsShape lineSegmentsShape) : base(vizcore, lineSegmentsShape)
                {
                }
            }

            /// <summary>
            /// Wraps a polyline; Points has no setter, so its vertices can be read here but not
            /// replaced.
            /// </summary>
            public class PolylineShape : ShapeItem.StrokedShape
            {
                GalviTec.PolylineShape xPolylineShape { get { return (GalviTec.PolylineShape)Shape; } }

                public List<Vertex3D> Points
                {
                    get
                    {
                        var result = new List<Vertex3D>();
                        // Every vertex is wrapped in a new Vertex3D and collected into a new list
                        // on each read.
                        foreach (var p in xPolylineShape.Points) result.Add(new Vertex3D(p));
                        return result;
                    }
                }

                protected PolylineShape() { }

                internal PolylineShape(Core vizcore, GalviTec.PolylineShape polylineShape) : base(vizcore, polylineShape)
                {
                }
            }

            /// <summary>
            /// Wraps a rectangle described by a centre, a width, a height and the two axis vectors
            /// UAxis and VAxis. Each is forwarded separately, so setting one axis here does not
            /// adjust the other.
            /// </summary>
            public class RectangleShape : ShapeItem.StrokedShape
            {
                GalviTec.RectangleShape xRectangleShape { get { return (GalviTec.RectangleShape)Shape; } }

                public Vertex3D Center
                {
                    get
                    {
                        return new Vertex3D(xRectangleShape.Center);
                    }
                    set
                    {
                        xRectangleShape.Center = value.ToVector3();
                    }
                }

                public float Height
                {
                    get
                    {
                        return xRectangleShape.Height;
                    }
                    set
                    {
                        xRectangleShape.Height = value;
                    }
                }
                public float Width
                {
                    get
                    {
                        return xRectangleShape.Width;
                    }
                    set
                    {
                        xRectangleShape.Width = value;
                    }
                }

                public Vector3D UAxis
                {
                    get
                    {
                        return new Vector3D(xRectangleShape.UAxis);
                    }
                    set
                    {
                        xRectangleShape.UAxis = value.ToVector3();
                    }
                }

                public Vector3D VAxis
                {
                    get
                    {
                        return new Vector3D(xRectangleShape.VAxis);
                    }
                    set
                    {
                        xRectangleShape.VAxis = value.ToVector3();
                    }
                }

                protected RectangleShape() { }

                internal RectangleShape(Core vizcore, GalviTec.RectangleShape rectangleShape) : base(vizcore, rectangleShape)
                {
                }
            }

            /// <summary>
            /// Wraps a triangle whose three corner points are each set independently.
            /// </summary>
            public class TriangleShape : ShapeItem.StrokedShape
            {
                GalviTec.TriangleShape xTriangleShape { get { return (GalviTec.TriangleShape)Shape; } }

                public Vertex3D Point1
                {
                    get
                    {
                        return new Vertex3D(xTriangleShape.Point1);
                    }
                    set
                    {
                        xTriangleShape.Point1 = value.ToVector3();
                    }
                }

                public Vertex3D Point2
                {
                    get
                    {
                        return new Vertex3D(xTriangleShape.Point2);
                    }
                    set
                    {
                        xTriangleShape.Point2 = value.ToVector3();
                    }
                }

                public Vertex3D Point3
                {
                    get
                    {
                        return new Vertex3D(xTriangleShape.Point3);
                    }
                    set
                    {
                        xTriangleShape.Point3 = value.ToVector3();
                    }
                }

                protected TriangleShape() { }

                internal TriangleShape(Core vizcore, GalviTec.TriangleShape triangleShape) : base(vizcore, triangleShape)
                {
                }
            }
        }

        /// <summary>
        /// Wraps a mesh shape; it derives from ShapeItem directly and has no stroke members.
        /// </summary>
        public class MeshShape : ShapeItem
        {
            GalviTec.MeshShape xMeshShape { get { return (GalviTec.MeshShape)Shape; } }

            public TriangleMesh Mesh
            {
                get
                {
                    // Mesh is read-only and returns a new TriangleMesh wrapper on each read.
                    return new TriangleMesh(xMeshShape.Mesh);
                }
            }

            protected MeshShape() { }

            internal MeshShape(Core vizcore, GalviTec.MeshShape meshShape) : base(vizcore, meshShape)
            {
            }
        }
    }
}
