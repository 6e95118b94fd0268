/*
 * Builds the lane item subclass that matches an animation action's runtime type. It tests
 * translation, rotation, link, wire, visibility and color/alpha in that order and returns the
 * first match. CreateLaneItemForSelect wraps an existing lane item in a LaneItemForSelect that
 * remembers the drag start position.
 */
using System.Drawing;


namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    static class LaneItemFactory
    {
        public static LaneItem CreateLaneItem(AnimationActionBase actionBase, AnimationGroupItem groupItem)
        {
            if(actionBase is AnimationTranslationAction translationBase)
            {
                return new TranslationLaneItem(translationBase, groupItem);
            }
            
            if(actionBase is AnimationRotationAction rotationBase)
            {
                return new RotationLaneItem(rotationBase, groupItem);
            }

            if (actionBase is AnimationLinkAction linkBase)
            {
                return new LinkLaneItem(linkBase, groupItem);
            }

            if(actionBase is AnimationWireAction wireBase)
            {
                return new WireLaneItem(wireBase, groupItem);
            }

            if (actionBase is AnimationVisibilityAction visibilityBase)
            {
                return new VisibilityLaneItem(visibilityBase, groupItem);
            }

            if(actionBase is AnimationColorAlphaAction colorAlphaBase)
            {
                return new ColorAlphaLaneItem(colorAlphaBase, groupItem);
            }

            // Null input or an unlisted action type reaches this line, so callers must check the
            // result for null.
            return null;
        }

        public static LaneItemForSelect CreateLaneItemForSelect(LaneItem laneItem, System.Drawing.Point initialPos)
        {
            return new LaneItemForSelect( laneItem, initialPos);
        }
    }
}
