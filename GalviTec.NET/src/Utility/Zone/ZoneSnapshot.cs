using System.Collections.Generic;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// The whole zone registry at one moment (for undo/redo): each zone's state and the next free ID.
    /// </summary>
    internal class ZoneSnapshot
    {
        public int NextID;
        public readonly List<ManagerBase.ZoneSnapshotEntry> Entries = new List<ManagerBase.ZoneSnapshotEntry>();
    }
}
