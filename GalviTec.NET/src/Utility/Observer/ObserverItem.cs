using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Handle of one registered observer. It holds only the ID; every property reads and writes
    /// through <see cref="ObserverManager"/>, so a detached item (no manager) answers defaults and
    /// ignores writes.
    /// </summary>
    public class ObserverItem : VIZCoreBase
    {
        internal ObserverManager _ObserverManager;

        internal int _ID { get; set; }

        /// <summary>Observer 고유 ID</summary>
        public int ID => _ID;

        public bool IsValid => _ObserverManager != null && _ObserverManager.Contains(_ID);

        public string Name
        {
            get { return _ObserverManager != null ? _ObserverManager.GetName(_ID) : string.Empty; }
            set { if (_ObserverManager != null) _ObserverManager.SetName(_ID, value); }
        }

        /// <summary>Eye position (mm).</summary>
        public Vector3D Position
        {
            get { return _ObserverManager != null ? _ObserverManager.GetPosition(_ID) : null; }
            set { if (_ObserverManager != null) _ObserverManager.SetPosition(_ID, value); }
        }

        /// <summary>Viewing direction (unit length).</summary>
        public Vector3D Direction
        {
            get { return _ObserverManager != null ? _ObserverManager.GetDirection(_ID) : null; }
            set { if (_ObserverManager != null) _ObserverManager.SetDirection(_ID, value); }
        }

        public double MaxDistanceMm
        {
            get { return _ObserverManager != null ? _ObserverManager.GetMaxDistance(_ID) : 0.0; }
            set { if (_ObserverManager != null) _ObserverManager.SetMaxDistance(_ID, value); }
        }

        public double AngularStepDeg
        {
            get { return _ObserverManager != null ? _ObserverManager.GetAngularStep(_ID) : 0.0; }
            set { if (_ObserverManager != null) _ObserverManager.SetAngularStep(_ID, value); }
        }

        public double ConeAngleDeg
        {
            get { return _ObserverManager != null ? _ObserverManager.GetConeAngle(_ID) : 0.0; }
            set { if (_ObserverManager != null) _ObserverManager.SetConeAngle(_ID, value); }
        }

        /// <summary>Size of the drawn figure (mm).</summary>
        public double SizeMm
        {
            get { return _ObserverManager != null ? _ObserverManager.GetSize(_ID) : 0.0; }
            set { if (_ObserverManager != null) _ObserverManager.SetSize(_ID, value); }
        }

        public object Tag
        {
            get { return _ObserverManager != null ? _ObserverManager.GetTag(_ID) : null; }
            set { if (_ObserverManager != null) _ObserverManager.SetTag(_ID, value); }
        }

        public bool IsSelected
        {
            get { return _ObserverManager != null && _ObserverManager.IsSelected(_ID); }
            set { if (_ObserverManager != null) _ObserverManager.SetSelected(_ID, value); }
        }

        public bool IsVisible
        {
            get { return _ObserverManager != null && _ObserverManager.IsVisible(_ID); }
            set { if (_ObserverManager != null) _ObserverManager.SetVisible(_ID, value); }
        }

        /// <summary>
        /// Analysis conditions from this observer: its position, its direction as the cone axis,
        /// cone angle, reach and angular step. Null for a detached item.
        /// </summary>
        public ObserverOptions CreateOptions()
        {
            if (!IsValid) return null;
            return new ObserverOptions
            {
                Position = Position,
                ConeDirection = Direction,
                ConeAngleDeg = ConeAngleDeg,
                MaxDistanceMm = MaxDistanceMm,
                AngularStepDeg = AngularStepDeg,
            };
        }

        internal ObserverItem(Core vizcore) : base(vizcore) { }
    }
}
