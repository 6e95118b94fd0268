using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Commits settings written to a core's SettingsManager. The core's setting setters only store
    /// values; <see cref="Apply"/> pushes them to the engine with SettingsManager.Apply().
    /// <list type="bullet">
    /// <item>Until <see cref="MarkReady"/> is called for a core (the control's initialisation),
    /// Apply does nothing for it: the control commits everything once when it marks the core
    /// ready.</item>
    /// <item>After <see cref="MarkClosed"/> Apply does nothing for that core again.</item>
    /// <item>Between <see cref="Begin"/> and <see cref="End"/> (nestable) calls are collected and
    /// each core is applied once when the outermost End runs.</item>
    /// </list>
    /// </summary>
    internal static class SettingsApplyScope
    {
        private enum CoreState
        {
            Ready,
            Closed,
        }

        private sealed class StateBox
        {
            internal CoreState State;
        }

        private static readonly object _Lock = new object();
        private static readonly ConditionalWeakTable<Core, StateBox> _States = new ConditionalWeakTable<Core, StateBox>();
        private static readonly List<Core> _Pending = new List<Core>();
        private static int _Depth;

        /// <summary>
        /// Opens the gate for <paramref name="core"/>: later Apply calls commit its settings.
        /// </summary>
        internal static void MarkReady(Core core)
        {
            if (core == null) return;
            lock (_Lock)
            {
                _States.GetOrCreateValue(core).State = CoreState.Ready;
            }
        }

        /// <summary>
        /// Closes the gate for <paramref name="core"/> for good (the core is being disposed);
        /// a pending batched apply for it is dropped.
        /// </summary>
        internal static void MarkClosed(Core core)
        {
            if (core == null) return;
            lock (_Lock)
            {
                _States.GetOrCreateValue(core).State = CoreState.Closed;
                _Pending.Remove(core);
            }
        }

        /// <summary>
        /// Starts collecting Apply calls; scopes nest.
        /// </summary>
        internal static void Begin()
        {
            lock (_Lock)
            {
                _Depth++;
            }
        }

        /// <summary>
        /// Ends a scope. The outermost End applies each core collected since the first Begin once,
        /// in the order they were first applied. An End without Begin does nothing.
        /// </summary>
        internal static void End()
        {
            List<Core> toApply = null;
            lock (_Lock)
            {
                if (_Depth == 0) return;
                _Depth--;
                if (_Depth == 0 && _Pending.Count > 0)
                {
                    toApply = new List<Core>(_Pending);
                    _Pending.Clear();
                }
            }
            if (toApply == null) return;
            foreach (Core core in toApply)
                Commit(core);
        }

        /// <summary>
        /// Commits the settings of <paramref name="core"/> now, or at the outermost End when a
        /// scope is open. Does nothing for a null core, a core not yet marked ready, or a closed
        /// one.
        /// </summary>
        internal static void Apply(Core core)
        {
            if (core == null) return;
            lock (_Lock)
            {
                if (!IsReady(core)) return;
                if (_Depth > 0)
                {
                    if (!_Pending.Contains(core)) _Pending.Add(core);
                    return;
                }
            }
            Commit(core);
        }

        private static bool IsReady(Core core)
        {
            StateBox box;
            return _States.TryGetValue(core, out box) && box.State == CoreState.Ready;
        }

        private static void Commit(Core core)
        {
            lock (_Lock)
            {
                if (!IsReady(core)) return;
            }
            core.SettingsManager.Apply();
        }
    }
}
