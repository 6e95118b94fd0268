// Stand-in for the native 3D engine: moving one face of a section plane or box.
namespace viz
{
    public unsafe partial struct SectionFace
    {
        /// <summary>Places the face's centre at a new point; its normal stays as it is.</summary>
        public void MoveTo(Vector3 origin)
        {
            m_origin = origin;
        }
    }
}
