using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    public partial class SnapshotManager
    {
        /// <summary>
        /// Writes the snapshots and their sketches to a markup JSON file; false when the file cannot be written.
        /// </summary>
        public unsafe bool Export(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            var result = viz.ModelFile.ExportMarkup(m_snapshotManager->m_core, path, viz.ModelFile.MarkupKinds.Snapshots);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Adds the snapshots and their sketches of a markup JSON file written by Export; each is reported through
        /// Imported. False when the file cannot be read or is not a markup file.
        /// </summary>
        public unsafe bool Import(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return false;
            var result = viz.ModelFile.ImportMarkup(m_snapshotManager->m_core, path, viz.ModelFile.MarkupKinds.Snapshots);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Captures the camera of the active view as a new snapshot with the given text. With
        /// enableUi false the view's overlays are left out of the captured image. The engine
        /// reports the snapshot through OnSnapshotEvent, which adds the wrapper returned here.
        /// </summary>
        public unsafe Snapshot CreateSnapshot(string text, bool enableUi)
        {
            var snapshot = GetSnapshot(m_snapshotManager->CaptureActiveView(text ?? string.Empty, enableUi));
            GC.KeepAlive(this);
            return snapshot;
        }

        /// <summary>
        /// Copies the snapshot's camera and image into a new snapshot with the given text; null
        /// when the source is invalid.
        /// </summary>
        public unsafe Snapshot CloneSnapshot(Snapshot source, string text)
        {
            if (source == null || !source.IsValid) return null;
            var snapshot = GetSnapshot(m_snapshotManager->CloneSnapshot(source.GetNative(), text ?? string.Empty));
            GC.KeepAlive(this);
            return snapshot;
        }

        /// <summary>
        /// Deletes the valid snapshots among the given ones, with their sketches; each raises
        /// Deleted and is then invalid.
        /// </summary>
        public unsafe void DeleteSnapshots(IEnumerable<Snapshot> snapshots)
        {
            // A copy, because the handlers change the list the caller may be enumerating.
            foreach (var snapshot in snapshots.Where(s => s != null && s.IsValid).ToList())
            {
                m_snapshotManager->DeleteSnapshot(snapshot.GetNative());
            }
            GC.KeepAlive(this);
        }
    }
}
