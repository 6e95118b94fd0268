using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// The class brings the Transform functionality from GalviTec.
    /// </summary>
    public class TransformManager : ManagerBase
    {
        #region Fields
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// The manipulator of the running GetHandle call. Whoever clears this field first is
        /// responsible for disposing it. GetHandleLoop never stores its manipulators here.
        /// </summary>
        private TransformManipulator _currentTransformManipulator;
        #endregion
        #region Events
        /// <summary>
        /// The event to be triggered when the handle drag finished.
        /// </summary>
        public event EventManager.HandleDragFinishedEventHandler OnHandleDragFinishedEvent;

        /// <summary>
        /// The event to be triggered when the handle finished.
        /// </summary>
        public event EventManager.HandleFinishedEventHandler OnHandleFinishedEvent;

        internal void FireHandleDragFinished(Vector3D startPosition, Vector3D endPosition, Vector3D rotateDegree)
        {
            // With no subscribers the event is not raised and no event args are built.
            if (OnHandleDragFinishedEvent == null) return;
            OnHandleDragFinishedEvent(this, new EventManager.ObjectEventArgs(startPosition, endPosition, rotateDegree));
        }

        internal void FireHandleFinished()
        {
            if (OnHandleFinishedEvent == null) return;
            OnHandleFinishedEvent(this, EventArgs.Empty);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Passed to MoveObjectDialog as its interval and set to 100 in the constructor.
        /// </summary>
        internal int TranslationInterval { get; set; }

        /// <summary>
        /// Passed to RotateObjectDialog and set to 90 in the constructor.
        /// </summary>
        internal int TransformAngle { get; set; }
        #endregion
        #region Constructors
        internal TransformManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;

            TranslationInterval = 100;
            TransformAngle = 90;
        }
        #endregion
        #region Methods
        internal void IClear()
        {
        }

        internal void CompleteActiveHandle()
        {
            if (VIZCore == null) return;

            // The field is cleared before Complete. The finally block of GetHandle then sees a
            // different value and does not dispose this manipulator a second time.
            var transformManipulator = _currentTransformManipulator;
            _currentTransformManipulator = null;
            if (transformManipulator == null) return;

            // Failures are swallowed separately, so Dispose still runs when Complete throws.
            try
            {
                transformManipulator.Complete();
            }
            catch (Exception) { }

            try
            {
                transformManipulator.Dispose();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Move the handle to the selected object and operate in interactive mode.
        /// </summary>
        public async Task GetHandle()
        {
            if (!VIZCore.IsFileOpened) return;

            // Only directly selected nodes are handled. With none, the method returns without
            // raising any event.
            var queryResult = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (queryResult.Entities.Count == 0) return;

            var transformManipulator = queryResult.TransformNodesInteractively();
            if (transformManipulator == null) return;

            // Stored before the await so CompleteActiveHandle can end this drag from elsewhere.
            _currentTransformManipulator = transformManipulator;
            OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(transformManipulator);

            try
            {
                // The start matrix and position are read before awaiting Completion, while they
                // still hold the pre-drag state.
                var initMatrix = new Matrix3D(transformManipulator.TransformMatrix);
                var startPosition = new Vector3D(
                    transformManipulator.Position.X,
                    transformManipulator.Position.Y,
                    transformManipulator.Position.Z);

                // The handler captures this local manipulator, so the context menu always gets the
                // manipulator of this call.
                transformManipulator.ContextMenuOpened += (s, e) =>
                {
                    VIZCtrl.SetContextMenuTransformManipulator(transformManipulator);
                };
                var dragStopTask = transformManipulator.Completion;

                // Success raises HandleDragFinished with start, end and relative rotation. Any
                // other result raises HandleFinished without data.
                if (await dragStopTask == GalviTec.OperationResult.Completed)
                {
                    var endPosition = new Vector3D(
                        transformManipulator.Position.X,
                        transformManipulator.Position.Y,
                        transformManipulator.Position.Z);

                    var matrix = new Matrix3D(transformManipulator.TransformMatrix);
                    // The rotation between the pre-drag and post-drag matrices, sent as
                    // rotateDegree.
                    var vRotateDegree = matrix.GetRelativeRotation(initMatrix, matrix);

                    VIZCtrl.SHInvoke(() =>
                    {
                        FireHandleDragFinished(startPosition, endPosition, vRotateDegree);
                    });
                }
                else
                {
                    FireHandleFinished();
                }
            }
            finally
            {
                // Disposed only while this call still owns it. If CompleteActiveHandle took it,
                // that method has already disposed it.
                if (_currentTransformManipulator == transformManipulator)
                {
                    _currentTransformManipulator = null;
                    transformManipulator.Dispose();
                }
            }
        }

        /// <summary>
        /// Move the handle to the specified node and operate in interactive mode.
        /// </summary>
        /// <param name="node">Node to transform.</param>
        public async Task GetHandle(Node node)
        {
            if (!VIZCore.IsFileOpened) return;

            var queryResult = OBJECT3D_Query(node);
            if (queryResult.NodeCount == 0) return;

            // Only the first node of the first entity is handled, even if the query matched more.
            var nItem = queryResult.Entities[0].Nodes[0];
            var transformManipulator = nItem.TransformInteractively();
            if (transformManipulator == null) return;

            _currentTransformManipulator = transformManipulator;
            OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(transformManipulator);

            try
            {
                var initMatrix = new Matrix3D(transformManipulator.TransformMatrix);
                var startPosition = new Vector3D(
                    transformManipulator.Position.X,
                    transformManipulator.Position.Y,
                    transformManipulator.Position.Z);

                transformManipulator.ContextMenuOpened += (s, e) =>
                {
                    VIZCtrl.SetContextMenuTransformManipulator(transformManipulator);
                };
                var dragStopTask = transformManipulator.Completion;

                if (await dragStopTask == GalviTec.OperationResult.Completed)
                {
                    var endPosition = new Vector3D(
                        transformManipulator.Position.X,
                        transformManipulator.Position.Y,
                        transformManipulator.Position.Z);

                    var matrix = new Matrix3D(transformManipulator.TransformMatrix);
                    var vRotateDegree = matrix.GetRelativeRotation(initMatrix, matrix);

                    VIZCtrl.SHInvoke(() =>
                    {
                        FireHandleDragFinished(startPosition, endPosition, vRotateDegree);
                    });
                }
                else
                {
                    FireHandleFinished();
                }
            }
            finally
            {
                if (_currentTransformManipulator == transformManipulator)
                {
                    _currentTransformManipulator = null;
                    transformManipulator.Dispose();
                }
            }
        }

        /// <summary>
        /// Shared by every GetHandleLoop call. Each pass that creates a manipulator overwrites it,
        /// so a value left from an earlier call cannot end a new loop early.
        /// </summary>
        private bool isCancelled = false;

        /// <summary>
        /// Move the handle to the selected object and operate in interactive mode with loop.
        /// </summary>
        public async Task GetHandleLoop(Node node)
        {
            if (!VIZCore.IsFileOpened) return;

            var queryResult = OBJECT3D_Query(node);
            if (queryResult.NodeCount == 0) return;

            var nItem = queryResult.Entities[0].Nodes[0];
            // Each pass creates a new manipulator for the same node. The using block disposes it
            // before the next pass. The loop ends on the first non-Success completion.
            do
            {
                using (TransformManipulator transformManipulator = nItem.TransformInteractively())
                {
                    // When no manipulator can be created, the loop ends without raising either
                    // event.
                    if (transformManipulator == null) break;

                    OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(transformManipulator);

                    var initMatrix = new Matrix3D(transformManipulator.TransformMatrix);
                    var startPosition = new Vector3D(
                        transformManipulator.Position.X,
                        transformManipulator.Position.Y,
                        transformManipulator.Position.Z);

                    transformManipulator.ContextMenuOpened += (s, e) =>
                    {
                        VIZCtrl.SetContextMenuTransformManipulator(transformManipulator);
                    };
                    var dragStopTask = transformManipulator.Completion;

                    if (await dragStopTask == GalviTec.OperationResult.Completed)
                    {
                        var endPosition = new Vector3D(
                            transformManipulator.Position.X,
                            transformManipulator.Position.Y,
                            transformManipulator.Position.Z);

                        var matrix = new Matrix3D(transformManipulator.TransformMatrix);
                        var vRotateDegree = matrix.GetRelativeRotation(initMatrix, matrix);

                        VIZCtrl.SHInvoke(() =>
                        {
                            FireHandleDragFinished(startPosition, endPosition, vRotateDegree);
                        });
                        isCancelled = false;
                    }
                    else
                    {
                        FireHandleFinished();
                        isCancelled = true;
                    }
                }
                // Yields before the next manipulator is created, so the next pass does not run
                // inline with the previous completion.
                await Task.Yield();

            } while (!isCancelled);
        }

        /// <summary>
        /// Restores the specified nodes to an identity (I) matrix transform.
        /// </summary>
        /// <param name="nodes">Node instances to change.</param>
        public void RestoreTransform(List<Node> nodes)
        {
            if (VIZCore == null) return;

            var queryIDList = new List<QueryID>();
            foreach (var node in nodes)
            {
                // Both values are cast to uint, so negative EntityID or Index values wrap to large
                // unsigned numbers.
                queryIDList.Add(new QueryID((uint)node.EntityID, (uint)node.Index));
            }

            VIZCore.Scene.Query(queryIDList).ResetNodesTransformMatrix();
        }

        /// <summary>
        /// Restores all nodes in the scene to an identity (I) matrix transform.
        /// </summary>
        public void RestoreTransformAll()
        {
            if (!VIZCore.IsFileOpened) return;
            VIZCore.Scene.Query(NodeFilter.Root).ResetNodesTransformMatrix();
        }

        /// <summary>
        /// Restores the selected nodes to an identity (I) matrix transform.
        /// </summary>
        public void RestoreTransform()
        {
            if (!VIZCore.IsFileOpened) return;
            VIZCore.Scene.Query(NodeFilter.DirectSelected).ResetNodesTransformMatrix();
        }

        /// <summary>
        /// Gives an object a relative move.
        /// </summary>
        /// <param name="nodes">Node instances to apply translation.</param>
        /// <param name="x">X translation for move, in unit.</param>
        /// <param name="y">Y translation for move, in unit.</param>
        /// <param name="z">Z translation for move, in unit.</param>
        /// <param name="zeroBase">True for move to the bottom center of the selected object. Skipped if use the Handle Translation</param>
        public void Move(List<Node> nodes, float x, float y, float z, bool zeroBase = true)
        {
            OBJECT3D_TRANSFORM_Move(nodes, x, y, z, zeroBase);
        }

        /// <summary>
        /// Gives an object a relative move.
        /// </summary>
        /// <param name="vertex">The X, Y, Z components for relative movement.</param>
        /// <param name="zeroBase">True for move to the bottom center of the selected object. Skipped if use the Handle Translation</param>
        public void Move(Vertex3D vertex, bool zeroBase = true)
        {
            // Uses NodeFilter.Selected, whereas Rotate(float, float, float) and the dialogs use
            // DirectSelected.
            var queryResult = VIZCtrl.Object3D.OBJECT3D_GetObjectByFilter(NodeFilter.Selected);
            OBJECT3D_TRANSFORM_Move(queryResult, vertex.X, vertex.Y, vertex.Z, zeroBase);
        }

        /// <summary>
        /// Shows a move object dialog.
        /// </summary>
        /// <seealso cref="MoveObjectDialog"/>
        public void MoveDialog()
        {
            if (!VIZCore.IsFileOpened) return;

            var queryResult = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (queryResult.Entities.Count == 0) return;

            // The dialog reports a total offset since it opened. Only the change since the last
            // applied value is translated. For example, 10 then 25 on X moves by 10 and then by
            // 15.
            Vector3 totalTranslation = Vector3.Zero;
            // The dialog gets the bounding box of the whole scene, not just of the selected nodes.
            var dlg = new MoveObjectDialog(TranslationInterval, Vector3.Zero, VIZCore.Scene.GetBoundingBox());
            dlg.OnMoveObjectEvent += (dlgSender) =>
            {
                if (totalTranslation != dlg.Translation)
                {
                    Vector3 delta = dlg.Translation - totalTranslation;
                    totalTranslation = dlg.Translation;
                    queryResult.TranslateNodes(delta);
                }
            };
            dlg.ShowDialog();
        }

        /// <summary>
        /// Shows a rotate object dialog.
        /// </summary>
        /// <seealso cref="RotateObjectDialog"/>
        public void RotateDialog()
        {
            if (!VIZCore.IsFileOpened) return;

            var queryResult = VIZCore.Scene.Query(NodeFilter.DirectSelected);
            if (queryResult.Entities.Count == 0) return;

            // Accumulates like the move dialog. For example, 90 then 135 degrees on one axis
            // rotates by 90 and then by 45.
            Vector3 totalRotation = Vector3.Zero;
            var dlg = new RotateObjectDialog(Vector3.Zero, TransformAngle);
            dlg.OnRotateObjectEvent += (dlgSender) =>
            {
                if (totalRotation != dlg.Rotation)
                {
                    Vector3 delta = dlg.Rotation - totalRotation;
                    totalRotation = dlg.Rotation;
                    // The pivot is the center of the nodes' bounding box recomputed on every
                    // change, not fixed when the dialog opens. The degree delta is converted with
                    // Converter.ToRadians.
                    queryResult.RotateNodes(queryResult.GetNodesBoundingBox().Center, Converter.ToRadians(delta));
                }
            };
            dlg.ShowDialog();
        }

        /// <summary>
        /// Gives an object a relative rotation around the X, Y, Z axis.
        /// </summary>
        /// <param name="x">Rotate angle around x axis, in degrees.</param>
        /// <param name="y">Rotate angle around y axis, in degrees.</param>
        /// <param name="z">Rotate angle around z axis, in degrees.</param>
        /// <param name="zeroBase">True for rotating the object around its center. Skipped if use the Handle Rotation.</param>
        public void Rotate(float x, float y, float z, bool zeroBase = true)
        {
            var queryResult = VIZCtrl.Object3D.OBJECT3D_GetObjectByFilter(NodeFilter.DirectSelected);
            Rotate(queryResult, x, y, z, zeroBase);
        }

        internal void Rotate(List<Node> nodes, float x, float y, float z, bool zeroBase = true)
        {
            OBJECT3D_TRANSFORM_Rotate(nodes, x, y, z, zeroBase);
        }

        /// <summary>
        /// Rotates the specified nodes 'X' degrees around the axis.
        /// </summary>
        /// <param name="node">Node list</param>
        /// <param name="v1">Specify the starting point of the axis in modeling coordinates.</param>
        /// <param name="v2">Specify the ending point of the axis in modeling coordinates.</param>
        /// <param name="angle">Specify the rotation angle in degrees.</param>
        /// <param name="zeroBase">True for rotating the object around its center. Skipped if use the Handle Rotation.</param>
        public void Rotate(List<Node> node, Vertex3D v1, Vertex3D v2, float angle, bool zeroBase)
        {
            OBJECT3D_TRANSFORM_Rotate(node, v1, v2, angle, zeroBase);
        }

        /// <summary>
        /// Moves the origin of the nodes to the specified coordinates.
        /// </summary>
        /// <param name="nodes">Node list</param>
        /// <param name="x">Coordinates to move, in unit.</param>
        /// <param name="y">Coordinates to move, in unit.</param>
        /// <param name="z">Coordinates to move, in unit.</param>
        /// <param name="zeroBase">True for move to the bottom center of the selected object. Skipped if use the Handle Translation</param>
        public void MoveTo(List<Node> nodes, float x, float y, float z, bool zeroBase = true)
        {
            // A null or empty list returns without moving anything.
            if (nodes == null || nodes.Count == 0) return;

            // The nodes move together by the distance from the first node's origin, read after the
            // reset when zeroBase is set, to (x, y, z).
            if (zeroBase) RestoreTransform(nodes);
            float[] origin = nodes[0].Matrix.Matrix;
            Move(nodes, x - origin[12], y - origin[13], z - origin[14], false);
        }

        /// <summary>
        /// Moves the position of the nodes to the specified coordinates.
        /// </summary>
        /// <param name="nodes">Node list</param>
        /// <param name="position">Coordinates to move, in unit.</param>
        public void MoveTo(List<Node> nodes, Vertex3D position)
        {
            // A null position returns early. zeroBase falls back to its default of true.
            if (position == null) return;

            MoveTo(nodes, position.X, position.Y, position.Z);
        }

        /// <summary>
        /// Sets the transformation matrix of the nodes.
        /// </summary>
        /// <param name="nodes">The node list</param>
        /// <param name="matrix">The transformation matrix.</param>
        /// <param name="zeroBase">True for move to the bottom center of the selected object. Skipped if use the Handle Translation</param>
        public void Transform(List<Node> nodes, Matrix3D matrix, bool zeroBase = true)
        {
            // A null matrix returns without changing any node.
            if (matrix == null) return;

            OBJECT3D_TRANSFORM_Matrix(nodes, matrix.Matrix, zeroBase);
        }
        #endregion
    }
}
