/*
 * Manages user-defined attributes on scene nodes of the 3D core. Each attribute is a category, key
 * and value triple, and the core is reached through the VIZCore object inherited from ManagerBase.
 * Reads go through base helpers named OBJECT3D_UDA_*. Writes find their target nodes with
 * Scene.Query, using explicit IDs, the current selection or all nodes, and change each returned
 * node directly. Write paths end by raising the added, updated or deleted event so listeners such
 * as the UDA dialog can refresh. GetTree and the two export methods record their outcome in
 * LastOperationResult, which callers read after a false or empty return.
 */
namespace GalviTec.NET.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using GalviTec.NET.Controls;
    using GalviTec.NET.Data;
    using GalviTec.NET.Dialogs;
    using GalviTec.NET.Interop;
    
    /// <summary>
    /// Built only through its internal constructor from a GalviTecControl; most methods that need
    /// VIZCore return quietly when it is null instead of throwing.
    /// </summary>
    public class UDAManager : ManagerBase
    {
        /// <summary>
        /// Owning control, kept so GetUDAControl can build a UDAControl on it.
        /// </summary>
        internal GalviTecControl VIZCtrl;
        /// <summary>
        /// Currently open dialog, or null; assigned through ShowUDADialog and reset to null by the
        /// FormClosed handler.
        /// </summary>
        internal UDADialog _UDADialog;
        /// <summary>
        /// Raised through FireUDAAddedEvent after the Add overloads write attributes.
        /// </summary>
        internal event EventHandler<EventArgs> OnUDAAddedEvent;
        internal event EventHandler<EventArgs> OnUDAUpdatedEvent;
        internal event EventHandler<EventArgs> OnUDADeletedEvent;
        internal bool NavigateToParentNode { get; set; }
        /// <summary>
        /// Not cached: each read of Categories or Names calls the base helper again.
        /// </summary>
        public List<string> Categories { get { return OBJECT3D_UDA_GetCategories(); } }
        public List<string> Names { get { return OBJECT3D_UDA_GetNames(); } }

        /// <summary>
        /// Names restricted to one category, unlike the Names property, which passes no category.
        /// </summary>
        public List<string> GetNames(string category)
        {
            return OBJECT3D_UDA_GetNames(category);
        }

        /// <summary>
        /// Analyzes UDA values within the specified category and name.
        /// </summary>
        /// <param name="category">Category name</param>
        /// <param name="name">UDA name (Key)</param>
        /// <param name="topN">Number of top entries to return (default: 20)</param>
        /// <returns>AttributeDistribution — Distribution analysis result.</returns>
        /// <example>
        /// Code example
        /// <code>
        /// var distribution = viz.Manager.UDA.GetValueDistribution("General", "Zone");
        /// </code>
        /// </example>
        /// <seealso cref="AttributeDistribution"/>
        public AttributeDistribution GetValueDistribution(string category, string name, int topN = 20)
        {
            // A null core or an empty category or name yields an empty distribution object rather
            // than an exception, so callers can test the result instead of catching.
            if (VIZCore == null || string.IsNullOrEmpty(category) || string.IsNullOrEmpty(name))
                return new AttributeDistribution();
            return OBJECT3D_UDA_GetValueDistribution(category, name, topN);
        }

        /// <summary>
        /// Passes the core of the control's CoreCtrl to ManagerBase, which is where VIZCore comes
        /// from.
        /// </summary>
        internal UDAManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
            this.NavigateToParentNode = true;
        }

        /// <summary>
        /// Returns the attributes stored on the node itself. With bottomUp, an empty result makes
        /// it climb to the parent and retry recursively until a node with attributes is found or
        /// the walk stops.
        /// </summary>
        public ObjectAttributeCollection FromID(InstanceID id, bool bottomUp = false)
        {
            var attrs = OBJECT3D_UDA_GetCollection(id);
            if (attrs.Count == 0 && bottomUp)
            {
                // Finds the parent by querying the scene for this one ID and reading the first
                // node of the first entity returned.
                uint parentIndex = this.VIZCore.Scene.Query(new List<QueryID>() { id.GetQueryID() }).Entities[0].Nodes[0].ParentIndex;
                // A node that is its own parent is treated as the root, which ends the walk and
                // prevents endless recursion.
                if (parentIndex == id.NodeIndex)
                    return new ObjectAttributeCollection();
                else
                {
                    // A parent index of 0 also ends the walk, so a node at index 0 is never
                    // inspected as a parent. Example: node 7 has parent 3, node 3 has parent 0,
                    // and neither has attributes; checking 7 and then 3 gives an empty collection.
                    if (parentIndex > 0)
                    {
                        var instanceID = new InstanceID(id.EntityID, parentIndex);
                        return FromID(instanceID, bottomUp);
                    }
                    else
                        return new ObjectAttributeCollection();
                }
            }
            else
                return attrs;
        }

        /// <summary>
        /// Same bottom-up walk as FromID, but the first step reads ParentIndex from the Node object
        /// instead of querying the scene; later steps continue through FromID.
        /// </summary>
        public ObjectAttributeCollection FromNode(Node node, bool bottomUp = false)
        {
            // Thrown as NullReferenceException, the type every null guard in this class uses.
            if (node == null)
                throw new NullReferenceException("Node is null.");
            var attrs = OBJECT3D_UDA_GetCollection(new InstanceID(node.EntityID, node.Index));
            if (attrs.Count == 0 && bottomUp)
            {
                int parentIndex = node.ParentIndex;
                if (parentIndex == node.Index)
                    return new ObjectAttributeCollection();
                else
                {
                    if (parentIndex > 0)
                    {
                        var instanceID = new InstanceID(node.EntityID, parentIndex);
                        return FromID(instanceID, bottomUp);
                    }
                    else
                        return new ObjectAttributeCollection();
                }
            }
            else
                return attrs;
        }

        /// <summary>
        /// Builds one key-to-value map per node. Category is dropped, so two attributes with the
        /// same key in different categories make Dictionary.Add throw ArgumentException, and a node
        /// repeated in the list throws the same way.
        /// </summary>
        public Dictionary<Node, Dictionary<string, string>> FromNodesToDictionary(List<Node> nodes)
        {
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            var entrys = new Dictionary<Node, Dictionary<string, string>>();
            foreach (var node in nodes)
            {
                var attrs = OBJECT3D_UDA_GetCollection(new InstanceID(node.EntityID, node.Index));
                var attrDict = new Dictionary<string, string>();
                foreach (ObjectAttribute attr in attrs)
                    attrDict.Add(attr.Key, attr.Val);
                entrys.Add(node, attrDict);
            }
            return entrys;
        }

        /// <summary>
        /// Single-node form of the method above, with the same rule: category is not part of the
        /// key, so a key present in two categories throws on Add.
        /// </summary>
        public Dictionary<string, string> FromNodesToDictionary(Node node)
        {
            if (node == null)
                throw new NullReferenceException("Node is null.");
            var attrs = OBJECT3D_UDA_GetCollection(new InstanceID(node.EntityID, node.Index));
            var entrys = new Dictionary<string, string>();
            foreach (ObjectAttribute attr in attrs)
                entrys.Add(attr.Key, attr.Val);
            return entrys;
        }
        /// <summary>
        /// Checks the key across all categories of the node's own attributes; FromID is called
        /// without bottomUp, so parents are not searched.
        /// </summary>
        public bool HasKey(InstanceID id, string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            else
                return FromID(id).ContainsKey(key);
        }
        /// <summary>
        /// Unlike the InstanceID overload, this one matches category and key together with
        /// case-sensitive equality, and the category defaults to "General".
        /// </summary>
        public bool HasKey(Node node, string key, string category = "General")
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            else
                return FromNode(node).Cast<ObjectAttribute>().Any(a => a.Category == category && a.Key == key);
        }

        /// <summary>
        /// Applies the attribute to every node the scene query returns for this ID, then raises the
        /// added event once, even when the query found nothing.
        /// </summary>
        public void Add(InstanceID id, string category, string key, string val)
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            // The key is validated before the core check, so an empty key throws even when no core
            // is loaded.
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            queryList.Add(id.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.AddAttribute(category, key, val);
            }
            FireUDAAddedEvent();
        }
        public void Add(Node node, string category, string key, string val)
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;

            // Writes straight to the wrapped native node, without a scene query.
            node._Node.AddAttribute(category, key, val);
            FireUDAAddedEvent();
        }

        /// <summary>
        /// A null or empty property map returns without raising the event; otherwise every pair is
        /// written under the one category and the event fires once.
        /// </summary>
        public void Add(Node node, string category, Dictionary<string, string> property)
        {
            if (node == null)
                throw new NullReferenceException("Node is null.");
            if (property == null || property.Count == 0)
                return;
            if (this.VIZCore == null)
                return;
            foreach (var p in property)
                node._Node.AddAttribute(category, p.Key, p.Value);
            FireUDAAddedEvent();
        }

        /// <summary>
        /// Writes each pair to each node, so n nodes and m pairs make n×m AddAttribute calls,
        /// followed by a single added event.
        /// </summary>
        public void Add(List<Node> nodes, string category, Dictionary<string, string> property)
        {
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            if (property == null || property.Count == 0)
                return;
            if (this.VIZCore == null)
                return;
            foreach (var node in nodes)
            {
                foreach (var p in property)
                    node._Node.AddAttribute(category, p.Key, p.Value);
            }
            FireUDAAddedEvent();
        }

        public void Add(List<Node> nodes, string category, string key, string val)
        {
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            foreach (var node in nodes)
            {
                // The added event fires inside the loop, once per node, so a handler runs
                // nodes.Count times for one call.
                node._Node.AddAttribute(category, key, val);
                FireUDAAddedEvent();
            }
        }

        /// <summary>
        /// Looks up a single node by entity ID and index; a null or empty map returns before the
        /// core is touched.
        /// </summary>
        public void Add(int entityId, int index, string category, Dictionary<string, string> property)
        {
            if (property == null)
                return;
            if (property.Count == 0)
                return;
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            queryList.Add(new QueryID((uint)entityId, (uint)index));
            var selectEntitys = scene.Query(queryList);

            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    foreach (var p in property)
                        node.AddAttribute(category, p.Key, p.Value);
                }
            }
            FireUDAAddedEvent();
        }

        /// <summary>
        /// Batches all IDs into one scene query, so the nodes are resolved in a single call, and
        /// every node found receives every pair of the map.
        /// </summary>
        public void Add(List<InstanceID> id, string category, Dictionary<string, string> property)
        {
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var item in id)
                queryList.Add(item.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    foreach (var p in property)
                        node.AddAttribute(category, p.Key, p.Value);
                }
            }
            FireUDAAddedEvent();
        }

        /// <summary>
        /// The core is checked before the arguments here, so with no core loaded an empty category
        /// or key returns quietly instead of throwing.
        /// </summary>
        public void Add(List<InstanceID> id, string category, string key, string val)
        {
            if (this.VIZCore == null)
                return;
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var item in id)
                queryList.Add(item.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.AddAttribute(category, key, val);
            }
            FireUDAAddedEvent();
        }

        /// <summary>
        /// Converts each tuple to a QueryID and runs one query for the whole list; the added event
        /// fires once afterwards.
        /// </summary>
        public void Add(List<(int EntityID, int Index)> entrys, string category, Dictionary<string, string> property)
        {
            if (entrys == null)
                return;
            if (entrys.Count == 0)
                return;
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var item in entrys)
            {
                // Deconstruction copies the named tuple fields into locals for the uint casts.
                var (entityID, index) = (item.EntityID, item.Index);
                queryList.Add(new QueryID((uint)entityID, (uint)index));
            }
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    foreach (var p in property)
                        node.AddAttribute(category, p.Key, p.Value);
                }
            }
            FireUDAAddedEvent();
        }


        /// <summary>
        /// Targets whatever the scene reports as selected at call time; with nothing selected the
        /// loop does nothing, but the added event still fires.
        /// </summary>
        public void Add(string category, string key, string val)
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var selectEntitys = scene.Query(NodeFilter.Selected);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.AddAttribute(category, key, val);
            }
            FireUDAAddedEvent();
        }


        /// <summary>
        /// Renames a key within one category on a single node and keeps its value; nodes that lack
        /// oldKey in that category are left alone.
        /// </summary>
        public void UpdateKey(int entityId, int index, string category, string oldKey, string newKey)
        {
            // A negative index is rejected before the cast to uint, so it cannot wrap into a large
            // unsigned value.
            if (index < 0)
                throw new IndexOutOfRangeException();
            if (string.IsNullOrEmpty(oldKey))
                throw new NullReferenceException("OldKey is null.");
            if (string.IsNullOrEmpty(newKey))
                throw new NullReferenceException("NewKey is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            queryList.Add(new QueryID((uint)entityId, (uint)index));
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    // The dictionary holds only attributes of the given category, keyed by name,
                    // so oldKey is matched within that category. A repeated name keeps the last value.
                    var dict = new Dictionary<string, string>();
                    foreach (var attr in node.GetAttributes())
                        if (attr.Category == category)
                            dict[attr.Name] = attr.Value;
                    string oldVal;
                    // The old value is read first because UpdateAttribute takes the new value
                    // explicitly; passing it back keeps the value while the key changes. A null
                    // value skips the node.
                    if (dict.TryGetValue(oldKey, out oldVal) && oldVal != null)
                        node.UpdateAttribute(category, oldKey, category, newKey, oldVal);
                }
            }
            FireUDAUpdatedEvent();
        }
        /// <summary>
        /// Selection-based form of the rename above, applying the same per-node lookup to every
        /// selected node.
        /// </summary>
        public void UpdateKey(string category, string oldKey, string newKey)
        {
            if (string.IsNullOrEmpty(oldKey))
                throw new NullReferenceException("OldKey is null.");
            if (string.IsNullOrEmpty(newKey))
                throw new NullReferenceException("NewKey is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var selectEntitys = scene.Query(NodeFilter.Selected);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    var dict = new Dictionary<string, string>();
                    foreach (var attr in node.GetAttributes())
                        if (attr.Category == category)
                            dict[attr.Name] = attr.Value;
                    string oldVal;
                    if (dict.TryGetValue(oldKey, out oldVal) && oldVal != null)
                        node.UpdateAttribute(category, oldKey, category, newKey, oldVal);
                }
            }
            FireUDAUpdatedEvent();
        }

        /// <summary>
        /// Passes the same category and key as both old and new, so only the value changes on the
        /// matching node.
        /// </summary>
        public void Update(int entityId, int index, string category, string key, string val)
        {
            if (index < 0)
                throw new IndexOutOfRangeException();
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            queryList.Add(new QueryID((uint)entityId, (uint)index));
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.UpdateAttribute(category, key, category, key, val);
            }
            FireUDAUpdatedEvent();
        }
        /// <summary>
        /// Same value update, applied to every currently selected node.
        /// </summary>
        public void Update(string category, string key, string val)
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var selectEntitys = scene.Query(NodeFilter.Selected);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.UpdateAttribute(category, key, category, key, val);
            }
            FireUDAUpdatedEvent();
        }

        /// <summary>
        /// Removes every attribute of every category from the given nodes, resolved through one
        /// scene query of their IDs.
        /// </summary>
        public void Delete(List<Node> nodes)
        {
            if (this.VIZCore == null)
                return;
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var node in nodes)
                queryList.Add(node.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttributes();
            }
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Removes one category and key pair from each listed node; both must be non-empty.
        /// </summary>
        public void Delete(List<Node> nodes, string category, string key)
        {
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var node in nodes)
                queryList.Add(node.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttribute(category, key);
            }
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Acts on the wrapped native node directly, with no scene query and no core check.
        /// </summary>
        public void Delete(Node node, string category, string key)
        {
            if (node == null)
                throw new NullReferenceException("Node is null.");
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            node._Node.RemoveAttribute(category, key);
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Batch removal for many IDs through a single query; the deleted event fires once.
        /// </summary>
        public void Delete(List<InstanceID> instanceIDs, string category, string key)
        {
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            foreach (var item in instanceIDs)
                queryList.Add(item.GetQueryID());
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttribute(category, key);
            }
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Single-node removal by entity and index; an empty key throws, while the category is not
        /// checked here.
        /// </summary>
        public void Delete(int entityId, int index, string category, string key)
        {
            if (index < 0)
                throw new IndexOutOfRangeException();
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var queryList = new List<QueryID>();
            queryList.Add(new QueryID((uint)entityId, (uint)index));
            var selectEntitys = scene.Query(queryList);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttribute(category, key);
            }
            FireUDADeletedEvent();
        }
        /// <summary>
        /// Removes the pair from every selected node.
        /// </summary>
        public void Delete(string category, string key)
        {
            if (this.VIZCore == null)
                return;
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var selectEntitys = scene.Query(NodeFilter.Selected);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttribute(category, key);
            }
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Strips every attribute from every node in the scene, selected or not, and raises one
        /// deleted event.
        /// </summary>
        public void Clear()
        {
            if (this.VIZCore == null)
                return;
            var scene = this.VIZCore.Scene;
            var selectEntitys = scene.Query(NodeFilter.All);
            foreach (var entity in selectEntitys.Entities)
            {
                foreach (var node in entity.Nodes)
                    node.RemoveAttributes();
            }
            FireUDADeletedEvent();
        }

        /// <summary>
        /// Values for a category and name pair, as returned by the base helper.
        /// </summary>
        public List<string> GetValues(string category, string name)
        {
            return OBJECT3D_UDA_GetValues(category, name);
        }

        /// <summary>
        /// Overload keyed by name only, with no category.
        /// </summary>
        public List<string> GetValues(string key)
        {
            return OBJECT3D_UDA_GetValues(key);
        }

        /// <summary>
        /// Finds nodes whose category and name attribute has the given value; valueFullMatch is
        /// passed through to the base helper unchanged.
        /// </summary>
        public List<Node> GetCategoryNameValueNodes(string category, string name, string val, bool valueFullMatch)
        {
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(name))
                throw new NullReferenceException("Name is null.");
            return OBJECT3D_UDA_GetNodes(category, name, val, valueFullMatch);
        }

        /// <summary>
        /// Shorthand for the overload above with valueFullMatch set to true.
        /// </summary>
        public List<Node> GetCategoryNameValueNodes(string category, string name, string val)
        {
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(name))
                throw new NullReferenceException("Name is null.");
            return OBJECT3D_UDA_GetNodes(category, name, val, true);
        }

        /// <summary>
        /// Finds nodes by category and name alone, without a value.
        /// </summary>
        public List<Node> GetCategoryNameNodes(string category, string name, bool fullMatch)
        {
            if (string.IsNullOrEmpty(category))
                throw new NullReferenceException("Category is null.");
            if (string.IsNullOrEmpty(name))
                throw new NullReferenceException("Name is null.");
            return OBJECT3D_UDA_GetCategoryNameNodes(category, name, fullMatch);
        }

        /// <summary>
        /// Searches only within the supplied node list. The default "GENERAL" is rewritten to
        /// "General" before the lookup, while any other spelling, such as "general", is passed
        /// through as given.
        /// </summary>
        public List<Node> GetNodes(string key, string val, List<Node> nodes, bool valueFullMatch, string category = "GENERAL")
        {
            if (string.IsNullOrEmpty(key))
                throw new NullReferenceException("Key is null.");
            if (nodes == null)
                throw new NullReferenceException("Nodes is null.");
            if (category == "GENERAL")
                return OBJECT3D_UDA_GetNodes(key, val, nodes, valueFullMatch, "General");
            else
                return OBJECT3D_UDA_GetNodes(key, val, nodes, valueFullMatch, category);
        }

        /// <summary>
        /// Each entry of conditions is one criterion, and joinCondition and valueFullMatch go
        /// straight to the base helper. An empty collection throws ArgumentException, unlike the
        /// null case.
        /// </summary>
        public List<Node> GetNodes(ObjectAttributeCollection conditions, bool joinCondition = true, bool valueFullMatch = true)
        {
            if (conditions == null)
                throw new NullReferenceException("Conditions is null.");
            if (conditions.Count == 0)
                throw new ArgumentException("Conditions is empty.");            
            return OBJECT3D_UDA_GetNodes(conditions, joinCondition, valueFullMatch);
        }

        /// <summary>
        /// Nodes that carry attributes, found by calling the base helper with true; the four flags
        /// are passed along to narrow the set.
        /// </summary>
        public List<Node> GetFilledNodes(bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool ignoreBody = false)
        {
            return OBJECT3D_UDA_HasAttributesNodes(true, assemblyOnly, visibleOnly, selectedNodeOnly, ignoreBody);
        }

        /// <summary>
        /// Counterpart to GetFilledNodes: the same helper called with false.
        /// </summary>
        public List<Node> GetEmptyNodes(bool assemblyOnly = false, bool visibleOnly = false, bool selectedNodeOnly = false, bool ignoreBody = false)
        {
            return OBJECT3D_UDA_HasAttributesNodes(false, assemblyOnly, visibleOnly, selectedNodeOnly, ignoreBody);
        }

        /// <summary>
        /// Gets the operation result.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// Wraps the stored result with the "UDA" label on each read, so it reflects whatever the
        /// most recent GetTree or export call recorded.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            get { return OperationStatus.From("UDA", this.LastOperationResult); }
        }

        /// <summary>
        /// Retrieves the current loaded model's UDA hierarchically organized by Category → Key → Value(s).
        /// </summary>
        public List<UdaTreeCategory> GetTree()
        {
            // The list is returned empty on every failure path, so callers must check
            // LastOperationResult to tell a model without attributes from a missing model.
            var result = new List<UdaTreeCategory>();

            if (this.VIZCore == null) { this.LastOperationResult = OperationResult.NotInitialized; return result; }
            if (!this.MODEL_IsOpen()) { this.LastOperationResult = OperationResult.ModelNotLoaded; return result; }

            // Three nested maps, category → key → value → count, all using ordinal comparers, so
            // "Zone" and "zone" are counted separately.
            var dict =
                new Dictionary<string, Dictionary<string, Dictionary<string, int>>>(StringComparer.Ordinal);

            foreach (var entity in this.VIZCore.Scene.Query(NodeFilter.All).Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    var attrs = node.GetAttributes();
                    // Nodes with no attribute list are skipped.
                    if (attrs == null) continue;
                    foreach (var a in attrs)
                    {
                        // Null parts become empty strings so they can serve as dictionary keys.
                        string cat = a.Category ?? string.Empty;
                        string key = a.Name ?? string.Empty;
                        string val = a.Value ?? string.Empty;

                        if (!dict.TryGetValue(cat, out var keyDict))
                        {
                            keyDict = new Dictionary<string, Dictionary<string, int>>(StringComparer.Ordinal);
                            dict[cat] = keyDict;
                        }
                        if (!keyDict.TryGetValue(key, out var valDict))
                        {
                            valDict = new Dictionary<string, int>(StringComparer.Ordinal);
                            keyDict[key] = valDict;
                        }
                        // Counts occurrences, not distinct nodes, so a node that carries the same
                        // category, key and value twice adds 2. Example: nodes A and B each
                        // carrying General/Zone/Z1 give a NodeCount of 2 under that value.
                        valDict[val] = valDict.TryGetValue(val, out var cnt) ? cnt + 1 : 1;
                    }
                }
            }

            // Output is sorted case-insensitively at each level although counting was
            // case-sensitive, so "Zone" and "zone" appear as two adjacent entries.
            foreach (var catPair in dict.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
            {
                var uc = new UdaTreeCategory();
                uc.Category = catPair.Key;
                foreach (var keyPair in catPair.Value.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
                {
                    var uk = new UdaTreeKey();
                    uk.Key = keyPair.Key;
                    foreach (var valPair in keyPair.Value.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
                    {
                        var uv = new UdaTreeValue();
                        uv.Value = valPair.Key;
                        uv.NodeCount = valPair.Value;
                        uk.Values.Add(uv);
                    }
                    uc.Keys.Add(uk);
                }
                result.Add(uc);
            }

            // Success is recorded only after the whole tree has been built.
            this.LastOperationResult = OperationResult.Success;
            return result;
        }

        /// <summary>
        /// Exports a UDA tree (Category / Key / Value hierarchy of the loaded model) to a file.
        /// Supported formats: .csv, .json, .xml.
        /// </summary>
        /// <param name="path">Output file path with .csv/.json/.xml extension.</param>
        /// <returns>True on success. False on failure.</returns>
        public bool ExportTree(string path)
        {
            // Each early exit records its own result code before returning false.
            if (this.VIZCore == null)
            {
                this.LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (string.IsNullOrEmpty(path))
            {
                this.LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (!this.MODEL_IsOpen())
            {
                this.LastOperationResult = OperationResult.ModelNotLoaded;
                return false;
            }

            // The extension is lower-cased before the compare, so "out.JSON" selects the JSON
            // writer.
            string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
            if (ext != ".csv" && ext != ".json" && ext != ".xml")
            {
                this.LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            // GetTree repeats the core and model checks and overwrites LastOperationResult, so the
            // status test right after it catches GetTree's failures.
            var tree = this.GetTree();
            if (this.LastOperationResult != OperationResult.Success) return false;

            // Flattens the tree into one row per category, key and value, carrying its count.
            var rows = new List<Utility.UdaExportWriter.ExportRow>();
            foreach (var cat in tree)
            {
                foreach (var key in cat.Keys)
                {
                    foreach (var val in key.Values)
                    {
                        rows.Add(new Utility.UdaExportWriter.ExportRow
                        {
                            Category = cat.Category,
                            Key = key.Key,
                            Value = val.Value,
                            NodeCount = val.NodeCount,
                        });
                    }
                }
            }

            // Any exception from the writers, such as a bad path or a locked file, is reported as
            // FileWriteError with a false return rather than rethrown.
            try
            {
                if (ext == ".csv") Utility.UdaExportWriter.WriteCsv(path, rows);
                else if (ext == ".json") Utility.UdaExportWriter.WriteJson(path, rows);
                else Utility.UdaExportWriter.WriteXml(path, rows);
            }
            catch (Exception)
            {
                this.LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            this.LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Exports UDA nodes to a wide-format matrix CSV: one row per node with attributes,
        /// one column per Category:Key.
        /// If a node carries the same (Category, Key) multiple times the last value is kept.
        /// Pass null or empty list to export all nodes in the loaded model.
        /// Supported format: .csv.
        /// </summary>
        /// <param name="path">Output .csv file path.</param>
        /// <param name="nodes">Optional. Specific node list; null = all nodes.</param>
        public bool ExportMatrix(string path, List<Data.Node> nodes = null)
        {
            // Guards mirror ExportTree, except that only .csv is accepted.
            if (this.VIZCore == null)
            {
                this.LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (string.IsNullOrEmpty(path))
            {
                this.LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            if (!this.MODEL_IsOpen())
            {
                this.LastOperationResult = OperationResult.ModelNotLoaded;
                return false;
            }

            string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
            if (ext != ".csv")
            {
                this.LastOperationResult = OperationResult.InvalidFileFormat;
                return false;
            }

            // Each row pairs a node name with its column-to-value map; columns is the union of all
            // "Category:Key" names, kept sorted and case-insensitive.
            var rows = new List<KeyValuePair<string, Dictionary<string, string>>>();
            var columns = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);

            // A null or empty list means the whole scene. The scene path reads node.Name from the
            // query results, while the list path reads NodeName from the Data.Node wrapper.
            if (nodes == null || nodes.Count == 0)
            {
                foreach (var entity in this.VIZCore.Scene.Query(NodeFilter.All).Entities)
                    foreach (var node in entity.Nodes)
                        CollectMatrixRow(node.Name, node.GetAttributes(), rows, columns);
            }
            else
            {
                // Null entries in the list are skipped.
                foreach (var n in nodes)
                    if (n != null) CollectMatrixRow(n.NodeName, n._Node.GetAttributes(), rows, columns);
            }

            try
            {
                // Overwrites any existing file and writes UTF-8 with a byte-order mark.
                using (var sw = new System.IO.StreamWriter(path, false, new System.Text.UTF8Encoding(true)))
                {
                    // Header: NodeName + every Category:Key column
                    var header = new System.Text.StringBuilder();
                    header.Append("NodeName");
                    // Header columns follow the SortedSet order, and every data row repeats that
                    // order so cells line up.
                    foreach (var c in columns)
                        header.Append(',').Append(Utility.Util.EscapeCsv(c));
                    sw.WriteLine(header.ToString());

                    foreach (var row in rows)
                    {
                        var line = new System.Text.StringBuilder();
                        line.Append(Utility.Util.EscapeCsv(row.Key));
                        // A node that lacks a column still gets its comma, leaving an empty cell.
                        // Example: with columns A:x and B:y, a node named N carrying only B:y=5 is
                        // written as "N,,5".
                        foreach (var c in columns)
                        {
                            line.Append(',');
                            string v;
                            if (row.Value.TryGetValue(c, out v))
                                line.Append(Utility.Util.EscapeCsv(v));
                        }
                        sw.WriteLine(line.ToString());
                    }
                }
            }
            catch (Exception)
            {
                this.LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            this.LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Adds one row per node that has attributes; a node without any produces no row and adds
        /// no columns.
        /// </summary>
        private static void CollectMatrixRow(string nodeName,
                                             List<NodeAttribute> attributes,
                                             List<KeyValuePair<string, Dictionary<string, string>>> rows,
                                             SortedSet<string> columns)
        {
            if (attributes == null || attributes.Count == 0) return;
            // Case-insensitive keys fold "General:Zone" and "general:ZONE" into one cell, and the
            // later attribute's value wins; the column set uses the same comparer and keeps the
            // first spelling it saw.
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var attr in attributes)
            {
                string col = string.Format("{0}:{1}", attr.Category ?? string.Empty, attr.Name ?? string.Empty);
                values[col] = attr.Value ?? string.Empty;
                columns.Add(col);
            }
            // A node with a null or empty name is written with the name "Body".
            rows.Add(new KeyValuePair<string, Dictionary<string, string>>(
                string.IsNullOrEmpty(nodeName) ? "Body" : nodeName, values));
        }

        /// <summary>
        /// Invokes handlers only when at least one is attached, passing the manager as sender and
        /// empty args; the two methods below follow the same pattern.
        /// </summary>
        internal void FireUDAAddedEvent()
        {
            if (this.OnUDAAddedEvent != null)
                this.OnUDAAddedEvent(this, EventArgs.Empty);
        }

        internal void FireUDAUpdatedEvent()
        {
            if (this.OnUDAUpdatedEvent != null)
                this.OnUDAUpdatedEvent(this, EventArgs.Empty);
        }

        internal void FireUDADeletedEvent()
        {
            if (this.OnUDADeletedEvent != null)
                this.OnUDADeletedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a new control on each call; nothing here keeps a reference to it.
        /// </summary>
        internal UDAControl GetUDAControl()
        {
            return new UDAControl(this.VIZCtrl);
        }

        /// <summary>
        /// The factory lambda builds the dialog and hooks FormClosed so that closing it runs the
        /// cleanup below; the field is passed by ref so the helper can read and assign it.
        /// </summary>
        public void ShowUDADialog()
        {
            Utility.DialogHelper.ShowModeless(ref this._UDADialog, null, () =>
            {
                var dlg = new UDADialog(this);
                dlg.FormClosed += this._UDADialog_FormClosed;
                return dlg;
            });
        }

        /// <summary>
        /// Releases the dialog's event hookups, disposes it and clears the field, so a later
        /// ShowUDADialog builds a fresh dialog instead of reusing a disposed one.
        /// </summary>
        void _UDADialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._UDADialog.ReleaseEvent();
            this._UDADialog.Dispose();
            this._UDADialog = null;
        }

        /// <summary>
        /// Forwards a clear request to the open dialog and does nothing when none is open.
        /// </summary>
        internal void IClear()
        {
            if (this._UDADialog != null)
                this._UDADialog.IClear();
        }
    }
}
