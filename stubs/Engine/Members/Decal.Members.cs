// Stand-in for the native 3D engine: showing and hiding decals.
namespace viz
{
    public unsafe partial struct DecalManager
    {
        /// <summary>Shows or hides a decal and raises Show or Hide when the flag changes.</summary>
        public void SetDecalVisible(Decal* d, bool isVisible)
        {
            byte value = (byte)(isVisible ? 1 : 0);
            if (d->m_isVisible == value) return;
            d->m_isVisible = value;
            Raise(isVisible ? DecalEventType.Show : DecalEventType.Hide, d);
            Decal.NotifyModified(d->GetOwner()->m_id);
        }
    }
}
