// Stand-in for the native 3D engine: notes, their custom styles and the note manager.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct Note
    {
        public uint m_id;
        public GalviTec.Markup.NoteType m_type;
        /// <summary>Position of the text box; for a leader note, where the leader ends.</summary>
        public Vector3 m_leaderStartPos;
        public NotePointList m_leaderLinePoints;
        public bool m_isVisible;
        public bool m_isSelected;
        public bool m_isSelectable;
        public bool m_isHighlighted;
        public bool m_isHighlightable;
        public bool m_isDeleted;
        public bool m_isMovable;
        public CameraState m_cameraState;
        public NoteCustomStyle* m_customStyle;
        public std.vd m_customData;
        public NoteManager* m_manager;

        private Note* Self { get { fixed (Note* p = &this) return p; } }

        public string GetText() => EngineState<MarkupData>.Of(Self).Name ?? string.Empty;
        public void SetText(string text) { EngineState<MarkupData>.Of(Self).Name = text; }
    }

    /// <summary>Stand-in for the native vector of leader line points (first, finish, end of storage).</summary>
    public unsafe partial struct NotePointList
    {
        public Vector3* m_first;
        public Vector3* m_finish;
        public Vector3* m_end;

        public void Add(Vector3 p)
        {
            long n = m_finish - m_first;
            if (m_finish == m_end)
            {
                long cap = n == 0 ? 4 : n * 2;
                var block = (Vector3*)Marshal.AllocHGlobal((IntPtr)(cap * sizeof(Vector3)));
                for (long i = 0; i < n; i++) block[i] = m_first[i];
                if (m_first != null) Marshal.FreeHGlobal((IntPtr)m_first);
                m_first = block; m_finish = block + n; m_end = block + cap;
            }
            *m_finish = p;
            m_finish++;
        }
    }

    public unsafe partial struct NoteCustomStyle
    {
        public Optional<int> m_textSize;
        public Optional<rc> m_textColor;
        public Optional<int> m_textHorizontalAlignment;
        public Optional<rc> m_boxStrokeColor;
        public Optional<rc> m_boxFillColor;
        public Optional<float> m_lineStrokeThickness;
        public Optional<int> m_lineStrokePattern;
        public Optional<rc> m_lineStrokeColor;
        public Optional<rc> m_arrowColor;
        public Optional<float> m_arrowHeadSize;
        public Optional<int> m_symbolTextSize;
        public Optional<rc> m_symbolTextColor;
        public Optional<rc> m_symbolStrokeColor;
        public Optional<rc> m_symbolFillColor;
        public Optional<float> m_symbolSize;
    }

    public unsafe partial struct NoteEventArgs
    {
        public enum Type : int { created, deleted, visibility_changed, selection_changed, moved, custom_style_changed, imported }

        public Type type;
        public PtrList<Note> Notes;
    }

    public unsafe partial struct NoteManager
    {
        public Core* m_core;
        public PtrList<Note> m_notes;
        public uint m_nextId;

        private NoteManager* Self { get { fixed (NoteManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnNoteEventCallback(GalviTec.Markup.NoteEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>
        /// Creates a visible, selectable note with its text (and, for a surface note, the target
        /// point as the first leader point) and raises created.
        /// </summary>
        public Note* CreateNote(GalviTec.Markup.NoteType type, Vector3 textPosition, string text, Vector3* target, bool imported = false)
        {
            var n = EngineHeap.New<Note>();
            n->m_id = ++m_nextId;
            n->m_type = type;
            n->m_leaderStartPos = textPosition;
            if (target != null) n->m_leaderLinePoints.Add(*target);
            n->m_isVisible = true;
            n->m_isSelectable = true;
            n->m_isHighlightable = true;
            n->m_isMovable = true;
            n->m_manager = Self;
            n->SetText(text);
            m_notes.Add(n);
            Raise(imported ? NoteEventArgs.Type.imported : NoteEventArgs.Type.created, n);
            return n;
        }

        /// <summary>Raises visibility_changed when the flag changes.</summary>
        public void SetNoteVisible(Note* n, bool isVisible)
        {
            if (n->m_isVisible == isVisible) return;
            n->m_isVisible = isVisible;
            Raise(NoteEventArgs.Type.visibility_changed, n);
        }

        /// <summary>Marks the note deleted and raises deleted; the block stays for wrappers that still hold it.</summary>
        public void DeleteNote(Note* n)
        {
            if (!m_notes.Remove(n)) return;
            n->m_isDeleted = true;
            Raise(NoteEventArgs.Type.deleted, n);
        }

        public void Raise(NoteEventArgs.Type type, Note* n)
        {
            var callback = Data.EventCallback as GalviTec.Markup.NoteEventDelegate;
            if (callback == null) return;
            var list = new PtrList<Note>();
            list.Add(n);
            NoteEventArgs args;
            args.type = type;
            args.Notes = list;
            callback(&args);
            list.Free();
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, NoteManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Note* n in manager->m_notes) n->m_isDeleted = true;
                manager->m_notes.Clear();
            });
        }
    }
}

/// <summary>Stand-in for the engine's note functions that Note.cs calls through viz_interop.</summary>
internal static unsafe class viz_interop
{
    /// <summary>The scene of the core that owns the note's manager.</summary>
    internal static viz.Scene* GetNativeScene(viz.Note* note)
    {
        return note->m_manager->m_core->m_scene;
    }

    /// <summary>Counts the change on the scene's current stage (the stand-in has no undo stages).</summary>
    internal static void SubmitSceneChange(uint stageId)
    {
        lock (s_submitted)
        {
            s_submitted.TryGetValue(stageId, out var n);
            s_submitted[stageId] = n + 1;
        }
    }

    internal static void SetNoteHighlight(viz.Note* note, bool isHighlighted)
    {
        note->m_isHighlighted = isHighlighted && note->m_isHighlightable;
    }

    /// <summary>A note that stops being selectable is also deselected.</summary>
    internal static void SetNoteSelectable(viz.Note* note, bool isSelectable)
    {
        note->m_isSelectable = isSelectable;
        if (!isSelectable) note->m_isSelected = false;
    }

    /// <summary>A note that stops being highlightable loses its highlight.</summary>
    internal static void SetNoteHighlightable(viz.Note* note, bool isHighlightable)
    {
        note->m_isHighlightable = isHighlightable;
        if (!isHighlightable) note->m_isHighlighted = false;
    }

    private static readonly Dictionary<uint, uint> s_submitted = new Dictionary<uint, uint>();
}
