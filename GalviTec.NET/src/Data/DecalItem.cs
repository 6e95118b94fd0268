using GalviTec.Markup;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A decal (an image or text placed on the model) as the control library hands it to hosts.
    /// It wraps the core's <see cref="GalviTec.Markup.Decal"/>; every read asks the core, and a
    /// wrapper without a decal reads as zero/empty.
    /// </summary>
    public class DecalItem
    {
        internal Core VIZCore;
        internal Decal Decal;

        internal DecalItem(Core vizcore, Decal decal)
        {
            VIZCore = vizcore;
            Decal = decal;
        }

        public bool IsValid { get { return Decal != null && Decal.IsValid; } }
        public DecalType Type { get { return Decal != null ? (DecalType)Decal.Type : default(DecalType); } }

        /// <summary>Centre of the decal in world coordinates.</summary>
        public Vector3D Position { get { return Decal != null ? new Vector3D(Decal.Position) : new Vector3D(); } }
        /// <summary>Normal of the surface the decal lies on.</summary>
        public Vector3D Normal { get { return Decal != null ? new Vector3D(Decal.Normal) : new Vector3D(); } }
        /// <summary>Direction of the decal's top edge.</summary>
        public Vector3D UpDirection { get { return Decal != null ? new Vector3D(Decal.UpDirection) : new Vector3D(); } }
        /// <summary>Rotation about the normal, in degrees.</summary>
        public float RotationAngle { get { return Decal != null ? Decal.RotationAngle : 0f; } }
        public float Width { get { return Decal != null ? Decal.Width : 0f; } }
        public float Height { get { return Decal != null ? Decal.Height : 0f; } }
        public bool IsVisible { get { return Decal != null && Decal.IsVisible; } }
        public bool IsSelected { get { return Decal != null && Decal.IsSelected; } }
    }
}
