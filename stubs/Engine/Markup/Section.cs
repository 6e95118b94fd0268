// Stand-in for the native 3D engine: section planes and boxes, their faces and the section manager.
// A plane section has one face, a box section six; the faces are kept in an unmanaged array.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum SectionType : int { Plane, Box }

    public enum SectionDirection : int { XPlus, XMinus, YPlus, YMinus, ZPlus, ZMinus, InBox, OutBox }

    public enum SectionEvent : int
    {
        Create,
        Delete,
        EnableDisable,
        HideReveal,
        SelectDeselect,
        Move,
        Flip,
        DirectionChanged,
        HardwareTransform,
        Restore,
        Import,
    }

    public unsafe partial struct SectionFace
    {
        public Vector3 m_origin;
        public Vector3 m_normalDirection;
    }

    public unsafe partial struct SectionInfo
    {
        public uint ID;
    }

    public unsafe partial struct Section
    {
        public SectionInfo m_section;
        public SectionType m_type;
        public SectionDirection m_direction;
        public byte m_isSelected;
        public byte m_isEnabled;
        public byte m_isVisible;
        /// <summary>A parked section is kept but neither shown, enabled nor selected.</summary>
        public byte m_isParked;
        public SectionFace* m_faces;
        public int m_faceCount;
        public SectionManager* m_manager;

        private Section* Self { get { fixed (Section* p = &this) return p; } }

        public SectionType Type() => m_type;
        public bool IsSelected() => m_isSelected != 0;
        public bool IsEnabled() => m_isEnabled != 0;
        public bool IsVisible() => m_isVisible != 0;
        public bool IsParked() => m_isParked != 0;
        public SectionDirection GetDirection() => m_direction;

        /// <summary>Size in bytes of the face array.</summary>
        public int AllocatedSize() => m_faceCount * sizeof(SectionFace);

        public SectionFace* FaceAt(int index) => m_faces + index;

        /// <summary>Reverses the direction and every face normal, then raises Flip.</summary>
        public void Flip()
        {
            m_direction = (SectionDirection)((int)m_direction ^ 1);
            for (int i = 0; i < m_faceCount; i++)
            {
                m_faces[i].m_normalDirection.X = -m_faces[i].m_normalDirection.X;
                m_faces[i].m_normalDirection.Y = -m_faces[i].m_normalDirection.Y;
                m_faces[i].m_normalDirection.Z = -m_faces[i].m_normalDirection.Z;
            }
            if (m_manager != null) m_manager->Raise(SectionEvent.Flip, Self);
        }
    }

    public unsafe partial struct SectionEventArgs
    {
        public SectionEvent EventType;
        public SectionList SectionItems;
    }

    /// <summary>Range of section pointers in an event, read through begin() and end().</summary>
    public unsafe partial struct SectionList
    {
        public Section** m_begin;
        public Section** m_end;

        public Section** begin() => m_begin;
        public Section** end() => m_end;
    }

    public unsafe partial struct SectionManager
    {
        public Core* m_core;
        public PtrList<Section> m_sections;
        public uint m_nextId;
        /// <summary>Times the rendering space was recomputed (the stand-in draws nothing).</summary>
        public uint m_renderingSpaceUpdates;

        private SectionManager* Self { get { fixed (SectionManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnSectionEventCallback(GalviTec.Markup.SectionEventDelegate callback) { Data.EventCallback = callback; }

        public void UpdateRenderingSpace() { m_renderingSpaceUpdates++; }

        /// <summary>Creates an enabled, visible plane section through the point and raises Create.</summary>
        public Section* CreatePlaneSection(Vector3 origin, SectionDirection direction, bool imported = false)
        {
            var s = NewSection(SectionType.Plane, direction, 1);
            s->m_faces[0].m_origin = origin;
            s->m_faces[0].m_normalDirection = AxisNormal(direction);
            Raise(imported ? SectionEvent.Import : SectionEvent.Create, s);
            return s;
        }

        /// <summary>Creates an enabled, visible box section over the bounds and raises Create.</summary>
        public Section* CreateBoxSection(abr bounds, bool isInBox, bool imported = false)
        {
            var s = NewSection(SectionType.Box, isInBox ? SectionDirection.InBox : SectionDirection.OutBox, 6);
            var c = new Vector3 { X = (bounds.minX + bounds.maxX) / 2, Y = (bounds.minY + bounds.maxY) / 2, Z = (bounds.minZ + bounds.maxZ) / 2 };
            for (int i = 0; i < 6; i++)
            {
                var n = AxisNormal((SectionDirection)i);
                var o = c;
                if (i == 0) o.X = bounds.maxX; else if (i == 1) o.X = bounds.minX;
                else if (i == 2) o.Y = bounds.maxY; else if (i == 3) o.Y = bounds.minY;
                else if (i == 4) o.Z = bounds.maxZ; else o.Z = bounds.minZ;
                // In a box that keeps its inside the normals point outward; keeping the outside
                // turns them inward.
                if (!isInBox) { n.X = -n.X; n.Y = -n.Y; n.Z = -n.Z; }
                s->m_faces[i].m_origin = o;
                s->m_faces[i].m_normalDirection = n;
            }
            Raise(imported ? SectionEvent.Import : SectionEvent.Create, s);
            return s;
        }

        /// <summary>Raises Delete while the section is readable, then frees it.</summary>
        public void DeleteSection(Section* s)
        {
            if (!m_sections.Remove(s)) return;
            Raise(SectionEvent.Delete, s);
            if (s->m_faces != null) Marshal.FreeHGlobal((IntPtr)s->m_faces);
            EngineHeap.Free(s);
        }

        /// <summary>Raises HideReveal when the flag changes.</summary>
        public void SetSectionVisible(Section* s, bool isVisible)
        {
            if ((s->m_isVisible != 0) == isVisible) return;
            s->m_isVisible = (byte)(isVisible ? 1 : 0);
            Raise(SectionEvent.HideReveal, s);
        }

        /// <summary>Raises EnableDisable when the flag changes.</summary>
        public void SetSectionEnabled(Section* s, bool isEnabled)
        {
            if ((s->m_isEnabled != 0) == isEnabled) return;
            s->m_isEnabled = (byte)(isEnabled ? 1 : 0);
            Raise(SectionEvent.EnableDisable, s);
        }

        /// <summary>
        /// Sets an axis direction on a plane section (its face turns to that axis) or InBox/OutBox
        /// on a box section (the face normals turn inward or outward); raises DirectionChanged.
        /// </summary>
        public void SetSectionDirection(Section* s, SectionDirection direction)
        {
            bool isBoxDirection = direction == SectionDirection.InBox || direction == SectionDirection.OutBox;
            if ((s->m_type == SectionType.Box) != isBoxDirection || s->m_direction == direction) return;
            if (s->m_type == SectionType.Plane)
            {
                s->m_faces[0].m_normalDirection = AxisNormal(direction);
            }
            else
            {
                for (int i = 0; i < s->m_faceCount; i++)
                {
                    s->m_faces[i].m_normalDirection.X = -s->m_faces[i].m_normalDirection.X;
                    s->m_faces[i].m_normalDirection.Y = -s->m_faces[i].m_normalDirection.Y;
                    s->m_faces[i].m_normalDirection.Z = -s->m_faces[i].m_normalDirection.Z;
                }
            }
            s->m_direction = direction;
            Raise(SectionEvent.DirectionChanged, s);
        }

        /// <summary>World bounds of all nodes of the core's scene; a unit box at the origin when the scene is empty.</summary>
        public abr GetModelBounds()
        {
            var b = Bounds3.Empty;
            var scene = m_core == null ? null : m_core->m_scene;
            if (scene != null) scene->ForEachNode(p => b.Add(((Node*)p)->GetWorldBoundingBox()));
            if (b.IsEmpty) return new abr { minX = -0.5f, minY = -0.5f, minZ = -0.5f, maxX = 0.5f, maxY = 0.5f, maxZ = 0.5f };
            return new abr { minX = b.minX, minY = b.minY, minZ = b.minZ, maxX = b.maxX, maxY = b.maxY, maxZ = b.maxZ };
        }

        private Section* NewSection(SectionType type, SectionDirection direction, int faceCount)
        {
            var s = EngineHeap.New<Section>();
            s->m_section.ID = ++m_nextId;
            s->m_type = type;
            s->m_direction = direction;
            s->m_isEnabled = 1;
            s->m_isVisible = 1;
            s->m_faceCount = faceCount;
            s->m_faces = (SectionFace*)Marshal.AllocHGlobal(faceCount * sizeof(SectionFace));
            for (int i = 0; i < faceCount; i++) s->m_faces[i] = default;
            s->m_manager = Self;
            m_sections.Add(s);
            return s;
        }

        private static Vector3 AxisNormal(SectionDirection d)
        {
            switch (d)
            {
                case SectionDirection.XPlus: return new Vector3 { X = 1 };
                case SectionDirection.XMinus: return new Vector3 { X = -1 };
                case SectionDirection.YPlus: return new Vector3 { Y = 1 };
                case SectionDirection.YMinus: return new Vector3 { Y = -1 };
                case SectionDirection.ZPlus: return new Vector3 { Z = 1 };
                default: return new Vector3 { Z = -1 };
            }
        }

        public void Raise(SectionEvent type, Section* s)
        {
            var callback = Data.EventCallback as GalviTec.Markup.SectionEventDelegate;
            if (callback == null) return;
            var items = stackalloc Section*[1];
            items[0] = s;
            SectionEventArgs args;
            args.EventType = type;
            args.SectionItems.m_begin = items;
            args.SectionItems.m_end = items + 1;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, SectionManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () => manager->m_sections.Clear());
        }
    }
}
