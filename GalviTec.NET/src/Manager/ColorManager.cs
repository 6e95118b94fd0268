/*
 * Reads and changes the custom color, alpha and transparency of scene nodes, and keeps the color
 * picker's custom-color slots. Methods that take a node list check it, drop locked nodes through
 * the control's NodeLock, and pass the rest to the base OBJECT3D_COLOR_* helpers. The
 * parameterless methods work on a scene query instead: directly selected nodes, the Root filter,
 * or visible nodes. Callers pass alpha and transparency as 0–100 percentages, where transparency
 * is 100 minus alpha, and the core stores them as 0–1 floats. Custom colors are BGR ints, capped
 * at 16, held in CustomColors and saved to an ini file in the roaming application-data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;
using Wrapper = GalviTec;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    /// <summary>
    /// The base class is built from the control's core, so this.VIZCore is the core that every
    /// query and base helper here uses.
    /// </summary>
    public class ColorManager : ManagerBase
    {
        /// <summary>
        /// Owning control, read only to reach Object3D.NodeLock, which strips locked nodes before a
        /// list-based change.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        internal ColorManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// 重写色变化时的处理
        /// </summary>
        public event ColorChangedEventHandler OnColorChangedEvent;
        /// <summary>
        /// Turns a core node event into OnColorChangedEvent, but only when someone has subscribed
        /// and the kind is COLOR_CHANGED_NODE. Any other kind is dropped silently.
        /// </summary>
        internal void FireObject3DColorChangedEvent(NodeEventArgs e, Object3DManager.NodeEventKind type)
        {
            if (OnColorChangedEvent != null && type == Object3DManager.NodeEventKind.COLOR_CHANGED_NODE)
            {
                List<Node> _Nodes = new List<Node>();
                foreach (Wrapper.Node node in e.Nodes)
                {
                    Node _Node = new Node(this.VIZCore, node);
                    // Wrapped nodes whose Index is -1 are left out, so handlers can get fewer
                    // nodes than the event carried, or even an empty list.
                    if (_Node.Index != -1)
                    {
                        _Nodes.Add(_Node);
                    }
                }
                // The reported color comes only from e.Nodes[0], so the event must carry at least
                // one node and that node must have CustomAlpha and CustomColor values. Each
                // component is cast to int, and Color.FromArgb throws ArgumentException for any
                // value outside 0–255.
                OnColorChangedEvent(this, new CustomColorEventArgs(_Nodes, System.Drawing.Color.FromArgb(
                    (int)e.Nodes[0].CustomAlpha.Value,
                    (int)e.Nodes[0].CustomColor.Value.R,
                    (int)e.Nodes[0].CustomColor.Value.G,
                    (int)e.Nodes[0].CustomColor.Value.B)));
            }
        }

        /// <summary>
        /// Backing store for the dialog's custom-color slots as BGR ints (see ToBgr).
        /// AddCustomColors and CustomColorsDialog replace it with the merged, saved list;
        /// ClearCustomColors sets it to null.
        /// </summary>
        internal int[] _CustomColors;
        /// <summary>
        /// 自定义色
        /// </summary>
        public int[] CustomColors { get { return _CustomColors; } set { _CustomColors = value; } }

        /// <summary>
        /// 覆盖色Alpha
        /// </summary>
        public Color4? OverrideColorAlpha
        {
            // Reads the value stored on the active view of the core's ViewManager.
            get
            {
                return this.VIZCore.ViewManager.ActiveView.OverrideColorAlpha;
            }
            // The value, null included, is handed to the base Color_OverrideColorAlpha, which
            // applies it.
            set
            {
                this.Color_OverrideColorAlpha(value);
            }
        }

        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>颜色值</returns>
        public Color GetColor(Node node)
        {
            // A null node throws NullReferenceException, not ArgumentNullException, so callers
            // that catch must expect that type.
            if (node == null) throw new NullReferenceException("node is null.");
            // The false flag asks for the node's current color; GetOriginalColor calls the same
            // helper with true.
            return this.OBJECT3D_COLOR_GetColor(node, false);
        }

        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>颜色值</returns>
        public List<Color> GetColors(Node node)
        {
            if (node == null) throw new NullReferenceException("node is null.");
            // Returns every color the base helper reports for the node, not just one value.
            return this.OBJECT3D_COLOR_GetColors(node);
        }

        /// <summary>
        /// 获取节点原始颜色
        /// </summary>
        /// <param name="node">Node节点</param>
        /// <returns>颜色值</returns>
        public Color GetOriginalColor(Node node)
        {
            if (node == null) throw new NullReferenceException("node is null.");
            // Same helper as GetColor, with the flag set to true.
            return OBJECT3D_COLOR_GetColor(node, true);
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="color">颜色</param>
        /// <exception cref="System.NullReferenceException">参数nodes为null.</exception>
        /// <exception cref="GalviTec.NET.Data.VIZCoreException">nodes集合为空.</exception>
        public void SetColor(List<Node> nodes, Color color)
        {
            // Order of checks: a null list throws, an empty list throws, a missing core returns
            // silently. Lock filtering then runs, so a list that is non-empty but fully locked
            // ends with no change and no error.
            if (nodes == null) throw new NullReferenceException("node is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            if (this.VIZCore == null) return;
            // Reassigns nodes to the filtered list. Only unlocked nodes reach the helper, and the
            // caller's list object is not the one passed on.
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            this.OBJECT3D_COLOR_SetColor(nodes, color);
        }

        #region 同名节点颜色,透明
        /// <summary>
        /// Colors nodes by name from dicColor, and removes each name from the caller's dictionary
        /// at its first match. Only the first node with a given name in query order is colored.
        /// Example: {"A":Red,"B":Blue} over nodes A, A, C colors the first A red, leaves the second
        /// A unchanged, and the dictionary ends as {"B":Blue}.
        /// </summary>
        public void SetColorForSameNodeName(Dictionary<string, Color> dicColor, bool assemblyOnly = false, bool visibleOnly = false)
        {
            if (dicColor == null) return;
            if (dicColor.Count == 0) return;
            // The node types to search are picked in this order: assemblyOnly wins, then
            // MODEL_EnableBody (adds Body), then MODEL_EnableFace (any type), then assemblies,
            // parts and groups.
            QueryCondition condition = new QueryCondition();
            // 只装配，零件
            if (assemblyOnly) condition.NodeType = QueryNodeType.Assembly;
            // 表面
            else if (MODEL_EnableBody) condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Group | QueryNodeType.Body;
            // 线
            else if (MODEL_EnableFace) condition.NodeType = QueryNodeType.Any;
            // 装配，零件，集合
            else condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Group;
            // When visibleOnly is false, IsVisible is left unset, so visibility plays no part in
            // the query.
            if (visibleOnly)
            {
                condition.IsVisible = true;
            }
            QueryResult result = this.VIZCore.Scene.Query(condition);
            // A null, empty or entity-less result ends the call with no change.
            if (result == null) return;
            if (result.IsEmpty) return;
            if (result.Entities.Count < 1) return;
            // The single-entity and multi-entity branches do the same work for each node, so the
            // result does not depend on which one runs.
            if (result.Entities.Count == 1)
            {
                foreach (Wrapper.Node node in result.Entities[0].Nodes)
                {
                    if (dicColor.ContainsKey(node.Name))
                    {
                        // Color4 is built from the whole Color, so the color and alpha are set
                        // together in one assignment.
                        node.CustomColorAlpha = new Color4(dicColor[node.Name]);
                        dicColor.Remove(node.Name);
                    }
                }
            }
            else
            {
                foreach (Entity entity in result.Entities)
                {
                    foreach (Wrapper.Node node in entity.Nodes)
                    {
                        if (dicColor.ContainsKey(node.Name))
                        {
                            node.CustomColorAlpha = new Color4(dicColor[node.Name]);
                            dicColor.Remove(node.Name);
                        }
                    }
                }
            }
        }
        
        #endregion
        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="color">颜色</param>
        public void SetColor(Color color)
        {
            if (this.VIZCore == null) return;
            // Applies color and alpha together to every directly selected node. This path goes
            // straight to the query and does not pass through NodeLock, as the list overload does.
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomColorAlpha(new Color4(color));
        }
        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <returns>颜色</returns>
        public Color GetColor()
        {
            // Indexes the first directly selected node, so with nothing selected the indexing
            // throws instead of returning a default color.
            Data.Node node = OBJECT3D_GetObjectByFilter(NodeFilter.DirectSelected)[0];
            return this.GetColor(node);
        }
        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <returns>颜色</returns>
        public List<Color> GetColors()
        {
            // Same selection lookup as GetColor(), so it has the same behavior when nothing is
            // selected.
            Data.Node node = OBJECT3D_GetObjectByFilter(NodeFilter.DirectSelected)[0];
            return this.GetColors(node);
        }
        /// <summary>
        /// 显示色弹出窗
        /// </summary>
        /// <returns>成功则为true, 否则为false</returns>
        public bool ChangeColorAlphaDialog()
        {
            // With nothing selected, returns false without showing the dialog.
            QueryResult query = this.VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (query.Entities.Count == 0) return false;

            ColorAlphaDialog obj = new ColorAlphaDialog();
            // The dialog starts from the first selected node's color and alpha only when that node
            // has a custom value. Otherwise it keeps the dialog's own default.
            if (query.Entities[0].Nodes[0].CustomColorAlpha != null)
            {
                obj.Color = query.Entities[0].Nodes[0].CustomColorAlpha.Value.ToColor();
            }
            // Cancelling leaves every node unchanged and returns false.
            if (obj.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;

            // The chosen value goes to every selected node, not only the one used to seed the
            // dialog.
            query.SetNodesCustomColorAlpha(new Color4(obj.Color));
            return true;
        }
        /// <summary>
        /// 显示色弹出窗
        /// </summary>
        /// <returns>成功则为true, 否则为false</returns>
        public bool ChangeColorDialog()
        {
            QueryResult query = this.VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (query.Entities.Count == 0) return false;

            // Standard WinForms picker, seeded with the stored custom-color slots so earlier saved
            // colors show in the dialog.
            System.Windows.Forms.ColorDialog obj = new System.Windows.Forms.ColorDialog();
            obj.AllowFullOpen = true;
            obj.ShowHelp = true;
            obj.CustomColors = this.CustomColors;
            // Seeds from the first selected node's custom RGB, if it has one.
            if (query.Entities[0].Nodes[0].CustomColor != null)
            {
                obj.Color = query.Entities[0].Nodes[0].CustomColor.Value.ToColor();
            }
            if (obj.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;

            // Merges the dialog's slots into the saved list before the color is applied. It uses
            // the int[] overload because the dialog already returns BGR ints.
            this.AddCustomColors(obj.CustomColors);
            // Color3 carries no alpha, so only RGB changes and any custom alpha on the nodes is
            // kept.
            query.SetNodesCustomColor(new Color3(obj.Color));
            return true;
        }
        /// <summary>
        /// 显示Alpha弹出窗
        /// </summary>
        /// <returns>成功则为true, 否则为false</returns>
        public bool ChangeAlphaDialog()
        {
            QueryResult query = this.VIZCore.Scene.Query(NodeFilter.DirectSelected);
            // Checks NodeCount rather than entity count before reading the first node of the first
            // entity.
            if (query.NodeCount == 0) return false;
            Wrapper.Node node = query.Entities[0].Nodes[0];
            AlphaDialog obj = new AlphaDialog();
            if (node.IsCustomAlphaEnabled)
            {
                // Scales the 0–1 custom alpha to a percent and truncates it, e.g. 0.555 becomes
                // 55. Without a custom alpha the dialog starts at 100, fully opaque.
                obj.Alpha = (int)(node.CustomAlpha * 100);
            }
            else
            {
                obj.Alpha = 100;
            }
            if (obj.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
            // Percent back to a 0–1 float, e.g. 40 becomes 0.4, applied to every selected node.
            query.SetNodesCustomAlpha(obj.Alpha / 100f);
            return true;
        }
        /// <summary>
        /// 显示透明度弹出窗
        /// </summary>
        /// <returns>成功则为true, 否则为false</returns>
        public bool ChangeTransparencyDialog()
        {
            AlphaDialog obj = new AlphaDialog();
            // Reuses the alpha dialog, but the number it shows and returns is a transparency
            // percent. The float from GetTransparency is truncated, and SetTransparency throws
            // ArgumentOutOfRangeException outside 0–100.
            obj.Alpha = (int)this.GetTransparency();
            if (obj.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
            this.SetTransparency(obj.Alpha);
            return true;
        }
        /// <summary>
        /// 获取透明度
        /// </summary>
        /// <returns>透明度</returns>
        public Dictionary<int, int> GetAlpha(List<(int entityID, int nodeIndex)> entrys)
        {
            // The result is keyed by node Index only, not entity ID. When two entities share an
            // index, the first node read wins because of the ContainsKey check.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (entrys == null || entrys.Count == 0) return dic;

            List<QueryID> collection = new List<QueryID>();
            foreach (var entry in entrys)
            {
                // Values are cast to uint, so a negative entry wraps around; -1 becomes
                // 4294967295.
                collection.Add(new QueryID((uint)entry.entityID, (uint)entry.nodeIndex));
            }
            foreach (Entity item in this.VIZCore.Scene.Query(collection).Entities)
            {
                foreach (Wrapper.Node node in item.Nodes)
                {
                    if (!dic.ContainsKey((int)node.Index))
                    {
                        Wrapper.Node node2 = null;
                        // A body node supplies its own alpha. For any other node, the alpha comes
                        // from the first Body found among its descendants.
                        if (node.NodeType == NodeType.Body)
                        {
                            node2 = node;
                        }
                        else
                        {
                            node2 = node.GetAllChildren().FirstOrDefault((Wrapper.Node x) => x.NodeType == NodeType.Body);
                        }

                        // With no Body descendant, the node's own alpha is used.
                        if (node2 == null) node2 = node;
                        float alpha;
                        if (node2.IsCustomAlphaEnabled)
                        {
                            alpha = node2.CustomAlpha.Value;
                        }
                        else
                        {
                            // Without a custom alpha, falls back to the original color's A. It is
                            // read as a 0–1 value, like CustomAlpha, since both are scaled by 100
                            // below.
                            alpha = node2.OriginalColor.A;
                        }
                        // Rounds to the nearest whole percent, with halves going to the even
                        // number: 0.347 gives 35, and 0.125 gives 12.5, which rounds to 12.
                        int alphaPercent = (int)Math.Round(alpha * 100);
                        // Clamps so the result always stays within 0–100.
                        if (alphaPercent > 100) alphaPercent = 100;
                        if (alphaPercent < 0) alphaPercent = 0;
                        dic.Add((int)node.Index, alphaPercent);
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 获取透明度
        /// </summary>
        /// <returns>透明度</returns>
        public Dictionary<int, int> GetTransparency(List<(int entityID, int nodeIndex)> entrys)
        {
            // Reuses GetAlpha and subtracts each value from 100, keeping the same keys. An alpha
            // of 35 becomes a transparency of 65.
            Dictionary<int, int> dic1 = this.GetAlpha(entrys);
            Dictionary<int, int> dic2 = new Dictionary<int, int>();
            foreach (KeyValuePair<int, int> item in dic1)
            {
                int nodeIndex = item.Key;
                int alpha = item.Value;
                int transparency = 100 - alpha;
                dic2.Add(nodeIndex, transparency);
            }
            return dic2;
        }
        /// <summary>
        /// 获取透明度
        /// </summary>
        /// <returns>透明度</returns>
        public float GetAlpha()
        {
            // With nothing selected, reports 100, fully opaque, without looking at any node.
            QueryResult query = this.VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (query.Entities.Count == 0 || query.Entities[0].Nodes.Count == 0)
                return 100;

            Wrapper.Node n = query.Entities[0].Nodes[0];
            Wrapper.Node n2 = null;
            // Same Body-descendant lookup as the list version of GetAlpha, applied to the first
            // selected node.
            if (n.NodeType == NodeType.Body)
            {
                n2 = n;
            }
            else
            {
                n2 = n.GetAllChildren().FirstOrDefault((Wrapper.Node x) => x.NodeType == NodeType.Body);
            } 

            if (n2 == null) n2 = n;
            float alpha = 1.0f;

            if (n2.IsCustomAlphaEnabled)
            {
                alpha = n2.CustomAlpha.Value;
            }
            else
            {
                alpha = n2.OriginalColor.A;
            }
            // Unlike the list version, the percent is neither rounded nor truncated, so 0.347
            // returns 34.7. It is then clamped to 0–100.
            float size = alpha * 100;
            if (size > 100)
                size = 100;
            if (size < 0)
                size = 0;
            return size;
        }
        /// <summary>
        /// 获取透明度
        /// </summary>
        /// <returns>透明度</returns>
        public float GetTransparency()
        {
            // With nothing selected, reports 0, fully opaque.
            QueryResult query = this.VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (query.Entities.Count == 0 || query.Entities[0].Nodes.Count == 0)
                return 0;

            Wrapper.Node n = query.Entities[0].Nodes[0];
            Wrapper.Node n2 = null;
            if (n.NodeType == NodeType.Body)
            {
                n2 = n;
            }
            else
            {
                n2 = n.GetAllChildren().FirstOrDefault((Wrapper.Node x) => x.NodeType == NodeType.Body);
            }

            if (n2 == null) n2 = n;
            float alpha = 1.0f;

            if (n2.IsCustomAlphaEnabled)
            {
                alpha = n2.CustomAlpha.Value;
            }
            else
            {
                alpha = n2.OriginalColor.A;
            }
            // Inverse of GetAlpha(): an alpha of 0.25 gives (1 − 0.25) × 100 = 75, clamped to
            // 0–100.
            float size = (1 - alpha) * 100;
            if (size < 0)
                size = 0;
            if (size > 100)
                size = 100;
            return size;
        }

        /// <summary>
        /// 还原节点的颜色
        /// </summary>
        public void RestoreColor(List<Node> nodes)
        {
            // Same guard order as SetColor(List, Color): null and empty throw, a missing core
            // returns, and fully locked lists do nothing.
            if (nodes == null) throw new NullReferenceException("Nodes is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            if (this.VIZCore == null) return;
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            this.OBJECT3D_COLOR_RestoreColor(nodes);

        }
        /// <summary>
        /// 还原节点的颜色
        /// </summary>
        public void RestoreColor()
        {
            if (this.VIZCore == null) return;
            // Passing null clears only the custom RGB on the selected nodes; custom alpha is kept.
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomColor(null);
        }
        /// <summary>
        /// 还原所有节点的颜色
        /// </summary>
        public void RestoreColorAll()
        {
            if (this.VIZCore == null) return;
            // Same as RestoreColor(), but the query uses NodeFilter.Root instead of the selection.
            this.VIZCore.Scene.Query(NodeFilter.Root).SetNodesCustomColor(null);
        }
        /// <summary>
        /// 还原节点的颜色
        /// </summary>
        public void Restore()
        {
            if (this.VIZCore == null) return;
            // Clears the combined color-and-alpha setting, unlike RestoreColor, which clears only
            // the color.
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomColorAlpha(null);
        }
        /// <summary>
        /// 还原所有节点的颜色
        /// </summary>
        public void RestoreAll()
        {
            if (this.VIZCore == null) return;
            // Root-filter form of Restore().
            this.VIZCore.Scene.Query(NodeFilter.Root).SetNodesCustomColorAlpha(null);
        }
        /// <summary>
        /// 设置Alpha
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="alpha">Alpha[0~100]</param>
        public void SetAlpha(List<Node> nodes, int alpha)
        {
            // The alpha range is checked before the core check, so an out-of-range value throws
            // even when there is no core.
            if (nodes == null) throw new NullReferenceException("Nodes is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            if (alpha < 0 || alpha > 100) throw new ArgumentOutOfRangeException("Alpha is 0 ~ 100.");
            if (this.VIZCore == null) return;
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            // The percent is passed unchanged; the base helper does the conversion to the core's
            // scale.
            this.OBJECT3D_COLOR_SetAlpha(nodes, alpha);
        }
        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="transparency">透明度[0~100]</param>
        public void SetTransparency(List<Node> nodes, int transparency)
        {
            if (nodes == null) throw new NullReferenceException("Nodes is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            // Takes transparency, but it is stored as alpha; see below.
            if (transparency < 0 || transparency > 100) throw new ArgumentOutOfRangeException("transparency is 0 ~ 100.");
            if (this.VIZCore == null) return;
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            // Converts to alpha before calling the shared helper, e.g. a transparency of 30 is
            // sent as alpha 70.
            this.OBJECT3D_COLOR_SetAlpha(nodes, (100 - transparency));
        }
        /// <summary>
        /// 设置Alpha
        /// </summary>
        /// <param name="alpha">Alpha[0~100]</param>
        public void SetAlpha(int alpha)
        {
            if (alpha < 0 || alpha > 100) throw new ArgumentOutOfRangeException("Alpha is 0 ~ 100.");
            if (this.VIZCore == null) return;
            // Percent to float, e.g. 45 becomes 0.45, applied to every directly selected node.
            float v = (float)alpha / 100f;
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomAlpha(v);
        }
        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="transparency">透明度[0~100]</param>
        public void SetTransparency(int transparency)
        {
            if (transparency < 0 || transparency > 100) throw new ArgumentOutOfRangeException("Transparency is 0 ~ 100.");
            if (this.VIZCore == null) return;
            // Transparency 30 becomes (100 − 30) / 100 = 0.7 alpha.
            float v = (float)(100 - transparency) / 100f;
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomAlpha(v);
        }
        /// <summary>
        /// 还原节点的Alpha
        /// </summary>
        public void RestoreAlpha(List<Node> node)
        {
            if (node == null) throw new NullReferenceException("Node is null.");
            if (node.Count == 0) throw new VIZCoreException("List is empty.");
            if (this.VIZCore == null) return;
            node = this.VIZCtrl.Object3D.NodeLock.FilterLocked(node);
            if (node.Count == 0) return;
            // Alpha and transparency are one stored value, so RestoreTransparency calls this same
            // helper.
            this.OBJECT3D_COLOR_RestoreAlpha(node);

        }
        /// <summary>
        /// 还原节点的透明度
        /// </summary>
        public void RestoreTransparency(List<Node> node)
        {
            if (node == null) throw new NullReferenceException("Node is null.");
            if (node.Count == 0) throw new VIZCoreException("List is empty.");
            if (this.VIZCore == null) return;
            node = this.VIZCtrl.Object3D.NodeLock.FilterLocked(node);
            if (node.Count == 0) return;
            // Same as RestoreAlpha(List); transparency has no separate value to clear.
            this.OBJECT3D_COLOR_RestoreAlpha(node);
        }
        /// <summary>
        /// 还原节点的Alpha
        /// </summary>
        public void RestoreAlpha()
        {
            if (this.VIZCore == null) return;
            // Null clears the custom alpha on the selected nodes and keeps their custom RGB.
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomAlpha(null);
        }
        /// <summary>
        /// 还原节点的透明度
        /// </summary>
        public void RestoreTransparency()
        {
            if (this.VIZCore == null) return;
            // Same call as RestoreAlpha().
            this.VIZCore.Scene.Query(NodeFilter.DirectSelected).SetNodesCustomAlpha(null);

        }
        /// <summary>
        /// 还原所有节点的Alpha
        /// </summary>
        public void RestoreAlphaAll()
        {
            if (this.VIZCore == null) return;
            // Root-filter form of RestoreAlpha().
            this.VIZCore.Scene.Query(NodeFilter.Root).SetNodesCustomAlpha(null);

        }
        /// <summary>
        /// 还原所有节点的透明度
        /// </summary>
        public void RestoreTransparencyAll()
        {
            if (this.VIZCore == null) return;
            // Same call as RestoreAlphaAll().
            this.VIZCore.Scene.Query(NodeFilter.Root).SetNodesCustomAlpha(null);

        }
        /// <summary>
        /// 设置颜色和Alpha
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="color">颜色</param>
        /// <param name="alpha">Alpha[0~100]</param>
        public void SetColorAndAlpha(List<Node> nodes, Color color, int alpha)
        {
            if (nodes == null) throw new NullReferenceException("Nodes is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            // Validates the list and the range, then filters locked nodes; there is no VIZCore
            // check in this method.
            if (alpha < 0 || alpha > 100) throw new ArgumentOutOfRangeException("Alpha is 0 ~ 100.");
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            // Sends the color and the alpha percent to one base helper, so both change together.
            this.OBJECT3D_COLOR_SetColorAndAlpha(nodes, color, alpha);
        }
        /// <summary>
        /// 设置颜色和透明度
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="color">颜色</param>
        /// <param name="transparency">透明度[0~100]</param>
        public void SetColorAndTransparency(List<Node> nodes, Color color, int transparency)
        {
            if (nodes == null) throw new NullReferenceException("Nodes is null.");
            if (nodes.Count == 0) throw new VIZCoreException("List is empty.");
            if (transparency < 0 || transparency > 100) throw new ArgumentOutOfRangeException("Transparency is 0 ~ 100.");
            nodes = this.VIZCtrl.Object3D.NodeLock.FilterLocked(nodes);
            if (nodes.Count == 0) return;
            // Converts to alpha first, e.g. a transparency of 25 is sent as alpha 75.
            this.OBJECT3D_COLOR_SetColorAndAlpha(nodes, color, (100 - transparency));
        }
        /// <summary>
        /// 设置覆盖色禁用状态
        /// </summary>
        /// <param name="nodes">节点列表</param>
        /// <param name="ignore">禁用状态</param>
        public void SetNodesOverrideColorIgnored(List<Node> nodes, bool ignore)
        {
            // Unlike the other list methods, a null list returns quietly instead of throwing, and
            // locked nodes are not filtered.
            if (nodes == null) return;
            List<QueryID> collection = new List<QueryID>();
            foreach (Node item in nodes)
            {
                // The data node's EntityID and Index are cast to uint to build the query IDs.
                uint entityID = (uint)item.EntityID;
                uint index = (uint)item.Index;
                collection.Add(new QueryID(entityID, index));
            }
            // Sets the override-ignore flag on every queried node, to the given value.
            this.VIZCore.Scene.Query(collection).SetNodesOverrideColorIgnored(ignore);
        }

        /// <summary>
        /// 将可视对象容器中的颜色修改为指定颜色
        /// </summary>
        /// <param name="color">颜色</param>
        public void SetVisibleObjectsColor(Color color)
        {
            if (this.VIZCore == null) return;
            QueryCondition condition = new QueryCondition();
            // The query condition selects visible nodes, whether or not they are selected.
            condition.IsVisible = true;
            // Color4 takes both RGB and the alpha channel from the given Color.
            this.VIZCore.Scene.Query(condition).SetNodesCustomColorAlpha(new Color4(color));
        }

        /// <summary>
        /// 将可视对象容器中的Alpha修改为指定值
        /// </summary>
        /// <param name="alpha">Alpha[0~100]</param>
        public void SetVisibleObjectsAlpha(int alpha)
        {
            if (alpha < 0 || alpha > 100) throw new ArgumentOutOfRangeException("Alpha is 0 ~ 100.");
            QueryCondition condition = new QueryCondition();
            condition.IsVisible = true;
            // 60 becomes 0.6, applied as custom alpha only, so the visible nodes keep their RGB.
            float v = (float)alpha / 100f;
            this.VIZCore.Scene.Query(condition).SetNodesCustomAlpha(v);
        }

        /// <summary>
        /// 将可视对象容器中的透明度修改为指定值
        /// </summary>
        /// <param name="transparency">透明度[0~100]</param>
        public void SetVisibleObjectsTransparency(int transparency)
        {
            if (transparency < 0 || transparency > 100) throw new ArgumentOutOfRangeException("Transparency is 0 ~ 100.");
            // Transparency 20 becomes 0.8 alpha.
            float v = (float)(100 - transparency) / 100f;
            QueryCondition condition = new QueryCondition();
            condition.IsVisible = true;
            this.VIZCore.Scene.Query(condition).SetNodesCustomAlpha(v);
        }

        /// <summary>
        /// 将可视对象容器中的颜色和Alpha修改为指定值
        /// </summary>
        /// <param name="color">颜色</param>
        /// <param name="alpha">Alpha[0~100]</param>
        public void SetVisibleObjectsColorAndAlpha(Color color, int alpha)
        {
            if (alpha < 0 || alpha > 100) throw new ArgumentOutOfRangeException("Alpha is 0 ~ 100.");
            QueryCondition condition = new QueryCondition();
            condition.IsVisible = true;
            // Scales byte channels to 0–1, e.g. R 255 becomes 1.0 and 128 becomes about 0.502. The
            // alpha argument replaces color.A.
            float r = (float)color.R / 255f;
            float g = (float)color.G / 255f;
            float b = (float)color.B / 255f;
            float a = (float)alpha / 100f;
            this.VIZCore.Scene.Query(condition).SetNodesCustomColorAlpha(new Color4(r, g, b, a));
        }

        /// <summary>
        /// 将可视对象容器中的颜色和透明度修改为指定值
        /// </summary>
        /// <param name="color">颜色</param>
        /// <param name="transparency">透明度[0~100]</param>
        public void SetVisibleObjectsColorAndTransparency(Color color, int transparency)
        {
            if (transparency < 0 || transparency > 100) throw new ArgumentOutOfRangeException("Transparency is 0 ~ 100.");
            float a = (float)(100 - transparency) / 100f;
            QueryCondition condition = new QueryCondition();
            condition.IsVisible = true;
            // Same as SetVisibleObjectsColorAndAlpha, but the alpha is 1 minus the transparency
            // fraction; transparency 40 gives 0.6.
            this.VIZCore.Scene.Query(condition).SetNodesCustomColorAlpha(new Color4((float)color.R / 255f, (float)color.G / 255f, (float)color.B / 255f, a));
        }

        public Color GetTransparencyColor(Color color, int transparency)
        {
            // Public access to the base conversion; no extra logic here.
            return base.GetTransparencyColor(color, transparency);
        }
        public int ToBgr(Color c)
        {
            // Packs the color as 0x00BBGGRR, the BGR int format that WinForms
            // ColorDialog.CustomColors uses. Example: R=0x12, G=0x34, B=0x56 gives 0x563412.
            // Color.A is dropped.
            return (c.B << 16) | (c.G << 8) | c.R;
        }
        /// <summary>
        /// Reads the saved custom colors and creates the settings folder if it is missing. If the
        /// ini file does not exist, returns an empty list.
        /// </summary>
        List<int> LoadCustomColors()
        {
            List<int> ret = new List<int>();
            string filePath = string.Format("{0}\\JALRIREL\\GalviTec.NET", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            //文件夹确认
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            //设置文件目录
            string filePathIni = string.Format("{0}\\UserSetting.ini", filePath);
            var ini = new IniFile();
            if (File.Exists(filePathIni))
            {
                ini.Load(filePathIni, false);
                string customColors = ini["ColorDialog"]["CustomColors"].GetString(false, false, "");
                if (!string.IsNullOrEmpty(customColors))
                {
                    // Splits on commas and skips entries that are not integers; int.TryParse
                    // allows spaces around each number. Repeats are dropped and first-seen order
                    // is kept, so "255, 65280,abc,255" gives [255, 65280].
                    string[] colorStrings = customColors.Split(new char[] { ',' });
                    foreach (string colorString in colorStrings)
                    {
                        int value;
                        if (int.TryParse(colorString, out value))
                        {
                            if (!ret.Contains(value))
                            { ret.Add(value); }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the list as one comma-joined value under ColorDialog/CustomColors. It builds a
        /// new IniFile holding only that section and saves it to the same path that
        /// LoadCustomColors reads.
        /// </summary>
        void SaveCustomColors(int[] colors)
        {
            string filePath = string.Format("{0}\\JALRIREL\\GalviTec.NET", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            //文件夹确认
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            //设置文件目录
            string filePathIni = string.Format("{0}\\UserSetting.ini", filePath);
            var ini = new IniFile();
            // An empty array joins to an empty string, which LoadCustomColors then reads back as
            // no colors.
            ini["ColorDialog"]["CustomColors"] = string.Join(",", colors);
            ini.SaveSection("ColorDialog", filePathIni);
        }

        /// <summary>
        /// 显示自定义色设定框
        /// </summary>
        public void CustomColorsDialog()
        {
            // Shows the picker seeded with the stored slots. Cancel returns with CustomColors and
            // the file unchanged.
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.CustomColors = this.CustomColors;
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            // Starts from the saved file, not from the CustomColors property, so the list on disk
            // is the base for the merge.
            List<int> colors = LoadCustomColors();
            foreach (int color in colorDialog.CustomColors)
            {
                // Capped at 16, the number of dialog slots. Once full, new colors are dropped and
                // old ones are never replaced: with 14 saved and 3 new, only the first 2 new ones
                // are kept.
                if (colors.Count < 16 && !colors.Contains(color))
                {
                    colors.Add(color);
                }
            }
            this.CustomColors = colors.ToArray();

            // The in-memory array and the file end up holding the same list.
            SaveCustomColors(this.CustomColors);
        }

        /// <summary>
        /// 添加自定义色
        /// </summary>
        public void AddCustomColors(List<Color> colors)
        {
            // An empty list returns without reading or writing the file.
            if (colors.Count == 0) return;

            List<int> bgrColors = LoadCustomColors();
            foreach (Color color in colors)
            {
                // Converted to BGR before the duplicate check, so it compares against ints saved
                // by the dialog.
                int bgrColor = ToBgr(color);
                if (bgrColors.Count < 16 && !bgrColors.Contains(bgrColor))
                {
                    bgrColors.Add(bgrColor);
                }
            }
            // Replaces CustomColors with the merged list, even when nothing new was added.
            this.CustomColors = bgrColors.ToArray();

            SaveCustomColors(this.CustomColors);
        }

        /// <summary>
        /// 添加自定义色
        /// </summary>
        /// <param name="colors">Bgr颜色值数组</param>
        public void AddCustomColors(int[] colors)
        {
            // A null array returns with no change. An empty array still rewrites the file with the
            // list already saved.
            if (colors == null) return;

            List<int> bgrColors = LoadCustomColors();
            foreach (int color in colors)
            {
                // Same 16-slot cap and duplicate rule as the Color overload; the values are taken
                // as BGR already.
                if (bgrColors.Count < 16 && !bgrColors.Contains(color))
                {
                    bgrColors.Add(color);
                }
            }
            this.CustomColors = bgrColors.ToArray();

            SaveCustomColors(this.CustomColors);
        }

        /// <summary>
        /// 清除自定义色
        /// </summary>
        public void ClearCustomColors()
        {
            // Empties the saved value first, then nulls the in-memory array. A later load or add
            // starts from an empty list.
            SaveCustomColors(new int[0]);
            this.CustomColors = null;
        }
    }
}
