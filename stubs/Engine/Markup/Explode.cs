// Stand-in for the native 3D engine: the explode manager. The stand-in keeps the explode settings
// and state and raises the manager's events; it moves no geometry (the engine's view is not drawn).
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public enum ExplodeMode : int { Radial, Directional }

    public enum ExplodeEventType : int { Activated, Deactivated, Updated, Restored }

    public unsafe partial struct ExplodeEventArgs
    {
        public ExplodeEventType Type;
    }

    public unsafe partial struct ExplodeManager
    {
        public Core* m_core;
        public float ExplodeRatio;
        public ExplodeMode Mode;
        public Vector3 Direction;
        public float DistanceRatio;
        public float LevelDistanceDecay;
        public byte m_isActive;
        public byte m_isExploded;

        private ExplodeManager* Self { get { fixed (ExplodeManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnExplodeEventCallback(GalviTec.ExplodeEventDelegate callback) { Data.EventCallback = callback; }

        public void Raise(ExplodeEventType type)
        {
            var callback = Data.EventCallback as GalviTec.ExplodeEventDelegate;
            if (callback == null) return;
            ExplodeEventArgs args;
            args.Type = type;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, ExplodeManager* manager)
        {
            manager->m_core = core;
            manager->ExplodeRatio = 0.0f;
            manager->Mode = ExplodeMode.Radial;
            manager->Direction = new Vector3 { Z = 1f };
            manager->DistanceRatio = 1.0f;
            manager->LevelDistanceDecay = 1.0f;
        }
    }
}

namespace GalviTec
{
    /// <summary>Stand-in for the engine's explode functions.</summary>
    public static unsafe partial class NativeMethods
    {
        internal static void VIZ_vis_ExplodeManager_ExplodeRatio_set(viz.ExplodeManager* manager, float value)
        {
            manager->ExplodeRatio = Math.Max(0.0f, value);
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_Mode_set(viz.ExplodeManager* manager, viz.ExplodeMode value)
        {
            manager->Mode = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_DistanceRatio_set(viz.ExplodeManager* manager, float value)
        {
            manager->DistanceRatio = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_LevelDistanceDecay_set(viz.ExplodeManager* manager, float value)
        {
            manager->LevelDistanceDecay = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        /// <summary>False when explode is already active.</summary>
        internal static bool VIZ_vis_ExplodeManager_Activate(viz.ExplodeManager* manager)
        {
            if (manager->m_isActive != 0) return false;
            manager->m_isActive = 1;
            manager->Raise(viz.ExplodeEventType.Activated);
            return true;
        }

        internal static void VIZ_vis_ExplodeManager_Deactivate(viz.ExplodeManager* manager, bool shouldRestore)
        {
            if (manager->m_isActive == 0) return;
            if (shouldRestore) VIZ_vis_ExplodeManager_Restore(manager);
            manager->m_isActive = 0;
            manager->Raise(viz.ExplodeEventType.Deactivated);
        }

        /// <summary>Applies the current settings; false when explode is not active.</summary>
        internal static bool VIZ_vis_ExplodeManager_Update(viz.ExplodeManager* manager)
        {
            if (manager->m_isActive == 0) return false;
            manager->m_isExploded = (byte)(manager->ExplodeRatio > 0.0f ? 1 : 0);
            manager->Raise(viz.ExplodeEventType.Updated);
            return true;
        }

        internal static void VIZ_vis_ExplodeManager_Restore(viz.ExplodeManager* manager)
        {
            manager->m_isExploded = 0;
            manager->Raise(viz.ExplodeEventType.Restored);
        }
    }
}
