/*
 * Supplies the event-argument classes and handler delegate types that the library's managers and
 * views use to notify subscribers. All of them are nested inside EventManager, which has no
 * members beyond these nested types. Most argument classes only hold what their constructor
 * receives, but a few do work: ModelTreeNodeVisibleChangedEventArgs parses a delimited string into
 * parallel id and index lists that IsValid checks, and NodeEventArgs turns core node arguments
 * into Node wrappers lazily and caches them. ProgressFormValueChangedEventArgs turns a zero-based
 * position into a rounded percentage, and the two drag-finished classes derive per-axis distances
 * from start and end positions. Several classes carry a Cancel flag that starts false and stays
 * false unless a handler sets it. The delegates at the end pair each argument type with a handler
 * signature; every public one returns void, while three internal ones return a value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;


namespace GalviTec.NET.Event
{
    using Node = GalviTec.NET.Data.Node;
    using Animation = GalviTec.NET.Data.Animation;
    using PmiElement = GalviTec.NET.Data.PmiElement;
    using PmiManager = GalviTec.NET.Manager.PmiManager;
    using ProjectionManager = GalviTec.NET.Manager.ProjectionManager;

    /// <summary>
    /// Acts only as a grouping scope: it declares no fields, properties or methods of its own, so
    /// subscribers refer to the nested types as EventManager.XxxEventArgs and never need an
    /// EventManager instance.
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// Carries a list of animations; the constructor is internal, so only code in the library's
        /// own assembly can build one, and it stores the reference it receives rather than a
        /// separate list.
        /// </summary>
        public class AnimationEventArgs : EventArgs
        {
            public IReadOnlyList<Animation> Animations { get; }

            internal AnimationEventArgs(IReadOnlyList<Animation> animations)
            {
                Animations = animations;
            }
        }

        /// <summary>
        /// Carries the single animation whose playback state the notification is about, fixed at
        /// construction because the property has no setter.
        /// </summary>
        public class AnimationPlaybackEventArgs : EventArgs
        {
            public Animation Animation { get; }

            internal AnimationPlaybackEventArgs(Animation animation)
            {
                Animation = animation;
            }
        }
        /// <summary>
        /// Identifies a clash run by its integer ID; the setter is public, so a handler can
        /// overwrite the value other handlers will see.
        /// </summary>
        public class ClashEventArgs : EventArgs
        {
            public int ID { get; set; }


            public ClashEventArgs(int id)
            {
                ID = id;
            }
        }
        /// <summary>
        /// Only Progress is set by the constructor, so ID and Count stay 0 unless the raiser
        /// assigns them afterwards, for example with an object initializer.
        /// </summary>
        public class ClashProgressEventArgs : EventArgs
        {
            public int ID { get; set; }
            /// <summary>
            /// Total in set
            /// </summary>
            public int Count { get; set; }
            /// <summary>
            /// Finished (complete processed Count index )
            /// </summary>
            public int Progress { get; set; }


            public ClashProgressEventArgs(int progress)
            {
                Progress = progress;
            }
        }
        /// <summary>
        /// Pairs a list of nodes with the colour applied to them; both are stored as given and stay
        /// settable.
        /// </summary>
        public class CustomColorEventArgs : EventArgs
        {
            public Color CustomColor { get; set; }
            public List<GalviTec.NET.Data.Node> Objects { get; set; }
            

            public CustomColorEventArgs(List<GalviTec.NET.Data.Node> objects, Color color)
            {
                Objects = objects;
                CustomColor = color;
            }
        }
        /// <summary>
        /// Carries the tree node under a context-menu request; the property is typed Data.Node and
        /// the constructor parameter uses the Node alias, which names the same type.
        /// </summary>
        public class ModelTreeContextMenuEventArgs : EventArgs
        {
            public Data.Node Node { get; set; }

            public ModelTreeContextMenuEventArgs(Node node)
            {
                Node = node;
            }
        }

        /// <summary>
        /// Carries a 3D position and the object involved; SelectedObject is typed object, so a
        /// handler has to test its runtime type before using it.
        /// </summary>
        public class ViewContextMenuEventArgs : EventArgs
        {
            public GalviTec.NET.Data.Vector3D Position { get; set; }
            public Object SelectedObject { get; set; }
            public ViewContextMenuEventArgs(GalviTec.NET.Data.Vector3D position, Object selectedObject)
            {
                Position = position;
                SelectedObject = selectedObject;
            }
        }

        /// <summary>
        /// Carries the decal items of a notification; the internal constructor keeps creation
        /// inside the library, and the list is exposed through a get-only property.
        /// </summary>
        public class DecalEventArgs : EventArgs
        {
            public List<DecalItem> Decals { get; }

            internal DecalEventArgs(List<DecalItem> decals)
            {
                Decals = decals;
            }
        }

        /// <summary>
        /// Lists the effect items the notification covers; the list is stored as received and
        /// cannot be replaced after construction.
        /// </summary>
        public class EffectAddedEventArgs : EventArgs
        {
            public List<EffectItem> Items { get; }

            public EffectAddedEventArgs(List<EffectItem> items)
            {
                Items = items;
            }
        }

        /// <summary>
        /// Lists removed effect items together with one EffectRemovalReason that applies to the
        /// whole list, not to each item.
        /// </summary>
        public class EffectRemovedEventArgs : EventArgs
        {
            public List<EffectItem> Items { get; }
            public EffectRemovalReason Reason { get; }

            public EffectRemovedEventArgs(List<EffectItem> items, EffectRemovalReason reason)
            {
                Items = items;
                Reason = reason;
            }
        }

        /// <summary>
        /// Carries a quick search in both directions: the caller fills Keyword and the filter
        /// flags, and ResultData holds the found nodes. The parameterless constructor leaves both
        /// lists null and every flag false, so all values come from an object initializer or later
        /// assignment.
        /// </summary>
        internal class QuickSearchEventArgs : EventArgs
        {
            public List<string> Keyword { get; set; }
            public bool JoinCondition { get; set; }
            public bool FullMatch { get; set; }
            public bool AssemblyOnly { get; set; }
            public bool SelectedOnly { get; set; }
            public bool VisibleOnly { get; set; }
            public bool Research { get; set; }      
            public List<Node> ResultData { get; set; }
            /// <summary>
            /// Empty constructor; nothing is initialised here, so a handler must not assume Keyword
            /// or ResultData is non-null.
            /// </summary>
            public QuickSearchEventArgs() { }
        }

        /// <summary>
        /// Tells the view what quick-search result to show, either one node or several, and whether
        /// to fly to it or use x-ray; all values default to null or false.
        /// </summary>
        internal class QuickSearchViewEventArgs : EventArgs
        {
            public Node ResultNode { get; set; }
            public List<Node> ResultNodes { get; set; }
            public bool FlyToObject { get; set; }
            public bool Xray { get; set; }
            public QuickSearchViewEventArgs() { }
        }

        /// <summary>
        /// Only carries KeepStatus, which defaults to false when the parameterless constructor is
        /// used.
        /// </summary>
        internal class QuickSearchClosedEventArgs : EventArgs
        {
            public bool KeepStatus { get; set; }
            public QuickSearchClosedEventArgs() { }
        }

        #region Generic Data
        /// <summary>
        /// Reports loaded generic-data files together with paths that were skipped and two
        /// counters.
        /// </summary>
        public class GenericDataLoadedEventArgs : EventArgs
        {
            public List<GenericFileItem> Files { get; set; }
            public List<string> SkippedPaths { get; set; }
            public int WarningFileCount { get; set; }
            public int TotalCount { get; set; }
            public GenericDataLoadedEventArgs(List<GenericFileItem> files)
            {
                Files = files;
                // SkippedPaths starts as an empty list rather than null, so a raiser can call Add
                // and a handler can enumerate it without a null check; WarningFileCount and
                // TotalCount start at 0.
                SkippedPaths = new List<string>();
            }
        }

        /// <summary>
        /// Carries the one generic-data file whose part was selected.
        /// </summary>
        public class GenericDataPartSelectedEventArgs : EventArgs
        {
            public GenericFileItem File { get; set; }
            public GenericDataPartSelectedEventArgs(GenericFileItem file)
            {
                File = file;
            }
        }
        #endregion

        /// <summary>
        /// Carries a grid selection as its label string No, a float value and a normal vertex,
        /// stored in that constructor order.
        /// </summary>
        public class GridSelectedEventArgs : EventArgs
        {
            public String No { get; set; }
            public float Value { get; set; }
            public Vertex3D Normal { get; set; }
            public GridSelectedEventArgs(String no, float val, Vertex3D normal)
            {
                No = no;
                Value = val;
                Normal = normal;
            }
        }

        /// <summary>
        /// Lists frame items that were created; the four classes that follow have the same shape
        /// for deleted, hidden, imported and shown frames, each with its own handler delegate.
        /// </summary>
        public class FrameCreatedEventArgs : EventArgs
        {
            public List<FrameItem> Frames { get; set; }
            public FrameCreatedEventArgs(List<FrameItem> frames)
            {
                Frames = frames;
            }
        }
        /// <summary>
        /// Same layout as FrameCreatedEventArgs; the list holds the frames the deletion applies to.
        /// </summary>
        public class FrameDeletedEventArgs : EventArgs
        {
            public List<FrameItem> Frames { get; set; }
            public FrameDeletedEventArgs(List<FrameItem> frames)
            {
                Frames = frames;
            }
        }
        /// <summary>
        /// Same layout as FrameCreatedEventArgs; the list holds the frames that were hidden.
        /// </summary>
        public class FrameHiddenEventArgs : EventArgs
        {
            public List<FrameItem> Frames { get; set; }
            public FrameHiddenEventArgs(List<FrameItem> frames)
            {
                Frames = frames;
            }
        }
        /// <summary>
        /// Same layout as FrameCreatedEventArgs; the list holds the imported frames.
        /// </summary>
        public class FrameImportedEventArgs : EventArgs
        {
            public List<FrameItem> Frames { get; set; }
            public FrameImportedEventArgs(List<FrameItem> frames)
            {
                Frames = frames;
            }
        }
        /// <summary>
        /// Same layout as FrameCreatedEventArgs; the list holds the frames that were shown.
        /// </summary>
        public class FrameShownEventArgs : EventArgs
        {
            public List<FrameItem> Frames { get; set; }
            public FrameShownEventArgs(List<FrameItem> frames)
            {
                Frames = frames;
            }
        }

        /// <summary>
        /// Carries group items through a read-only list; the internal constructor restricts
        /// creation to the library's own assembly.
        /// </summary>
        public class GroupEventArgs : EventArgs
        {
            public IReadOnlyList<GroupItem> Groups { get; }
            internal GroupEventArgs(IReadOnlyList<GroupItem> groups)
            {
                Groups = groups;
            }
        }
        #region Measure
        /// <summary>
        /// Identifies a measurement by its unsigned ID plus its MeasureType; both are get-only, so
        /// handlers cannot alter them.
        /// </summary>
        public class MeasureEventArgs : EventArgs
        {
            public uint ID { get; }
            public MeasureType Type { get; }
            public MeasureEventArgs(uint measureID, MeasureType type)
            {
                ID = measureID;
                Type = type;
            }
        }

        /// <summary>
        /// Same key as MeasureEventArgs plus the new visibility, taken from the IsShow parameter.
        /// </summary>
        public class MeasureVisibilityChangedEventArgs : EventArgs
        {
            public uint ID { get; }
            public MeasureType Type { get; }
            public bool Visible { get; }
            public MeasureVisibilityChangedEventArgs(uint measureID, MeasureType type, Boolean IsShow)
            {
                ID = measureID;
                Type = type;
                Visible = IsShow;
            }
        }
        /// <summary>
        /// Describes a line–plane hit: indexes of the line and plane, the hit point as a Vertex3D,
        /// and the line direction and plane normal as Vector3D values.
        /// </summary>
        public class MeasureIntersectionPointEventArgs : EventArgs
        {
            public int LineIndex { get; set; }
            public int PlaneIndex { get; set; }
            public GalviTec.NET.Data.Vertex3D HitPosition { get; set; }
            public GalviTec.NET.Data.Vector3D LineDirection { get; set; }
            public GalviTec.NET.Data.Vector3D PlaneNormal { get; set; }

            public MeasureIntersectionPointEventArgs(int lineIndex, int planeIndex, GalviTec.NET.Data.Vertex3D hitPt, GalviTec.NET.Data.Vector3D lineDir, GalviTec.NET.Data.Vector3D planeNormal)
            {
                LineIndex = lineIndex; 
                PlaneIndex = planeIndex; 
                HitPosition = hitPt;
                LineDirection = lineDir;
                PlaneNormal = planeNormal;
            }
        }

        /// <summary>
        /// Carries the measurement item being converted; get-only, so a handler sees but cannot
        /// replace it.
        /// </summary>
        public class MeasureConvertingEventArgs : EventArgs
        {
            public MeasureItem Measure { get; }
            public MeasureConvertingEventArgs(MeasureItem measure)
            {
                Measure = measure;
            }
        }
        #endregion
        /// <summary>
        /// Lists the nodes involved when a model is opened; the list is stored as given.
        /// </summary>
        public class ModelOpendEventArgs : EventArgs
        {
            public List<Node> Nodes { get; set; }
            public ModelOpendEventArgs(List<Node> nodes)
            {
                Nodes = nodes;
            }
        }
        /// <summary>
        /// Pairs a ModelProgressModes value with an integer progress; neither value is checked
        /// against a range here.
        /// </summary>
        public class ModelProgressEventArgs : EventArgs
        {
            public ModelProgressModes Mode { get; set; }
            public int Progress { get; set; }
            public ModelProgressEventArgs(ModelProgressModes mode, int progress)
            {
                Mode = mode;
                Progress = progress;
            }
        }
        /// <summary>
        /// Reports one step of a streamed load: position Index of Count, the model's name and
        /// whether that step succeeded.
        /// </summary>
        public class StreamProgressEventArgs : EventArgs
        {
            public int Index { get; set; }
            public int Count { get; set; }
            public string ModelName { get; set; }

            public bool Result { get; set; }

            public StreamProgressEventArgs(int index, int count, string name, bool result)
            {
                Index = index;
                Count = count;
                ModelName = name;
                this.Result = result;
            }
        }

        /// <summary>
        /// Wraps the WinForms mouse arguments from the model tree.
        /// </summary>
        public class ModelTreeMouseEventArgs : EventArgs
        {
            public System.Windows.Forms.MouseEventArgs MouseArgs { get; set; }
            public bool Cancel { get; set; }

            public ModelTreeMouseEventArgs(System.Windows.Forms.MouseEventArgs args)
            {
                MouseArgs = args;
                // Cancel starts false, so it only becomes true if a handler sets it.
                Cancel = false;
            }
        }
        /// <summary>
        /// Turns a packed string of node entries into two parallel lists, NodeId and NodeIndex,
        /// plus the visibility flag.
        /// </summary>
        public class ModelTreeNodeVisibleChangedEventArgs : EventArgs
        {
            public List<int> NodeIndex { get; set; }
            public List<int> NodeId { get; set; }
            public bool Visible { get; set; }

            /// <summary>
            /// Expects entries separated by '↕', each holding an id and an index separated by '§'.
            /// Example: "5§2↕7§3" gives NodeId [5, 7] and NodeIndex [2, 3]. raw must not be null,
            /// since Split is called on it directly.
            /// </summary>
            internal ModelTreeNodeVisibleChangedEventArgs(string raw, bool visible)
            {
                NodeIndex = new List<int>();
                NodeId = new List<int>();
                Visible = visible;
                // Split returns empty strings for leading, trailing or doubled separators, and the
                // emptiness check below skips them, so "↕5§2↕" still yields one pair.
                foreach (string item in raw.Split('↕'))
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        // Each half is parsed in its own try block, so a bad id does not stop the
                        // index from being added, and the reverse.
                        string[] idAndIndex = item.Split('§');
                        try
                        {
                            // Convert.ToInt32 throws on text such as "x", and the catch drops that
                            // value silently, leaving NodeId one entry shorter.
                            NodeId.Add(Convert.ToInt32(idAndIndex[0]));
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // An entry without '§', such as "7", splits into one element, so
                            // reading index 1 throws IndexOutOfRangeException; it is caught and
                            // only the id gets added.
                            NodeIndex.Add(Convert.ToInt32(idAndIndex[1]));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            /// <summary>
            /// Accepts the parsed data only when both lists are non-empty and equal in length.
            /// Example: "5§2↕7" gives two ids but one index, so the result is false; an empty or
            /// all-separator string gives false too.
            /// </summary>
            internal bool IsValid()
            {
                if (NodeIndex.Count == 0)
                {
                    return false;
                }
                if (NodeId.Count == 0)
                {
                    return false;
                }
                if (NodeIndex.Count != NodeId.Count)
                {
                    return false;
                }

                return true;
            }
        }
        #region Note
        /// <summary>
        /// Builds its ID and Type from the note at construction, so note must be non-null; ID and
        /// Type keep the values read then, while Note refers to the item itself.
        /// </summary>
        public class NoteEventArgs : EventArgs
        {
            public uint ID { get; }
            public Markup.NoteType Type { get; }
            public NoteItem Note { get; }
            public NoteEventArgs(NoteItem note)
            {
                ID = note.ID;
                Type = note.Type;
                Note = note;
            }
        }

        /// <summary>
        /// Same key as NoteEventArgs, as an ID and a note type, with the new visibility taken from
        /// IsShow.
        /// </summary>
        public class NoteVisibilityChangedEventArgs : EventArgs
        {
            public uint ID { get; }
            public Markup.NoteType Type { get; }
            public bool Visible { get; }
            public NoteVisibilityChangedEventArgs(uint noteID, Markup.NoteType type, Boolean IsShow)
            {
                ID = noteID;
                Type = type;
                Visible = IsShow;
            }
        }
        #endregion

        #region Object 3D
        /// <summary>
        /// Holds the selected nodes as a list in the property named Node; the list is stored as
        /// given.
        /// </summary>
        public class Object3DSelectedEventArgs : EventArgs
        {
            public List<Node> Node { get; set; }
            public Object3DSelectedEventArgs(List<Node> node)
            {
                Node = node;
            }
        }

        /// <summary>
        /// Carries one node; Cancel starts false and a handler may set it to true.
        /// </summary>
        public class Object3DSelectingEventArgs : EventArgs
        {
            public GalviTec.NET.Data.Node Node { get; set; }
            public bool Cancel { get; set; }


            public Object3DSelectingEventArgs(GalviTec.NET.Data.Node node)
            {
                Node = node;
                Cancel = false;
            }
        }
        /// <summary>
        /// Pairs a node with the mouse button and integer X and Y coordinates, stored in
        /// constructor order.
        /// </summary>
        public class NodeMouseEventArgs : EventArgs
        {
            public GalviTec.NET.Data.Node Node { get; set; }
            public System.Windows.Forms.MouseButtons Button { get; set; }
            public int X { get; set; }
            public int Y { get; set; }
            public NodeMouseEventArgs(Node node, System.Windows.Forms.MouseButtons button, int x, int y)
            {
                Node = node;
                Button = button;
                X = x;
                Y = y;
            }
        }
        /// <summary>
        /// Lists removed nodes together with an AllowDeleteObjects flag that the constructor
        /// requires the raiser to state.
        /// </summary>
        public class Object3DRemovedEventArgs : EventArgs
        {
            public List<GalviTec.NET.Data.Node> Node { get; set; }
            public bool AllowDeleteObjects { get; set; }
            public Object3DRemovedEventArgs(List<GalviTec.NET.Data.Node> node, bool allowDeleteObjects)
            {
                Node = node;
                AllowDeleteObjects = allowDeleteObjects;
            }
        }

        /// <summary>
        /// Lists nodes whose visibility changed, with one Visible value for all of them.
        /// </summary>
        public class Object3DVisibleChangedEventArgs : EventArgs
        {
            public List<GalviTec.NET.Data.Node> Node { get; set; }
            public bool Visible { get; set; }
            public Object3DVisibleChangedEventArgs(List<GalviTec.NET.Data.Node> node, bool visible)
            {
                Node = node;
                Visible = visible;
            }
        }
        #endregion
        #region Object 3D Detail

        /// <summary>
        /// When notifying multiple nodes,
        /// use this class to react, where the upper tree does not create multiple bulk notifications
        /// </summary>
        public class NodeEventArgs : EventArgs
        {

            // Nodes are converted lazily from the core event arguments on first access.
            private readonly GalviTec.NodeEventArgs _coreArgs;
            /// <summary>
            /// Core instance used only to build Node wrappers from the core arguments; it stays
            /// null when the public list constructor is used.
            /// </summary>
            private readonly Core VIZCore;
            /// <summary>
            /// Cache of converted nodes: filled on the first Node read for core-backed args, or set
            /// directly by the public constructor.
            /// </summary>
            private List<Node> _node;
            /// <summary>
            /// Says which kind of node event this is; it is settable, so a handler can change what
            /// later handlers see.
            /// </summary>
            public Manager.Object3DManager.NodeEventKind EventKind { get; set; }

            /// <summary>
            /// Converts every core node into a Node, keeps only those whose Index is not -1, and
            /// caches the result so later reads return the same list. Returns null when there are
            /// neither core args nor a list.
            /// </summary>
            public List<Node> Node
            {
                get
                {
                    if (_node == null && _coreArgs != null)
                    {
                        // Capacity is preset to the core count, which is the most the filtered
                        // list can hold.
                        _node = new List<Node>(_coreArgs.Nodes.Count);
                        foreach (var core in _coreArgs.Nodes)
                        {
                            var net = new Node(VIZCore, core);
                            // Wrappers with Index -1 are dropped, so Node.Count can be smaller
                            // than NodeCount.
                            if (net.Index != -1)
                                _node.Add(net);
                        }
                    }

                    return _node;
                }
            }

            /// <summary>
            /// Prefers the core count so that counting never builds the wrappers. Example: three
            /// core nodes with one at Index -1 give NodeCount 3 but Node.Count 2; with neither
            /// source it returns 0.
            /// </summary>
            public int NodeCount => _coreArgs?.Nodes.Count ?? _node?.Count ?? 0;

            //if not Node, return null.
            public Node NodeAt(int index)
            {
                // Once Node has been read, the index refers to the filtered cached list; before
                // that, a new unfiltered, uncached wrapper is built from the core list at that
                // index, so the same index can name different nodes depending on whether Node was
                // read first.
                if (_node != null) return _node[index];
                if (_coreArgs == null) return null;
                return new Node(VIZCore, _coreArgs.Nodes[index]);
            }

            /// <summary>
            /// Core-backed constructor: keeps the raw arguments and core instance so conversion can
            /// wait until Node or NodeAt is called.
            /// </summary>
            internal NodeEventArgs(Manager.Object3DManager.NodeEventKind eventKind,
                GalviTec.NodeEventArgs coreArgs, Core vizCore)
            {
                EventKind = eventKind;
                _coreArgs = coreArgs;
                VIZCore = vizCore;
            }

            /// <summary>
            /// List-backed constructor: _coreArgs stays null, so NodeCount and NodeAt both work
            /// from the given list and nothing is filtered.
            /// </summary>
            public NodeEventArgs(Manager.Object3DManager.NodeEventKind eventKind, List<Node> node)
            {
                EventKind = eventKind;
                _node = node;
            }
        }

        #endregion

        #region Pmi
        /// <summary>
        /// Pairs read-only PMI items with a PmiManager.EventType; created only inside the library's
        /// assembly.
        /// </summary>
        public class PmiEventArgs : EventArgs
        {
            public IReadOnlyList<PmiItem> Pmis { get; }
            public PmiManager.EventType EventType { get; }
            internal PmiEventArgs(IReadOnlyList<PmiItem> pmis, PmiManager.EventType eventType)
            {
                Pmis = pmis;
                EventType = eventType;
            }
        }
        /// <summary>
        /// Same pattern for individual PMI elements, with an element-level event type.
        /// </summary>
        public class PmiElementEventArgs : EventArgs
        {
            public IReadOnlyList<PmiElement> Elements { get; }
            public PmiManager.ElementEventType EventType { get; }
            internal PmiElementEventArgs(IReadOnlyList<PmiElement> elements, PmiManager.ElementEventType eventType)
            {
                Elements = elements;
                EventType = eventType;
            }
        }
        #endregion

        /// <summary>
        /// Carries the node under pre-selection; the value comes from the constructor and stays
        /// settable.
        /// </summary>
        public class PreSelectEventArgs : EventArgs
        {
            public GalviTec.NET.Data.Node Node { get; set; }
            public PreSelectEventArgs(Node node)
            {
                Node = node;
            }
        }
        /// <summary>
        /// Carries the group pre-selected before and after the change, in that constructor order.
        /// </summary>
        public class PreSelectGroupChangedEventArgs : EventArgs
        {
            public GroupItem PreviousGroup { get; set; }
            public GroupItem CurrentGroup { get; set; }
            public PreSelectGroupChangedEventArgs(GroupItem previousGroup, GroupItem currentGroup)
            {
                PreviousGroup = previousGroup;
                CurrentGroup = currentGroup;
            }
        }
        /// <summary>
        /// Describes a progress window's caption, description and visibility.
        /// </summary>
        public class ProgressFormEventArgs : EventArgs
        {
            public string Caption { get; set; }
            public string Description { get; set; }
            public bool Visible { get; set; }

            public ProgressFormEventArgs(string caption, string description, bool visible)
            {
                Caption = caption;
                Description = description;
                Visible = visible;
            }

            /// <summary>
            /// Visibility-only form: Caption and Description stay null, so a handler showing the
            /// window must allow for missing text.
            /// </summary>
            public ProgressFormEventArgs(bool visible)
            {
                Visible = visible;
            }
        }

        /// <summary>
        /// Carries a progress value, either given directly or derived as a percentage from a
        /// position.
        /// </summary>
        public class ProgressFormValueChangedEventArgs : EventArgs
        {
            public int Value { get; set; }

            /// <summary>
            /// Stores the value unchanged; no clamping to 0–100 is applied.
            /// </summary>
            public ProgressFormValueChangedEventArgs(int value)
            {
                Value = value;
            }

            /// <summary>
            /// Treats index as zero-based, so the last item, index = count - 1, gives 100. count
            /// must be positive: with 0 the division yields infinity, and its cast to int is not a
            /// usable value.
            /// </summary>
            public ProgressFormValueChangedEventArgs(int index, int count)
            {
                // The multiplication happens in int before conversion to double. Math.Round uses
                // banker's rounding by default. Examples: index 0 of 3 gives 33.33 and so 33;
                // index 0 of 40 gives 2.5 and so 2, not 3.
                int val = (int)Math.Round((double)(100 * (index + 1)) / (double)count);
                Value = val;
            }
        }

        /// <summary>
        /// Pairs a list of projection items with a ProjectionManager.EventType; both stay settable.
        /// </summary>
        public class ProjectionEventArgs : EventArgs
        {
            public List<ProjectionItem> Projections { get; set; }
            public ProjectionManager.EventType EventType { get; set; }

            public ProjectionEventArgs(List<ProjectionItem> projections, ProjectionManager.EventType type)
            {
                Projections = projections;
                EventType = type;
            }
        }
        #region Section
        /// <summary>
        /// Pairs one section item with a SectionManager.EventType.
        /// </summary>
        public class SectionEventArgs : EventArgs
        {
            public SectionItem Section { get; set; }
            public SectionManager.EventType EventType { get; set; }

            public SectionEventArgs(SectionItem section, SectionManager.EventType type)
            {
                Section = section;
                EventType = type;
            }
        }
        /// <summary>
        /// Names which section handle was involved and what happened to it, as two enum values.
        /// </summary>
        public class SectionHandleEventArgs : EventArgs
        {
            public SectionManager.HandleTypes HandleType { get; set; }
            public SectionManager.HandleEventTypes EventType { get; set; }
            public SectionHandleEventArgs(SectionManager.HandleTypes handle, SectionManager.HandleEventTypes eventType)
            {
                HandleType = handle;
                EventType = eventType;
            }
        }
        /// <summary>
        /// Describes a section about to be added; each internal constructor fixes Kind and fills
        /// only the fields that kind uses.
        /// </summary>
        public class SectionBeforeAddEventArgs : EventArgs
        {
            public SectionManager.SectionTypes Kind { get; set; }
            public bool PartSelection { get; set; }
            public Axis SectionAxis { get; set; }
            public float Margine { get; set; }
            #region Internal Constructor
            /// <summary>
            /// Plane section: Kind is SECTION, and Margine stays 0.
            /// </summary>
            internal SectionBeforeAddEventArgs(Boolean partSection, Axis axis)
            {
                Kind = SectionManager.SectionTypes.SECTION;
                PartSelection = partSection;
                SectionAxis = axis;
            }
            /// <summary>
            /// Box section: Kind is SECTION_BOX, and SectionAxis keeps its default value.
            /// </summary>
            internal SectionBeforeAddEventArgs(Boolean partSection, float margine)
            {
                Kind = SectionManager.SectionTypes.SECTION_BOX;
                PartSelection = partSection;
                Margine = margine;
            }
            /// <summary>
            /// Kind-only form: PartSelection stays false, Margine stays 0 and SectionAxis keeps its
            /// default.
            /// </summary>
            internal SectionBeforeAddEventArgs(SectionManager.SectionTypes sectionTypes)
            {
                Kind = sectionTypes;
            }
            #endregion
        }
        /// <summary>
        /// Carries the markup section that was added; creation is limited to the library's
        /// assembly.
        /// </summary>
        public class SectionAfterAddEventArgs : EventArgs
        {
            public Markup.Section Item { get; set; }
            internal SectionAfterAddEventArgs(Markup.Section section)
            {
                Item = section;
            }
        }
        public class SectionHandleDragFinishedEventArgs : EventArgs
        {
            /// <summary>
            /// 드래그가 시작될 때의 섹션의 포지션 교차점
            /// </summary>
            public Vector3D StartPosition { get; set; }
            /// <summary>
            /// 드래그가 종료될 때의 섹션의 포지션 교차점
            /// </summary>
            public Vector3D EndPosition { get; set; }
            /// <summary>
            /// 드래그한 X의 이동 거리
            /// </summary>
            public float XDistance { get; set; }
            /// <summary>
            /// 드래그한 Y의 이동 거리
            /// </summary>
            public float YDistance { get; set; }
            /// <summary>
            /// 드래그한 Z의 이동 거리
            /// </summary>
            public float ZDistance { get; set; }
            /// <summary>
            /// X축 회전각
            /// </summary>
            public float XRotateDegree { get; set; }
            /// <summary>
            /// Y축 회전각
            /// </summary>
            public float YRotateDegree { get; set; }
            /// <summary>
            /// Z축 회전각
            /// </summary>
            public float ZRotateDegree { get; set; }
            /// <summary>
            /// Each distance is the end component minus the start component. Example: start (1, 2,
            /// 3) and end (4, 2, 0) give XDistance 3, YDistance 0 and ZDistance -3. Rotation angles
            /// are copied directly from rotateDegree's components. The distances are computed once,
            /// so later changes to StartPosition or EndPosition do not update them.
            /// </summary>
            public SectionHandleDragFinishedEventArgs(Vector3D startPosition, Vector3D endPosition, Vector3D rotateDegree)
            {
                StartPosition = startPosition;
                EndPosition = endPosition;
                XDistance = endPosition.X - startPosition.X;
                YDistance = endPosition.Y - startPosition.Y;
                ZDistance = endPosition.Z - startPosition.Z;
                XRotateDegree = rotateDegree.X;
                YRotateDegree = rotateDegree.Y;
                ZRotateDegree = rotateDegree.Z;
            }
        }
        #endregion

        /// <summary>
        /// Carries observer IDs as a list; the same class serves the created, deleted,
        /// selected-changed and visible-changed handlers.
        /// </summary>
        public class ObserverEventArgs : EventArgs
        {
            public List<int> IDs { get; set; }
            public ObserverEventArgs(List<int> ids)
            {
                IDs = ids;
            }
        }
        /// <summary>
        /// Identifies one observer and the ObserverChangeReason for the change.
        /// </summary>
        public class ObserverChangedEventArgs : EventArgs
        {
            public int ID { get; set; }
            public ObserverChangeReason Reason { get; set; }
            public ObserverChangedEventArgs(int id, ObserverChangeReason reason)
            {
                ID = id;
                Reason = reason;
            }
        }

        #region Selection Box
        /// <summary>
        /// Carries selection-box IDs; many handlers share it, including created, deleted, moved,
        /// shown, hidden, renamed and colour-changed.
        /// </summary>
        public class SelectionBoxEventArgs : EventArgs
        {
            public List<int> IDs { get; set; }

            public SelectionBoxEventArgs(List<int> ids)
            {
                IDs = ids;
            }
        }
        /// <summary>
        /// Links the box that was divided (SourceID) to the newly created box (NewID) and the axis
        /// of the division.
        /// </summary>
        public class SelectionBoxDividedEventArgs : EventArgs
        {
            public int SourceID { get; set; }
            public int NewID { get; set; }
            public Axis AxisDivided { get; set; }
            public SelectionBoxDividedEventArgs(int source, int newId, Axis axis)
            {
                SourceID = source;
                NewID = newId;
                AxisDivided = axis;
            }
        }
        /// <summary>
        /// SourceID receives the merge parameter and DeletedID the delete list, in that constructor
        /// order.
        /// </summary>
        public class SelectionBoxMergedEventArgs : EventArgs
        {
            public int SourceID { get; set; }
            public List<int> DeletedID { get; set; }

            public SelectionBoxMergedEventArgs(int merge, List<int> delete)
            {
                SourceID = merge;
                DeletedID = delete;
            }
        }

        /// <summary>
        /// The first constructor argument becomes UserResizedID and the second AutoResizedID, so
        /// callers must pass them in that order.
        /// </summary>
        public class SelectionBoxGroupItemResizedEventArgs : EventArgs
        {
            public int UserResizedID { get; set; }
            public int AutoResizedID { get; set; }
            public SelectionBoxGroupItemResizedEventArgs(int id1, int id2)
            {
                UserResizedID = id1;
                AutoResizedID = id2;
            }
        }

        /// <summary>
        /// Identifies the one selection box that was resized.
        /// </summary>
        public class SelectionBoxResizedEventArgs : EventArgs
        {
            public int ID { get; set; }
            public SelectionBoxResizedEventArgs(int id)
            {
                ID = id;
            }
        }
        #endregion

        /// <summary>
        /// Lists shape items; both the selected and the deselected handler use this class.
        /// </summary>
        public class ShapeSelectionEventArgs : EventArgs
        {
            public List<ShapeItem> Shapes { get; set; }
            public ShapeSelectionEventArgs(List<ShapeItem> shapes)
            {
                Shapes = shapes;
            }
        }
        /// <summary>
        /// Identifies a snapshot by an unsigned ID that cannot change after construction.
        /// </summary>
        public class SnapshotEventArgs : EventArgs
        {
            public uint ID { get; }
            public SnapshotEventArgs(uint snapshotID)
            {
                ID = snapshotID;
            }
        }

        /// <summary>
        /// Internal: carries a list of model strings and a flag saying whether they are VIZXML.
        /// </summary>
        internal class SpaceSearchLoadModelEventArgs : EventArgs
        {
            public List<String> Model { get; set; }
            public bool IsVIZXML { get; set; }
            public SpaceSearchLoadModelEventArgs(List<String> model, bool isVizxml)
            {
                Model = model;
                IsVIZXML = isVizxml;
            }
        }

        #region View

        /// <summary>
        /// Used by HandleDragFinishedEventHandler; its constructor derives distances and copies
        /// angles in the same way as SectionHandleDragFinishedEventArgs.
        /// </summary>
        public class ObjectEventArgs : EventArgs
        {
            public Vector3D StartPosition { get; set; }
            public Vector3D EndPosition { get; set; }
            /// <summary>
            /// 드래그한 X의 이동 거리
            /// </summary>
            public float XDistance { get; set; }
            /// <summary>
            /// 드래그한 Y의 이동 거리
            /// </summary>
            public float YDistance { get; set; }
            /// <summary>
            /// 드래그한 Z의 이동 거리
            /// </summary>
            public float ZDistance { get; set; }
            /// <summary>
            /// X축 회전각
            /// </summary>
            public float XRotateDegree { get; set; }
            /// <summary>
            /// Y축 회전각
            /// </summary>
            public float YRotateDegree { get; set; }
            /// <summary>
            /// Z축 회전각
            /// </summary>
            public float ZRotateDegree { get; set; }
            /// <summary>
            /// Distances are end minus start per axis; the rotation angles come straight from
            /// rotateDegree's X, Y and Z.
            /// </summary>
            public ObjectEventArgs(Vector3D startPosition, Vector3D endPosition, Vector3D rotateDegree)
            {
                StartPosition = startPosition;
                EndPosition = endPosition;
                XDistance = endPosition.X - startPosition.X;
                YDistance = endPosition.Y - startPosition.Y;
                ZDistance = endPosition.Z - startPosition.Z;
                XRotateDegree = rotateDegree.X;
                YRotateDegree = rotateDegree.Y;
                ZRotateDegree = rotateDegree.Z;
            }

        }

        /// <summary>
        /// Internal: pairs a vector with an integer angle in TransformAngle.
        /// </summary>
        internal class RotateObjectEventArgs : EventArgs
        {
            public Vector3D Vector { get; set; }
            public int TransformAngle { get; set; }
            public RotateObjectEventArgs(Vector3D v, int angle)
            {
                Vector = v;
                TransformAngle = angle;
            }
        }
        /// <summary>
        /// Lists rotated nodes with one angle per axis, taken from the constructor's x, y and z
        /// arguments in that order.
        /// </summary>
        public class ObjectRotatedEventArgs : EventArgs
        {
            public float AngleX { get; set; }
            public float AngleY { get; set; }
            public float AngleZ { get; set; }
            public List<Node> Objects { get; set; }

            public ObjectRotatedEventArgs(List<Node> objects, float x, float y, float z)
            {
                Objects = objects;
                AngleX = x;
                AngleY = y;
                AngleZ = z;
            }
        }

        /// <summary>
        /// Lists moved nodes with one distance per axis, taken from x, y and z in that order.
        /// </summary>
        public class ObjectMovedEventArgs : EventArgs
        {
            public float DistanceX { get; set; }
            public float DistanceY { get; set; }
            public float DistanceZ { get; set; }
            public List<Node> Objects { get; set; }

            public ObjectMovedEventArgs(List<Node> objects, float x, float y, float z)
            {
                Objects = objects;

                DistanceX = x;
                DistanceY = y;
                DistanceZ = z;
            }
        }

        /// <summary>
        /// The modifier flags are passed separately rather than read from KeyCode; KeyValue holds
        /// the raw integer key value, which the key-up class does not carry.
        /// </summary>
        public class VIZCoreKeyDownEventArgs : EventArgs
        {
            public Keys KeyCode { get; set; }
            public Boolean Ctrl { get; set; }
            public Boolean Shift { get; set; }
            public Boolean Alt { get; set; }

            public int KeyValue { get; set; }
            public VIZCoreKeyDownEventArgs(Keys keyCode, int keyValue, Boolean ctrl, Boolean shift, Boolean alt)
            {
                KeyCode = keyCode;
                this.KeyValue = keyValue;
                Ctrl = ctrl;
                Shift = shift;
                Alt = alt;
            }
        }

        /// <summary>
        /// Same as the key-down class but without KeyValue.
        /// </summary>
        public class VIZCoreKeyUpEventArgs : EventArgs
        {
            public Keys KeyCode { get; set; }
            public Boolean Ctrl { get; set; }
            public Boolean Shift { get; set; }
            public Boolean Alt { get; set; }
            public VIZCoreKeyUpEventArgs(Keys keyCode, Boolean ctrl, Boolean shift, Boolean alt)
            {
                KeyCode = keyCode;
                Ctrl = ctrl;
                Shift = shift;
                Alt = alt;
            }
        }
        /// <summary>
        /// Carries the drop point as integers and the dragged item typed as object, so handlers
        /// must check its runtime type.
        /// </summary>
        public class ViewDragDropEventArgs : EventArgs
        {
            public int X { get; set; }
            public int Y { get; set; }
            public object DragItem { get; set; }
            public ViewDragDropEventArgs(int x, int y, object dragItem)
            {
                X = x; Y = y;
                DragItem = dragItem;
            }
        }

        /// <summary>
        /// Carries the hover point, node index and label text; Label and Cancel are settable, and
        /// Cancel starts false.
        /// </summary>
        public class ViewPreSelectLabelEventArgs : EventArgs
        {
            public bool Cancel { get; set; }

            public int X { get; set; }
            public int Y { get; set; }
            public int NodeIndex { get; set; }
            public string Label { get; set; }


            public ViewPreSelectLabelEventArgs(int x, int y, int nodeIndex, string label)
            {
                X = x;
                Y = y;
                NodeIndex = nodeIndex;
                Label = label;
                Cancel = false;
            }
        }

        /// <summary>
        /// The private setter fixes the mode string at construction, so handlers can read but not
        /// change it.
        /// </summary>
        public class ManipulationModeChangedEventArgs : EventArgs
        {
            public string ManipulationMode { get; private set; }

            public ManipulationModeChangedEventArgs(string manipulationMode)
            {
                this.ManipulationMode = manipulationMode;
            }
        }
        /// <summary>
        /// Location is a public field rather than a property; Point is a value type, so reading it
        /// yields a copy.
        /// </summary>
        public class ViewMouseDoubleClickEventArgs : EventArgs
        {
            public Point Location;
            public int NodeIndex { get; set; }
            public ViewMouseDoubleClickEventArgs(Point location, int index)
            {
                Location = location;
                NodeIndex = index;
            }
        }

        #region Toolbar Click

        /// <summary>
        /// Carries the requested camera direction, which is get-only; Cancel starts false and a
        /// handler may set it.
        /// </summary>
        public class ViewToolbarViewChangingEventArgs : EventArgs
        {
            public Data.CameraDirection CameraDirection { get; }
            public bool Cancel { get; set; }

            public ViewToolbarViewChangingEventArgs(Data.CameraDirection cameraDirection)
            {
                this.CameraDirection = cameraDirection;
                Cancel = false;
            }
        }

        /// <summary>
        /// Carries the camera direction in a get-only property.
        /// </summary>
        public class ViewToolbarViewChangedEventArgs : EventArgs
        {
            public Data.CameraDirection CameraDirection { get; }
            public ViewToolbarViewChangedEventArgs(Data.CameraDirection cameraDirection)
            {
                this.CameraDirection = cameraDirection;
            }
        }

        /// <summary>
        /// 카메라의 시점이 업데이트될 때 발생하는 EventArgs.
        /// </summary>
        public class CameraUpdatedEventArgs : EventArgs
        {
            /// <summary>
            /// 뷰포트의 시점의 상태를 나타내는 변환 행렬
            /// </summary>
            public Data.Matrix3D ViewMatrix { get; }
            /// <summary>
            /// 뷰포트의 시점 상태를 나타내는 투영 행렬, 정사영 또는 원근 적용
            /// </summary>
            public Data.Matrix3D ProjectionMatrix { get; }

            /// <summary>
            /// Stores both matrices as received; neither has a setter.
            /// </summary>
            public CameraUpdatedEventArgs(Data.Matrix3D viewMatrix, Data.Matrix3D projectionMatrix)
            {
                ViewMatrix = viewMatrix;
                ProjectionMatrix = projectionMatrix;
            }
        }

        #endregion

        /// <summary>
        /// 뷰포트 초기화에 실패했을 때 발생하는 EventArgs.
        /// </summary>
        public class ViewInitializationFailedEventArgs : EventArgs
        {
            /// <summary>
            /// 실패 사유.
            /// </summary>
            public ViewInitializationFailReason Reason { get; set; }
            /// <summary>
            /// 현재 OpenGL의 상위 버전.
            /// </summary>
            public int OpenGLMajorVersion { get; set; }
            /// <summary>
            /// 현재 OpenGL의 하위 버전.
            /// </summary>
            public int OpenGLMinorVersion { get; set; }

            /// <summary>
            /// Pairs the failure reason with the OpenGL major and minor version numbers, in
            /// constructor order.
            /// </summary>
            public ViewInitializationFailedEventArgs(ViewInitializationFailReason reason, int openGLMajorVersion, int openGLMinorVersion)
            {
                Reason = reason;
                OpenGLMajorVersion = openGLMajorVersion;
                OpenGLMinorVersion = openGLMinorVersion;
            }
        }
        #endregion

        /// <summary>
        /// Same shape as ProgressFormEventArgs; the visibility-only constructor leaves Caption and
        /// Description null.
        /// </summary>
        public class WaitFormEventArgs : EventArgs
        {
            public string Caption { get; set; }
            public string Description { get; set; }
            public bool Visible { get; set; }

            public WaitFormEventArgs(string caption, string description, bool visible)
            {
                Caption = caption;
                Description = description;
                Visible = visible;
            }

            public WaitFormEventArgs(bool visible)
            {
                Visible = visible;
            }
        }
        #region 3D Space

        /// <summary>
        /// Carries zone IDs; FromView stays false unless the two-argument constructor or the setter
        /// sets it.
        /// </summary>
        public class ZoneEventArgs : EventArgs
        {
           public List<int> IDs { get; set; }            

            public bool FromView { get; set; }

            public ZoneEventArgs(List<int> ids)
            {
                IDs = ids;
            }

            public ZoneEventArgs(List<int> ids, bool fromView)
            {
                IDs = ids;
                FromView = fromView;
            }
        }
        /// <summary>
        /// Identifies one zone and the ZoneGeometryChangeReason for the change.
        /// </summary>
        public class ZoneGeometryChangedEventArgs : EventArgs
        {
            public int ID { get; set; }
            public ZoneGeometryChangeReason Reason { get; set; }

            public ZoneGeometryChangedEventArgs(int id, ZoneGeometryChangeReason reason)
            {
                ID = id;
                Reason = reason;
            }
        }
        /// <summary>
        /// Identifies a zone face by zone ID and face index, with a FromView flag that the
        /// constructor requires.
        /// </summary>
        public class ZoneFaceSelectedEventArgs : EventArgs
        {
            public int ID { get; set; }
            public int FaceIndex { get; set; }

            public bool FromView { get; set; }
            public ZoneFaceSelectedEventArgs(int id, int faceIndex, bool fromView)
            {
                ID = id;
                FaceIndex = faceIndex;
                FromView = fromView;
            }
        }

        /// <summary>
        /// Wraps one ZoneAnalysisResult, stored as given.
        /// </summary>
        public class ZoneAnalysisCompletedEventArgs : EventArgs
        {
            public ZoneAnalysisResult Result { get; set; }

            public ZoneAnalysisCompletedEventArgs(ZoneAnalysisResult result)
            {
                Result = result;
            }
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Handler signatures follow the sender-plus-args pattern; several reuse EventArgs directly
        /// when no data is carried, and some argument classes serve more than one delegate.
        /// </summary>
        public delegate void CameraStateChangedEventHandler(object sender, EventArgs e);
        public delegate void CameraUpdatedEventHandler(object sender, CameraUpdatedEventArgs e);
        /// <summary>
        /// A finished clash uses ClashEventArgs, which holds only the ID, while progress uses the
        /// separate class below.
        /// </summary>
        public delegate void ClashFinishedEventHandler(object sender, ClashEventArgs e);
        public delegate void ClashProgressEventHandler(object sender, ClashProgressEventArgs e);
        public delegate void ColorChangedEventHandler(object sender, CustomColorEventArgs e);
        public delegate void DecalEventHandler(object sender, DecalEventArgs e);
        public delegate void EffectAddedEventHandler(object sender, EffectAddedEventArgs e);
        public delegate void EffectRemovedEventHandler(object sender, EffectRemovedEventArgs e);
        public delegate void FrameCreatedEventHandler(object sender, FrameCreatedEventArgs e);
        public delegate void FrameDeletedEventHandler(object sender, FrameDeletedEventArgs e);
        public delegate void FrameHiddenEventHandler(object sender, FrameHiddenEventArgs e);
        public delegate void FrameImportedEventHandler(object sender, FrameImportedEventArgs e);
        public delegate void FrameShownEventHandler(object sender, FrameShownEventArgs e);
        public delegate void GenericDataClearedEventHandler(object sender, EventArgs e);
        public delegate void GenericDataLoadedEventHandler(object sender, GenericDataLoadedEventArgs e);
        public delegate void GenericDataPartSelectedEventHandler(object sender, GenericDataPartSelectedEventArgs e);
        public delegate void GridSelectedEventHandler(object sender, GridSelectedEventArgs e);
        /// <summary>
        /// Uses ObjectEventArgs, which carries drag distances and rotations, whereas section
        /// handles have their own drag-finished class.
        /// </summary>
        public delegate void HandleDragFinishedEventHandler(object sender, ObjectEventArgs e);
        public delegate void HandleFinishedEventHandler(object sender, EventArgs e);
        public delegate void InitializedGalviTecEventHandler(object sender, EventArgs e);
        public delegate void ManipulationModeChangedEventHandler(object sender, ManipulationModeChangedEventArgs e);
        public delegate void MeasureConvertingEventHandler(object sender, MeasureConvertingEventArgs e);
        public delegate void MeasureEventHandler(object sender, MeasureEventArgs e);
        public delegate void MeasureIntersectionPointEventHandler(object sender, MeasureIntersectionPointEventArgs e);
        public delegate void MeasureVisibilityChangedEventHandler(object sender, MeasureVisibilityChangedEventArgs e);
        public delegate void ModelClosedEventHandler(object sender, EventArgs e);
        public delegate void ModelDatabaseCompletedEventHandler(object sender, EventArgs e);
        public delegate void ModelOpendEventHandler(object sender, ModelOpendEventArgs e);
        public delegate void ModelProgressChangedEventHandler(object sender, ModelProgressEventArgs e);
        public delegate void ModelTreeContextMenuOpenedEventHandler(object sender, ModelTreeContextMenuEventArgs e);
        public delegate void ModelTreeKeyDownEventHandler(object sender, VIZCoreKeyDownEventArgs e);
        public delegate void ModelTreeKeyUpEventHandler(object sender, VIZCoreKeyUpEventArgs e);
        public delegate void ModelTreeMouseDownEventHandler(object sender, ModelTreeMouseEventArgs e);
        public delegate void ModelTreeMouseUpEventHandler(object sender, ModelTreeMouseEventArgs e);
        public delegate void ModelTreeNodeVisibleChangedEventHandler(object sender, ModelTreeNodeVisibleChangedEventArgs e);
        public delegate void NodeChangedEventHandler(object sender, NodeEventArgs e);
        public delegate void NodeMouseEventHandler(object sender, NodeMouseEventArgs e);
        public delegate void NoteEventHandler(object sender, NoteEventArgs e);
        public delegate void NoteVisibilityChangedEventHandler(object sender, NoteVisibilityChangedEventArgs e);
        /// <summary>
        /// The only delegate that takes just the sender and no argument object.
        /// </summary>
        public delegate void Object3DLockedHiddenChangedEventHandler(object sender);
        public delegate void Object3DRemovedNodeEventHandler(object sender, Object3DRemovedEventArgs e);
        public delegate void Object3DSelectedEventHandler(object sender, Object3DSelectedEventArgs e);
        public delegate void Object3DSelectingEventHandler(object sender, Object3DSelectingEventArgs e);
        public delegate void Object3DVisibleChangedEventHandler(object sender, Object3DVisibleChangedEventArgs e);
        public delegate void ObjectMovedEventHandler(object sender, ObjectMovedEventArgs e);
        public delegate void ObjectRotatedEventHandler(object sender, ObjectRotatedEventArgs e);
        public delegate void ObserverChangedEventHandler(object sender, ObserverChangedEventArgs e);
        public delegate void ObserverClearedEventHandler(object sender, EventArgs e);
        public delegate void ObserverCreatedEventHandler(object sender, ObserverEventArgs e);
        public delegate void ObserverDeletedEventHandler(object sender, ObserverEventArgs e);
        public delegate void ObserverSelectedChangedEventHandler(object sender, ObserverEventArgs e);
        public delegate void ObserverVisibleChangedEventHandler(object sender, ObserverEventArgs e);
        public delegate void PreSelectEventHandler(object sender, PreSelectEventArgs e);
        public delegate void PreSelectGroupChangedEventHandler(object sender, PreSelectGroupChangedEventArgs e);
        public delegate void ProgressFormEventHandler(object sender, ProgressFormEventArgs e);
        public delegate void ProgressFormValueChangedEventHandler(object sender, ProgressFormValueChangedEventArgs e);
        public delegate void ProjectionEventHandler(object sender, ProjectionEventArgs e);
        internal delegate void QuickSearchClosedEventHandler(object sender, QuickSearchClosedEventArgs e);
        /// <summary>
        /// Internal and returns the found nodes; with several subscribers, a multicast invocation
        /// returns only the last handler's result.
        /// </summary>
        internal delegate List<Node> QuickSearchEventHandler(object sender, QuickSearchEventArgs e);
        /// <summary>
        /// Internal and returns a bool; as with the other value-returning delegates, only the last
        /// subscriber's result reaches the caller.
        /// </summary>
        internal delegate bool QuickSearchModelPreparedEventHandler(object sender, EventArgs e);
        internal delegate void QuickSearchViewEventHandler(object sender, QuickSearchViewEventArgs e);
        internal delegate void RotateObjectEventHandler(object sender, RotateObjectEventArgs e);
        public delegate void SectionAfterAddEventHandler(object sender, SectionAfterAddEventArgs e);
        public delegate void SectionBeforeAddEventHandler(object sender, SectionBeforeAddEventArgs e);
        public delegate void SectionEventHandler(object sender, SectionEventArgs e);
        public delegate void SectionHandleDragFinishedEventHandler(object sender, SectionHandleDragFinishedEventArgs e);
        public delegate void SectionHandleEventHandler(object sender, SectionHandleEventArgs e);
        public delegate void SectionHandleFinishedEventHandler(object sender, EventArgs e);
        public delegate void SelectionBoxClearedEventHandler(object sender, EventArgs e);
        public delegate void SelectionBoxColorChangedEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxCreatedEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxDeletedEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxDeselectEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxDividedEventHandler(object sender, SelectionBoxDividedEventArgs e);
        public delegate void SelectionBoxGroupItemResizedEventHandler(object sender, SelectionBoxGroupItemResizedEventArgs e);
        public delegate void SelectionBoxHideEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxMergedEventHandler(object sender, SelectionBoxMergedEventArgs e);
        public delegate void SelectionBoxMovedEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxNameChangedEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxResizedEventHandler(object sender, SelectionBoxResizedEventArgs e);
        public delegate void SelectionBoxSelectEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void SelectionBoxShowEventHandler(object sender, SelectionBoxEventArgs e);
        public delegate void ShapeDeselectedEventHandler(object sender, ShapeSelectionEventArgs e);
        public delegate void ShapeSelectedEventHandler(object sender, ShapeSelectionEventArgs e);
        public delegate void SnapshotEventHandler(object sender, SnapshotEventArgs e);
        internal delegate void SpaceSearchLoadModelEventHandler(object sender, SpaceSearchLoadModelEventArgs e);
        public delegate void StreamProgressChangedEventHandler(object sender, StreamProgressEventArgs e);
        public delegate void ViewContextMenuOpenedEventHandler(object sender, ViewContextMenuEventArgs e);
        /// <summary>
        /// The default mouse handlers receive the raw WinForms MouseEventArgs rather than a wrapper
        /// class.
        /// </summary>
        public delegate void ViewDefaultMouseDoubleClickEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        public delegate void ViewDefaultMouseDownEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        public delegate void ViewDefaultMouseMoveEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        public delegate void ViewDefaultMouseUpEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        public delegate void ViewDefaultMouseWheelEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        public delegate void ViewDragDropEventHandler(object sender, ViewDragDropEventArgs e);
        public delegate void ViewDragLeaveEventHandler(object sender, EventArgs e);
        public delegate void ViewInitializationFailedEventHandler(object sender, ViewInitializationFailedEventArgs e);
        public delegate void ViewKeyDownEventHandler(object sender, VIZCoreKeyDownEventArgs e);
        public delegate void ViewKeyUpEventHandler(object sender, VIZCoreKeyUpEventArgs e);
        public delegate void ViewMouseDoubleClickEventHandler(object sender, ViewMouseDoubleClickEventArgs e);
        public delegate void ViewPreSelectLabelEventHandler(object sender, ViewPreSelectLabelEventArgs e);
        /// <summary>
        /// Internal and returns a Size, which lets the raiser ask a subscriber for the view's
        /// dimensions.
        /// </summary>
        internal delegate Size ViewSizeEventHandler(object sender, EventArgs e);
        public delegate void ViewToolbarViewChangedEventHandler(object sender, ViewToolbarViewChangedEventArgs e);
        public delegate void ViewToolbarViewChangingEventHandler(object sender, ViewToolbarViewChangingEventArgs e);
        public delegate void WaitFormEventHandler(object sender, WaitFormEventArgs e);
        public delegate void ZoneAnalysisCompletedEventHandler(object sender, ZoneAnalysisCompletedEventArgs e);
        public delegate void ZoneClearedEventHandler(object sender, EventArgs e);
        public delegate void ZoneColorChangedEventHandler(object sender, ZoneEventArgs e);
        public delegate void ZoneCreatedEventHandler(object sender, ZoneEventArgs e);
        public delegate void ZoneDeletedEventHandler(object sender, ZoneEventArgs e);
        public delegate void ZoneFaceSelectedEventHandler(object sender, ZoneFaceSelectedEventArgs e);
        public delegate void ZoneGeometryChangedEventHandler(object sender, ZoneGeometryChangedEventArgs e);
        public delegate void ZoneNameChangedEventHandler(object sender, ZoneEventArgs e);
        public delegate void ZoneSelectedEventHandler(object sender, ZoneEventArgs e);
        public delegate void ZoneVisibleChangedEventHandler(object sender, ZoneEventArgs e);
        #endregion
    }
}
