using System;
using System.Collections.Generic;
using System.Linq;
using GalviTec.NET.Data;
using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// 그룹(NodeGroup) 전용 매니저.
    /// </summary>
    public class GroupManager : ManagerBase
    {
        // ==================================================================
        //  Members
        // ==================================================================

        internal GalviTecControl VIZCtrl = null;

        // ==================================================================
        //  Events
        // ==================================================================

        /// <summary>Fires after a group is created.</summary>
        internal event EventHandler<GroupEventArgs> OnGroupCreatedEvent;

        /// <summary>Fires after a group is deleted.</summary>
        internal event EventHandler<GroupEventArgs> OnGroupDeletedEvent;

        /// <summary>Fires after a group is selected.</summary>
        internal event EventHandler<GroupEventArgs> OnGroupSelectedEvent;

        /// <summary>Fires after a group is deselected.</summary>
        internal event EventHandler<GroupEventArgs> OnGroupDeselectedEvent;

        // ==================================================================
        //  Internal event raisers
        // ==================================================================

        /// <summary>Raises <see cref="OnGroupCreatedEvent"/>.</summary>
        internal void FireGroupCreatedEvent(IReadOnlyList<GroupItem> groups)
        {
            // With no subscribers, the null-conditional call does nothing.
            OnGroupCreatedEvent?.Invoke(this, new GroupEventArgs(groups));
        }

        /// <summary>Raises <see cref="OnGroupDeletedEvent"/>.</summary>
        internal void FireGroupDeletedEvent(IReadOnlyList<GroupItem> groups)
        {
            OnGroupDeletedEvent?.Invoke(this, new GroupEventArgs(groups));
        }

        /// <summary>Raises <see cref="OnGroupSelectedEvent"/>.</summary>
        internal void FireGroupSelectedEvent(IReadOnlyList<GroupItem> groups)
        {
            OnGroupSelectedEvent?.Invoke(this, new GroupEventArgs(groups));
        }

        /// <summary>Raises <see cref="OnGroupDeselectedEvent"/>.</summary>
        internal void FireGroupDeselectedEvent(IReadOnlyList<GroupItem> groups)
        {
            OnGroupDeselectedEvent?.Invoke(this, new GroupEventArgs(groups));
        }

        // ==================================================================
        //  Properties
        // ==================================================================

        /// <summary>Gets the current top-level static groups.</summary>
        public List<GroupItem> Groups
        {
            get
            {
                if (VIZCore == null)
                    return new List<GroupItem>();
                // Each call wraps the groups in new GroupItem objects, so the list is a snapshot.
                // Changing it does not add or remove groups.
                return VIZCore.NodeGroupManager.Groups
                    .Select(g => new GroupItem(VIZCtrl, g))
                    .ToList();
            }
        }

        /// <summary>Gets all groups including child groups.</summary>
        public List<GroupItem> AllGroups
        {
            get
            {
                if (VIZCore == null)
                    return new List<GroupItem>();
                // AllGroups includes nested child groups, unlike Groups, which covers top-level
                // groups only.
                return VIZCore.NodeGroupManager
                    .AllGroups.Select(g => new GroupItem(VIZCtrl, g))
                    .ToList();
            }
        }

        // ==================================================================
        //  Constructor
        // ==================================================================

        internal GroupManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        // ==================================================================
        //  Group operations
        // ==================================================================

        /// <summary>Enables or disables group selection.</summary>
        public void EnableGroupSelection(bool enable)
        {
            if (VIZCore == null)
                return;

            VIZCore.SelectionManager.IsNodeGroupSelectionEnabled = enable;
        }

        /// <summary>Creates a new empty static group.</summary>
        public GroupItem CreateGroup(string name)
        {
            if (VIZCore == null)
                return null;
            NodeGroup g = VIZCore.NodeGroupManager.CreateGroup(name);
            return g != null ? new GroupItem(VIZCtrl, g) : null;
        }

        /// <summary>Creates a child static group under a group item.</summary>
        public GroupItem CreateChildGroup(GroupItem parent, string name)
        {
            if (VIZCore == null || parent == null)
                return null;
            NodeGroup g = parent._NodeGroup.CreateGroup(name);
            return g != null ? new GroupItem(VIZCtrl, g) : null;
        }

        /// <summary>Deletes a group item.</summary>
        public void DeleteGroup(GroupItem group)
        {
            if (VIZCore == null || group == null)
                return;
            // A group that is no longer valid is ignored rather than passed on for deletion.
            if (!group._NodeGroup.IsValid)
                return;
            VIZCore.NodeGroupManager.DeleteGroup(group._NodeGroup);
        }

        /// <summary>Deletes group items.</summary>
        public void DeleteGroups(List<GroupItem> groups)
        {
            if (VIZCore == null || groups == null)
                return;

            // Rendering is locked around the loop so that many deletions are handled as one batch.
            VIZCore.LockRender();
            foreach (GroupItem g in groups)
            {
                // Null entries and groups whose IsValid is false are skipped, so a list holding
                // stale items still runs to the end.
                if (g != null && g._NodeGroup.IsValid)
                    VIZCore.NodeGroupManager.DeleteGroup(g._NodeGroup);
            }
            VIZCore.UnlockRender();
        }

        /// <summary>Adds a node to a group.</summary>
        public void AddNode(GroupItem group, Data.Node node)
        {
            if (VIZCore == null || group == null || node == null)
                return;
            group._NodeGroup.AddNode(node._Node);
        }

        /// <summary>Adds nodes to a group.</summary>
        public void AddNodes(GroupItem group, IEnumerable<Data.Node> nodes)
        {
            if (VIZCore == null || group == null || nodes == null)
                return;
            // Null entries are filtered out before the nodes are handed on.
            group._NodeGroup.AddNodes(
                nodes.Where(n => n != null).Select(n => n._Node)
            );
        }

        /// <summary>Removes a node from a group.</summary>
        public void RemoveNode(GroupItem group, Data.Node node)
        {
            if (VIZCore == null || group == null || node == null)
                return;
            group._NodeGroup.RemoveNode(node._Node);
        }

        /// <summary>Removes nodes from a group.</summary>
        public void RemoveNodes(GroupItem group, IEnumerable<Data.Node> nodes)
        {
            if (VIZCore == null || group == null || nodes == null)
                return;
            group._NodeGroup.RemoveNodes(
                nodes.Where(n => n != null).Select(n => n._Node)
            );
        }

        /// <summary>Checks whether a group contains the target group hierarchy.</summary>
        public bool ContainsGroup(GroupItem group, GroupItem target)
        {
            if (VIZCore == null || group == null || target == null)
                return false;
            return group._NodeGroup.ContainsGroup(target._NodeGroup);
        }

        /// <summary>Checks whether a group contains a node.</summary>
        public bool ContainsNode(GroupItem group, Data.Node node)
        {
            if (VIZCore == null || group == null || node == null)
                return false;
            return group._NodeGroup.ContainsNode(node._Node);
        }

        /// <summary>
        /// Returns the group that contains a node.
        /// </summary>
        public GroupItem FindContainingGroup(Data.Node node)
        {
            if (VIZCore == null || node == null)
                return null;
            NodeGroup ng = VIZCore.NodeGroupManager.FindContainingGroup(node._Node);
            return ng != null ? new GroupItem(VIZCtrl, ng) : null;
        }

        /// <summary>
        /// 모델 트리의 리프 어셈블리 노드(하위에 다른 어셈블리가 없는 노드)를
        /// 각각 최상위 그룹으로 평탄하게(Flat) 생성합니다.
        /// </summary>
        public void CreateFlatGroups()
        {
            if (VIZCore == null)
                return;

            (List<Node> all, List<Node> leaves) = CollectAllAssembliesAndLeaves();
            // Nothing is locked or created when the scene has no assembly nodes.
            if (leaves.Count == 0)
                return;
            BuildFlatGroupsInternal(leaves);
        }

        /// <summary>
        /// 모델 트리에서 지정한 <paramref name="level"/> 에 해당하는
        /// 노드만 수집해서 평탄하게(Flat) 그룹핑합니다. 이미 존재하는 그룹은 그대로 두고
        /// 새 그룹만 추가하며, 그룹 이름 충돌 시 " (2)" 같은 suffix 를 붙입니다.
        /// </summary>
        /// <param name="level">대상 트리 깊이(0-based)</param>
        public void CreateFlatGroups(uint level)
        {
            if (VIZCore == null)
                return;

            List<Node> targets = CollectNodesByLevel(level);
            // An empty level still locks and unlocks rendering but creates no groups.
            BuildFlatGroupsInternal(targets);
        }

        /// <summary>
        /// 모델 트리의 어셈블리 노드를 계층(부모→자식) 구조를 유지한 채 그룹핑합니다.
        ///
        /// - 각 어셈블리는 그룹(폴더)이 되고, 리프 어셈블리만 그 그룹의 멤버로 들어갑니다.
        /// - <paramref name="maxGroupDepth"/> 가 0 이상이면 가장 깊은 리프 어셈블리 레벨에서
        ///   그 깊이 이내에 있는 어셈블리만 대상으로 하며, 음수면 모든 어셈블리를 대상으로 합니다.
        /// - 그룹 이름은 노드 이름 기준으로 하며, 충돌 시 " (2)" 같은 suffix 를 붙입니다.
        /// </summary>
        public void CreateHierarchicalGroups(int maxGroupDepth = 2)
        {
            if (VIZCore == null)
                return;

            (List<Node> allAssemblies, List<Node> leafAssemblies) =
                CollectAllAssembliesAndLeaves();
            List<Node> allUnits = allAssemblies;
            if (allUnits.Count == 0)
                return;

            // A negative depth keeps every assembly, and only leaf assemblies receive the node as
            // a member.
            if (maxGroupDepth < 0)
            {
                BuildHierarchicalGroupsInternal(allUnits, new HashSet<Node>(leafAssemblies));
                return;
            }

            // Each Level is read once here and reused for the deepest-leaf search and the filter.
            // Leaves come from the same query, so every leaf has a key.
            Dictionary<Node, uint> levelCache = new Dictionary<Node, uint>(allUnits.Count);
            foreach (Node n in allUnits)
                levelCache[n] = n.Level;

            // With the Count check above, leafAssemblies is non-empty, because an assembly at the
            // greatest level cannot be a Parent of another assembly.
            uint maxLevel = 0;
            foreach (Node n in leafAssemblies)
            {
                uint level = levelCache[n];
                if (level > maxLevel)
                    maxLevel = level;
            }

            // Keep only assemblies within maxGroupDepth levels above the deepest leaf assembly.
            // For example, a deepest leaf at level 5 with maxGroupDepth 2 gives 3, so levels 3 to
            // 5 are kept. When maxLevel is not above maxGroupDepth, the result is 0 and every
            // assembly is kept.
            uint minIncludeLevel =
                maxLevel > (uint)maxGroupDepth ? maxLevel - (uint)maxGroupDepth : 0;
            List<Node> selected = allUnits
                .Where(a => levelCache[a] >= minIncludeLevel)
                .ToList();

            // Leaves are found again inside the selected set, so membership goes only to selected
            // assemblies that have no selected assembly as their direct Parent's child.
            HashSet<Node> selectedSet = new HashSet<Node>(selected);
            HashSet<Node> hasAssemblyChild = new HashSet<Node>();
            foreach (Node n in selected)
            {
                Node pa = n.Parent;
                if (pa != null && selectedSet.Contains(pa))
                    hasAssemblyChild.Add(pa);
            }

            List<Node> selectedLeaves = selected
                .Where(a => !hasAssemblyChild.Contains(a))
                .ToList();

            BuildHierarchicalGroupsInternal(selected, new HashSet<Node>(selectedLeaves));
        }

        /// <summary>
        /// 모델 트리에서 지정한 <paramref name="level"/> 에 해당하는 노드를 모두 수집해
        /// 그 조상 노드들과 함께 계층(부모→자식) 구조를 유지한 채 그룹핑합니다.
        /// 조상 노드는 그룹(폴더)만 만들고, 대상 노드만 그룹의 멤버로 들어갑니다.
        /// </summary>
        /// <param name="level">대상 트리 깊이(0-based)</param>
        public void CreateHierarchicalGroups(uint level)
        {
            if (VIZCore == null)
                return;

            List<Node> targets = CollectNodesByLevel(level);

            // Passing false keeps ancestors of every node type, not only assemblies.
            BuildHierarchicalGroupsInternal(targets, false);
        }

        /// <summary>Deletes all current top-level groups.</summary>
        public void ClearGroup()
        {
            if (VIZCore == null || !IsFileOpenedSafe())
                return;

            // Groups builds a new list, so deleting does not change the collection being iterated.
            // Child groups are not passed in individually.
            DeleteGroups(Groups);
        }

        /// <summary>
        /// 선택된 첫 번째 그룹을 반환하며, 선택된 그룹이 없으면 null 을 반환한다.
        /// </summary>
        public GroupItem GetSelectedGroup()
        {
            if (VIZCore == null)
                return null;

            // Child groups are searched too. When several groups are selected, the order of
            // AllGroups decides which one is returned.
            NodeGroup ng = VIZCore.NodeGroupManager.AllGroups.FirstOrDefault(g => g.IsSelected);
            return ng != null ? new GroupItem(VIZCtrl, ng) : null;
        }

        /// <summary>
        /// 여러 노드에 대해 각 노드를 포함하는 그룹을 반환한다.
        /// 그룹에 속하지 않은 노드는 결과에 포함되지 않는다.
        /// </summary>
        public Dictionary<Data.Node, GroupItem> FindContainingGroups(IEnumerable<Data.Node> nodes)
        {
            Dictionary<Data.Node, GroupItem> result = new Dictionary<Data.Node, GroupItem>();
            if (VIZCore == null || nodes == null)
                return result;

            // Null nodes and nodes in no group are left out. A duplicate node overwrites its own
            // entry with the same group.
            foreach (Data.Node n in nodes)
            {
                if (n == null)
                    continue;
                NodeGroup ng = VIZCore.NodeGroupManager.FindContainingGroup(n._Node);
                if (ng != null)
                    result[n] = new GroupItem(VIZCtrl, ng);
            }

            return result;
        }

        /// <summary>
        /// 모든 최상위 그룹을 삭제한다.
        /// </summary>
        internal void IClear()
        {
            ClearGroup();
        }

        /// <summary>
        /// 모든 어셈블리 노드와 그중 리프(하위에 다른 어셈블리가 없는 노드)를 함께 수집한다.
        /// </summary>
        private (List<Node> all, List<Node> leaves) CollectAllAssembliesAndLeaves()
        {
            // 씬 전체를 조회하여 Assembly 타입 노드만 수집
            QueryCondition cond = new QueryCondition
            {
                NodeType = QueryNodeType.Assembly,
            };
            List<Node> all = VIZCore
                .Scene.Query(cond)
                .Entities.SelectMany(e => e.Nodes)
                .ToList();

            // Both tuple items are the same empty list, and callers only read its Count.
            if (all.Count == 0)
                return (all, all);

            // 어느 어셈블리의 Parent 가 된 적이 있는 어셈블리 = 잎이 아닌 어셈블리
            HashSet<Node> allSet = new HashSet<Node>(all);
            HashSet<Node> hasAssemblyChild = new HashSet<Node>();
            // Only the direct Parent is checked. An assembly whose assembly child sits under a
            // non-assembly node still counts as a leaf.
            foreach (Node a in all)
            {
                Node parent = a.Parent;
                if (parent != null && allSet.Contains(parent))
                    hasAssemblyChild.Add(parent);
            }

            return (all, all.Where(a => !hasAssemblyChild.Contains(a)).ToList());
        }

        /// <summary>
        /// 씬 전체를 조회하여 지정한 트리 깊이(<paramref name="level"/>)에 해당하는 노드를 수집한다.
        /// </summary>
        private List<Node> CollectNodesByLevel(uint level)
        {
            QueryCondition cond = new QueryCondition { NodeLevel = level };
            return VIZCore
                .Scene.Query(cond)
                .Entities.SelectMany(e => e.Nodes)
                .ToList();
        }

        /// <summary>
        /// 지정한 노드 집합을 평탄하게(Flat) 최상위 그룹으로 생성한다.
        /// 그룹 이름은 Node.Name 을 따르며, 충돌 시 " (2)" 같은 suffix 를 붙인다.
        /// </summary>
        private void BuildFlatGroupsInternal(List<Node> units)
        {
            NodeGroupManager ngm = VIZCore.NodeGroupManager;

            // 기존 최상위 그룹 이름 세트
            HashSet<string> usedNames = new HashSet<string>(
                ngm.Groups.Select(g => g.Name)
            );

            VIZCore.LockRender();
            try
            {
                foreach (Node unit in units)
                {
                    string groupName = MakeUniqueName(
                        unit.Name,
                        unit.NodeType,
                        unit.Index,
                        usedNames
                    );

                    NodeGroup group = ngm.CreateGroup(groupName);
                    if (group != null)
                    {
                        group.AddNode(unit);
                        // The name is reserved only after creation succeeds, so units sharing a
                        // name in the same batch get suffixes.
                        usedNames.Add(groupName);
                    }
                }
            }
            finally
            {
                // The finally block makes sure rendering is unlocked even if a group or node call
                // throws.
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 대상 노드들과 그 조상 노드들을 각각 그룹(폴더)으로 만들고,
        /// 대상 집합 안에서 가장 가까운 조상의 그룹 아래에 부착한다.
        /// 조상이 없으면 최상위 그룹으로 만든다. 대상 노드만 그룹의 멤버로 들어간다.
        /// </summary>
        private void BuildHierarchicalGroupsInternal(List<Node> targets, bool assemblyOnly)
        {
            // 계층 연결을 보존하기 위해 대상 노드의 조상들을 포함시킨다.
            // (assemblyOnly 이면 어셈블리 타입 조상만 포함한다.)
            List<Node> allUnits = ExpandWithHierarchyAncestors(targets, assemblyOnly);
            // Every target, including a target that is also an ancestor of another target, becomes
            // a member of its own group.
            BuildHierarchicalGroupsInternal(allUnits, new HashSet<Node>(targets));
        }

        private void BuildHierarchicalGroupsInternal(List<Node> allUnits, HashSet<Node> nodeMembers)
        {
            NodeGroupManager ngm = VIZCore.NodeGroupManager;
            HashSet<Node> unitSet = new HashSet<Node>(allUnits);

            Dictionary<Node, NodeGroup> nodeGroup = new Dictionary<Node, NodeGroup>();
            // Names only need to be unique among siblings, so each parent group gets its own name
            // set. The root set starts with the existing top-level group names.
            Dictionary<NodeGroup, HashSet<string>> usedByParent =
                new Dictionary<NodeGroup, HashSet<string>>();
            HashSet<string> usedAtRoot = new HashSet<string>(
                ngm.Groups.Select(g => g.Name)
            );

            // 가장 가까운 조상 탐색 캐시
            Dictionary<Node, Node> ancestorCache = new Dictionary<Node, Node>();

            // 레벨(상위→하위) 순으로 생성하여, 상위 그룹이 항상 먼저 만들어지도록 한다.
            List<Node> ordered = allUnits
                .Select(n => new { Node = n, n.Level })
                .OrderBy(x => x.Level)
                .Select(x => x.Node)
                .ToList();

            VIZCore.LockRender();
            try
            {
                foreach (Node unit in ordered)
                {
                    Node ancestor = FindNearestUnitAncestorCached(unit, unitSet, ancestorCache);

                    NodeGroup parentGroup;
                    NodeGroup group;
                    if (ancestor != null && nodeGroup.TryGetValue(ancestor, out parentGroup))
                    {
                        HashSet<string> used;
                        if (!usedByParent.TryGetValue(parentGroup, out used))
                        {
                            used = new HashSet<string>();
                            usedByParent[parentGroup] = used;
                        }

                        string name = MakeUniqueName(unit, used);
                        group = parentGroup.CreateGroup(name);
                        // A name is reserved only when the group was really created, so a failed
                        // name can be reused.
                        if (group != null)
                            used.Add(name);
                    }
                    else
                    {
                        string name = MakeUniqueName(unit, usedAtRoot);
                        group = ngm.CreateGroup(name);
                        if (group != null)
                            usedAtRoot.Add(name);
                    }

                    if (group != null)
                    {
                        // Ancestors added only to keep the tree connected become empty folder
                        // groups. Only nodes in nodeMembers are added as members.
                        if (nodeMembers.Contains(unit))
                            group.AddNode(unit);
                        // Only created groups are recorded, so descendants of a failed unit attach
                        // to the root instead.
                        nodeGroup[unit] = group;
                    }
                }
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 대상 노드들의 조상 체인을 포함한 확장 목록을 반환한다.
        /// </summary>
        private static List<Node> ExpandWithHierarchyAncestors(List<Node> targets, bool assemblyOnly)
        {
            HashSet<Node> set = new HashSet<Node>(targets);
            foreach (Node n in targets)
            {
                Node p = n.Parent;
                while (p != null)
                {
                    // With assemblyOnly, non-assembly parents are stepped over, not added, and the
                    // walk continues upward past them.
                    if (!assemblyOnly || p.NodeType == NodeType.Assembly)
                    {
                        // Add failing means this node is already in the set. Either its chain was
                        // walked earlier, or it is itself a target whose chain is walked in its
                        // own iteration.
                        if (!set.Add(p))
                            break; // 이미 조상 체인을 순회했음
                    }
                    p = p.Parent;
                }
            }
            // The order is not meaningful here. The builder sorts by Level itself.
            return set.ToList();
        }

        /// <summary>
        /// 노드의 부모를 따라 올라가며 대상 집합(<paramref name="unitSet"/>)에 포함된
        /// 가장 가까운 조상을 반환한다. 없으면 null.
        /// 조회 결과를 캐시하여 반복 호출 시 성능을 확보한다.
        /// </summary>
        private static Node FindNearestUnitAncestorCached(
            Node node,
            HashSet<Node> unitSet,
            Dictionary<Node, Node> cache
        )
        {
            // The cache may hold null, meaning "no ancestor in unitSet". TryGetValue returning
            // true with a null value is a valid hit, not a miss. A cache is only valid for the
            // unitSet it was filled with, so each build uses a fresh one.
            Node cached;
            if (cache.TryGetValue(node, out cached))
                return cached;

            // Every node on the walked path shares the same nearest unit ancestor, because the
            // intermediate parents are not in unitSet. The whole path is therefore cached at once,
            // so later lookups from siblings stop early.
            List<Node> path = new List<Node> { node };
            Node p = node.Parent;
            while (p != null)
            {
                if (unitSet.Contains(p))
                {
                    foreach (Node x in path)
                        cache[x] = p;
                    return p;
                }

                Node parentCached;
                // p itself is not in unitSet, so p's cached nearest ancestor is also node's
                // nearest ancestor.
                if (cache.TryGetValue(p, out parentCached))
                {
                    foreach (Node x in path)
                        cache[x] = parentCached;
                    return parentCached;
                }

                path.Add(p);
                p = p.Parent;
            }
            foreach (Node x in path)
                cache[x] = null;
            return null;
        }

        /// <summary>
        /// 노드 이름을 그룹 이름으로 사용한다. 이름이 비었거나 충돌하면 " (2)" 같은 suffix 를 붙인다.
        /// usedNames 에는 실제 생성된(또는 부여될) 그룹 이름만 들어 있어야 한다.
        /// </summary>
        private static string MakeUniqueName(Node unit, HashSet<string> usedNames)
        {
            return MakeUniqueName(unit.Name, unit.NodeType, unit.Index, usedNames);
        }

        /// <summary>
        /// 노드 이름을 그룹 이름으로 사용한다. 비었거나 충돌하면 " (2)" 같은 suffix 를 붙인다.
        /// </summary>
        private static string MakeUniqueName(
            string unitName,
            NodeType nodeType,
            uint index,
            HashSet<string> usedNames
        )
        {
            // A blank or whitespace name falls back to the node type and index, so unnamed nodes
            // still get distinct base names.
            string baseName = string.IsNullOrWhiteSpace(unitName)
                ? $"{nodeType} #{index}"
                : unitName;

            if (!usedNames.Contains(baseName))
                return baseName;

            // The suffix search starts at 2. For example, with "Pump" and "Pump (2)" both used,
            // the result is "Pump (3)". The loop ends because usedNames is finite.
            int i = 2;
            while (true)
            {
                string candidate = $"{baseName} ({i})";
                if (!usedNames.Contains(candidate))
                    return candidate;
                i++;
            }
        }
    }
}
