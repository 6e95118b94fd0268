namespace GalviTec.NET.Data
{
    /// <summary>
    /// A group of an <see cref="Animation"/> as the control library hands it to hosts. It wraps
    /// the core's <see cref="GalviTec.AnimationGroup"/>; the owning animation keeps one wrapper per
    /// core group (see <see cref="Animation.GetGroupByInCore"/>).
    /// </summary>
    public class AnimationGroup
    {
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// The animation that owns this group.
        /// </summary>
        internal Animation Animation { get; }

        /// <summary>
        /// The core group the wrapper forwards to.
        /// </summary>
        internal GalviTec.AnimationGroup AnimationGroupInCore { get; }

        /// <summary>
        /// The parent group wrapper; null for a top-level group.
        /// </summary>
        public AnimationGroup Parent { get; }

        /// <summary>
        /// False once the core group has been deleted.
        /// </summary>
        public bool IsValid
        {
            get { return this.AnimationGroupInCore != null && this.AnimationGroupInCore.IsValid; }
        }

        /// <summary>
        /// Whether the group is selected in the core.
        /// </summary>
        public bool IsSelected
        {
            get { return this.AnimationGroupInCore != null && this.AnimationGroupInCore.IsSelected; }
        }

        internal AnimationGroup(GalviTecControl ctrl, Animation animation, GalviTec.AnimationGroup animationGroupInCore, AnimationGroup parent)
        {
            this.VIZCtrl = ctrl;
            this.Animation = animation;
            this.AnimationGroupInCore = animationGroupInCore;
            this.Parent = parent;
        }
    }
}
