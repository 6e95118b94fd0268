// Stand-in for the native 3D engine: the name of an animation group.
namespace viz
{
    public unsafe partial struct AnimationGroup
    {
        public string GetName() => Data.Name;
        public void SetName(string name) { Data.Name = name ?? string.Empty; }
    }
}
