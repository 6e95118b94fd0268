/*
 * Gives the drag, discrete and wheel pending bindings internal constructors that pass the layer
 * editor and mouse trigger unchanged to the base constructor, so only code in this assembly can
 * create them.
 */
namespace GalviTec
{
    public sealed partial class InputBindingProfileBuilder
    {
        public sealed partial class PendingDragBinding
        {
            /// <summary>
            /// No state is added here beyond what the base constructor keeps.
            /// </summary>
            internal PendingDragBinding(LayerEditor layer, MouseTrigger trigger)
                : base(layer, trigger)
            {
            }
        }

        public sealed partial class PendingDiscreteBinding
        {
            internal PendingDiscreteBinding(LayerEditor layer, MouseTrigger trigger)
                : base(layer, trigger)
            {
            }
        }

        public sealed partial class PendingWheelBinding
        {
            internal PendingWheelBinding(LayerEditor layer, MouseTrigger trigger)
                : base(layer, trigger)
            {
            }
        }
    }
}
