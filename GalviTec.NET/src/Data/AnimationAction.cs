using System;
using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationWireAction : AnimationDurationActionBase
    {
        /// <summary>
        /// Cache of the wrapper for the core's wired group; it stays null until first resolved.
        /// </summary>
        private AnimationGroup _wiredGroup;

        internal Animation Animation { get; }

        internal GalviTec.AnimationWireAction AnimationWireActionInCore { get; }

        /// <summary>
        /// Gets the group associated to this action.
        /// </summary>
        public AnimationGroup WiredGroup
        {
            get
            {
                // Resolved lazily through the owning animation. If the lookup finds nothing, the
                // cache stays null and the search repeats on the next read.
                if (_wiredGroup == null)
                {
                    _wiredGroup = this.Animation.GetGroupByInCore(this.AnimationWireActionInCore.WiredGroup);
                }
                return _wiredGroup;
            }
        }

        /// <summary>
        /// Gets a list of geometry paths for wires in list format.
        /// </summary>
        public IReadOnlyList<Tuple<Vector3D, Vector3D>> Wires
        {
            get
            {
                // A new list is converted from the core on every read, so each call costs one pass
                // over all wires. A list already returned does not change after AddWire,
                // RemoveWire or ClearWires.
                var points = new List<Tuple<Vector3D, Vector3D>>();
                foreach (var point in this.AnimationWireActionInCore.Wires)
                {
                    var vec1 = new Vector3D(point.Item1);
                    var vec2 = new Vector3D(point.Item2);
                    points.Add(new Tuple<Vector3D, Vector3D>(vec1, vec2));
                }
                return points.AsReadOnly();
            }
        }

        /// <summary>
        /// Leaves the cache empty so WiredGroup resolves the group from the core on first read.
        /// </summary>
        internal AnimationWireAction(Animation animation, GalviTec.AnimationWireAction animationWireActionInCore) : base(animationWireActionInCore)
        {
            this.Animation = animation;
            this.AnimationWireActionInCore = animationWireActionInCore;
        }

        /// <summary>
        /// Seeds the cache with a known wrapper, so the first read needs no lookup.
        /// </summary>
        internal AnimationWireAction(Animation animation, GalviTec.AnimationWireAction animationWireActionInCore, AnimationGroup wiredGroup) : this(animation, animationWireActionInCore)
        {
            _wiredGroup = wiredGroup;
        }

        /// <summary>
        /// Adds a path of wire to the end of <see cref="Wires"/> list.
        /// </summary>
        public void AddWire(Vector3D wirePosition1, Vector3D wirePosition2)
        {
            var wirePosition1Native = new Vector3(wirePosition1.X, wirePosition1.Y, wirePosition1.Z);
            var wirePosition2Native = new Vector3(wirePosition2.X, wirePosition2.Y, wirePosition2.Z);
            this.AnimationWireActionInCore.AddWire(wirePosition1Native, wirePosition2Native);
        }

        /// <summary>
        /// Removes a path of wire set from <see cref="Wires"/> list.
        /// </summary>
        public void ClearWires()
        {
            this.AnimationWireActionInCore.ClearWires();
        }

        /// <summary>
        /// Remove a geometry path of wire from <see cref="Wires"/> list.
        /// </summary>
        public bool RemoveWire(uint index)
        {
            // The index counts positions in Wires. The result is whatever the core returns, with
            // no check here.
            return this.AnimationWireActionInCore.RemoveWire(index);
        }

        /// <summary>
        /// Sets the <see cref="WiredGroup"/>.
        /// </summary>
        public void SetWiredGroup(AnimationGroup wiredGroup)
        {
            // A null group throws here. The cache is re-read from the core instead of taking the
            // argument, so it holds whatever the core actually stored, or null if that group has
            // no wrapper in Animation.
            this.AnimationWireActionInCore.SetWiredGroup(wiredGroup.AnimationGroupInCore);
            _wiredGroup = this.Animation.GetGroupByInCore(this.AnimationWireActionInCore.WiredGroup);
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationVisibilityAction : AnimationInstantActionBase
    {
        internal GalviTec.AnimationVisibilityAction AnimationVisibilityActionInCore { get; }

        /// <summary>
        /// Gets or sets visibility of geometries of an associated animation group.
        /// </summary>
        public bool IsVisible
        {
            get => this.AnimationVisibilityActionInCore.IsVisible;
            set => this.AnimationVisibilityActionInCore.IsVisible = value;
        }

        internal AnimationVisibilityAction(GalviTec.AnimationVisibilityAction animationVisibilityActionInCore) : base(animationVisibilityActionInCore)
        {
            this.AnimationVisibilityActionInCore = animationVisibilityActionInCore;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationColorAlphaAction : AnimationInstantActionBase
    {
        internal GalviTec.AnimationColorAlphaAction AnimationColorAlphaActionInCore { get; }

        /// <summary>
        /// Gets or sets the color of geometries of an associated animation group.
        /// </summary>
        public Color4n? ColorAlpha
        {
            get
            {
                var result = this.AnimationColorAlphaActionInCore.ColorAlpha;
                // A missing core colour stays null rather than becoming a default colour.
                return result.HasValue ? new Color4n(result.Value) : (Color4n?)null;
            }
            set
            {
                if (value.HasValue)
                {
                    // Only the wrapped core colour is passed on; assigning null clears it in the
                    // core.
                    this.AnimationColorAlphaActionInCore.ColorAlpha = value.Value._color4InCore;
                }
                else
                {
                    this.AnimationColorAlphaActionInCore.ColorAlpha = null;
                }
            }
        }

        internal AnimationColorAlphaAction(GalviTec.AnimationColorAlphaAction animationColorAlphaActionInCore) : base(animationColorAlphaActionInCore)
        {
            this.AnimationColorAlphaActionInCore = animationColorAlphaActionInCore;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationInstantActionBase : AnimationActionBase
    {
        internal GalviTec.AnimationInstantActionBase AnimationInstantActionBaseInCore { get; }

        /// <summary>
        /// Gets or sets the time point of this action where this action occurs in the animation.
        /// </summary>
        public TimeSpan Timepoint
        {
            get => this.AnimationInstantActionBaseInCore.Timepoint;
            set => this.AnimationInstantActionBaseInCore.Timepoint = value;
        }

        /// <summary>
        /// Keeps the same core object as an instant action, which gives every derived action a
        /// Timepoint.
        /// </summary>
        internal AnimationInstantActionBase(GalviTec.AnimationInstantActionBase animationInstantActionBaseInCore) : base(animationInstantActionBaseInCore)
        {
            this.AnimationInstantActionBaseInCore = animationInstantActionBaseInCore;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationTranslationAction : AnimationDurationActionBase
    {
        internal Animation Animation { get; }

        internal GalviTec.AnimationTranslationAction AnimationTranslationActionInCore { get; }

        /// <summary>
        /// Gets or sets the translation direction.
        /// </summary>
        public Vector3D Direction
        {
            // Each read builds a new Vector3D from the core, so changing it has no effect until it
            // is assigned back.
            get => new Vector3D(this.AnimationTranslationActionInCore.Direction);
            set
            {
                var directionNative = new Vector3(value.X, value.Y, value.Z);
                this.AnimationTranslationActionInCore.Direction = directionNative;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate system context associated with <see cref="Direction"/>.
        /// </summary>
        public AnimationCoordinateSystem DirectionCoordinateSystem
        {
            get => (AnimationCoordinateSystem)this.AnimationTranslationActionInCore.DirectionCoordinateSystem;
            set
            {
                // The two coordinate system enums are matched by numeric value through byte. Their
                // members must keep the same numbers and fit in a byte.
                var directionCoordinateSystemNative = (GalviTec.AnimationCoordinateSystem)(byte)value;
                this.AnimationTranslationActionInCore.DirectionCoordinateSystem = directionCoordinateSystemNative;
            }
        }

        /// <summary>
        /// Gets or sets the magnitude of translation along <see cref="Direction"/>.
        /// </summary>
        public float Distance
        {
            get => this.AnimationTranslationActionInCore.Distance;
            set => this.AnimationTranslationActionInCore.Distance = value;
        }

        internal AnimationTranslationAction(Animation animation, GalviTec.AnimationTranslationAction animationTranslationActionInCore) : base(animationTranslationActionInCore)
        {
            this.Animation = animation;
            this.AnimationTranslationActionInCore = animationTranslationActionInCore;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationRotationAction : AnimationDurationActionBase
    {
        internal Animation Animation { get; }

        internal GalviTec.AnimationRotationAction AnimationRotationActionInCore { get; }

        /// <summary>
        /// Gets or sets the angular rotation.
        /// </summary>
        public float Angle
        {
            get => this.AnimationRotationActionInCore.Angle;
            set => this.AnimationRotationActionInCore.Angle = value;
        }

        /// <summary>
        /// Gets or sets the rotation axis.
        /// </summary>
        public Vector3D Axis
        {
            get => new Vector3D(this.AnimationRotationActionInCore.Axis);
            set
            {
                var axis = new Vector3(value.X, value.Y, value.Z);
                this.AnimationRotationActionInCore.Axis = axis;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate system context associated with <see cref="Axis"/>.
        /// </summary>
        public AnimationCoordinateSystem AxisCoordinateSystem
        {
            // Uses the same numeric mapping as DirectionCoordinateSystem, so these values must
            // stay aligned with the core's.
            get => (AnimationCoordinateSystem)this.AnimationRotationActionInCore.AxisCoordinateSystem;
            set
            {
                var axisCoordinateSystem = (GalviTec.AnimationCoordinateSystem)(byte)value;
                this.AnimationRotationActionInCore.AxisCoordinateSystem = axisCoordinateSystem;
            }
        }

        /// <summary>
        /// Gets or sets the rotation center.
        /// </summary>
        public Vector3D Center
        {
            get => new Vector3D(this.AnimationRotationActionInCore.Center);
            set
            {
                var center = new Vector3(value.X, value.Y, value.Z);
                this.AnimationRotationActionInCore.Center = center;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate system context associated with <see cref="Center"/>.
        /// </summary>
        public AnimationCoordinateSystem CenterCoordinateSystem
        {
            get => (AnimationCoordinateSystem)this.AnimationRotationActionInCore.CenterCoordinateSystem;
            set
            {
                var centerCoordinateSystem = (GalviTec.AnimationCoordinateSystem)(byte)value;
                this.AnimationRotationActionInCore.CenterCoordinateSystem = centerCoordinateSystem;
            }
        }

        internal AnimationRotationAction(Animation animation, GalviTec.AnimationRotationAction animationRotationActionInCore) : base(animationRotationActionInCore)
        {
            this.Animation = animation;
            this.AnimationRotationActionInCore = animationRotationActionInCore;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationLinkAction : AnimationDurationActionBase
    {
        private AnimationGroup _linkedGroup;

        internal Animation Animation { get; }

        internal GalviTec.AnimationLinkAction AnimationLinkActionInCore { get; }

        /// <summary>
        /// Gets the animation link.
        /// </summary>
        public AnimationGroup LinkedGroup
        {
            get
            {
                // Resolved lazily like WiredGroup. It stays null, and is looked up again, while no
                // wrapper matches.
                if (_linkedGroup == null)
                {
                    _linkedGroup = this.Animation.GetGroupByInCore(this.AnimationLinkActionInCore.LinkedGroup);
                }
                return _linkedGroup;
            }
        }

        internal AnimationLinkAction(Animation animation, GalviTec.AnimationLinkAction animationLinkActionInCore) : base(animationLinkActionInCore)
        {
            this.Animation = animation;
            this.AnimationLinkActionInCore = animationLinkActionInCore;
        }

        internal AnimationLinkAction(Animation animation, GalviTec.AnimationLinkAction animationLinkActionInCore, AnimationGroup linkedGroup) : this(animation, animationLinkActionInCore)
        {
            _linkedGroup = linkedGroup;
        }

        /// <summary>
        /// Sets the <see cref="LinkedGroup"/>.
        /// This returns false if not the group from the same animation.
        /// </summary>
        public bool SetLinkedGroup(AnimationGroup linkedGroup)
        {
            // The cache changes only when the core accepts the group; on false the previously
            // linked group stays. A null argument throws.
            if (this.AnimationLinkActionInCore.SetLinkedGroup(linkedGroup.AnimationGroupInCore))
            {
                _linkedGroup = linkedGroup;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// An action for an animation group.
    /// </summary>
    public class AnimationDurationActionBase : AnimationActionBase
    {
        internal GalviTec.AnimationDurationActionBase AnimationDurationActionBaseInCore { get; }

        /// <summary>
        /// Gets or sets duration time of this action.
        /// </summary>
        public TimeSpan Duration
        {
            get => this.AnimationDurationActionBaseInCore.Duration;
            set => this.AnimationDurationActionBaseInCore.Duration = value;
        }

        /// <summary>
        /// Gets or sets the time point of this action where this action occurs in the animation.
        /// </summary>
        public TimeSpan Timepoint
        {
            get => this.AnimationDurationActionBaseInCore.Timepoint;
            set => this.AnimationDurationActionBaseInCore.Timepoint = value;
        }

        /// <summary>
        /// Keeps the same core object as a duration action, so Duration and Timepoint work for
        /// every derived action.
        /// </summary>
        internal AnimationDurationActionBase(GalviTec.AnimationDurationActionBase animationDurationActionBaseInCore) : base(animationDurationActionBaseInCore)
        {
            this.AnimationDurationActionBaseInCore = animationDurationActionBaseInCore;
        }
    }
}
