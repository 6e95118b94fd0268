using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Utility.Zone;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A zone as data, for ZoneManager.Add/GetDefinitions: either bounding planes with a seed
    /// point inside, or a closed triangle mesh.
    /// </summary>
    public class ZoneDefinition
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        /// <summary>Bounding planes; four or more make a parametric zone.</summary>
        public List<Plane3D> Planes { get; set; } = new List<Plane3D>();
        /// <summary>A point inside the planes; picks the closed cell the zone is.</summary>
        public Vector3D Seed { get; set; }
        public List<Vertex3D> Vertices { get; set; }
        public List<int> Indices { get; set; }
    }

    /// <summary>
    /// Nearest and farthest gap between two zones measured along one direction, with the point
    /// pairs where they occur.
    /// </summary>
    public class ZoneDirectionalContact
    {
        public double MinDistance { get; set; }
        public Vector3D MinPointA { get; set; }
        public Vector3D MinPointB { get; set; }
        public double MaxDistance { get; set; }
        public Vector3D MaxPointA { get; set; }
        public Vector3D MaxPointB { get; set; }
    }
}

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// A plane picked for a zone that is still being defined: a point on it, its normal, the
    /// preview patch shown for it, and whether the user flipped the side that is kept.
    /// </summary>
    internal class ZonePlaneEntry
    {
        public int Number;
        public string Name;
        public V3 Point;
        public V3 Normal;
        public bool Flip;
        public object Shape;

        /// <summary>
        /// Half-space whose inside holds origin (the zone's seed side); Flip keeps the other side.
        /// </summary>
        public HalfSpace ToHalfSpace(V3 origin)
        {
            V3 n = Normal.Normalized();
            double d = n.Dot(Point);
            if (n.Dot(origin) - d > 0)
            {
                n = -n;
                d = -d;
            }
            if (Flip)
            {
                n = -n;
                d = -d;
            }
            return new HalfSpace(n, d);
        }
    }

    /// <summary>
    /// View input while zone faces can be dragged: passes the mouse to ZoneManager's face drag;
    /// Escape cancels a drag in progress.
    /// </summary>
    internal class ZoneFaceDragHandler : IViewInputHandler
    {
        private readonly ZoneManager _Zone;

        internal ZoneFaceDragHandler(ZoneManager zone) { _Zone = zone; }

        private Control View { get { return _Zone.VIZCtrl?.ViewCtrl; } }

        public bool OnMouseDown(MouseEventArgs e) { return _Zone.IFaceDragBegin(View, e); }
        public bool OnMouseMove(MouseEventArgs e) { return _Zone.IFaceDragMove(e); }
        public bool OnMouseUp(MouseEventArgs e) { return _Zone.IFaceDragEnd(); }
        public bool OnMouseWheel(MouseEventArgs e) { return false; }

        public bool OnKeyDown(KeyEventArgs e)
        {
            if (e == null || e.KeyCode != Keys.Escape) return false;
            _Zone.IFaceDragCancel();
            return false;
        }
    }

    /// <summary>
    /// View input for picking zones in the view: a left click on a zone selects it.
    /// </summary>
    internal class ZoneViewPickHandler : IViewInputHandler
    {
        private readonly ZoneManager _Zone;

        internal ZoneViewPickHandler(ZoneManager zone) { _Zone = zone; }

        private Control View { get { return _Zone.VIZCtrl?.ViewCtrl; } }

        public bool OnMouseDown(MouseEventArgs e) { return _Zone.IViewPickMouseDown(View, e); }
        public bool OnMouseMove(MouseEventArgs e) { return _Zone.IViewPickMouseMove(View, e); }
        public bool OnMouseUp(MouseEventArgs e) { return _Zone.IViewPickMouseUp(View, e); }
        public bool OnMouseWheel(MouseEventArgs e) { return false; }
        public bool OnKeyDown(KeyEventArgs e) { return false; }
    }
}
