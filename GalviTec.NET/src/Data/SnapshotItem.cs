/*
 * Wraps a markup snapshot, exposing its camera state, text, image and flags through read-only
 * properties and letting callers rename it or restore its view. The read properties tolerate a
 * missing snapshot by returning null, empty, zero or false. UpdateText and both Restore overloads
 * dereference the snapshot directly. Renames are reported through an optional snapshot manager,
 * which is assigned separately from construction.
 */
using System;
using GalviTec.NET;

namespace GalviTec.NET.Data
{
    public class SnapshotItem : Interop.VIZCoreBase
    {
        internal GalviTec.Markup.Snapshot Snapshot;

        public CameraData CameraState
        {
            get
            {
                // A new CameraData wrapper is built from the snapshot's camera state on each read.
                if (Snapshot != null)
                    return new CameraData(VIZCore, Snapshot.CameraState);
                else
                    return null;
            }
        }

        public string Category
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.Category;
                else
                    return string.Empty;
            }
        }

        public string Description
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.Description;
                else
                    return string.Empty;
            }
        }

        public uint ID
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.ID;
                else
                    return 0;
            }
        }

        public System.Drawing.Image Image
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.Image;
                return null;
            }
        }

        public string Text
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.Text;
                else
                    return string.Empty;
            }
        }

        public bool IsDeleted
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.IsDeleted;

                return false;
            }
        }

        public bool IsValid
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.IsValid;

                return false;
            }
        }

        public int SketchCount
        {
            get
            {
                if (Snapshot != null)
                    return Snapshot.Sketches.Count;

                return 0;
            }
        }

        /// <summary>
        /// When this is null, UpdateText still changes the text but raises no notification.
        /// </summary>
        internal Manager.SnapshotManager _SnapshotManager;
        internal SnapshotItem(Core vizcore) : base(vizcore)
        {
        }
        internal SnapshotItem(Core vizcore, GalviTec.Markup.Snapshot snapshot) : base(vizcore)
        {
            // A null snapshot leaves the field null, so the guarded getters behave as if the item
            // were empty.
            if (snapshot == null) return;
            Snapshot = snapshot;
        }

        internal void UpdateText(string text)
        {
            // Identical text returns early, so the name-changed notification fires only on a real
            // change.
            if (Snapshot.Text == text) return;
            Snapshot.Text = text;

            _SnapshotManager?.FireOnSnapshotNameChanged(Snapshot.ID);
        }

        /// <summary>
        /// Restores into whichever view is active at call time; the TimeSpan overload also passes a
        /// duration to the snapshot's restore.
        /// </summary>
        public void Restore()
        {
            Snapshot.Restore(VIZCore.ViewManager.ActiveView);
        }

        public void Restore(TimeSpan timeSpan)
        {
            Snapshot.Restore(VIZCore.ViewManager.ActiveView, timeSpan);
        }
    }
}
