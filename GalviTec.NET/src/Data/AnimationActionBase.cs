namespace GalviTec.NET.Data
{
    /// <summary>
    /// Base of the action wrappers of an animation group. It keeps the core action it was built
    /// from.
    /// </summary>
    public class AnimationActionBase
    {
        internal GalviTec.AnimationActionBase AnimationActionBaseInCore { get; }

        internal AnimationActionBase(GalviTec.AnimationActionBase animationActionBaseInCore)
        {
            this.AnimationActionBaseInCore = animationActionBaseInCore;
        }
    }
}
