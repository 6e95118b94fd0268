// Stand-in for the native 3D engine: the explode manager. It keeps the explode settings and state,
// raises the manager's events and moves the nodes: siblings move apart from the common centre of their
// bounds, level by level, and Restore puts back the transforms they had before.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum ExplodeMode : int { Radial, Directional }

    public enum ExplodeEventType : int { Activated, Deactivated, Updated, Restored }

    public unsafe partial struct ExplodeEventArgs
    {
        public ExplodeEventType Type;
    }

    public unsafe partial struct ExplodeManager
    {
        public Core* m_core;
        public float ExplodeRatio;
        public ExplodeMode Mode;
        public Vector3 Direction;
        public float DistanceRatio;
        public float LevelDistanceDecay;
        public byte m_isActive;
        public byte m_isExploded;

        private ExplodeManager* Self { get { fixed (ExplodeManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnExplodeEventCallback(GalviTec.ExplodeEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Local transforms the nodes had before the explode moved them, by node address.</summary>
        internal Dictionary<IntPtr, Matrix4> Originals => EngineState<ExplodeData>.Of(Self).Originals;

        public void Raise(ExplodeEventType type)
        {
            var callback = Data.EventCallback as GalviTec.ExplodeEventDelegate;
            if (callback == null) return;
            ExplodeEventArgs args;
            args.Type = type;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, ExplodeManager* manager)
        {
            manager->m_core = core;
            manager->ExplodeRatio = 0.0f;
            manager->Mode = ExplodeMode.Radial;
            manager->Direction = new Vector3 { Z = 1f };
            manager->DistanceRatio = 1.0f;
            manager->LevelDistanceDecay = 1.0f;
            // Closing the document frees its nodes: the held transforms go with them.
            MarkupLifetime.OnDocumentClosed(core, () => { manager->Originals.Clear(); manager->m_isExploded = 0; });
        }
    }

    internal sealed class ExplodeData
    {
        public readonly Dictionary<IntPtr, Matrix4> Originals = new Dictionary<IntPtr, Matrix4>();
    }

    /// <summary>How the explode moves the nodes.</summary>
    internal static unsafe class ExplodeLayout
    {
        /// <summary>
        /// Puts every live node back to its original transform, then, when the ratio is above 0, moves each
        /// group of two or more siblings (the entities' roots are the first group) apart: a node moves by
        /// (centre of its bounds - centre of the group's bounds) * ExplodeRatio * DistanceRatio, times
        /// LevelDistanceDecay for each such group above it; in Directional mode only the part along Direction.
        /// Nodes whose transform changed are reported.
        /// </summary>
        internal static void Apply(ExplodeManager* manager, bool explode)
        {
            var scene = manager->m_core->m_scene;
            var originals = manager->Originals;
            var before = new Dictionary<IntPtr, Matrix4>();
            scene->ForEachNode(p =>
            {
                var n = (Node*)p;
                before[p] = n->m_localMatrix;
                if (originals.TryGetValue(p, out var m)) n->m_localMatrix = m; else originals[p] = n->m_localMatrix;
            });
            float k = explode ? manager->ExplodeRatio * manager->DistanceRatio : 0f;
            if (k != 0f)
            {
                var roots = new List<IntPtr>();
                for (int i = 0; i < (int)scene->GetNumEntities(); i++)
                {
                    var e = scene->GetEntityAt(i);
                    var root = e->isDeleted ? null : e->GetRootNode();
                    if (root != null && !root->IsObsolete()) roots.Add((IntPtr)root);
                }
                Spread(manager, roots, k);
            }
            foreach (var pair in before)
            {
                var n = (Node*)pair.Key;
                var old = pair.Value;
                for (int i = 0; i < 16; i++)
                    if (old.m[i] != n->m_localMatrix.m[i]) { scene->MarkChanged(NodeEventType.TransformChanged, n); break; }
            }
            manager->m_core->m_RTreeManager->MarkAsDirty();
            scene->FlushNodeEvents();
        }

        private static void Spread(ExplodeManager* manager, List<IntPtr> group, float factor)
        {
            if (group.Count > 1)
            {
                var all = Bounds3.Empty;
                var bounds = new Bounds3[group.Count];
                for (int i = 0; i < group.Count; i++) all.Add(bounds[i] = ((Node*)group[i])->GetWorldBoundingBox());
                var dir = manager->Direction;
                for (int i = 0; i < group.Count && !all.IsEmpty; i++)
                {
                    var b = bounds[i];
                    if (b.IsEmpty) continue;
                    double dx = (b.minX + (double)b.maxX - all.minX - all.maxX) / 2;
                    double dy = (b.minY + (double)b.maxY - all.minY - all.maxY) / 2;
                    double dz = (b.minZ + (double)b.maxZ - all.minZ - all.maxZ) / 2;
                    if (manager->Mode == ExplodeMode.Directional)
                    {
                        double along = dx * dir.X + dy * dir.Y + dz * dir.Z;
                        dx = along * dir.X; dy = along * dir.Y; dz = along * dir.Z;
                    }
                    TranslateWorld((Node*)group[i], dx * factor, dy * factor, dz * factor);
                }
                factor *= manager->LevelDistanceDecay;
            }
            foreach (var p in group)
            {
                var children = new List<IntPtr>();
                for (var c = ((Node*)p)->GetFirstChild(); c != null; c = c->GetNext())
                    if (!c->IsObsolete()) children.Add((IntPtr)c);
                Spread(manager, children, factor);
            }
        }

        /// <summary>Moves the node (and so its subtree) by d in world coordinates: its own translation gains d * L^-1, L the linear part of its parent's world transform.</summary>
        private static void TranslateWorld(Node* n, double dx, double dy, double dz)
        {
            var parent = Matrix4.Identity;
            if (n->m_parent != null) parent = *n->m_parent->GetTransformMatrix();
            else if (n->m_entity != null && n->m_entity->transformNode.m_nodeProperty.m_matrix != null) parent = *n->m_entity->transformNode.m_nodeProperty.m_matrix;
            float* a = parent.m;
            // Solve v * L = d (row vector) by Cramer's rule on the transposed system.
            double det = a[0] * ((double)a[5] * a[10] - (double)a[6] * a[9]) - a[1] * ((double)a[4] * a[10] - (double)a[6] * a[8]) + a[2] * ((double)a[4] * a[9] - (double)a[5] * a[8]);
            if (Math.Abs(det) < 1e-12) return;
            double vx = (dx * ((double)a[5] * a[10] - (double)a[6] * a[9]) - dy * ((double)a[4] * a[10] - (double)a[6] * a[8]) + dz * ((double)a[4] * a[9] - (double)a[5] * a[8])) / det;
            double vy = (a[0] * (dy * a[10] - dz * a[9]) - a[1] * (dx * a[10] - dz * a[8]) + a[2] * (dx * a[9] - dy * a[8])) / det;
            double vz = (a[0] * (a[5] * dz - a[6] * dy) - a[1] * (a[4] * dz - a[6] * dx) + a[2] * (a[4] * dy - a[5] * dx)) / det;
            n->m_localMatrix.m[12] += (float)vx;
            n->m_localMatrix.m[13] += (float)vy;
            n->m_localMatrix.m[14] += (float)vz;
        }
    }
}

namespace GalviTec
{
    /// <summary>Stand-in for the engine's explode functions.</summary>
    public static unsafe partial class NativeMethods
    {
        internal static void VIZ_vis_ExplodeManager_ExplodeRatio_set(viz.ExplodeManager* manager, float value)
        {
            manager->ExplodeRatio = Math.Max(0.0f, value);
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_Mode_set(viz.ExplodeManager* manager, viz.ExplodeMode value)
        {
            manager->Mode = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_DistanceRatio_set(viz.ExplodeManager* manager, float value)
        {
            manager->DistanceRatio = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        internal static void VIZ_vis_ExplodeManager_LevelDistanceDecay_set(viz.ExplodeManager* manager, float value)
        {
            manager->LevelDistanceDecay = value;
            if (manager->m_isActive != 0) VIZ_vis_ExplodeManager_Update(manager);
        }

        /// <summary>False when explode is already active.</summary>
        internal static bool VIZ_vis_ExplodeManager_Activate(viz.ExplodeManager* manager)
        {
            if (manager->m_isActive != 0) return false;
            // Parts left exploded by Deactivate(false) keep their original transforms for the next explode.
            if (manager->m_isExploded == 0) manager->Originals.Clear();
            manager->m_isActive = 1;
            manager->Raise(viz.ExplodeEventType.Activated);
            return true;
        }

        internal static void VIZ_vis_ExplodeManager_Deactivate(viz.ExplodeManager* manager, bool shouldRestore)
        {
            if (manager->m_isActive == 0) return;
            if (shouldRestore) VIZ_vis_ExplodeManager_Restore(manager);
            manager->m_isActive = 0;
            manager->Raise(viz.ExplodeEventType.Deactivated);
        }

        /// <summary>Applies the current settings; false when explode is not active.</summary>
        internal static bool VIZ_vis_ExplodeManager_Update(viz.ExplodeManager* manager)
        {
            if (manager->m_isActive == 0) return false;
            manager->m_isExploded = (byte)(manager->ExplodeRatio > 0.0f ? 1 : 0);
            viz.ExplodeLayout.Apply(manager, true);
            manager->Raise(viz.ExplodeEventType.Updated);
            return true;
        }

        internal static void VIZ_vis_ExplodeManager_Restore(viz.ExplodeManager* manager)
        {
            viz.ExplodeLayout.Apply(manager, false);
            manager->Originals.Clear();
            manager->m_isExploded = 0;
            manager->Raise(viz.ExplodeEventType.Restored);
        }
    }
}
