/*
 * Exposes a native explode manager: the properties read its fields and write them through native
 * setters, and the methods forward to native calls and pass their results back unchanged. The
 * constructor registers a callback with the native manager, and that callback turns each native
 * explode event into one of the four managed events. The delegate is stored in a field before it
 * is registered, so the garbage collector cannot reclaim it while native code can still call it.
 */
using System;

namespace GalviTec
{
    public partial class ExplodeManager
    {
        /// <summary>
        /// Raised from OnExplodeEvent whenever the native manager reports an activation.
        /// </summary>
        public event EventHandler Activated;

        public event EventHandler Deactivated;

        public event EventHandler Updated;

        public event EventHandler Restored;

        public unsafe float ExplodeRatio
        {
            get
            {
                // Read directly from the native field, while writes go through the native setter.
                float result = m_explodeManager->ExplodeRatio;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                NativeMethods.VIZ_vis_ExplodeManager_ExplodeRatio_set(m_explodeManager, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe ExplodeMode Mode
        {
            get
            {
                viz.ExplodeMode result = m_explodeManager->Mode;
                GC.KeepAlive(this);
                return (ExplodeMode)result;
            }

            set
            {
                NativeMethods.VIZ_vis_ExplodeManager_Mode_set(m_explodeManager, (viz.ExplodeMode)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Vector3 Direction
        {
            get
            {
                // Built from the address of the native direction field.
                Vector3 result = new Vector3(&m_explodeManager->Direction);
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                // The value is converted to its native form before it is handed to the native
                // setter.
                NativeMethods.VIZ_vis_ExplodeManager_Direction_set(m_explodeManager, value.ToNative());
                GC.KeepAlive(this);
            }
        }

        public unsafe float DistanceRatio
        {
            get
            {
                float result = m_explodeManager->DistanceRatio;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                NativeMethods.VIZ_vis_ExplodeManager_DistanceRatio_set(m_explodeManager, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe float LevelDistanceDecay
        {
            get
            {
                float result = m_explodeManager->LevelDistanceDecay;
                GC.KeepAlive(this);
                return result;
            }

            set
            {
                NativeMethods.VIZ_vis_ExplodeManager_LevelDistanceDecay_set(m_explodeManager, value);
                GC.KeepAlive(this);
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Activate()
        {
            // Returns the native result as is; the managed Activated event is raised only if the
            // native side calls back.
            bool result = NativeMethods.VIZ_vis_ExplodeManager_Activate(m_explodeManager);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// shouldRestore is passed through as a one-byte boolean.
        /// </summary>
        public unsafe void Deactivate([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool shouldRestore)
        {
            NativeMethods.VIZ_vis_ExplodeManager_Deactivate(m_explodeManager, shouldRestore);
            GC.KeepAlive(this);
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Update()
        {
            // Returns the native result as is; Updated is raised separately, through the callback.
            bool result = NativeMethods.VIZ_vis_ExplodeManager_Update(m_explodeManager);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe void Restore()
        {
            NativeMethods.VIZ_vis_ExplodeManager_Restore(m_explodeManager);
            GC.KeepAlive(this);
        }

        internal unsafe viz.ExplodeManager* GetNative()
        {
            return m_explodeManager;
        }

        /// <summary>
        /// Maps each native event type to one managed event. The null-conditional invoke means an
        /// event with no subscribers does nothing, and an event type not listed in the switch is
        /// ignored.
        /// </summary>
        private unsafe void OnExplodeEvent(viz.ExplodeEventArgs* args)
        {
            switch (args->Type)
            {
                case viz.ExplodeEventType.Activated:
                    // Each case passes EventArgs.Empty, so handlers get no payload and must read
                    // the manager's properties for its state.
                    EventArgs empty = EventArgs.Empty;
                    Activated?.Invoke(this, empty);
                    break;

                case viz.ExplodeEventType.Deactivated:
                    EventArgs empty2 = EventArgs.Empty;
                    Deactivated?.Invoke(this, empty2);
                    break;

                case viz.ExplodeEventType.Updated:
                    EventArgs empty3 = EventArgs.Empty;
                    Updated?.Invoke(this, empty3);
                    break;

                case viz.ExplodeEventType.Restored:
                    EventArgs empty4 = EventArgs.Empty;
                    Restored?.Invoke(this, empty4);
                    break;
            }
        }

        private unsafe viz.ExplodeManager* m_explodeManager;

        /// <summary>
        /// Keeps the callback delegate reachable for as long as this wrapper lives.
        /// </summary>
        private ExplodeEventDelegate m_eventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe ExplodeManager(Core core, viz.ExplodeManager* native)
        {
            m_explodeManager = native;
            // The delegate is assigned to the field before it is registered, so nothing exists
            // only as a temporary object during registration.
            m_eventDelegate = OnExplodeEvent;
            // From this point on the native manager can call OnExplodeEvent.
            native->SetOnExplodeEventCallback(m_eventDelegate);
        }
    }
}
