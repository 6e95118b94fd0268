// Stand-in for the native 3D engine: animations, their groups and actions, camera keyframes and the
// animation manager. Actions share one header (type, owning group, time point, duration) so that a
// pointer to any action can be read as viz.AnimationActionBase*. AnimationEventArgs is read at raw
// offsets by GalviTec.AnimationManager: kind at 0, begin/end of Animation* at +8/+16.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum AnimationCoordinateSystem : byte { Local, World }

    public enum AnimationEventType : int { Created, Deleted, Activated, Deactivated }

    public enum AnimationPlaybackEventType : int { Played, Paused, Stopped, AnimationActions, Other }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationEventArgs
    {
        [FieldOffset(0)] public AnimationEventType type;
        [FieldOffset(8)] public Animation** first;
        [FieldOffset(16)] public Animation** last;
    }

    public unsafe partial struct AnimationPlaybackEventArgs
    {
        public AnimationPlaybackEventType type;
        /// <summary>Playback time in seconds.</summary>
        public double playbackTime;
    }

    /// <summary>Managed state behind an animation block: its name, top-level groups and playback callback.</summary>
    internal sealed class AnimationData
    {
        public string Name = string.Empty;
        public readonly List<IntPtr> Groups = new List<IntPtr>();
        public GalviTec.AnimationPlaybackEventDelegate PlaybackCallback;
    }

    /// <summary>Managed state behind a group block: its name, child groups and actions.</summary>
    public sealed class AnimationGroupData
    {
        public string Name = string.Empty;
        public readonly List<IntPtr> Groups = new List<IntPtr>();
        public readonly List<IntPtr> Actions = new List<IntPtr>();
    }

    public unsafe partial struct Animation
    {
        public AnimationManager* m_manager;
        public byte isActive;
        public byte isPlaying;
        /// <summary>Seconds.</summary>
        public double stepInterval;
        public double playbackTime;
        public double duration;
        public uint m_nextGroupId;

        private Animation* Self { get { fixed (Animation* p = &this) return p; } }

        internal AnimationData Data => EngineState<AnimationData>.Of(Self);

        public string GetName() => Data.Name;
        public void SetName(string name) { Data.Name = name; }
        public void SetStepInterval(double seconds) { stepInterval = Math.Max(0.0, seconds); }
        public void SetPlaybackTime(double seconds) { playbackTime = Math.Max(0.0, Math.Min(seconds, duration)); }
        public void SetDuration(double seconds)
        {
            duration = Math.Max(0.0, seconds);
            if (playbackTime > duration) playbackTime = duration;
        }
        public bool IsPlaybackCompleted() => isPlaying == 0 && duration > 0.0 && playbackTime >= duration;

        public int GetGroupCount() => Data.Groups.Count;
        public AnimationGroup* GetGroup(int index) => (AnimationGroup*)Data.Groups[index];

        public AnimationGroup* CreateGroup(string name)
        {
            var g = AnimationGroup.Create(Self, null, name);
            Data.Groups.Add((IntPtr)g);
            return g;
        }

        public void DeleteGroup(AnimationGroup* group)
        {
            if (Data.Groups.Remove((IntPtr)group)) AnimationGroup.Destroy(group);
        }

        /// <summary>Depth-first search of the group tree by id; null when none has it.</summary>
        public AnimationGroup* FindGroup(uint id)
        {
            foreach (var g in Data.Groups)
            {
                var found = ((AnimationGroup*)g)->FindGroup(id);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Makes this the manager's active animation; the previous one is deactivated first.</summary>
        public void Activate()
        {
            if (isActive != 0) return;
            if (m_manager != null) m_manager->DeactivateAll();
            isActive = 1;
            if (m_manager != null) m_manager->Raise(AnimationEventType.Activated, Self);
        }

        public void Deactivate()
        {
            if (isActive == 0) return;
            if (isPlaying != 0) Stop();
            isActive = 0;
            if (m_manager != null) m_manager->Raise(AnimationEventType.Deactivated, Self);
        }

        public void Play()
        {
            if (playbackTime >= duration) playbackTime = 0.0;
            isPlaying = 1;
            RaisePlayback(AnimationPlaybackEventType.Played);
        }

        public void Pause()
        {
            if (isPlaying == 0) return;
            isPlaying = 0;
            RaisePlayback(AnimationPlaybackEventType.Paused);
        }

        public void Stop()
        {
            isPlaying = 0;
            playbackTime = 0.0;
            RaisePlayback(AnimationPlaybackEventType.Stopped);
        }

        internal void SetOnPlaybackEventCallback(GalviTec.AnimationPlaybackEventDelegate callback) { Data.PlaybackCallback = callback; }

        private void RaisePlayback(AnimationPlaybackEventType type)
        {
            var callback = Data.PlaybackCallback;
            if (callback == null) return;
            AnimationPlaybackEventArgs args;
            args.type = type;
            args.playbackTime = playbackTime;
            callback(&args);
        }

        public static void Destroy(Animation* a)
        {
            foreach (var g in a->Data.Groups) AnimationGroup.Destroy((AnimationGroup*)g);
            EngineState<AnimationData>.Remove(a);
            EngineHeap.Free(a);
        }
    }

    public unsafe partial struct AnimationGroup
    {
        public uint id;
        /// <summary>Id of the parent group, 0 for a top-level group.</summary>
        public uint parentID;
        public byte isSelected;
        public Animation* animation;
        public AnimationNodeList nodes;

        private AnimationGroup* Self { get { fixed (AnimationGroup* p = &this) return p; } }

        internal AnimationGroupData Data => EngineState<AnimationGroupData>.Of(Self);

        public static AnimationGroup* Create(Animation* animation, AnimationGroup* parent, string name)
        {
            var g = EngineHeap.New<AnimationGroup>();
            g->id = ++animation->m_nextGroupId;
            g->parentID = parent == null ? 0u : parent->id;
            g->animation = animation;
            g->Data.Name = name;
            return g;
        }

        public static void Destroy(AnimationGroup* g)
        {
            foreach (var c in g->Data.Groups) Destroy((AnimationGroup*)c);
            foreach (var a in g->Data.Actions) AnimationActionBase.Destroy((AnimationActionBase*)a);
            g->nodes.Free();
            EngineState<AnimationGroupData>.Remove(g);
            EngineHeap.Free(g);
        }

        public int GetGroupCount() => Data.Groups.Count;
        public AnimationGroup* GetGroup(int index) => (AnimationGroup*)Data.Groups[index];
        public int GetActionCount() => Data.Actions.Count;
        public AnimationActionBase* GetAction(int index) => (AnimationActionBase*)Data.Actions[index];

        public AnimationGroup* CreateGroup(string name)
        {
            var g = Create(animation, Self, name);
            Data.Groups.Add((IntPtr)g);
            return g;
        }

        public void DeleteGroup(AnimationGroup* group)
        {
            if (Data.Groups.Remove((IntPtr)group)) Destroy(group);
        }

        public AnimationGroup* FindGroup(uint groupId)
        {
            if (id == groupId) return Self;
            foreach (var c in Data.Groups)
            {
                var found = ((AnimationGroup*)c)->FindGroup(groupId);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>False when the node is already in the group.</summary>
        public bool AddNode(Node* node)
        {
            if (node == null || nodes.Contains(node)) return false;
            nodes.Add(node);
            return true;
        }

        public void RemoveNode(Node* node) { nodes.Remove(node); }

        /// <summary>Creates an action of the given type at the end of the group's actions.</summary>
        public AnimationActionBase* CreateAction(GalviTec.AnimationActionType type, double timepoint)
        {
            var a = AnimationActionBase.Create(type, Self, timepoint);
            Data.Actions.Add((IntPtr)a);
            return a;
        }

        public void DeleteAction(AnimationActionBase* action)
        {
            if (Data.Actions.Remove((IntPtr)action)) AnimationActionBase.Destroy(action);
        }
    }

    /// <summary>Stand-in for the native vector of a group's node pointers.</summary>
    public unsafe partial struct AnimationNodeList
    {
        public void* _Myfirst;
        public void* _Mylast;
        public void* _Myend;

        private int Count => (int)((Node**)_Mylast - (Node**)_Myfirst);

        public bool Contains(Node* node)
        {
            for (var p = (Node**)_Myfirst; p != (Node**)_Mylast; p++) if (*p == node) return true;
            return false;
        }

        public void Add(Node* node)
        {
            int n = Count;
            if (_Mylast == _Myend)
            {
                int cap = n == 0 ? 4 : n * 2;
                var block = (Node**)Marshal.AllocHGlobal(cap * sizeof(Node*));
                for (int i = 0; i < n; i++) block[i] = ((Node**)_Myfirst)[i];
                if (_Myfirst != null) Marshal.FreeHGlobal((IntPtr)_Myfirst);
                _Myfirst = block; _Mylast = block + n; _Myend = block + cap;
            }
            *(Node**)_Mylast = node;
            _Mylast = (Node**)_Mylast + 1;
        }

        public void Remove(Node* node)
        {
            var first = (Node**)_Myfirst;
            int n = Count;
            for (int i = 0; i < n; i++)
            {
                if (first[i] != node) continue;
                for (int j = i; j < n - 1; j++) first[j] = first[j + 1];
                _Mylast = (Node**)_Mylast - 1;
                return;
            }
        }

        public void Free()
        {
            if (_Myfirst != null) Marshal.FreeHGlobal((IntPtr)_Myfirst);
            _Myfirst = _Mylast = _Myend = null;
        }
    }

    /// <summary>Header shared by every action.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationActionBase
    {
        [FieldOffset(0)] public byte type;
        [FieldOffset(8)] public AnimationGroup* group;
        /// <summary>Seconds from the start of the animation.</summary>
        [FieldOffset(16)] public double timepoint;

        public void SetTimepoint(double seconds) { timepoint = Math.Max(0.0, seconds); }

        public static AnimationActionBase* Create(GalviTec.AnimationActionType type, AnimationGroup* group, double timepoint)
        {
            var a = EngineHeap.New<AnimationActionBase>();
            a->type = (byte)type;
            a->group = group;
            a->timepoint = timepoint;
            if (type == GalviTec.AnimationActionType.Visibility) ((AnimationVisibilityAction*)a)->isVisible = 1;
            return a;
        }

        public static void Destroy(AnimationActionBase* a)
        {
            if (a->type == (byte)GalviTec.AnimationActionType.Wire) ((AnimationWireAction*)a)->ClearWires();
            EngineHeap.Free(a);
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationDurationActionBase
    {
        [FieldOffset(0)] public AnimationActionBase header;
        /// <summary>Seconds.</summary>
        [FieldOffset(24)] public double duration;

        public void SetDuration(double seconds) { duration = Math.Max(0.0, seconds); }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationInstantActionBase
    {
        [FieldOffset(0)] public AnimationActionBase header;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationRotationAction
    {
        [FieldOffset(0)] public AnimationDurationActionBase header;
        [FieldOffset(32)] public byte centerCoordinateSystem;
        [FieldOffset(33)] public byte axisCoordinateSystem;
        [FieldOffset(36)] public Vector3 center;
        [FieldOffset(48)] public Vector3 axis;
        [FieldOffset(60)] public float angle;

        public void SetCenterCoordinateSystem(AnimationCoordinateSystem value) { centerCoordinateSystem = (byte)value; }
        public void SetAxisCoordniateSystem(AnimationCoordinateSystem value) { axisCoordinateSystem = (byte)value; }
        public void SetAngle(float value) { angle = value; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationTranslationAction
    {
        [FieldOffset(0)] public AnimationDurationActionBase header;
        [FieldOffset(32)] public byte directionCoordinateSystem;
        [FieldOffset(36)] public Vector3 direction;
        [FieldOffset(48)] public float distance;

        public void SetDirectionCoordinateSystem(AnimationCoordinateSystem value) { directionCoordinateSystem = (byte)value; }
        public void SetDistance(float value) { distance = value; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationVisibilityAction
    {
        [FieldOffset(0)] public AnimationInstantActionBase header;
        [FieldOffset(32)] public byte isVisible;

        public void SetIsVisible(bool value) { isVisible = (byte)(value ? 1 : 0); }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationLinkAction
    {
        [FieldOffset(0)] public AnimationDurationActionBase header;
        [FieldOffset(32)] public AnimationGroup* linkedGroup;

        /// <summary>A group cannot be linked to itself.</summary>
        public bool SetLinkedGroup(AnimationGroup* group)
        {
            if (group == null || group == header.header.group) return false;
            linkedGroup = group;
            return true;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationColorAlphaAction
    {
        [FieldOffset(0)] public AnimationInstantActionBase header;
        [FieldOffset(32)] public byte hasColor;
        [FieldOffset(36)] public rc color;

        /// <summary>Null clears the colour, so the group shows its own colour again.</summary>
        public void SetColor(rc* value)
        {
            if (value == null) { hasColor = 0; color = default; }
            else { hasColor = 1; color = *value; }
        }
    }

    /// <summary>The wires are start/end point pairs kept in an unmanaged array.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct AnimationWireAction
    {
        [FieldOffset(0)] public AnimationDurationActionBase header;
        [FieldOffset(32)] public AnimationGroup* wiredGroup;
        [FieldOffset(40)] public Vector3* wires;
        [FieldOffset(48)] public uint wireCount;
        [FieldOffset(52)] public uint wireCapacity;

        public void SetWiredGroup(AnimationGroup* group) { wiredGroup = group; }
        public uint GetWireCount() => wireCount;
        public Vector3* GetWireStart(uint index) => wires + index * 2;
        public Vector3* GetWireEnd(uint index) => wires + index * 2 + 1;

        public void AddWire(Vector3* start, Vector3* end)
        {
            if (wireCount == wireCapacity)
            {
                uint cap = wireCapacity == 0 ? 4u : wireCapacity * 2;
                var block = (Vector3*)Marshal.AllocHGlobal((int)(cap * 2 * sizeof(Vector3)));
                for (uint i = 0; i < wireCount * 2; i++) block[i] = wires[i];
                if (wires != null) Marshal.FreeHGlobal((IntPtr)wires);
                wires = block;
                wireCapacity = cap;
            }
            wires[wireCount * 2] = *start;
            wires[wireCount * 2 + 1] = *end;
            wireCount++;
        }

        public bool RemoveWire(uint index)
        {
            if (index >= wireCount) return false;
            for (uint i = index * 2; i + 2 < wireCount * 2; i++) wires[i] = wires[i + 2];
            wireCount--;
            return true;
        }

        public void ClearWires()
        {
            if (wires != null) Marshal.FreeHGlobal((IntPtr)wires);
            wires = null;
            wireCount = wireCapacity = 0;
        }
    }

    /// <summary>A camera pose stored for an animation.</summary>
    public unsafe partial struct CameraKeyframe
    {
        public Core* m_core;
        public CameraState m_camera;
        public byte m_isRecorded;
    }

    public unsafe partial struct AnimationManager
    {
        public Core* m_core;
        public PtrList<Animation> m_animations;

        private AnimationManager* Self { get { fixed (AnimationManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnAnimationEventCallback(GalviTec.AnimationEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Creates an inactive animation with a one-second step and raises Created.</summary>
        public Animation* CreateAnimation(string name)
        {
            var a = EngineHeap.New<Animation>();
            a->m_manager = Self;
            a->stepInterval = 1.0;
            a->Data.Name = name ?? string.Empty;
            m_animations.Add(a);
            Raise(AnimationEventType.Created, a);
            return a;
        }

        /// <summary>Raises Deleted while the animation is still readable, then frees it.</summary>
        public void DeleteAnimation(Animation* a)
        {
            if (!m_animations.Remove(a)) return;
            Raise(AnimationEventType.Deleted, a);
            Animation.Destroy(a);
        }

        public void DeactivateAll()
        {
            foreach (Animation* a in m_animations) a->Deactivate();
        }

        public void Raise(AnimationEventType type, Animation* a)
        {
            var callback = Data.EventCallback as GalviTec.AnimationEventDelegate;
            if (callback == null) return;
            var items = stackalloc Animation*[1];
            items[0] = a;
            AnimationEventArgs args;
            args.type = type;
            args.first = items;
            args.last = items + 1;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, AnimationManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () => manager->m_animations.Clear());
        }
    }
}

/// <summary>Stand-in for the engine's animation functions.</summary>
internal unsafe partial class Module1
{
    internal static void AnimationManager_DeleteAnimation(viz.AnimationManager* manager, viz.Animation* animation)
    {
        manager->DeleteAnimation(animation);
    }

    /// <summary>Stores the camera of the core's main view in the keyframe.</summary>
    internal static void CameraKeyframe_RecordKeyframeCamera(viz.CameraKeyframe* keyframe)
    {
        var camera = CurrentCamera(keyframe->m_core);
        if (camera == null) return;
        keyframe->m_camera = camera->m_state;
        keyframe->m_isRecorded = 1;
    }

    /// <summary>The camera of the active view of the core, or null when it has none.</summary>
    private static viz.Camera* CurrentCamera(viz.Core* core)
    {
        if (core == null || core->m_viewManager == null) return null;
        var view = core->m_viewManager->View != null ? core->m_viewManager->View : core->m_viewManager->m_mainView;
        return view == null ? null : view->Camera;
    }
}
