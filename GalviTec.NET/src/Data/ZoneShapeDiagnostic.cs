/*
 * Holds a read-only snapshot of one zone's shape state, filled through internal setters: entry
 * visibility, whether a mesh exists, three shape counts and a mismatch flag. ToString prints the
 * counts as visible/alive/total.
 */
namespace GalviTec.NET.Data
{
    public class ZoneShapeDiagnostic
    {
        public int ID { get; internal set; }
        public bool EntryVisible { get; internal set; }
        public bool HasMesh { get; internal set; }
        public int ShapeCount { get; internal set; }
        public int AliveShapeCount { get; internal set; }
        public int VisibleShapeCount { get; internal set; }
        public bool IsMismatched { get; internal set; }

        internal ZoneShapeDiagnostic() { }

        public override string ToString()
        {
            return $"#{ID} Visible={EntryVisible}, Mesh={HasMesh}, Shape={VisibleShapeCount}/{AliveShapeCount}/{ShapeCount}, Mismatched={IsMismatched}";
        }
    }
}
