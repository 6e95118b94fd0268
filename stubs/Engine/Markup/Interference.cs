// Stand-in for the native 3D engine: interference (clash) detection between two nodes. The stand-in
// measures the distance between the nodes' world bounding boxes: a negative distance is the
// smallest penetration depth of overlapping boxes.
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct InterferenceDetectionOptions
    {
        public byte isClearanceCheckEnabled;
        public float clearanceDistance;
        public byte isProximityCheckEnabled;
        public float proximityDistance;
        /// <summary>Negative: a penetration at least this deep is a clash.</summary>
        public float clashDistance;
    }

    public unsafe partial struct InterferenceItem
    {
        /// <summary>GalviTec.InterferenceStatus value.</summary>
        public byte status;
        public Vector3 position1;
        public Vector3 position2;
        public Vector3 direction;
        public float distance;
    }

    public unsafe partial struct InterferenceManager
    {
        public Core* m_core;
        public byte m_areItemsEnabled;
        public uint m_shownItemCount;
        public byte m_isSymbolShown;
        public byte m_isInfoShown;
        public Vector3 m_lastPosition1;
        public Vector3 m_lastPosition2;

        /// <summary>Shows (true) or hides (false) all interference items.</summary>
        public void InterfereCheckAllEnableDisableCommand(bool isEnabled) { m_areItemsEnabled = (byte)(isEnabled ? 1 : 0); }

        /// <summary>
        /// Fills the item and returns true when the pair interferes under the options: clash,
        /// contact (or identity for equal boxes), proximity or clearance, in that order.
        /// </summary>
        public bool CheckPair(Node* node1, Node* node2, InterferenceDetectionOptions* options, InterferenceItem* item)
        {
            var a = node1->GetWorldBoundingBox();
            var b = node2->GetWorldBoundingBox();
            *item = default;
            if (a.IsEmpty || b.IsEmpty) return false;

            float gx = Math.Max(a.minX - b.maxX, b.minX - a.maxX);
            float gy = Math.Max(a.minY - b.maxY, b.minY - a.maxY);
            float gz = Math.Max(a.minZ - b.maxZ, b.minZ - a.maxZ);
            float distance;
            if (gx <= 0 && gy <= 0 && gz <= 0)
                distance = Math.Max(gx, Math.Max(gy, gz));
            else
                distance = (float)Math.Sqrt(Sq(Math.Max(gx, 0)) + Sq(Math.Max(gy, 0)) + Sq(Math.Max(gz, 0)));

            byte status;
            if (distance <= options->clashDistance) status = 4;
            else if (distance <= 0)
                status = (a.minX == b.minX && a.minY == b.minY && a.minZ == b.minZ && a.maxX == b.maxX && a.maxY == b.maxY && a.maxZ == b.maxZ) ? (byte)5 : (byte)3;
            else if (options->isProximityCheckEnabled != 0 && distance <= options->proximityDistance) status = 2;
            else if (options->isClearanceCheckEnabled != 0 && distance <= options->clearanceDistance) status = 1;
            else return false;

            // Closest points: the point of box 1 nearest the centre of box 2, and the point of
            // box 2 nearest that point.
            var p1 = new Vector3
            {
                X = Clamp((b.minX + b.maxX) / 2, a.minX, a.maxX),
                Y = Clamp((b.minY + b.maxY) / 2, a.minY, a.maxY),
                Z = Clamp((b.minZ + b.maxZ) / 2, a.minZ, a.maxZ),
            };
            var p2 = new Vector3 { X = Clamp(p1.X, b.minX, b.maxX), Y = Clamp(p1.Y, b.minY, b.maxY), Z = Clamp(p1.Z, b.minZ, b.maxZ) };
            var d = new Vector3 { X = p2.X - p1.X, Y = p2.Y - p1.Y, Z = p2.Z - p1.Z };
            float len = (float)Math.Sqrt(d.X * d.X + d.Y * d.Y + d.Z * d.Z);
            if (len > 0) { d.X /= len; d.Y /= len; d.Z /= len; }

            item->status = status;
            item->position1 = p1;
            item->position2 = p2;
            item->direction = d;
            item->distance = distance;
            return true;
        }

        /// <summary>
        /// Shows an item: colours the two nodes when colours are given (null keeps their own
        /// colours) and records the symbol and information flags. Drawing does nothing.
        /// </summary>
        public void ShowItem(Node* node1, Node* node2, Vector3* position1, Vector3* position2, rc* color1, rc* color2, bool shouldDrawSymbol, bool shouldDrawInfo)
        {
            m_areItemsEnabled = 1;
            if (color1 != null) SetNodeColor(node1, color1);
            if (color2 != null) SetNodeColor(node2, color2);
            m_shownItemCount++;
            m_isSymbolShown = (byte)(shouldDrawSymbol ? 1 : 0);
            m_isInfoShown = (byte)(shouldDrawInfo ? 1 : 0);
            m_lastPosition1 = *position1;
            m_lastPosition2 = *position2;
        }

        private static void SetNodeColor(Node* node, rc* color)
        {
            node->m_customColor.R = color->R;
            node->m_customColor.G = color->G;
            node->m_customColor.B = color->B;
            node->m_hasCustomColor = 1;
            node->m_customAlpha = color->A;
        }

        private static float Sq(float v) => v * v;

        private static float Clamp(float v, float min, float max) => v < min ? min : (v > max ? max : v);
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, InterferenceManager* manager) { manager->m_core = core; manager->m_areItemsEnabled = 1; }
    }
}
