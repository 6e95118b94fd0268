/*
 * Wraps animations, animation groups and nodes as rows for the timeline view. Most properties read
 * through to the wrapped object, so the displayed values follow its current state.
 */
using System.Drawing;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    internal class AnimationItem
    {
        public string Name => Animation.Name;

        public bool IsActive => Animation.IsActive;

        /// <summary>
        /// The hh specifier shows only the hours within one day, so 10 s gives "00:00:10.00" and
        /// 86400 s gives "00:00:00.00".
        /// </summary>
        public string Duration => Animation.Duration.ToString(@"hh\:mm\:ss\.ff");

        /// <summary>
        /// A 20 ms interval shows as "20ms"; the number is formatted with the current culture.
        /// </summary>
        public string StepInterval => Animation.StepInterval.TotalMilliseconds.ToString() + "ms";

        public Animation Animation { get; set; }

        public AnimationItem(Animation animation)
        {
            Animation = animation;
        }
    }

    internal class AnimationGroupItem
    {
        public string Name => AnimationGroup.Name;

        public int GroupSeq { get; set; }

        public Color Color => Color.Black;

        public int Depth { get; }

        public AnimationGroup AnimationGroup { get; }

        /// <summary>
        /// GroupSeq can be reassigned later, while Depth and the group stay fixed.
        /// </summary>
        public AnimationGroupItem(int groupSeq, int depth, AnimationGroup animationGroup)
        {
            GroupSeq = groupSeq;
            Depth = depth;
            AnimationGroup = animationGroup;
        }
    }

    internal class AnimationNodeItem
    {
        public string Name => Node.Name;

        public Node Node { get; }

        public AnimationGroupItem AnimationGroupItem { get; }

        public AnimationNodeItem(Node node, AnimationGroupItem groupItem)
        {
            Node = node;
            AnimationGroupItem = groupItem;
        }
    }
}
