// Stand-in for the native 3D engine: the decal box colours of the decal settings, the explode direction
// and the input manager's click and long-press durations.
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct DecalSettings
    {
        public Color4 HighlightedBoxFillColor;
        public Color4 HighlightedBoxStrokeColor;
        public Color4 SelectedBoxStrokeColor;
    }

    public unsafe partial struct InputManager
    {
        /// <summary>Longest press, in milliseconds, that still counts as a click.</summary>
        [FieldOffset(248)] public double m_clickDurationMs;
        /// <summary>Shortest press, in milliseconds, that counts as a long press.</summary>
        [FieldOffset(256)] public double m_longPressDurationMs;
    }
}

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        /// <summary>Sets the explode direction (normalised; a zero vector is ignored) and re-explodes when active.</summary>
        internal static void VIZ_vis_ExplodeManager_Direction_set(viz.ExplodeManager* manager, viz.Vector3 value)
        {
            double length = Math.Sqrt(value.X * (double)value.X + value.Y * (double)value.Y + value.Z * (double)value.Z);
            if (length < 1e-12) return;
            manager->Direction = new viz.Vector3 { X = (float)(value.X / length), Y = (float)(value.Y / length), Z = (float)(value.Z / length) };
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }
    }
}
