/*
 * Connects application-side data to the VIZCore engine through internal helpers. Input-binding
 * rows are converted to and from the profile's per-layer key and mouse binding lists. Bounding-box
 * searches and node transforms run as scene queries. Node attributes are read and their values
 * counted. The active view's camera and rendering flags are set, and the model-tree palette is
 * edited. Transform helpers set InternalLock for the duration of an edit and then call Render.
 * Settings that live in SettingsManager are followed by SettingsApplyScope.Apply so that the
 * change takes effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviTec.NET.Data;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// VIZCore クラスの分割基底クラス。
    /// </summary>
    public partial class VIZCoreBase
    {
        #region "INTERNAL"
        // SPEC(JA): VIZCore 入力バインディングセルを既存バインディング一覧へ適用する。
        internal static void INPUT_ApplyOverrides(InputBindingProfile profile, List<InputBindingItem> overrides)
        {
            // A null profile, a null override list or an empty override list leaves the profile
            // unchanged.
            if (profile == null || overrides == null || overrides.Count == 0) return;

            // Layer ID と Action ID で組み合わせ、全行要素を保持する
            // キー形式: "layerId.actionId"
            var grouped = new Dictionary<string, List<InputBindingItem>>();
            foreach (var item in overrides)
            {
                // Null rows are dropped here, so every list in the dictionary holds at least one
                // non-null item.
                if (item == null) continue;
                var key = string.Format("{0}.{1}", (int)item.Layer, (int)item.Action);
                if (!grouped.ContainsKey(key))
                    grouped.Add(key, new List<InputBindingItem>());
                grouped[key].Add(item);
            }

            foreach (var kv in grouped)
            {
                var items = kv.Value;
                // Safe to index because a group is created only when its first item is added; all
                // items in a group share this layer and action by construction of the key.
                var layer = items[0].Layer;
                var action = items[0].Action;

                // Actions in the Key category go to the key binding list; every other category is
                // treated as a mouse action.
                if (INPUT_GetActionCategory(action) == InputActionCategory.Key)
                {
                    // スキャンコードキーバインディング
                    KeyActionType coreKeyAction;
                    // Actions that have no core key equivalent are skipped, and the profile's
                    // existing bindings for them are left as they were.
                    if (!INPUT_ToCoreKeyAction(action, out coreKeyAction)) continue;

                    var list = INPUT_GetKeyBindingList(profile, layer, true);
                    // If no list is returned for this layer, the group is ignored.
                    if (list == null) continue;

                    // 同一コアアクションの既存バインディングをすべて削除し、行要素を追加する
                    list.RemoveAll(k => k.Action == coreKeyAction);
                    foreach (var item in items)
                    {
                        // Unassigned rows are placeholders that take part in clearing but produce
                        // no binding.
                        if (!item.Assigned) continue;
                        var keyBinding = new KeyBinding();
                        // The key code goes through int and is reinterpreted unchecked as UInt32,
                        // so the bit pattern is kept; INPUT_EnumerateKeyBindings casts it back the
                        // same way.
                        keyBinding.Key = unchecked((UInt32)(int)item.KeyCode);
                        keyBinding.Modifiers = INPUT_ToCoreModifiers(item.Modifiers);
                        keyBinding.Action = coreKeyAction;
                        list.Add(keyBinding);
                    }
                }
                else
                {
                    // 高レベルマウスバインディング
                    MouseActionType coreMouseAction;
                    // Actions with no core mouse equivalent are skipped, and their existing
                    // bindings stay in place.
                    if (!INPUT_ToCoreMouseAction(action, out coreMouseAction)) continue;

                    var list = INPUT_GetMouseBindingList(profile, layer, true);
                    if (list == null) continue;

                    // 保持すべき既存セカンダリ軸を取得してから削除する
                    var keepSecondary = MouseActionType.None;
                    foreach (var existing in list)
                    {
                        if (existing.Action == coreMouseAction)
                        {
                            keepSecondary = existing.SecondaryAxisAction;
                            break;
                        }
                    }

                    list.RemoveAll(b => b.Action == coreMouseAction);
                    foreach (var item in items)
                    {
                        if (!item.Assigned) continue;
                        var mouseBinding = new MouseBinding();
                        mouseBinding.Trigger = INPUT_BuildTrigger(item);
                        mouseBinding.Action = coreMouseAction;
                        // Each new binding for the action receives the same preserved secondary
                        // axis.
                        mouseBinding.SecondaryAxisAction = keepSecondary;
                        mouseBinding.IsDirectionInverted = item.IsDirectionInverted;
                        mouseBinding.SensitivityScale = item.SensitivityScale;
                        list.Add(mouseBinding);
                    }
                }
            }
        }

        // SPEC(JA): VIZCore 入力バインディング一覧から、表示用にすべての行要素を列挙する。
        internal static List<InputBindingItem> INPUT_EnumerateProfile(InputBindingProfile profile)
        {
            // An empty list, never null, is returned, including when the profile is null.
            var rows = new List<InputBindingItem>();
            if (profile == null) return rows;

            // Rows are produced in a fixed order: global mouse, global keys, then Walk mouse and
            // keys, then Fly mouse and keys. Any other modes in the profile are not listed.
            INPUT_EnumerateMouseBindings(profile.GlobalMouseBindings, InputBindingLayer.Global, rows);
            INPUT_EnumerateKeyBindings(profile.GlobalKeyBindings, InputBindingLayer.Global, rows);
            // Modes are looked up by the names "Walk" and "Fly"; a missing mode contributes no
            // rows.
            var walkMode = INPUT_FindMode(profile, "Walk");
            if (walkMode != null)
            {
                INPUT_EnumerateMouseBindings(walkMode.MouseBindings, InputBindingLayer.Walk, rows);
                INPUT_EnumerateKeyBindings(walkMode.KeyBindings, InputBindingLayer.Walk, rows);
            }
            var flyMode = INPUT_FindMode(profile, "Fly");
            if (flyMode != null)
            {
                INPUT_EnumerateMouseBindings(flyMode.MouseBindings, InputBindingLayer.Fly, rows);
                INPUT_EnumerateKeyBindings(flyMode.KeyBindings, InputBindingLayer.Fly, rows);
            }

            return rows;
        }

        /// <summary>
        /// Turns each mouse binding into an assigned row tagged with the given layer and appends it
        /// to the list passed in.
        /// </summary>
        private static void INPUT_EnumerateMouseBindings(List<MouseBinding> bindings,
            InputBindingLayer layer, List<InputBindingItem> items)
        {
            if (bindings == null) return;
            foreach (var mb in bindings)
            {
                InputAction action;
                // Core actions that cannot be mapped back to an InputAction are skipped.
                if (!INPUT_FromCoreMouseAction(mb.Action, out action)) continue;
                var row = new InputBindingItem();
                row.Layer = layer;
                row.Action = action;
                row.Assigned = true;
                row.IsDirectionInverted = mb.IsDirectionInverted;
                row.SensitivityScale = mb.SensitivityScale;
                // The row is added only if its trigger can be expressed on the row; otherwise the
                // binding is left out of the listing.
                if (INPUT_FromCoreTrigger(mb.Trigger, row))
                    items.Add(row);
            }
        }

        /// <summary>
        /// Turns each key binding into an assigned Key-gesture row; these rows can be edited and
        /// fed back to INPUT_ApplyOverrides.
        /// </summary>
        private static void INPUT_EnumerateKeyBindings(List<KeyBinding> bindings,
            InputBindingLayer layer, List<InputBindingItem> items)
        {
            if (bindings == null) return;
            foreach (var kb in bindings)
            {
                InputAction action;
                if (!INPUT_FromCoreKeyAction(kb.Action, out action)) continue;
                var row = new InputBindingItem();
                row.Layer = layer;
                row.Action = action;
                row.Assigned = true;
                row.Gesture = InputGestureType.Key;
                // Reverses the unchecked UInt32 conversion used when the binding was written.
                row.KeyCode = (System.Windows.Forms.Keys)(int)kb.Key;
                row.Modifiers = INPUT_FromCoreModifiers(kb.Modifiers);
                items.Add(row);
            }
        }

        /// <summary>
        /// Builds one scene query from the search option, node-type flags and visibility, using the
        /// box of the given space, and returns the matching nodes.
        /// </summary>
        internal List<Data.Node> SELECTIONBOX_GetObject(Space space, BoundBoxSearchOption option, bool visibleOnly, bool partType)
        {
            var condition = new QueryCondition();
            // FullyContained accepts boxes equal to or inside the space. IncludingPart also
            // accepts overlapping boxes. IncludingPartOnly accepts only overlapping ones. Any
            // other option value leaves the relation at the condition's default.
            if (option == BoundBoxSearchOption.FullyContained)
            {
                condition.BoundingBoxRelation = QueryBoundingBoxRelation.Equal | QueryBoundingBoxRelation.Contain;
            }
            else if (option == BoundBoxSearchOption.IncludingPart)
            {
                condition.BoundingBoxRelation = QueryBoundingBoxRelation.Overlap | QueryBoundingBoxRelation.Equal | QueryBoundingBoxRelation.Contain;
            }
            else if (option == BoundBoxSearchOption.IncludingPartOnly)
            {
                condition.BoundingBoxRelation = QueryBoundingBoxRelation.Overlap;
            }

            if (partType)
            {
                // MODEL_EnableBody is checked first, so when both flags are set the Face type is
                // not added.
                if (MODEL_EnableBody)
                {
                    condition.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet;
                }
                else if (MODEL_EnableFace)
                {
                    condition.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
                }
                else
                {
                    condition.NodeType = QueryNodeType.Part;
                }
            }
            else
            {
                if (MODEL_EnableBody)
                {
                    condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet;
                }
                else if (MODEL_EnableFace)
                {
                    condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
                }
                else
                {
                    condition.NodeType = QueryNodeType.Assembly | QueryNodeType.Part;
                }
            }

            // When visibleOnly is false, IsVisible is not set at all, so visibility does not
            // filter the query.
            if (visibleOnly) condition.IsVisible = true;
            condition.BoundingBox = space.BoundingBox;
            condition.IsRawBoundingBox = true;
            QueryResult result = VIZCore.Scene.Query(condition);
            return OBJECT3D_ToNodes(result);
        }

        // SPEC(JA): バイト数を読みやすいサイズ文字列へ整形する。
        internal string SizeSuffix(Int64 value, int decimalPlaces = 1)
        {
            // INFO: https://stackoverflow.com/questions/14488796/does-net-provide-an-easy-way-convert-bytes-to-kb-mb-gb-etc/14488941
            if (value < 0) { return "-" + SizeSuffix(-value, decimalPlaces); }
            // Zero and values under 1000 never enter the loop and use SizeSuffixes[0].
            int i = 0;
            decimal dValue = (decimal)value;
            // The value is rounded before the comparison, so a value that would print as "1000.0"
            // is scaled down instead. For example, 1536000 with one decimal place gives 1500 with
            // i=1, then 1.46484375 with i=2, and is printed as "1.5" followed by SizeSuffixes[2].
            while (Math.Round(dValue, decimalPlaces) >= 1000)
            {
                dValue /= 1024;
                i++;
            }
            return string.Format("{0:n" + decimalPlaces + "} {1}", dValue, SizeSuffixes[i]);
        }
        #endregion

        #region "OBJECT3D TRANSFORM"
        // SPEC(JA): マニピュレータの平行移動・回転の刻み量を現在設定から反映する。
        internal void OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(TransformManipulator manipulator)
        {
            // A null manipulator or a missing engine leaves the manipulator's current options in
            // place.
            if (VIZCore == null || manipulator == null) return;

            // A fresh options object carries the four step sizes copied from the UI settings,
            // normal and fine, for translation and rotation in degrees.
            TransformManipulatorOptions options = new TransformManipulatorOptions();
            options.NormalTranslationStep = VIZCore.SettingsManager.UI.TransformManipulatorNormalTranslationStep;
            options.FineTranslationStep = VIZCore.SettingsManager.UI.TransformManipulatorFineTranslationStep;
            options.NormalRotationStepDegree = VIZCore.SettingsManager.UI.TransformManipulatorNormalRotationStepDegree;
            options.FineRotationStepDegree = VIZCore.SettingsManager.UI.TransformManipulatorFineRotationStepDegree;
            manipulator.SetOptions(options);
        }

        // SPEC(JA): 指定した Node を指定座標へ移動する。
        internal void OBJECT3D_TRANSFORM_Move(List<Data.Node> nodes, float x, float y, float z, bool zeroBase = true)
        {
            if (nodes == null || nodes.Count == 0) return;
            if (VIZCore == null) return;
            // InternalLock is set for the duration of the edit and cleared before Render.
            InternalLock = true;
            QueryResult res = OBJECT3D_Query(nodes);
            Vector3 p3Prev = Vector3.Zero;
            // Because p3Prev is zero, the translation vector equals (x, y, z).
            Vector3 vec = new Vector3(Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(z)) - p3Prev;

            // With zeroBase, the nodes are first returned to their initial pose, so (x, y, z) acts
            // as an offset from that pose. Without it, the offset is added to the current
            // transform.
            if (zeroBase) res.ResetNodesTransformMatrix();
            res.TranslateNodes(vec);

            InternalLock = false;
            Render();
        }

        // SPEC(JA): 指定した Node を指定した角度(度数法)だけ回転する。
        internal void OBJECT3D_TRANSFORM_Rotate(List<Data.Node> nodes, float x, float y, float z, bool zeroBase = true)
        {
            if (nodes == null || nodes.Count == 0) return;
            if (VIZCore == null) return;
            InternalLock = true;
            QueryResult res = OBJECT3D_Query(nodes);
            Vector3 rot = new Vector3(Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(z));

            if (zeroBase) res.ResetNodesTransformMatrix();
            // The rotation center is the combined bounding-box center of the queried nodes, taken
            // after any reset. The degree inputs are converted to radians here.
            res.RotateNodes(res.GetNodesBoundingBox().Center, Converter.ToRadians(rot));

            InternalLock = false;
            Render();
        }

        // SPEC(JA): 2 点間の軸回転を指定角度(度数法)で Node へ適用する。
        internal void OBJECT3D_TRANSFORM_Rotate(List<Data.Node> nodes, Vertex3D v1, Vertex3D v2, float angle, bool zeroBase = true)
        {
            if (nodes == null || nodes.Count == 0) return;
            if (VIZCore == null) return;
            InternalLock = true;

            // The rotation is built about the axis through v1 and v2 with the given angle.
            Matrix3D matrix3d = new Matrix3D();
            matrix3d.SetRotationFromAxis(v1, v2, angle);

            QueryResult res = OBJECT3D_Query(nodes);
            if (zeroBase) res.ResetNodesTransformMatrix();
            // The 16 matrix elements are copied in the same index order into the engine's Matrix4.
            Matrix4 m = new Matrix4(
                matrix3d.Matrix[0], matrix3d.Matrix[1], matrix3d.Matrix[2], matrix3d.Matrix[3],
                matrix3d.Matrix[4], matrix3d.Matrix[5], matrix3d.Matrix[6], matrix3d.Matrix[7],
                matrix3d.Matrix[8], matrix3d.Matrix[9], matrix3d.Matrix[10], matrix3d.Matrix[11],
                matrix3d.Matrix[12], matrix3d.Matrix[13], matrix3d.Matrix[14], matrix3d.Matrix[15]);
            res.TransformNodes(m);

            InternalLock = false;
            Render();
        }

        // SPEC(JA): 16 要素の行列値を Node の変形行列へ適用する。
        internal void OBJECT3D_TRANSFORM_Matrix(List<Data.Node> nodes, float[] matrix, bool zeroBase = true)
        {
            if (nodes == null || nodes.Count == 0) return;
            if (VIZCore == null) return;
            InternalLock = true;

            var entities = OBJECT3D_Query(nodes).Entities;
            foreach (Entity entity in entities)
            {
                foreach (Node node in entity.Nodes)
                {
                    // With zeroBase, each node's matrix is reset before the new one is applied.
                    if (zeroBase) node.ResetTransformMatrix();
                    Matrix4 m = new Matrix4(
                        matrix[0], matrix[1], matrix[2], matrix[3],
                        matrix[4], matrix[5], matrix[6], matrix[7],
                        matrix[8], matrix[9], matrix[10], matrix[11],
                        matrix[12], matrix[13], matrix[14], matrix[15]);
                    // The given matrix is multiplied on the left of the current node matrix. After
                    // a reset, the result is the given matrix times the reset matrix.
                    node.TransformMatrix = m * node.TransformMatrix;
                }
            }

            InternalLock = false;
            Render();
        }

        // SPEC(JA): Node の変形行列をリセットして初期姿勢へ戻す。
        internal void OBJECT3D_TRANSFORM_RestoreObject3DTransform(List<Data.Node> nodes)
        {
            // Resets the transform matrices of all queried nodes at once, with the same
            // lock-then-render pattern as the other transform helpers.
            if(nodes == null || nodes.Count == 0) return;
            if (VIZCore == null) return;
            InternalLock = true;
            QueryResult res = OBJECT3D_Query(nodes);
            res.ResetNodesTransformMatrix();

            InternalLock = false;
            Render();
        }
        #endregion

        #region "OBJECT3D UDA"

        #region "UDA CATEGORIES" /* CATEGORY is equal NODE_ATTRIBUTE_CATEGORY */
        internal List<string> OBJECT3D_UDA_GetCategories()
        {
            if (VIZCore == null) return new List<string>();
            return VIZCore.Scene.GetNodeAttributeCategories();
        }

        internal List<string> OBJECT3D_UDA_GetNames(string category)
        {
            if (VIZCore == null) return new List<string>();
            return VIZCore.Scene.GetNodeAttributeNames(category);
        }

        internal List<string> OBJECT3D_UDA_GetNames()
        {
            if (VIZCore == null) return new List<string>();
            return VIZCore.Scene.GetNodeAttributeNames();
        }

        /// <summary>
        /// An empty or null name throws NullReferenceException; there is no engine null check in
        /// this overload or the next one.
        /// </summary>
        internal List<string> OBJECT3D_UDA_GetValues(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new NullReferenceException("Name is null.");
            return VIZCore.Scene.GetNodeAttributeValues(name);
        }

        internal List<string> OBJECT3D_UDA_GetValues(string category, string name)
        {
            if (string.IsNullOrEmpty(name)) throw new NullReferenceException("Name is null.");
            return VIZCore.Scene.GetNodeAttributeValues(category, name);
        }
        #endregion

        #region "OBJECT3D TRANSFORM PROPERTIES"
        /// <summary>
        /// Returns the attributes of the first node of the first entity matched by the ID. The
        /// result is keyed by attribute name alone.
        /// </summary>
        internal Dictionary<string, string> OBJECT3D_UDA_GetData(InstanceID id)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (VIZCore == null) return dic;
            Scene scene = VIZCore.Scene;
            List<QueryID> targetNodes = new List<QueryID>() { id.GetQueryID() };
            QueryResult res = scene.Query(targetNodes);
            var attributes = res.Entities[0].Nodes[0].GetAttributes();
            foreach (NodeAttribute attr in attributes)
            {
                // When the same name appears in more than one category, only the first value is
                // kept.
                if (!dic.ContainsKey(attr.Name))
                {
                    dic.Add(attr.Name, attr.Value);
                }
            }
            return dic;
        }

        /// <summary>
        /// Unlike OBJECT3D_UDA_GetData, every attribute is kept, with its category, so repeated
        /// names across categories all appear.
        /// </summary>
        internal ObjectAttributeCollection OBJECT3D_UDA_GetCollection(InstanceID id)
        {
            ObjectAttributeCollection collection = new ObjectAttributeCollection();
            if (VIZCore == null) return collection;
            Scene scene = VIZCore.Scene;
            List<QueryID> targetNodes = new List<QueryID>() { id.GetQueryID() };
            QueryResult res = scene.Query(targetNodes);
            var attributes = res.Entities[0].Nodes[0].GetAttributes();
            foreach (NodeAttribute attr in attributes)
            {
                ObjectAttribute objectAttribute = new ObjectAttribute();
                objectAttribute.ID = id;
                objectAttribute.Category = attr.Category;
                objectAttribute.Key = attr.Name;
                objectAttribute.Val = attr.Value;
                collection.Add(objectAttribute);
            }
            return collection;
        }

        // SPEC(JA): 属性値の出現回数を集計し、上位 N 件へ絞り込んだ分布情報を返す。
        internal AttributeDistribution OBJECT3D_UDA_GetValueDistribution(string category, string name, int topN)
        {
            // 指定属性のユニーク値を取得する。
            List<string> uniqueValues = VIZCore.Scene.GetNodeAttributeValues(category, name);
            // A null value list from the engine is treated as no values, which gives a
            // distribution with zero nodes.
            if (uniqueValues == null)
            {
                uniqueValues = new List<string>();
            }

            // カテゴリ・属性名・値の完全一致クエリを値ごとに実行し、該当ノード数を計測する。
            var valueCounts = new List<AttributeValueCount>(uniqueValues.Count);
            int nodeCount = 0;
            // Distinct guards against repeated entries, so each value is queried and counted once.
            foreach (var value in uniqueValues.Distinct())
            {
                var condition = new QueryCondition();
                condition.NodeAttributeQueryConditionsLogicalOperator = NodeAttributeQueryConditionsLogicalOperator.And;
                // Category and name are matched without regard to case, while the value must match
                // exactly and with case; a null value is queried as the empty string.
                condition.NodeAttributeQueryConditions.Add(new NodeAttributeQueryCondition
                {
                    Category = category,
                    IsCategoryCaseSensitive = false,
                    Name = name,
                    IsNameCaseSensitive = false,
                    Value = value ?? string.Empty,
                    IsValueRegex = false,
                    IsValueCaseSensitive = true,
                    Operator = NodeAttributeQueryConditionOperator.Match
                });

                QueryResult queryResult = VIZCore.Scene.Query(condition);
                int nodes = (queryResult != null) ? (int)queryResult.NodeCount : 0;
                // Values that match no nodes are left out, and they do not count toward the total
                // either.
                if (nodes == 0) continue;

                // The total is the sum of the per-value counts and is used as the denominator for
                // the percentages.
                nodeCount += nodes;
                valueCounts.Add(new AttributeValueCount(value ?? string.Empty, nodes, 0));
            }

            // 集計済み件数を分母にした比率(%)を付与し、降順(同数時は値の昇順)で整列する。
            var sorted = valueCounts
                .Select(x => new AttributeValueCount(x.Value, x.Count, (nodeCount > 0) ? (x.Count * 100.0 / nodeCount) : 0))
                .OrderByDescending(x => x.Count)
                .ThenBy(x => x.Value, StringComparer.Ordinal)
                .ToList();

            // The number of distinct values is captured before truncation, so it still reports
            // every value found.
            int totalUniqueValues = sorted.Count;
            // A negative topN keeps every entry and topN 0 keeps none. For example, topN 2 with 5
            // values keeps the two highest counts while totalUniqueValues stays 5.
            if (topN >= 0 && sorted.Count > topN)
            {
                sorted.RemoveRange(topN, sorted.Count - topN);
            }

            return new AttributeDistribution(category, name, nodeCount, totalUniqueValues, sorted);
        }
        #endregion
        #endregion

        #region "VIEW"
        internal bool VIEW_PerspectiveView
        {
            get
            {
                // Any projection other than Perspective reads as false; the setter writes only
                // Perspective or Orthographic.
                return VIZCore.ViewManager.ActiveView.Camera.ProjectionType == ProjectionType.Perspective;
            }
            set
            {
                VIZCore.ViewManager.ActiveView.Camera.ProjectionType = value ? ProjectionType.Perspective : ProjectionType.Orthographic;
            }
        }

        // SPEC(JA): 視線方向矩形で選択する際に、視線方向に描画される Node のみ選択範囲に含めるかを設定する。
        internal bool VIEW_EnableBoxSelectionFrontObjectOnly
        {
            get
            {
                return VIZCore.SettingsManager.UI.IsBoxSelectionRenderedOnly;
            }
            set
            {
                // SettingsApplyScope.Apply follows the write so that the changed setting takes
                // effect in the engine.
                VIZCore.SettingsManager.UI.IsBoxSelectionRenderedOnly = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        internal void VIEW_ResetView()
        {
            if (VIZCore == null) return;
            VIZCore.ViewManager.ActiveView.Camera.Initialize();
        }

        // SPEC(JA): CameraUpdatedEvent を有効化し、カメラ状態を EventArgs で通知する。
        internal void VIEW_EnableCameraUpdatedEvent(Action<CameraUpdatedEventArgs> handler)
        {
            if (VIZCore == null || handler == null) return;
            VIZCore.ViewManager.ActiveView.EnableCameraUpdatedEvent(handler);
        }

        // SPEC(JA): CameraUpdatedEvent を無効化する。
        internal void VIEW_DisableCameraUpdatedEvent()
        {
            if (VIZCore == null) return;
            VIZCore.ViewManager.ActiveView.DisableCameraUpdatedEvent();
        }

        internal void VIEW_FitToView()
        {
            if (VIZCore == null) return;
            VIZCore.ViewManager.ActiveView.Camera.Fit();
        }

        /// <summary>
        /// The camera is fitted first. The state is then read, only its pivot is replaced, and the
        /// whole state is assigned back to the camera.
        /// </summary>
        internal void VIEW_FitToView(Vertex3D pivot)
        {
            if (VIZCore == null) return;
            VIZCore.ViewManager.ActiveView.Camera.Fit();
            CameraState cs = VIZCore.ViewManager.ActiveView.Camera.State;
            cs.PivotPosition = new Vector3(pivot.X, pivot.Y, pivot.Z);
            VIZCore.ViewManager.ActiveView.Camera.State = cs;
        }

        internal Vertex3D VIEW_GetWorld2Screen(float x, float y, float z)
        {
            return new Vertex3D(VIZCore.ViewManager.ActiveView.Camera.ToScreenPosition(new Vector3(x, y, z)));
        }

        internal void VIEW_SetPivot(float x, float y, float z)
        {
            // The camera state is read, its pivot replaced and the whole state assigned back; the
            // other camera values are kept. There is no engine null check here.
            CameraState cs = VIZCore.ViewManager.ActiveView.Camera.State;
            cs.PivotPosition = new Vector3(x, y, z);
            VIZCore.ViewManager.ActiveView.Camera.State = cs;
        }

        internal void VIEW_EnableEdge(bool enable)
        {
            VIZCore.ViewManager.ActiveView.IsEdgeEnabled = enable;
        }

        internal void VIEW_EdgeRenderingMode(bool enable)
        {
            // true selects the Visible edge mode and false selects Selectable.
            if (enable)
            {
                VIZCore.ViewManager.ActiveView.EdgeRenderingMode = EdgeRenderingMode.Visible;
            }
            else
            {
                VIZCore.ViewManager.ActiveView.EdgeRenderingMode = EdgeRenderingMode.Selectable;
            }
        }

        internal void VIEW_EnableShadow(bool enable)
        {
            VIZCore.ViewManager.ActiveView.IsShadowEnabled = enable;
        }

        internal void VIEW_EnableSsao(bool enable)
        {
            VIZCore.ViewManager.ActiveView.IsSsaoEnabled = enable;
        }

        internal void VIEW_EnableEnvironmentMap(bool enable)
        {
            // The flag is written both to the active view and to the stored view settings, and
            // Apply then pushes the settings.
            VIZCore.ViewManager.ActiveView.IsEnvironmentMapEnabled = enable;
            VIZCore.SettingsManager.View.IsEnvironmentMapEnabled = enable;
            SettingsApplyScope.Apply(VIZCore);
        }

        // SPEC(JA): Set the post-process border blur.
        internal void VIEW_SetBorderBlur(float left, float top, float right, float bottom,
            int blurRadius, float innerIntensity, float outerIntensity)
        {
            VIZCore.ViewManager.ActiveView.SetBorderBlur(left, top, right, bottom,
                blurRadius, innerIntensity, outerIntensity);
        }

        internal void VIEW_ClearBorderBlur()
        {
            VIZCore.ViewManager.ActiveView.ClearBorderBlur();
        }

        // SPEC(JA): Set the post-process border vignette.
        internal void VIEW_SetBorderVignette(float left, float top, float right, float bottom,
            float innerIntensity, float outerIntensity)
        {
            VIZCore.ViewManager.ActiveView.SetBorderVignette(left, top, right, bottom,
                innerIntensity, outerIntensity);
        }

        internal void VIEW_ClearBorderVignette()
        {
            VIZCore.ViewManager.ActiveView.ClearBorderVignette();
        }
        #endregion

        #region "MODELTREE"
        // SPEC(JA): モデルツリーのハイライトパレットを変更する。編集前に値を複製してから
        // SceneTreePalette にコピーするため、呼び出し元が以後パレットを再利用しても、
        // すでに渡した色設定は変更されない。
        internal void MODELTREE_EditPalette(Action<SceneTreePalette> edit)
        {
            // The palette is edited on a copy and assigned back, after which the tree is rendered
            // so the new colors show.
            if (VIZCore == null || edit == null) return;
            SceneTreePalette palette = VIZCore.SceneTree.Palette;
            // When the tree has no palette yet, the callback receives a default-constructed one.
            palette = (palette != null) ? palette.Clone() : new SceneTreePalette();
            edit(palette);
            VIZCore.SceneTree.Palette = palette;
            VIZCore.SceneTree.Render();
        }
        #endregion
    }
}
