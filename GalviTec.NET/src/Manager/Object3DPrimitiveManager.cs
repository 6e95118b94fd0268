/*
 * Builds primitive solids (boxes, cylinders, cones, pyramids, tori, spheres, spheroids, spherical
 * caps and raw meshes) and attaches them to the node tree of the core passed to
 * Interop.ManagerBase. Almost every Add method follows the same path: reject a missing core or a
 * Body/BodySet target, clamp segment counts with the Set*SegmentCount helpers, resolve the target
 * with OBJECT3D_Query, and put the shape in a NodeBodyFragment. Unless the target is already a
 * Part, that body is wrapped in a Part and optionally an Assembly, and the result is submitted as
 * Add modifications to OBJECT3D_ApplyNodeModifications. The first node returned is wrapped in a
 * Node; an empty result becomes null, or an empty list in the Multi variants.
 * ShowAddPrimitiveDialog is the interactive entry point that picks a parent from the selection and
 * sends dialog values to the single-shape methods. LastOperationResult is shared state, and in
 * this class only the file-import path writes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Importer;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// Object3DPrimitive 라이브러리를 통한 3D 객체 편집을 관리합니다.
    /// </summary>
    public class Object3DPrimitiveManager : Interop.ManagerBase
    {
        /// <summary>
        /// Owning control, used for UI-facing work only. It hides the background after a root node
        /// is created, owns the add-primitive dialog, and supplies Model.EnableBody, which decides
        /// how the Multi methods read their results.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// 가장 마지막 작업의 결과를 나타냅니다.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// 가장 마지막 작업의 결과 상태를 반환합니다.
        /// </summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Object3DPrimitive", LastOperationResult);

        /// <summary>
        /// The base receives the core taken from ctrl.CoreCtrl, so VIZCore in every method is the
        /// same core this control renders. ctrl and its CoreCtrl are dereferenced here, so both
        /// must be non-null at construction.
        /// </summary>
        internal Object3DPrimitiveManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        #region SetSegmentCount
        /// <summary>
        /// 프리미티브 도형의 세그먼트 수를 설정합니다. (8 ~ 128 사이값)
        /// </summary>
        /// <param name="segmentCount">세그먼트 수</param>
        /// <returns>세그먼트 수</returns>
        internal UInt16 SetSegmentCount(UInt16 segmentCount)
        {
            // Clamps rather than rejects. An input of 5 returns 8, 200 returns 128, and the
            // default 12 comes back unchanged. Nothing is stored here; every caller assigns the
            // return value back to its own variable or primitive field.
            if (segmentCount < 8)
                segmentCount = 8;
            // The upper bound of 128 is shared with the latitude and longitude helpers below, so
            // all tessellation counts top out at the same value.
            if (segmentCount > 128)
                segmentCount = 128;

            return segmentCount;
        }

        /// <summary>
        /// 프리미티브 도형의 위도 세그먼트 수를 설정합니다. (4 ~ 128 사이값)
        /// </summary>
        /// <param name="segmentCount">세그먼트 수</param>
        /// <returns>세그먼트 수</returns>
        internal UInt16 SetLatitudeSegmentCount(UInt16 segmentCount)
        {
            // The lower bound of 4 is smaller than the 8 used elsewhere. It is only reached
            // through the Multi sphere and spherical-cap methods and through AddPrimitiveSpheroid,
            // where it limits the number of latitude rows. An input of 2 returns 4, and 300
            // returns 128.
            if (segmentCount < 4)
                segmentCount = 4;
            if (segmentCount > 128)
                segmentCount = 128;

            return segmentCount;
        }

        /// <summary>
        /// 프리미티브 도형의 경도 세그먼트 수를 설정합니다. (8 ~ 128 사이값)
        /// </summary>
        /// <param name="segmentCount">세그먼트 수</param>
        /// <returns>세그먼트 수</returns>
        internal UInt16 SetLongitudeSegmentCount(UInt16 segmentCount)
        {
            // Uses the same 8..128 range as SetSegmentCount. It is paired with
            // SetLatitudeSegmentCount, so a request of 4 for both directions ends up as 4 rows by
            // 8 columns.
            if (segmentCount < 8)
                segmentCount = 8;
            if (segmentCount > 128)
                segmentCount = 128;

            return segmentCount;
        }
        #endregion

        #region AddNode
        /// <summary>
        /// 노드를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddNode(Node node, string nodeName, bool IsCreateAssembly)
        {
            // Returns null when no core is attached; this check runs before the node is even read.
            if (VIZCore == null)
                return null;
            // An Unknown node is a stale reference, so the method throws and the caller has to
            // query the node again. Unlike the Body and BodySet cases, this is an error rather
            // than a null result.
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            // BodySet and Body targets cannot take a new Part under them, so both kinds return
            // null without touching the scene.
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Turns the public Node wrapper into a core query result. Every modification below
            // targets parents.Entities[0].Nodes[0], the first node of the first entity in that
            // result.
            var parents = this.OBJECT3D_Query(node);

            // Runs SelectNodes(true, false) on the queried target before anything is built; none
            // of the shape-adding methods make this call.
            parents.SelectNodes(true, false);

            // The body gets only a name and no primitive shape. The outcome is an empty Part
            // skeleton that later Add calls can fill when the new Part is passed in as their
            // target.
            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            // The Part and the body share nodeName, so both levels show the same label in the
            // tree.
            var node_part = new NodePartFragment();

            // Set Name
            node_part.Name = nodeName;

            // AddNode never attaches a bare body. Even when the target is itself a Part, a new
            // Part is created under it, because there is no Part-kind branch here.
            node_part.AddChild(node_body);

            var nodeModifications = new List<NodeModification>();
            // With IsCreateAssembly set, the chain is Assembly > Part > Body, all named nodeName;
            // otherwise it is Part > Body. In both cases exactly one modification is queued.
            if (IsCreateAssembly == true)
            {
                var node_assembly = new NodeAssemblyFragment();

                node_assembly.Name = nodeName;

                node_assembly.AddChild(node_part);

                // The whole Assembly subtree travels in one Add modification, so the core receives
                // it as a single insertion under the first queried node.
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_assembly
                });
            }
            else
            {
                // Without an assembly, the Part itself is the fragment added under the queried
                // node.
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_part
                });
            }

            // Applies the queued modification in one call. The list it returns holds core nodes,
            // and only the first one is used below.
            System.Collections.Generic.List<GalviTec.Node> result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            // An empty result means the core added nothing, and the caller sees null rather than
            // an exception.
            if (result_addnode.Count == 0)
            {
                return null;
            }

            // The core node is wrapped together with VIZCore so the returned Node can be passed
            // back into any Add method here as a target.
            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// Creates a new scene entity and its root node, both named nodeName. A missing core, a
        /// null or empty name, a failed entity creation or an empty result all return null, and the
        /// background changes only after success.
        /// </summary>
        public Node AddRootNode(string nodeName)
        {
            // Checked first so that SCENE_CreateEntity is never called without a core.
            if (VIZCore == null)
                return null;

            // An empty name is rejected before any entity exists, so no unnamed entity is left
            // behind.
            if (string.IsNullOrEmpty(nodeName))
                return null;

            // The entity comes first because OBJECT3D_AddRootNode takes it as the container for
            // the new root.
            Entity entity = SCENE_CreateEntity(nodeName);
            if (entity == null)
                return null;

            // The root node is created inside the entity just made and given the same name.
            System.Collections.Generic.List<GalviTec.Node> nodes = OBJECT3D_AddRootNode(entity, nodeName);
            // If the entity was created but no root came back, the method still returns null and
            // the background stays as it was.
            if (nodes.Count == 0)
            {
                return null;
            }

            // 배경 숨기기 
            VIZCtrl.ShowBackgroud(false);

            // The returned root can be used as the target of AddNode or any primitive method in
            // this class.
            return new Node(VIZCore, nodes[0]);
        }
        #endregion

        #region PrimitiveBox
        /// <summary>
        /// PrimitiveBox를 추가하는 메서드 
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">Anchor</param>
        /// <param name="size">크기(X, Y, Z)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveBox(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector3D size, Vector3D move)
        {
            // Same guard sequence as AddNode. A missing core or a Body or BodySet target returns
            // null, and an Unknown node throws ArgumentException.
            if (VIZCore == null)
                return null;
            // Thrown rather than returned, so ShowAddPrimitiveDialog catches it and shows it as a
            // warning.
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            // A box cannot be added under a BodySet or Body; both return null before any query
            // runs.
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The queried node is the single attachment point for every modification built below.
            var parents = this.OBJECT3D_Query(node);

            // size maps directly to the box's X, Y and Z extents. A size of (10, 4, 2) gives a box
            // 10 long, 4 deep and 2 high before it is moved.
            var shape = new BoxPrimitiveShape(new Vector3(size.X, size.Y, size.Z));
            // The System.Drawing colour is converted to Color4 once for the whole shape.
            shape.Color = Color4.FromColor(color);
            // The single axisAnchor value is applied to all three axes, so Min, Center or Max is
            // uniform across the box. The enum is cast by value into the core's AxisAnchor.
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            // move becomes a pure translation matrix. No rotation or scale is set, so the box
            // stays axis-aligned.
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            // The body is the unit that every branch below attaches, directly or wrapped.
            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            // Each body here carries exactly one primitive shape.
            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target receives the body directly, and IsCreateAssembly is ignored in that
            // case. Any other kind that passed the guards gets a new Part around the body.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                // The new Part takes nodeName as well, so the Part and the body have matching
                // names.
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                // An assembly is created only off the Part branch, giving Assembly > Part > Body
                // under the target.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // Exactly one modification is applied whichever branch was taken.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            // Returns the first node the core reports: a Body under a Part target, otherwise the
            // top of the new subtree as reported by the core.
            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveBox를 추가하는 메서드 
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">Anchor</param>
        /// <param name="size">크기(X, Y, Z)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="xCount">X 개수</param>
        /// <param name="yCount">Y 개수</param>
        /// <param name="intervalOffSet">간격 offSet</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveBox(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector3D size, Vector3D move, uint xCount, uint yCount, float intervalOffSet)
        {
            // Guards match the single-box overload; the grid parameters are only read after they
            // pass.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Queried once; the whole grid goes in as one fragment under this node.
            var parents = this.OBJECT3D_Query(node);

            NodeBodySetFragment nodeBodySetFragment = null;
            NodeBodyFragment node_body = null;

            // One BodySet named nodeName collects every box. Each cell becomes its own Body, so
            // the grid is added and returned as a single subtree.
            nodeBodySetFragment = new NodeBodySetFragment();
            nodeBodySetFragment.Name = nodeName;

            // Builds xCount × yCount cells. A zero in either count leaves the BodySet empty, but
            // the BodySet is still added.
            for (uint i = 0; i < xCount; i++)
            {
                for (uint j = 0; j < yCount; j++)
                {
                    // The interval is zeroed for the first column and row, but it is multiplied by
                    // i or j, so that term is already zero there. In effect cell (i, j) sits at
                    // move + (size + intervalOffSet) × index.
                    var offSetX = i == 0 ? 0f : (float)intervalOffSet;
                    var offSetY = j == 0 ? 0f : (float)intervalOffSet;

                    // Z is never stepped, so the grid lies in one XY plane at move.Z. Example:
                    // size.X 10, interval 2, i 3 gives X = move.X + 36; size.Y 5, j 1 gives Y =
                    // move.Y + 7.
                    var movedd = new Vector3D(move.X + ((size.X + offSetX) * (float)i), move.Y + ((size.Y + offSetY) * (float)j), move.Z);

                    // Every cell gets a new shape with identical size, colour and anchor; only its
                    // translation differs.
                    var shape = new BoxPrimitiveShape(new Vector3(size.X, size.Y, size.Z));
                    shape.Color = Color4.FromColor(color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(movedd.X, movedd.Y, movedd.Z));

                    node_body = new NodeBodyFragment();
                    // Body names carry the cell index, so nodeName Plate with i 1 and j 2 produces
                    // Plate_X1_Y2, and every name in one grid is unique.
                    node_body.Name = string.Format("{0}_X{1}_Y{2}", nodeName, i, j);
                    node_body.AddPrimitiveShape(shape);

                    // Cells are added column by column, each column filled over j, which sets the
                    // child order inside the BodySet.
                    nodeBodySetFragment.AddChild(node_body);
                }
            }

            var nodeModifications = new List<NodeModification>();

            // A Part target receives the BodySet itself. Any other target gets a new Part holding
            // the BodySet, optionally inside an Assembly.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = nodeBodySetFragment
                });
            }
            else
            {
                // In this branch the Part, the BodySet and the optional Assembly all share
                // nodeName.
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(nodeBodySetFragment);

                // IsCreateAssembly only matters off the Part branch, giving Assembly > Part >
                // BodySet > Body × n.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // One apply call inserts the whole grid. An empty result returns null, even though
            // many cells were requested.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// Interactive path. Checks that a model is open, proposes a parent from the selection,
        /// shows AddPrimitiveDialog and, on OK, maps its Parameters array onto one Add method.
        /// Returns false when there is no core, no root, the dialog is cancelled, the kind is
        /// unhandled or the add throws; otherwise true.
        /// </summary>
        public bool ShowAddPrimitiveDialog(Data.Primitives primitive)
        {
            // No message is shown for a missing core; the method just returns false.
            if (VIZCore == null)
            {
                return false;
            }

            // A scene without a root entity has nothing to attach to. The user gets an information
            // box, and the dialog never opens.
            var rootQuery = VIZCore.Scene.Query(NodeFilter.Root);
            if (rootQuery?.Entities == null || rootQuery.Entities.Count == 0)
            {
                MessageBox.Show(
                    LanguageManager.GetString("MG0174", "모델을 열거나 '빈 모델'로 시작한 후 사용하세요."),
                    LanguageManager.GetString("T01102", "프리미티브 추가"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            // Stays null when nothing is directly selected, and the dialog then starts without a
            // proposed parent.
            GalviTec.Node selectedParentNode = null;
            // Only direct selection counts here, not nodes that are selected only through a
            // parent.
            var selectedNodes = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (selectedNodes?.Entities != null && selectedNodes.Entities.Count > 0
                && selectedNodes.Entities[0].Nodes != null && selectedNodes.Entities[0].Nodes.Count > 0)
            {
                // Only the first selected node of the first entity is used. A selected Part is
                // replaced by its parent so the new primitive becomes a sibling Part; any other
                // kind is proposed as the parent itself.
                var selectedNode = selectedNodes.Entities[0].Nodes[0];
                selectedParentNode = selectedNode.NodeType == NodeType.Part
                    ? selectedNode.Parent
                    : selectedNode;
            }

            // The dialog receives the core, the proposed parent and the control as owner; using
            // disposes it after its values are read below.
            using (var dlg = new Dialogs.AddPrimitiveDialog(primitive, VIZCore, selectedParentNode, this.VIZCtrl))
            {
                // Any result other than OK, including closing the window, aborts with false before
                // anything is built.
                if (dlg.ShowDialog(this.VIZCtrl) != DialogResult.OK)
                    return false;

                // A null ParentNode falls back to the first node of the first root entity. If the
                // root has vanished while the dialog was open, the method returns false.
                var parentNode = dlg.ParentNode;
                if (parentNode == null)
                {
                    var fallbackRootQuery = VIZCore.Scene.Query(NodeFilter.Root);
                    if (fallbackRootQuery?.Entities == null || fallbackRootQuery.Entities.Count == 0)
                        return false;

                    // The fallback root has the same shape of result as the earlier root query, so
                    // its first entity's first node is used.
                    parentNode = fallbackRootQuery.Entities[0].Nodes[0];
                }

                // The chosen core node is wrapped so it can pass the Kind checks in the Add
                // methods.
                var node = new Node(VIZCore, parentNode);
                var param = dlg.Parameters;
                var coordinate = dlg.Coordinate;
                var primitiveName = dlg.PrimitiveName;
                var selectedColor = dlg.SelectedColor;
                // The anchor is fixed to Center, and every call below passes false for
                // IsCreateAssembly. Segment counts are not passed, so each method's default (12,
                // or 24 for the spheroid) applies.
                var axisAnchor = AxisAnchor.Center;

                try
                {
                    // param is read by position, so the dialog's Parameters order for each
                    // primitive kind must match the indices used in these cases.
                    switch (primitive)
                    {
                        case Data.Primitives.BOX:
                            // BOX reads param[0..2] as the X, Y and Z size and places the box at
                            // the dialog's coordinate.
                            this.AddPrimitiveBox(node, primitiveName, false, axisAnchor, selectedColor,
                                new Data.Vector3D(param[0], param[1], param[2]), coordinate);
                            break;
                        case Data.Primitives.CYLINDER:
                            // CYLINDER reads param[0] as radius and param[1] as height.
                            this.AddPrimitiveCylinder(node, primitiveName, false, axisAnchor, selectedColor,
                                param[0], param[1], coordinate);
                            break;
                        case Data.Primitives.CONE:
                            // Uses the overload with bottomRadius param[1], topRadius param[0],
                            // height param[4] and topOffset (param[2], param[3]), so the dialog
                            // stores the top radius before the bottom one.
                            this.AddPrimitiveCone(node, primitiveName, false, axisAnchor, selectedColor,
                                param[1], param[0], param[4], new GalviTec.Vector2(param[2], param[3]), coordinate);
                            break;
                        case Data.Primitives.SPHERE:
                            // SPHERE reads only param[0] as its radius.
                            this.AddPrimitiveSphere(node, primitiveName, false, axisAnchor, selectedColor,
                                param[0], coordinate);
                            break;
                        case Data.Primitives.CIRCULAR_TORUS:
                            // param[0] and param[1] are treated as two radii. The torus radius is
                            // their mean and the tube radius half their difference, so 10 and 20
                            // give 15 and 5. The sweep runs from 0 to param[2] degrees.
                            this.AddPrimitiveTorus(node, primitiveName, false, axisAnchor, selectedColor,
                                (param[0] + param[1]) / 2f, (param[1] - param[0]) / 2f, 0f, param[2], coordinate);
                            break;
                        // Reads the same param[0] radius and param[1] height slots as CYLINDER;
                        // any further slots the dialog fills for this kind are not read here.
                        case Data.Primitives.SLOPE_BOTTOM_CYLINDER:
                            // 경사면 하단 실린더는 기본 실린더로 근사 구현
                            this.AddPrimitiveCylinder(node, primitiveName, false, axisAnchor, selectedColor,
                                param[0], param[1], coordinate);
                            break;
                        case Data.Primitives.PYRAMID:
                            // Uses the overload with bottomSize (param[2], param[3]), topSize
                            // (param[0], param[1]), height param[6] and topOffset (param[4],
                            // param[5]), so the top size comes first in the array.
                            this.AddPrimitivePyramid(node, primitiveName, false, axisAnchor, selectedColor,
                                new GalviTec.Vector2(param[2], param[3]), new GalviTec.Vector2(param[0], param[1]),
                                param[6], new GalviTec.Vector2(param[4], param[5]), coordinate);
                            break;
                        case Data.Primitives.SPHEROID:
                            // param[0] is the radius shared by X and Y, and param[1] the Z radius.
                            // The spheroid overload defaults to 24 segments.
                            this.AddPrimitiveSpheroid(node, primitiveName, false, axisAnchor, selectedColor,
                                param[0], param[1], coordinate);
                            break;
                        case Data.Primitives.HEMISPHERE:
                            // A hemisphere needs only param[0]; it is built as a spherical cap
                            // whose height equals that radius.
                            this.AddPrimitiveHemisphere(node, primitiveName, false, axisAnchor, selectedColor,
                                param[0], coordinate);
                            break;
                        case Data.Primitives.RECTANGULAR_TORUS:
                            // The torus radius is the mean of param[0] and param[1], and the tube
                            // cross-section is (param[1] - param[0]) by param[3]. With 10, 20 and
                            // 4 that gives 15 with a 10 × 4 tube, swept from 0 to param[2]
                            // degrees.
                            this.AddPrimitiveRectangularTorus(node, primitiveName, false, axisAnchor, selectedColor,
                                (param[0] + param[1]) / 2f, new GalviTec.Vector2(param[1] - param[0], param[3]),
                                0f, param[2], coordinate);
                            break;
                        default:
                            // Kinds not listed return false after the dialog closes, so nothing is
                            // added.
                            return false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the Add calls, including the ArgumentException for an
                    // Unknown node, is shown as a warning and reported as false.
                    MessageBox.Show(
                        "프리미티브 추가 중 오류가 발생했습니다.\r\n" + ex.Message,
                        "프리미티브 추가",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The node returned by the chosen Add call is not kept; true means the dialog was
            // accepted and that call finished without throwing.
            return true;
        }
        #endregion

        #region MultiPrimitiveBox
        /// <summary>
        /// 여러개의 PrimitiveBox를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="name">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">box attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveBox(Node parentNode, string name, List<PrimitiveBox> primitives, bool IsCreateAssembly = false)
        {
            // Returns null, not an empty list, for a missing core or a Body/BodySet parent.
            // Callers have to tell that apart from the empty list returned when the core adds
            // nothing.
            if (VIZCore == null)
                return null;
            // parentNode.Kind is read directly, so parentNode must be non-null. No Unknown check
            // is made in this method.
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            // Collects the wrappers returned to the caller; its contents depend on the branch and
            // on Model.EnableBody.
            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Body per primitive, each as its own Add modification, so
            // primitives.Count modifications go to the core in one apply call.
            if (parentNode.Kind == NodeType.Part)
            {
                // Queried once before the loop; every modification in this branch targets the same
                // first node.
                var queryResult = this.OBJECT3D_Query(parentNode);

                // Primitives are processed in list order, which is also the order the
                // modifications are queued.
                foreach (var primitive in primitives)
                {
                    var color = primitive.Color;

                    // Each primitive carries its own size, colour, per-axis anchors, translation
                    // and name. The single-box methods, by contrast, share one anchor across all
                    // axes.
                    var shape = new BoxPrimitiveShape(new Vector3(primitive.Size.X, primitive.Size.Y, primitive.Size.Z));
                    shape.Color = Color4.FromColor(color);
                    // Anchors are cast per axis, so one box may be Min on X and Center on Z.
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    // Translation only; each box keeps its own Move.
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // The body is queued as it is; no Part is created in this branch.
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // All bodies are applied together, so the core sees the whole batch in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    // With bodies enabled, every returned node is wrapped, normally one per
                    // created body. An empty result yields an empty list through this loop.
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    // With bodies disabled, the list is checked first, because only its first
                    // entry's Parent is read.
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // Returns a single entry, the parent of the first result, which in this branch
                    // is the target Part itself.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // For a non-Part parent, all boxes go into one new Part named name, added in a
                // single modification, and the list holds just the first node the core returns.
                var queryResult = this.OBJECT3D_Query(parentNode);

                // The Part takes the method's name parameter, while each body keeps the name from
                // its own primitive.
                var node_part = new NodePartFragment();
                node_part.Name = name;

                // Each box becomes a child body of the one Part, in list order.
                foreach (var primitive in primitives)
                {
                    var color = primitive.Color;

                    var shape = new BoxPrimitiveShape(new Vector3(primitive.Size.X, primitive.Size.Y, primitive.Size.Z));
                    shape.Color = Color4.FromColor(color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // The body goes under the new Part instead of into its own modification.
                    node_part.AddChild(node_body);
                }

                // With IsCreateAssembly, the Assembly takes the same name as the Part and wraps
                // it.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = name;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list, so in this branch a failure never
                // produces null.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                // Only one node is returned, whatever the number of boxes in the Part.
                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            // With an empty primitives list the Part branch queues no modifications, while the
            // other branch still queues a Part with no bodies.
            return list;
        }
        #endregion

        #region PrimitiveCylinder
        /// <summary>
        /// PrimitiveCylinder를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="radius">반지름</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCylinder(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, float height, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match AddPrimitiveBox: null for a missing core or a Body or BodySet target,
            // and ArgumentException for an Unknown node.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The count is clamped before the shape is built, so a request of 4 still produces an
            // 8-segment cylinder, and the default 12 passes unchanged.
            segmentCount = this.SetSegmentCount(segmentCount);

            // Queried after clamping; the query result is only used as the attachment target.
            var parents = this.OBJECT3D_Query(node);

            // radius and height are passed as given; no range check is made here.
            var shape = new CylinderPrimitiveShape(radius, height);
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));
            // The clamped count sets how many facets approximate the round side.
            shape.SegmentCount = segmentCount;

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // is wrapped around it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                // The wrapping Part shares nodeName with its body.
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                // The Assembly is only possible off the Part branch.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // An empty apply result returns null, the same as in the other single-shape methods.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveCylinder를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="radius">반지름</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="xCount">X 개수</param>
        /// <param name="yCount">Y 개수</param>
        /// <param name="intervalOffSet">간격 offSet</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCylinder(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, float height, Vector3D move, uint xCount, uint yCount, float intervalOffSet, UInt16 segmentCount = 12)
        {
            // Same guards as the single-cylinder overload, applied before the grid loop runs.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // One clamped count is shared by every cylinder in the grid.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);
            float offSetX;
            float offSetY;

            // The BodySet groups all cells under nodeName, so the grid is one subtree.
            NodeBodySetFragment nodeBodySetFragment = new NodeBodySetFragment();
            nodeBodySetFragment.Name = nodeName;
            // Loops xCount × yCount; a zero count leaves the BodySet empty.
            for (uint i = 0; i < xCount; i++)
            {
                for (uint j = 0; j < yCount; j++)
                {
                    // As in the box grid, the zeroed first interval has no effect, because it is
                    // multiplied by the index.
                    offSetX = i == 0 ? 0 : (float)intervalOffSet;
                    offSetY = j == 0 ? 0 : (float)intervalOffSet;

                    // Cells are spaced by the diameter plus the interval. Radius 5, interval 1, i
                    // 2 gives X = move.X + 22; Z stays at move.Z.
                    var movedd = new Vector3D(move.X + (((radius * 2) + offSetX) * i), move.Y + (((radius * 2) + offSetY) * (float)j), move.Z);

                    var shape = new CylinderPrimitiveShape(radius, height);
                    shape.Color = Color4.FromColor(color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(movedd.X, movedd.Y, movedd.Z));
                    // Each cell's shape gets the same clamped count.
                    shape.SegmentCount = segmentCount;

                    var node_body = new NodeBodyFragment();
                    // Cell names follow the {nodeName}_X{i}_Y{j} pattern, so names within one grid
                    // never repeat.
                    node_body.Name = string.Format("{0}_X{1}_Y{2}", nodeName, i, j);
                    node_body.AddPrimitiveShape(shape);

                    nodeBodySetFragment.AddChild(node_body);
                }
            }

            var nodeModifications = new List<NodeModification>();

            // A Part target receives the BodySet directly; otherwise it goes under a new Part,
            // optionally inside an Assembly.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = nodeBodySetFragment
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(nodeBodySetFragment);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // One apply call inserts every cylinder; an empty result returns null.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveCylinder
        /// <summary>
        /// 여러개의 PrimitiveCylinder를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Cylinder attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveCylinder(Node parentNode, string nodeName, List<PrimitiveCylinder> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per cylinder body.
            if (parentNode.Kind == NodeType.Part)
            {
                // Queried once; every body in this branch targets the same node.
                var queryResult = this.OBJECT3D_Query(parentNode);

                foreach (var primitive in primitives)
                {
                    // The clamped count is written back into the caller's primitive, so this call
                    // changes the items in the list passed in.
                    primitive.SegmentCount = this.SetSegmentCount(primitive.SegmentCount);

                    var color = primitive.Color;

                    // Each primitive supplies its own radius and height.
                    var shape = new CylinderPrimitiveShape(primitive.Radius, primitive.Height);
                    shape.Color = Color4.FromColor(color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    // The clamped value stored on the primitive is what reaches the shape.
                    shape.SegmentCount = primitive.SegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // Bodies are queued directly under the Part, with no wrapper.
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the parent of the first
                    // result, the Part target.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part holding every cylinder body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                // Bodies are added to the Part in list order; each body keeps the name from its
                // primitive.
                foreach (var primitive in primitives)
                {
                    var color = primitive.Color;

                    var shape = new CylinderPrimitiveShape(primitive.Radius, primitive.Height);
                    shape.Color = Color4.FromColor(color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    // The shape uses the SegmentCount stored on the primitive.
                    shape.SegmentCount = primitive.SegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    node_part.AddChild(node_body);
                }

                // IsCreateAssembly wraps the Part in an Assembly with the same nodeName.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });

                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // A single modification is applied; an empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            // In the non-Part branch the list holds one node; in the Part branch its contents
            // depend on EnableBody.
            return list;
        }
        #endregion

        #region PrimitiveCone
        /// <summary>
        /// PrimitiveCone를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="radius">반지름</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCone(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, float height, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other single-shape methods.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Clamped to 8..128 before use; the default 12 is unchanged.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // Only radius and height are given, using the simplest cone constructor.
            var shape = new ConePrimitiveShape(radius, height);
            // The segment count is set before colour and anchors; the order does not matter
            // because all are plain property sets.
            shape.SegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; any other allowed kind gets a Part and
            // optionally an Assembly.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // The first returned node is wrapped, or null is returned when none came back.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveCone를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomRadius">하단 반지름</param>
        /// <param name="topRadius">상단 반지름</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="segmentCount">세그먼트 수 (8 ~ 128 사이값)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCone(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float bottomRadius, float topRadius, float height, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the single-radius overload.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The same 8..128 clamp as the other cone overloads.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // Separate bottom and top radii are passed in that order, then the height.
            var shape = new ConePrimitiveShape(bottomRadius, topRadius, height);
            shape.SegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveCone를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="radius">반지름</param>
        /// <param name="height">높이</param>
        /// <param name="topOffset">상단 오프셋 (-x ~ x, -y ~ y)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCone(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, float height, Vector2 topOffset, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other cone overloads.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The same 8..128 clamp as the other cone overloads.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // topOffset is copied component by component into a new core Vector2 before it is
            // passed in.
            var shape = new ConePrimitiveShape(radius, height, new Vector2(topOffset.X, topOffset.Y));
            shape.SegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveCone를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomRadius">하단 반지름</param>
        /// <param name="topRadius">상단 반지름</param>
        /// <param name="height">높이</param>
        /// <param name="topOffset">상단 오프셋 (-x ~ x, -y ~ y)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveCone(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float bottomRadius, float topRadius, float height, Vector2 topOffset, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other cone overloads; this overload combines both radii with a top
            // offset.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The same 8..128 clamp as the other cone overloads.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // Takes all four geometry inputs: bottom radius, top radius, height and top offset.
            var shape = new ConePrimitiveShape(bottomRadius, topRadius, height, new Vector2(topOffset.X, topOffset.Y));
            shape.SegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // The same Part versus non-Part attachment rule as every single-shape method.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveCone
        /// <summary>
        /// 여러개의 PrimitiveCone를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Cone attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveCone(Node parentNode, string nodeName, List<PrimitiveCone> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per cone body.
            if (parentNode.Kind == NodeType.Part)
            {
                var queryResult = this.OBJECT3D_Query(parentNode);

                // Each cone picks its constructor from which optional fields are set.
                foreach (var primitive in primitives)
                {
                    // Starts as null and is only assigned inside the positive-size branch below.
                    ConePrimitiveShape shape = null;
                    // The clamped count is written back into the caller's primitive before it is
                    // copied to the shape.
                    primitive.SegmentCount = this.SetSegmentCount(primitive.SegmentCount);

                    var radius = primitive.Radius;
                    var height = primitive.Height;


                    // A shape is built only when both Radius and Height are above zero; otherwise
                    // shape stays null.
                    if (radius > 0 && height > 0)
                    {
                        var topRadius = primitive.TopRadius;
                        var topOffset = primitive.TopOffset;

                        // TopRadius above zero together with a TopOffset selects the four-argument
                        // cone. TopRadius 3 with no offset selects bottom/top/height, and
                        // TopRadius 0 with an offset selects the offset-only constructor.
                        if (topRadius > 0 && topOffset != null)
                        {
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new ConePrimitiveShape(radius, topRadius, height, tempTopOffset);

                        }
                        else if (topRadius > 0)
                        {
                            // Chosen when only TopRadius is set: Radius is the bottom radius and
                            // TopRadius the top.
                            shape = new ConePrimitiveShape(radius, topRadius, height);

                        }
                        else if (topOffset != null)
                        {
                            Vector2 tempBottomOffset = new Vector2(topOffset.X, topOffset.Y);
                            // Chosen when TopOffset is set but TopRadius is not above zero;
                            // Radius, Height and the offset are used.
                            shape = new ConePrimitiveShape(radius, height, tempBottomOffset);
                        }
                        else
                        {
                            // With neither optional field, the plain radius-and-height cone is
                            // built.
                            shape = new ConePrimitiveShape(radius, height);
                        }

                        // Properties are only set on a shape that was actually built.
                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            shape.SegmentCount = primitive.SegmentCount;
                        }
                    }

                    // A body is created for every primitive, including those whose shape stayed
                    // null.
                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    // Each body receives whatever shape this iteration produced.
                    node_body.AddPrimitiveShape(shape);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the parent of the first
                    // result.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }

            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every cone body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                // Constructor choice works the same way as in the Part branch.
                foreach (var primitive in primitives)
                {
                    ConePrimitiveShape shape = null;
                    primitive.SegmentCount = this.SetSegmentCount(primitive.SegmentCount);

                    var radius = primitive.Radius;
                    var height = primitive.Height;


                    // The same positive Radius and Height rule applies here.
                    if (radius > 0 && height > 0)
                    {
                        var topRadius = primitive.TopRadius;
                        var topOffset = primitive.TopOffset;

                        if (topRadius > 0 && topOffset != null)
                        {
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new ConePrimitiveShape(radius, topRadius, height, tempTopOffset);

                        }
                        else if (topRadius > 0)
                        {
                            shape = new ConePrimitiveShape(radius, topRadius, height);

                        }
                        else if (topOffset != null)
                        {
                            Vector2 tempBottomOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new ConePrimitiveShape(radius, height, tempBottomOffset);
                        }
                        else
                        {
                            shape = new ConePrimitiveShape(radius, height);
                        }

                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            shape.SegmentCount = primitive.SegmentCount;
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    // The body is added to the Part below whether or not a shape was built.
                    node_body.AddPrimitiveShape(shape);

                    node_part.AddChild(node_body);
                }

                // IsCreateAssembly wraps the Part in an Assembly with the same name.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list, otherwise the first node is returned.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitivePyramid
        /// <summary>
        /// PrimitivePyramid를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomSize">하단 크기 (x, y)</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitivePyramid(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector2 bottomSize, float height, Vector3D move)
        {
            // Guards match the other single-shape methods. Pyramids take no segment count, so
            // nothing is clamped.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Queried once as the attachment target.
            var parents = this.OBJECT3D_Query(node);

            // The bottom footprint is an X by Y rectangle and height runs along the shape's own
            // axis.
            var shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), height);
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitivePyramid를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomSize">하단 크기 (x, y)</param>
        /// <param name="height">높이</param>
        /// <param name="topOffset">상단 오프셋 (-x ~ x, -y ~ y)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitivePyramid(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector2 bottomSize, float height, Vector2 topOffset, Vector3D move)
        {
            // Guards match the other pyramid overloads.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            var parents = this.OBJECT3D_Query(node);
            // The bottom size and the top offset are each copied into new core Vector2 values
            // before use.
            var shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), height, new Vector2(topOffset.X, topOffset.Y));
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitivePyramid를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomSize">하단 크기 (x, y)</param>
        /// <param name="topSize">상단 크기 (x, y)</param>
        /// <param name="height">높이</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitivePyramid(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector2 bottomSize, Vector2 topSize, float height, Vector3D move)
        {
            // Guards match the other pyramid overloads.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            var parents = this.OBJECT3D_Query(node);

            // The top size is passed before the height in this constructor.
            var shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), new Vector2(topSize.X, topSize.Y), height);
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitivePyramid를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="bottomSize">하단 크기 (x, y)</param>
        /// <param name="topSize">상단 크기 (x, y)</param>
        /// <param name="height">높이</param>
        /// <param name="topOffset">상단 오프셋 (-x ~ x, -y ~ y)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitivePyramid(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, Vector2 bottomSize, Vector2 topSize, float height, Vector2 topOffset, Vector3D move)
        {
            // Guards match the other pyramid overloads.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            var parents = this.OBJECT3D_Query(node);

            // All four geometry inputs are passed: bottom size, top size, height and top offset.
            var shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), new Vector2(topSize.X, topSize.Y), height, new Vector2(topOffset.X, topOffset.Y));
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitivePyramid
        /// <summary>
        /// 여러개의 PrimitivePyramid를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Pyramid attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitivePyramid(Node parentNode, string nodeName, List<PrimitivePyramid> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per pyramid body.
            if (parentNode.Kind == NodeType.Part)
            {
                var queryResult = this.OBJECT3D_Query(parentNode);

                foreach (var primitive in primitives)
                {
                    // Stays null unless the size checks below pass.
                    PyramidPrimitiveShape shape = null;
                    var bottomSize = primitive.BottomSize;
                    var height = primitive.Height;

                    // A shape is built only when BottomSize is present and Height is above zero.
                    if (bottomSize != null && height > 0)
                    {
                        var topSize = primitive.TopSize;
                        var topOffset = primitive.TopOffset;

                        // TopSize and TopOffset together select the four-argument pyramid. TopSize
                        // alone selects bottom/top/height, TopOffset alone selects
                        // bottom/height/offset, and neither selects the plain pyramid.
                        if (topSize != null && topOffset != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopSize = new Vector2(topSize.X, topSize.Y);
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new PyramidPrimitiveShape(tempBottomSize, tempTopSize, height, tempTopOffset);
                        }
                        else if (topSize != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopSize = new Vector2(topSize.X, topSize.Y);
                            // Chosen when only TopSize is set.
                            shape = new PyramidPrimitiveShape(tempBottomSize, tempTopSize, height);
                        }
                        else if (topOffset != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            // Chosen when only TopOffset is set.
                            shape = new PyramidPrimitiveShape(tempBottomSize, height, tempTopOffset);
                        }
                        else
                        {
                            // The plain pyramid is built from the bottom size and height alone.
                            shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), height);
                        }

                        // Colour, anchors and translation are applied only to a shape that was
                        // built.
                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    // Every primitive gets a body, whatever the shape outcome.
                    node_body.AddPrimitiveShape(shape);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the parent of the first
                    // result.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName with every pyramid body
                // inside.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                foreach (var primitive in primitives)
                {
                    PyramidPrimitiveShape shape = null;
                    var bottomSize = primitive.BottomSize;
                    var height = primitive.Height;

                    // The same BottomSize and positive-Height rule as the Part branch.
                    if (bottomSize != null && height > 0)
                    {
                        var topSize = primitive.TopSize;
                        var topOffset = primitive.TopOffset;

                        if (topSize != null && topOffset != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopSize = new Vector2(topSize.X, topSize.Y);
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new PyramidPrimitiveShape(tempBottomSize, tempTopSize, height, tempTopOffset);
                        }
                        else if (topSize != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopSize = new Vector2(topSize.X, topSize.Y);
                            shape = new PyramidPrimitiveShape(tempBottomSize, tempTopSize, height);
                        }
                        else if (topOffset != null)
                        {
                            Vector2 tempBottomSize = new Vector2(bottomSize.X, bottomSize.Y);
                            Vector2 tempTopOffset = new Vector2(topOffset.X, topOffset.Y);
                            shape = new PyramidPrimitiveShape(tempBottomSize, height, tempTopOffset);
                        }
                        else
                        {
                            shape = new PyramidPrimitiveShape(new Vector2(bottomSize.X, bottomSize.Y), height);
                        }

                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    // Each body is added to the shared Part in list order.
                    node_body.AddPrimitiveShape(shape);

                    node_part.AddChild(node_body);
                }

                // IsCreateAssembly wraps the Part in an Assembly with the same name.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitiveRectangularTorus
        /// <summary>
        /// PrimitiveRectangularTorus를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="torusRadius">토러스 반지름</param>
        /// <param name="tubeSize">튜브 크기</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="torusSegmentCount">분할 수 (8 ~ 128 사이값)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveRectangularTorus(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float torusRadius, Vector2 tubeSize, Vector3D move, UInt16 torusSegmentCount = 12)
        {
            // Guards match the other single-shape methods.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The single clamped count sets only TorusSegmentCount; the rectangular tube takes no
            // segment count here.
            torusSegmentCount = this.SetSegmentCount(torusSegmentCount);

            var parents = this.OBJECT3D_Query(node);

            // tubeSize is the X by Y rectangle swept around the ring at torusRadius.
            var shape = new RectangularTorusPrimitiveShape(torusRadius, new Vector2(tubeSize.X, tubeSize.Y));

            // The clamped count sets how many segments approximate the ring.
            shape.TorusSegmentCount = torusSegmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveRectangularTorus를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="torusRadius">토러스 반지름</param>
        /// <param name="tubeSize">튜브 크기</param>
        /// <param name="startAngleDegree">시작 각도 (degree)</param>
        /// <param name="endAngleDegree">종료 각도 (degree)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="torusSegmentCount">분할 수 (8 ~ 128 사이값)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveRectangularTorus(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float torusRadius, Vector2 tubeSize, float startAngleDegree, float endAngleDegree, Vector3D move, UInt16 torusSegmentCount = 12)
        {
            // Guards match the full-ring overload.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The same 8..128 clamp as the full-ring overload.
            torusSegmentCount = this.SetSegmentCount(torusSegmentCount);

            var parents = this.OBJECT3D_Query(node);

            // The start and end angles in degrees are passed straight through without checks.
            var shape = new RectangularTorusPrimitiveShape(torusRadius, new Vector2(tubeSize.X, tubeSize.Y), startAngleDegree, endAngleDegree);
            shape.TorusSegmentCount = torusSegmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }
            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveRectangularTorus
        /// <summary>
        /// 여러개의 PrimitiveRectangularTorus를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">RectangularTorus attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveRectangularTorus(Node parentNode, string nodeName, List<PrimitiveRectangularTorus> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per torus body.
            if (parentNode.Kind == NodeType.Part)
            {
                var queryResult = this.OBJECT3D_Query(parentNode);

                foreach (var primitive in primitives)
                {
                    // The clamped ring count is written back into the caller's primitive.
                    primitive.TorusSegmentCount = this.SetSegmentCount(primitive.TorusSegmentCount);

                    RectangularTorusPrimitiveShape shape = null;
                    var torusRadius = primitive.TorusRadius;
                    var tubeSize = primitive.TubeSize;

                    // A shape is built only for a positive TorusRadius with a TubeSize present.
                    if (torusRadius > 0 && tubeSize != null)
                    {
                        var startAngleDegree = primitive.StartAngleDegree;
                        var endAngleDegree = primitive.EndAngleDegree;

                        // Angles are used only when both are above zero. Start 0 with end 180
                        // falls back to the constructor without angles, while 30 and 180 use the
                        // angled one.
                        if (startAngleDegree > 0 && endAngleDegree > 0)
                        {
                            Vector2 tempTubeSize = new Vector2(tubeSize.X, tubeSize.Y);
                            shape = new RectangularTorusPrimitiveShape(torusRadius, tempTubeSize, startAngleDegree, endAngleDegree);
                        }
                        else
                        {
                            Vector2 tempTubeSize = new Vector2(tubeSize.X, tubeSize.Y);
                            // The constructor without angles is used whenever either angle is zero
                            // or negative.
                            shape = new RectangularTorusPrimitiveShape(torusRadius, tempTubeSize);
                        }

                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            // The shape takes the clamped value stored on the primitive.
                            shape.TorusSegmentCount = primitive.TorusSegmentCount;
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    // A body is created for every primitive in the list.
                    node_body.AddPrimitiveShape(shape);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every torus body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                foreach (var primitive in primitives)
                {
                    // This branch also clamps and writes the value back into the caller's
                    // primitive.
                    primitive.TorusSegmentCount = this.SetSegmentCount(primitive.TorusSegmentCount);

                    RectangularTorusPrimitiveShape shape = null;
                    var torusRadius = primitive.TorusRadius;
                    var tubeSize = primitive.TubeSize;

                    if (torusRadius > 0 && tubeSize != null)
                    {
                        var startAngleDegree = primitive.StartAngleDegree;
                        var endAngleDegree = primitive.EndAngleDegree;

                        // The same both-angles-positive rule as the Part branch.
                        if (startAngleDegree > 0 && endAngleDegree > 0)
                        {
                            Vector2 tempTubeSize = new Vector2(tubeSize.X, tubeSize.Y);
                            shape = new RectangularTorusPrimitiveShape(torusRadius, tempTubeSize, startAngleDegree, endAngleDegree);
                        }
                        else
                        {
                            Vector2 tempTubeSize = new Vector2(tubeSize.X, tubeSize.Y);
                            shape = new RectangularTorusPrimitiveShape(torusRadius, tempTubeSize);
                        }

                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            shape.TorusSegmentCount = primitive.TorusSegmentCount;
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    node_part.AddChild(node_body);
                }

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list; otherwise the first node is returned.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitiveSphere
        /// <summary>
        /// PrimitiveSphere를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="radius">반지름</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveSphere(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other single-shape methods.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // One clamped count feeds both latitude and longitude, so the 4 lower bound of
            // SetLatitudeSegmentCount does not apply here; 6 becomes 8 in both directions.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);
            // A single radius gives a round sphere; use AddPrimitiveSpheroid for unequal axes.
            var shape = new SpherePrimitiveShape(radius);
            // The same count for both directions, e.g. the default 12 gives 12 × 12.
            shape.LatitudeSegmentCount = segmentCount;
            shape.LongitudeSegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // An empty result returns null.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveSphere
        /// <summary>
        /// 여러개의 PrimitiveSphere를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Sphere attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveSphere(Node parentNode, string nodeName, List<PrimitiveSphere> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per sphere body.
            if (parentNode.Kind == NodeType.Part)
            {
                foreach (var primitive in primitives)
                {
                    // Latitude and longitude are clamped separately, so latitude 4 with longitude
                    // 4 ends as 4 × 8. Both values are written back into the caller's primitive.
                    primitive.LatitudeSegmentCount = this.SetLatitudeSegmentCount(primitive.LatitudeSegmentCount);
                    primitive.LongitudeSegmentCount = this.SetLongitudeSegmentCount(primitive.LongitudeSegmentCount);

                    // Each sphere uses its own radius.
                    var shape = new SpherePrimitiveShape(primitive.Radius);
                    shape.Color = Color4.FromColor(primitive.Color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    // The shape takes the clamped counts stored on the primitive.
                    shape.LatitudeSegmentCount = primitive.LatitudeSegmentCount;
                    shape.LongitudeSegmentCount = primitive.LongitudeSegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // The query runs once per primitive inside the loop, unlike the box and
                    // cylinder variants, but every modification still targets the first queried
                    // node.
                    var queryResult = this.OBJECT3D_Query(parentNode);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the parent of the first
                    // result.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every sphere body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                foreach (var primitive in primitives)
                {
                    // The same separate latitude and longitude clamp as the Part branch.
                    primitive.LatitudeSegmentCount = this.SetLatitudeSegmentCount(primitive.LatitudeSegmentCount);
                    primitive.LongitudeSegmentCount = this.SetLongitudeSegmentCount(primitive.LongitudeSegmentCount);

                    var shape = new SpherePrimitiveShape(primitive.Radius);
                    shape.Color = Color4.FromColor(primitive.Color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    shape.LatitudeSegmentCount = primitive.LatitudeSegmentCount;
                    shape.LongitudeSegmentCount = primitive.LongitudeSegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // Each body is added to the shared Part in list order.
                    node_part.AddChild(node_body);
                }

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitiveHemisphere
        /// <summary>
        /// Adds a primitive hemisphere to the specified node.
        /// A hemisphere is implemented as a spherical cap with a height equal to its radius.
        /// </summary>
        /// <param name="node">Target node.</param>
        /// <param name="nodeName">Name of the primitive node.</param>
        /// <param name="IsCreateAssembly">Whether to create an assembly for the primitive.</param>
        /// <param name="axisAnchor">Axis anchor of the primitive.</param>
        /// <param name="radius">Radius of the hemisphere.</param>
        /// <param name="move">Translation values for the primitive.</param>
        /// <param name="segmentCount">
        /// Number of segments used for both latitude and longitude.
        /// Valid values are between 8 and 128, inclusive.
        /// </param>
        /// <returns>
        /// The created node.
        /// Returns <see langword="null"/> when the operation fails.
        /// </returns>
        /// <remarks>
        /// All three node parameters are supported for <paramref name="node"/>.
        /// </remarks>
        public Node AddPrimitiveHemisphere(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, Vector3D move, UInt16 segmentCount = 12)
        {
            // Height equal to radius makes the cap a half sphere. segmentCount passes through
            // unchanged and is clamped to 8..128 in AddPrimitiveSphericalCap, which also performs
            // every node check.
            return AddPrimitiveSphericalCap(node, nodeName, IsCreateAssembly, axisAnchor, color, radius, radius, move, segmentCount);
        }
        #endregion

        #region PrimitiveSpheroid
        /// <summary>
        /// Adds a primitive spheroid (ellipsoid) to the specified node.
        /// The X and Y axes share <paramref name="horizontalRadius"/>, while the Z axis uses <paramref name="verticalRadius"/>.
        /// </summary>
        /// <param name="node">Target node.</param>
        /// <param name="nodeName">Name of the primitive node.</param>
        /// <param name="IsCreateAssembly">Whether to create an assembly for the primitive.</param>
        /// <param name="axisAnchor">Axis anchor of the primitive.</param>
        /// <param name="horizontalRadius">Radius shared by the X and Y axes.</param>
        /// <param name="verticalRadius">Radius along the Z axis.</param>
        /// <param name="move">Translation values for the primitive.</param>
        /// <param name="segmentCount">
        /// Number of segments used for both latitude and longitude.
        /// Latitude is clamped to 4 ~ 128 and longitude to 8 ~ 128.
        /// </param>
        /// <returns>
        /// The created node.
        /// Returns <see langword="null"/> when the operation fails.
        /// </returns>
        /// <remarks>
        /// All three node parameters are supported for <paramref name="node"/>.
        /// </remarks>
        public Node AddPrimitiveSpheroid(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float horizontalRadius, float verticalRadius, Vector3D move, UInt16 segmentCount = 24)
        {
            // Unlike the other single-shape methods, this one also returns null for a null node
            // instead of reading its Kind.
            if (VIZCore == null || node == null)
                return null;

            // An Unknown node still throws, so ShowAddPrimitiveDialog reports it as a warning.
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));

            // Body and BodySet are rejected in one combined check.
            if (node.Kind == NodeType.BodySet || node.Kind == NodeType.Body)
                return null;

            // The default is 24. Latitude is clamped to 4..128 and longitude to 8..128, so an
            // input of 6 gives 6 rows by 8 columns.
            UInt16 latitudeSegmentCount = this.SetLatitudeSegmentCount(segmentCount);
            UInt16 longitudeSegmentCount = this.SetLongitudeSegmentCount(segmentCount);
            // Queried after the counts are settled; only used as the attachment target.
            var parents = this.OBJECT3D_Query(node);
            // The spheroid is tessellated in this class into a MeshPrimitiveShape, so the anchor
            // and colour are built into the vertices instead of being set as shape properties.
            var shape = this.CreateSpheroidPrimitiveShape(axisAnchor, color, horizontalRadius, verticalRadius, latitudeSegmentCount, longitudeSegmentCount, move);
            // The body holds the finished mesh like any other primitive.
            var nodeBody = new NodeBodyFragment();
            nodeBody.Name = nodeName;
            nodeBody.AddPrimitiveShape(shape);
            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = nodeBody
                });
            }
            else
            {
                var nodePart = new NodePartFragment();
                nodePart.Name = nodeName;
                nodePart.AddChild(nodeBody);

                if (IsCreateAssembly == true)
                {
                    var nodeAssembly = new NodeAssemblyFragment();
                    nodeAssembly.Name = nodeName;
                    nodeAssembly.AddChild(nodePart);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = nodeAssembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = nodePart
                    });
                }
            }

            // An empty result returns null; otherwise the first node is wrapped.
            var result = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result.Count == 0)
                return null;

            return new Node(VIZCore, result[0]);
        }

        /// <summary>
        /// Generates an ellipsoid mesh of (lat+1)×(lon+1) vertices laid on a grid of polar angle
        /// theta and azimuth phi, then triangles for each grid cell. With 24 × 24 that is 625
        /// vertices and at most 3456 indices. The largest clamp, 128 × 128, gives 16641 vertices,
        /// which stays within ushort indices.
        /// </summary>
        private MeshPrimitiveShape CreateSpheroidPrimitiveShape(AxisAnchor axisAnchor, Color color, float horizontalRadius, float verticalRadius, UInt16 latitudeSegmentCount, UInt16 longitudeSegmentCount, Vector3D move)
        {
            // Computed once and added to every vertex position, which moves the whole mesh so it
            // honours the requested anchor.
            Vector3 anchorOffset = this.GetSpheroidAnchorOffset(axisAnchor, horizontalRadius, verticalRadius);
            // The capacity matches the exact vertex count, including the seam column and both pole
            // rows.
            var vertices = new List<ColorMeshVertex>((latitudeSegmentCount + 1) * (longitudeSegmentCount + 1));
            // The capacity assumes two triangles per cell; pole rows use one, so the final count
            // is smaller.
            var indices = new List<ushort>(latitudeSegmentCount * longitudeSegmentCount * 6);
            // Every vertex gets the same colour; the mesh carries no other colour setting.
            Color4 meshColor = Color4.FromColor(color);

            // The inclusive bound adds the closing row at theta = π.
            for (int latitudeIndex = 0; latitudeIndex <= latitudeSegmentCount; latitudeIndex++)
            {
                // theta runs from 0 at the +Z pole to π at the -Z pole. With 4 rows the values are
                // 0, π/4, π/2, 3π/4 and π.
                double theta = Math.PI * latitudeIndex / latitudeSegmentCount;
                double sinTheta = Math.Sin(theta);
                double cosTheta = Math.Cos(theta);

                // The inclusive bound adds the seam column at phi = 2π.
                for (int longitudeIndex = 0; longitudeIndex <= longitudeSegmentCount; longitudeIndex++)
                {
                    // phi runs from 0 to 2π. The last column repeats the first position, so each
                    // row has a seam vertex and cells never wrap back to column 0.
                    double phi = 2.0 * Math.PI * longitudeIndex / longitudeSegmentCount;
                    double sinPhi = Math.Sin(phi);
                    double cosPhi = Math.Cos(phi);

                    // Standard ellipsoid parameterisation: x and y scale with horizontalRadius and
                    // z with verticalRadius. With h 2, v 1, theta π/2 and phi 0 the point is (2,
                    // 0, 0).
                    float x = (float)(horizontalRadius * sinTheta * cosPhi);
                    float y = (float)(horizontalRadius * sinTheta * sinPhi);
                    float z = (float)(verticalRadius * cosTheta);

                    // The normal is the gradient of x²/h² + y²/h² + z²/v², i.e. (x/h², y/h²,
                    // z/v²), normalised below. At (2, 0, 0) with h 2 it is (0.5, 0, 0), which
                    // normalises to (1, 0, 0); when h equals v it points straight out from the
                    // centre.
                    float normalX = x / (horizontalRadius * horizontalRadius);
                    float normalY = y / (horizontalRadius * horizontalRadius);
                    float normalZ = z / (verticalRadius * verticalRadius);
                    // Length of the unnormalised gradient, used to scale it to unit length.
                    float normalLength = (float)Math.Sqrt((normalX * normalX) + (normalY * normalY) + (normalZ * normalZ));

                    // Division is skipped when the length is zero, so no component is divided by
                    // zero here.
                    if (normalLength > 0f)
                    {
                        normalX /= normalLength;
                        normalY /= normalLength;
                        normalZ /= normalLength;
                    }

                    // Position includes the anchor offset; the normal does not, since a
                    // translation leaves directions unchanged.
                    vertices.Add(new ColorMeshVertex
                    {
                        Position = new Vector3(x + anchorOffset.X, y + anchorOffset.Y, z + anchorOffset.Z),
                        Normal = new Vector3(normalX, normalY, normalZ),
                        Color = meshColor
                    });
                }
            }

            // Row stride in the vertex list, counting the seam column.
            int indicesPerRow = longitudeSegmentCount + 1;
            // One row of cells lies between each pair of adjacent latitude rows.
            for (int latitudeIndex = 0; latitudeIndex < latitudeSegmentCount; latitudeIndex++)
            {
                for (int longitudeIndex = 0; longitudeIndex < longitudeSegmentCount; longitudeIndex++)
                {
                    // current is the vertex at the cell's upper-left corner; adding the stride
                    // gives next, the vertex directly below it in the following row.
                    int current = (latitudeIndex * indicesPerRow) + longitudeIndex;
                    // With 8 columns the stride is 9, so cell (1, 2) has current 11 and next 20.
                    int next = current + indicesPerRow;

                    // The first row touches the north pole, where current and current+1 share one
                    // position. Only the triangle (current, next, next+1) is emitted, which avoids
                    // a zero-area one.
                    if (latitudeIndex == 0)
                    {
                        indices.Add((ushort)current);
                        indices.Add((ushort)next);
                        indices.Add((ushort)(next + 1));
                    }
                    else if (latitudeIndex == latitudeSegmentCount - 1)
                    {
                        // At the south pole next and next+1 coincide, so the single triangle uses
                        // current+1 instead. The 4-row minimum keeps the first and last rows
                        // distinct, so no cell falls into both pole cases.
                        indices.Add((ushort)current);
                        indices.Add((ushort)next);
                        indices.Add((ushort)(current + 1));
                    }
                    else
                    {
                        // Interior cells split into two triangles that share the edge from next to
                        // current+1.
                        indices.Add((ushort)current);
                        indices.Add((ushort)next);
                        indices.Add((ushort)(current + 1));
                        indices.Add((ushort)(current + 1));
                        indices.Add((ushort)next);
                        indices.Add((ushort)(next + 1));
                    }
                }
            }

            // Only a translation is set on the mesh; the anchor is already in the vertex
            // positions.
            return new MeshPrimitiveShape(vertices, indices)
            {
                TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z))
            };
        }

        /// <summary>
        /// Min moves the centre to (+h, +h, +v) so the bounding box starts at the origin, and Max
        /// moves it to (-h, -h, -v) so the box ends there. Any other value adds nothing. With h 2,
        /// v 1 and Min, the lowest point (0, 0, -1) moves to (2, 2, 0).
        /// </summary>
        private Vector3 GetSpheroidAnchorOffset(AxisAnchor axisAnchor, float horizontalRadius, float verticalRadius)
        {
            // Min places the box corner (-h, -h, -v) at the origin.
            if (axisAnchor == AxisAnchor.Min)
                return new Vector3(horizontalRadius, horizontalRadius, verticalRadius);
            // Max places the box corner (h, h, v) at the origin.
            if (axisAnchor == AxisAnchor.Max)
                return new Vector3(-horizontalRadius, -horizontalRadius, -verticalRadius);

            // Center, or any other anchor value, leaves the spheroid centred on its own origin.
            return new Vector3(0f, 0f, 0f);
        }
        #endregion

        #region PrimitiveSphericalCap
        /// <summary>
        /// Adds a primitive spherical cap to the specified node.
        /// </summary>
        /// <param name="node">Target node.</param>
        /// <param name="nodeName">Name of the primitive node.</param>
        /// <param name="IsCreateAssembly">Whether to create an assembly for the primitive.</param>
        /// <param name="axisAnchor">Axis anchor of the primitive.</param>
        /// <param name="radius">Base radius of the spherical cap.</param>
        /// <param name="height">Height of the spherical cap.</param>
        /// <param name="move">Translation values for the primitive.</param>
        /// <param name="segmentCount">
        /// Number of segments used for both latitude and longitude.
        /// Valid values are between 8 and 128, inclusive.
        /// </param>
        /// <returns>
        /// The created node.
        /// Returns <see langword="null"/> when the operation fails.
        /// </returns>
        /// <remarks>
        /// All three node parameters are supported for <paramref name="node"/>.
        /// </remarks>
        public Node AddPrimitiveSphericalCap(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float radius, float height, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other single-shape methods; AddPrimitiveHemisphere relies on them
            // as well.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Clamped to 8..128, so the 4-row latitude minimum does not apply to this single-cap
            // path.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);
            // The base radius and height are passed as given; the hemisphere passes the same value
            // for both.
            var shape = new SphericalCapPrimitiveShape(radius, height);
            // The same clamped count is used for latitude and longitude.
            shape.LatitudeSegmentCount = segmentCount;
            shape.LongitudeSegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();
            node_body.Name = nodeName;
            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // An empty result returns null.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveSphericalCap
        /// <summary>
        /// 여러 개의 <see cref="PrimitiveSphericalCap"/>을 Body Node로 만들어 추가합니다.
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘기면 null을 반환합니다.</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">SphericalCap 이름 및 변환 정보 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부. 기본값은 false입니다.</param>
        /// <returns>
        /// 생성된 Node 목록.
        /// 추가에 실패하면 빈 목록을 반환합니다.
        /// </returns>
        /// <remarks>
        /// <para>※ <paramref name="parentNode"/> 파라미터는 세 가지 Node 종류를 모두 사용할 수 있습니다.</para>
        /// <para>※ <paramref name="primitives"/>의 Height 값으로 스피어리컬 캡의 높이를 지정합니다.</para>
        /// </remarks>
        public List<Node> AddMultiPrimitiveSphericalCap(Node parentNode, string nodeName, List<PrimitiveSphericalCap> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();
            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per cap body.
            if (parentNode.Kind == NodeType.Part)
            {
                foreach (var primitive in primitives)
                {
                    // Latitude is clamped to 4..128 and longitude to 8..128, and both are written
                    // back into the caller's primitive.
                    primitive.LatitudeSegmentCount = this.SetLatitudeSegmentCount(primitive.LatitudeSegmentCount);
                    primitive.LongitudeSegmentCount = this.SetLongitudeSegmentCount(primitive.LongitudeSegmentCount);

                    // Each cap takes its own base radius and height.
                    var shape = new SphericalCapPrimitiveShape(primitive.Radius, primitive.Height);
                    shape.Color = Color4.FromColor(primitive.Color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    shape.LatitudeSegmentCount = primitive.LatitudeSegmentCount;
                    shape.LongitudeSegmentCount = primitive.LongitudeSegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;
                    node_body.AddPrimitiveShape(shape);

                    // Queried inside the loop for each primitive; every modification still targets
                    // the first queried node.
                    var queryResult = this.OBJECT3D_Query(parentNode);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                // EnableBody decides what is returned: every result when it is on, otherwise the
                // parent of the first result.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the target Part.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every cap body.
                var queryResult = this.OBJECT3D_Query(parentNode);
                var node_part = new NodePartFragment();
                node_part.Name = nodeName;

                foreach (var primitive in primitives)
                {
                    // The same separate clamps and write-back as the Part branch.
                    primitive.LatitudeSegmentCount = this.SetLatitudeSegmentCount(primitive.LatitudeSegmentCount);
                    primitive.LongitudeSegmentCount = this.SetLongitudeSegmentCount(primitive.LongitudeSegmentCount);

                    var shape = new SphericalCapPrimitiveShape(primitive.Radius, primitive.Height);
                    shape.Color = Color4.FromColor(primitive.Color);
                    shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                    shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                    shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                    shape.LatitudeSegmentCount = primitive.LatitudeSegmentCount;
                    shape.LongitudeSegmentCount = primitive.LongitudeSegmentCount;

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;
                    node_body.AddPrimitiveShape(shape);
                    // Each body is added to the shared Part in list order.
                    node_part.AddChild(node_body);
                }

                // IsCreateAssembly wraps the Part in an Assembly with the same name.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitiveTorus
        /// <summary>
        /// PrimitiveTorus를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="torusRadius">토러스 반지름</param>
        /// <param name="tubeRadius">튜브 반지름</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="segmentCount">세그먼트 수 (8 ~ 128 사이값)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveTorus(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float torusRadius, float tubeRadius, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the other single-shape methods.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // One clamped count drives both the ring segments and the tube segments.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // torusRadius and tubeRadius are passed as given, with no check that the tube fits
            // inside the ring.
            var shape = new TorusPrimitiveShape(torusRadius, tubeRadius);
            // The ring and the tube get the same count, e.g. the default 12 gives 12 × 12.
            shape.TorusSegmentCount = segmentCount;
            shape.TubeSegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// PrimitiveTorus를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="axisAnchor">AxisAnchor</param>
        /// <param name="torusRadius">토러스 반지름</param>
        /// <param name="tubeRadius">튜브 반지름</param>
        /// <param name="startAngleDegree">시작 각도 (degree)</param>
        /// <param name="endAngleDegree">종료 각도 (degree)</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <param name="segmentCount">세그먼트 수 (8 ~ 128 사이값)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveTorus(Node node, string nodeName, bool IsCreateAssembly, AxisAnchor axisAnchor, Color color, float torusRadius, float tubeRadius, float startAngleDegree, float endAngleDegree, Vector3D move, UInt16 segmentCount = 12)
        {
            // Guards match the full-ring overload.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // The same single clamp for ring and tube.
            segmentCount = this.SetSegmentCount(segmentCount);

            var parents = this.OBJECT3D_Query(node);

            // The start and end angles in degrees are passed unchecked; ShowAddPrimitiveDialog
            // always passes 0 as the start.
            var shape = new TorusPrimitiveShape(torusRadius, tubeRadius, startAngleDegree, endAngleDegree);
            shape.TorusSegmentCount = segmentCount;
            shape.TubeSegmentCount = segmentCount;
            shape.Color = Color4.FromColor(color);
            shape.XAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.YAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.ZAxisAnchor = (GalviTec.AxisAnchor)axisAnchor;
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }
        #endregion

        #region MultiPrimitiveTorus
        /// <summary>
        /// 여러개의 PrimitiveTorus를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Torus attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveTorus(Node parentNode, string nodeName, List<PrimitiveTorus> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per torus body.
            if (parentNode.Kind == NodeType.Part)
            {
                var queryResult = this.OBJECT3D_Query(parentNode);

                foreach (var primitive in primitives)
                {
                    // Ring and tube counts are clamped separately, each to 8..128, and written
                    // back into the caller's primitive.
                    primitive.TorusSegmentCount = this.SetSegmentCount(primitive.TorusSegmentCount);
                    primitive.TubeSegmentCount = this.SetSegmentCount(primitive.TubeSegmentCount);

                    TorusPrimitiveShape shape = null;
                    var torusRadius = primitive.TorusRadius;
                    var tubeRadius = primitive.TubeRadius;

                    // A shape is built only when both radii are above zero.
                    if (torusRadius > 0 && tubeRadius > 0)
                    {
                        var startAngleDegree = primitive.StartAngleDegree;
                        var endAngleDegree = primitive.EndAngleDegree;

                        // Angles are used only when both are above zero. Start 0 with end 270
                        // falls back to the constructor without angles, while 10 and 270 use the
                        // angled one.
                        if (startAngleDegree > 0 && endAngleDegree > 0)
                        {
                            shape = new TorusPrimitiveShape(torusRadius, tubeRadius, startAngleDegree, endAngleDegree);
                        }
                        else
                        {
                            // The constructor without angles is used whenever either angle is zero
                            // or negative.
                            shape = new TorusPrimitiveShape(torusRadius, tubeRadius);
                        }

                        // Properties are set only on a shape that was built; the counts come from
                        // the clamped primitive fields.
                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            shape.TorusSegmentCount = primitive.TorusSegmentCount;
                            shape.TubeSegmentCount = primitive.TubeSegmentCount;
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every torus body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                foreach (var primitive in primitives)
                {
                    // The same separate clamps and write-back as the Part branch.
                    primitive.TorusSegmentCount = this.SetSegmentCount(primitive.TorusSegmentCount);
                    primitive.TubeSegmentCount = this.SetSegmentCount(primitive.TubeSegmentCount);

                    TorusPrimitiveShape shape = null;
                    var torusRadius = primitive.TorusRadius;
                    var tubeRadius = primitive.TubeRadius;

                    if (torusRadius > 0 && tubeRadius > 0)
                    {
                        var startAngleDegree = primitive.StartAngleDegree;
                        var endAngleDegree = primitive.EndAngleDegree;

                        // The same both-angles-positive rule as the Part branch.
                        if (startAngleDegree > 0 && endAngleDegree > 0)
                        {
                            shape = new TorusPrimitiveShape(torusRadius, tubeRadius, startAngleDegree, endAngleDegree);
                        }
                        else
                        {
                            shape = new TorusPrimitiveShape(torusRadius, tubeRadius);
                        }

                        if (shape != null)
                        {
                            shape.Color = Color4.FromColor(primitive.Color);
                            shape.XAxisAnchor = (GalviTec.AxisAnchor)primitive.XAxisAnchor;
                            shape.YAxisAnchor = (GalviTec.AxisAnchor)primitive.YAxisAnchor;
                            shape.ZAxisAnchor = (GalviTec.AxisAnchor)primitive.ZAxisAnchor;
                            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));
                            shape.TorusSegmentCount = primitive.TorusSegmentCount;
                            shape.TubeSegmentCount = primitive.TubeSegmentCount;
                        }
                    }

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // Each body is added to the shared Part in list order.
                    node_part.AddChild(node_body);
                }

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            return list;
        }
        #endregion

        #region PrimitiveMesh
        /// <summary>
        /// 버텍스 및 인덱스 정보가 담긴 PrimitiveMesh를 추가하는 메서드
        /// </summary>
        /// <param name="node">노드</param>
        /// <param name="nodeName">노드 이름</param>
        /// <param name="IsCreateAssembly">어셈블리 생성 여부 (Part Node의 부모 노드가 Root Node일 경우)</param>
        /// <param name="colorMeshVertexs">버텍스 리스트 (위치, 법선, 색상)</param>
        /// <param name="indices">인덱스 리스트</param>
        /// <param name="move">이동(X, Y, Z)</param>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public Node AddPrimitiveMesh(Node node, string nodeName, bool IsCreateAssembly, List<ColorMeshVertex> colorMeshVertexs, List<UInt16> indices, Vector3D move)
        {
            // Guards match the other single-shape methods; the vertex and index lists are not
            // checked.
            if (VIZCore == null)
                return null;
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Queried once as the attachment target.
            var parents = this.OBJECT3D_Query(node);

            // Builds a new vertex list of new ColorMeshVertex objects from each input's Position,
            // Normal and Color, keeping the input order.
            var colorMeshVertexsList = new List<ColorMeshVertex>();
            foreach (var mesh in colorMeshVertexs)
            {
                var colorMeshVertex = new ColorMeshVertex
                {
                    Position = mesh.Position,
                    Normal = mesh.Normal,
                    Color = mesh.Color
                };
                colorMeshVertexsList.Add(colorMeshVertex);
            }

            // indices go in as given. They refer to positions in the new list, which matches the
            // input order, so index 0 is still the first input vertex.
            var shape = new MeshPrimitiveShape(colorMeshVertexsList, indices);

            // No colour, anchor or segment settings are made: colour comes from each vertex, and
            // this translation is the only placement.
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var node_body = new NodeBodyFragment();

            // Set Name
            node_body.Name = nodeName;

            node_body.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = node_body
                });
            }
            else
            {
                var node_part = new NodePartFragment();

                // Set Name
                node_part.Name = nodeName;

                node_part.AddChild(node_body);

                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();

                    // Set Name
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }
            }

            // An empty result returns null.
            var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result_addnode.Count == 0)
            {
                return null;
            }

            return new Node(VIZCore, result_addnode[0]);
        }

        /// <summary>
        /// Adds a primitive mesh loaded from an external file.
        /// </summary>
        /// <param name="node">Target node.</param>
        /// <param name="nodeName">Name of the primitive node.</param>
        /// <param name="filePath">Mesh file path.</param>
        /// <param name="defaultColor">Default vertex color applied when the file does not provide color information.</param>
        /// <param name="move">Translation values for the primitive.</param>
        /// <returns>
        /// The created node.
        /// Returns <see langword="null"/> when the operation fails.
        /// </returns>
        public Node AddPrimitiveMeshFromFile(Node node, string nodeName, string filePath, Color defaultColor, Vector3D move)
        {
            // A missing core is recorded as NotInitialized before returning, so
            // LastOperationStatus reflects it.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            // A null or empty path is recorded as InvalidArgument without touching the file
            // system.
            if (string.IsNullOrEmpty(filePath))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            List<ColorMeshVertex> vertices;
            List<ushort> indices;
            OperationResult result;

            // The importer fills the vertices and indices, using defaultColor where the file gives
            // no colour. On failure, its own result code is stored unchanged.
            if (!MeshFileImporter.TryImport(filePath, defaultColor, out vertices, out indices, out result))
            {
                // The importer's failure reason is kept, so callers can tell it apart from the
                // argument errors above.
                LastOperationResult = result;
                return null;
            }

            // Always calls the list-based AddPrimitiveMesh with IsCreateAssembly false. That
            // overload applies the node guards and may throw for an Unknown node.
            var createdNode = this.AddPrimitiveMesh(node, nodeName, false, vertices, indices, move);
            // Success records that the import succeeded. The node from AddPrimitiveMesh is
            // returned as it is.
            LastOperationResult = OperationResult.Success;
            return createdNode;
        }

        /// <summary>
        /// Adds a mesh taken from a TriangleMesh, reading its vertices and indices from _mesh. It
        /// returns null for a missing core or an empty mesh, and otherwise follows the same
        /// attachment rules as the list-based overload.
        /// </summary>
        public Node AddPrimitiveMesh(Node node, string nodeName, bool IsCreateAssembly, TriangleMesh triangleMesh, Vector3D move)
        {
            // Checked before the mesh, so a missing core returns null even for a valid mesh.
            if (VIZCore == null)
                return null;
            // Null, empty or unbacked meshes return null before the node's Kind is read, so an
            // Unknown node with an empty mesh does not throw.
            if (triangleMesh == null || triangleMesh.IsEmpty || triangleMesh._mesh == null)
                return null;
            // Once the mesh passes, an Unknown node throws like in the other Add methods.
            if (node.Kind == NodeType.Unknown)
                throw new ArgumentException("무효화된 노드 참조입니다. 노드를 다시 조회한 후 사용하세요.", nameof(node));
            if (node.Kind == NodeType.BodySet)
                return null;
            if (node.Kind == NodeType.Body)
                return null;

            // Queried once as the attachment target.
            var parents = this.OBJECT3D_Query(node);

            var colorMeshVertexsList = new List<ColorMeshVertex>();
            // Each source vertex is rebuilt from its Position, Normal and Color in order, so index
            // values still line up.
            foreach (var vertex in triangleMesh._mesh.Vertices)
            {
                var colorMeshVertex = new ColorMeshVertex
                {
                    Position = vertex.Position,
                    Normal = vertex.Normal,
                    Color = vertex.Color
                };
                colorMeshVertexsList.Add(colorMeshVertex);
            }

            // The indices are placed in a new list built from the mesh's index sequence.
            var indices = new List<UInt16>(triangleMesh._mesh.Indices);
            // The new vertex and index lists form the shape; only a translation is added below.
            var shape = new MeshPrimitiveShape(colorMeshVertexsList, indices);
            shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            var nodeBody = new NodeBodyFragment();
            nodeBody.Name = nodeName;

            nodeBody.AddPrimitiveShape(shape);

            var nodeModifications = new List<NodeModification>();

            // A Part target takes the body directly; otherwise a Part, and optionally an Assembly,
            // wraps it.
            if (node.Kind == NodeType.Part)
            {
                nodeModifications.Add(new NodeModification
                {
                    Operation = NodeModificationOperation.Add,
                    TargetNode = parents.Entities[0].Nodes[0],
                    NodeFragment = nodeBody
                });
            }
            else
            {
                var nodePart = new NodePartFragment();
                nodePart.Name = nodeName;
                nodePart.AddChild(nodeBody);

                if (IsCreateAssembly == true)
                {
                    var nodeAssembly = new NodeAssemblyFragment();
                    nodeAssembly.Name = nodeName;
                    nodeAssembly.AddChild(nodePart);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = nodeAssembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = parents.Entities[0].Nodes[0],
                        NodeFragment = nodePart
                    });
                }
            }

            // An empty result returns null.
            var result = OBJECT3D_ApplyNodeModifications(nodeModifications);
            if (result.Count == 0)
                return null;

            return new Node(VIZCore, result[0]);
        }
        #endregion

        #region MultiPrimitiveMesh
        /// <summary>
        /// 여러개의 PrimitiveMesh를 Body Node로 만들어 추가하는 메서드
        /// </summary>
        /// <param name="parentNode">부모 노드. Body 또는 BodySet Node를 넘겨줄 경우 null 반환</param>
        /// <param name="nodeName">Part Node의 이름 (Assembly Node 생성 시 Assembly Node의 이름)</param>
        /// <param name="primitives">Mesh attribute 리스트</param>
        /// <param name="IsCreateAssembly">Assembly Node 생성 여부 (default: false)</param>
        /// <returns>Node List . 추가 실패 시 빈 리스트 반환</returns>
        /// <remarks>※ node 파라미터가 3가지 모두 사용 가능</remarks>
        public List<Node> AddMultiPrimitiveMesh(Node parentNode, string nodeName, List<PrimitiveMesh> primitives, bool IsCreateAssembly = false)
        {
            // Null for a missing core or a Body/BodySet parent, and an empty list when the core
            // adds nothing.
            if (VIZCore == null)
                return null;
            if (parentNode.Kind == NodeType.BodySet)
                return null;
            if (parentNode.Kind == NodeType.Body)
                return null;

            List<Node> list = new List<Node>();

            var nodeModifications = new List<NodeModification>();

            // A Part parent gets one Add modification per mesh body.
            if (parentNode.Kind == NodeType.Part)
            {
                // Each primitive supplies its own vertices, indices, translation and name.
                foreach (var primitive in primitives)
                {
                    // A new vertex list is built for each primitive from the Position, Normal and
                    // Color of its input vertices, keeping their order.
                    var colorMeshVertexsList = new List<ColorMeshVertex>();
                    foreach (var mesh in primitive.ColorMeshVertexs)
                    {
                        var colorMeshVertex = new ColorMeshVertex
                        {
                            Position = mesh.Position,
                            Normal = mesh.Normal,
                            Color = mesh.Color
                        };
                        colorMeshVertexsList.Add(colorMeshVertex);
                    }

                    // The primitive's Indices list is passed in directly, not rebuilt.
                    var shape = new MeshPrimitiveShape(colorMeshVertexsList, primitive.Indices);
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;

                    node_body.AddPrimitiveShape(shape);

                    // Queried inside the loop for each primitive; every modification targets the
                    // first queried node.
                    var queryResult = this.OBJECT3D_Query(parentNode);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_body
                    });
                }

                // The whole batch is applied in one call.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);

                // Body 추가 상태에 따라서 결과에 담기는 값이 달라지기 때문에 상태에 따른 예외처리 추가.
                if (VIZCtrl.Model.EnableBody == true)
                {
                    foreach (var r in result_addnode)
                    {
                        list.Add(new Node(VIZCore, r));
                    }
                }
                else
                {
                    if (result_addnode.Count == 0)
                    {
                        return new List<Node>();
                    }

                    // With bodies disabled, the single returned entry is the parent of the first
                    // result, the target Part.
                    list.Add(new Node(VIZCore, result_addnode[0].Parent));
                }
            }
            else
            {
                // A non-Part parent gets one new Part named nodeName holding every mesh body.
                var queryResult = this.OBJECT3D_Query(parentNode);

                var node_part = new NodePartFragment();

                node_part.Name = nodeName;

                // Vertices are rebuilt the same way as in the Part branch.
                foreach (var primitive in primitives)
                {
                    var colorMeshVertexsList = new List<ColorMeshVertex>();
                    foreach (var mesh in primitive.ColorMeshVertexs)
                    {
                        var colorMeshVertex = new ColorMeshVertex
                        {
                            Position = mesh.Position,
                            Normal = mesh.Normal,
                            Color = mesh.Color
                        };
                        colorMeshVertexsList.Add(colorMeshVertex);
                    }

                    // As in the Part branch, each primitive's own Indices list is used.
                    var shape = new MeshPrimitiveShape(colorMeshVertexsList, primitive.Indices);
                    shape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(primitive.Move.X, primitive.Move.Y, primitive.Move.Z));

                    var node_body = new NodeBodyFragment();
                    node_body.Name = primitive.Name;
                    node_body.AddPrimitiveShape(shape);

                    node_part.AddChild(node_body);
                }

                // IsCreateAssembly wraps the Part in an Assembly with the same name.
                if (IsCreateAssembly == true)
                {
                    var node_assembly = new NodeAssemblyFragment();
                    node_assembly.Name = nodeName;

                    node_assembly.AddChild(node_part);

                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_assembly
                    });
                }
                else
                {
                    nodeModifications.Add(new NodeModification
                    {
                        Operation = NodeModificationOperation.Add,
                        TargetNode = queryResult.Entities[0].Nodes[0],
                        NodeFragment = node_part
                    });
                }

                // An empty result returns an empty list.
                var result_addnode = OBJECT3D_ApplyNodeModifications(nodeModifications);
                if (result_addnode.Count == 0)
                {
                    return new List<Node>();
                }

                list.Add(new Node(VIZCore, result_addnode[0]));
            }

            // The list holds several bodies, one Part, or the single top node returned by the
            // core, depending on the branch taken and on EnableBody.
            return list;
        }
        #endregion
    }
}
