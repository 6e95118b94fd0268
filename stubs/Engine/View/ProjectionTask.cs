// Stand-in for the native 3D engine: stopping a running projection task (src/viz/VIZController.Runtime.cs).
namespace viz
{
    public unsafe partial struct ProjectionTask
    {
        /// <summary>Sets the stop request that the task polls (the first byte of its state block).</summary>
        public void RequestStop()
        {
            *state = 1;
        }
    }
}
