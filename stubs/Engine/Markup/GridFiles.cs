// Stand-in for the native 3D engine: the engine's readers of shipbuilding grid files (AVEVA Marine, Tribon .dmp).
// Nothing in the tree describes these formats, so the stand-in has no reader for them: it creates no grid and
// answers false, as the engine does for a file it cannot read.
namespace viz
{
    public enum GridFileFormat { AvevaMarine, Tribon }

    public unsafe partial struct GridManager
    {
        /// <summary>No reader: no grid is created from any file.</summary>
        public static bool create_grids_from_file(GridManager* manager, string path, GridFileFormat format) => false;
    }
}
