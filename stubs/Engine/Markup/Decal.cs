// Stand-in for the native 3D engine: decals (text or image labels placed on surfaces) and the
// decal manager.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum DecalType : int { Text, Image }

    public enum DecalEventType : int { Created, Deleted, Show, Hide, Select, Deselect, Move, Rotate, Imported }

    public unsafe partial struct Decal
    {
        public DecalType m_type;
        public rc m_textColor;
        public Image m_image;
        public float m_width;
        public float m_height;
        public Vector3 m_position;
        public Vector3 m_normal;
        public Vector3 m_dirUp;
        public float m_rotationAngle;
        public float m_offset;
        public byte m_isVisible;
        public byte m_isSelected;
        public byte m_isHighlighted;
        public byte m_isDeleted;
        public byte m_isSelectable;
        public byte m_isHighlightable;
        public byte m_isMovable;
        public DecalManager* m_manager;

        /// <summary>Offset of the decal from the surface along its normal; never negative.</summary>
        public void SetOffsetBase(float value) { m_offset = Math.Max(0.0f, value); }

        public void SetHighlighted(bool value) { m_isHighlighted = (byte)(value && m_isHighlightable != 0 ? 1 : 0); }

        /// <summary>A decal that stops being selectable is also deselected.</summary>
        public void SetSelectable(bool value)
        {
            m_isSelectable = (byte)(value ? 1 : 0);
            if (!value) m_isSelected = 0;
        }

        /// <summary>A decal that stops being highlightable loses its highlight.</summary>
        public void SetHighlightable(bool value)
        {
            m_isHighlightable = (byte)(value ? 1 : 0);
            if (!value) m_isHighlighted = 0;
        }

        /// <summary>The current stage of the scene the decal belongs to.</summary>
        public SceneStage* GetOwner() => m_manager->m_core->m_scene->GetCurrentStage();

        /// <summary>Counts a modification of the given stage.</summary>
        public static void NotifyModified(uint stageId) { viz_interop.SubmitSceneChange(stageId); }
    }

    public unsafe partial struct DecalEventArgs
    {
        public DecalEventType Type;
        public PtrList<Decal> Decals;
    }

    public unsafe partial struct DecalManager
    {
        public Core* m_core;
        public PtrList<Decal> m_decals;

        private DecalManager* Self { get { fixed (DecalManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnDecalEventCallback(GalviTec.Markup.DecalEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Creates a visible, selectable decal and raises Created.</summary>
        public Decal* CreateDecal(DecalType type, Vector3 position, Vector3 normal, Vector3 up, float width, float height, bool imported = false)
        {
            var d = CreateDecalSilently(type, position, normal, up, width, height);
            m_decals.Add(d);
            Raise(imported ? DecalEventType.Imported : DecalEventType.Created, d);
            return d;
        }

        /// <summary>Creates an image decal holding a copy of the BGRA pixels and raises Created.</summary>
        public Decal* CreateImageDecal(int pixelWidth, int pixelHeight, byte[] bgra, float width, float height, Vector3 position, Vector3 normal, Vector3 up)
        {
            var d = CreateDecalSilently(DecalType.Image, position, normal, up, width, height);
            d->m_image.Assign(pixelWidth, pixelHeight, bgra);
            m_decals.Add(d);
            Raise(DecalEventType.Created, d);
            return d;
        }

        private Decal* CreateDecalSilently(DecalType type, Vector3 position, Vector3 normal, Vector3 up, float width, float height)
        {
            var d = EngineHeap.New<Decal>();
            d->m_type = type;
            d->m_position = position;
            d->m_normal = normal;
            d->m_dirUp = up;
            d->m_width = width;
            d->m_height = height;
            d->m_textColor = new rc { R = 1f, G = 1f, B = 1f, A = 1f };
            d->m_isVisible = 1;
            d->m_isSelectable = 1;
            d->m_isHighlightable = 1;
            d->m_isMovable = 1;
            d->m_manager = Self;
            return d;
        }

        /// <summary>Marks the decal deleted and raises Deleted.</summary>
        public void DeleteDecal(Decal* d)
        {
            if (!m_decals.Remove(d)) return;
            d->m_isDeleted = 1;
            Raise(DecalEventType.Deleted, d);
        }

        public void Raise(DecalEventType type, Decal* d)
        {
            var callback = Data.EventCallback as GalviTec.Markup.DecalEventDelegate;
            if (callback == null) return;
            var list = new PtrList<Decal>();
            list.Add(d);
            DecalEventArgs args;
            args.Type = type;
            args.Decals = list;
            callback(&args);
            list.Free();
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, DecalManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Decal* d in manager->m_decals) d->m_isDeleted = 1;
                manager->m_decals.Clear();
            });
        }
    }
}
