namespace GalviTec
{
    /// <summary>
    /// Represents the background color item.
    /// </summary>
    public struct BackgroundColorItem
    {
        //
        // MEMBER VARIABLES
        //

        public Color4 Color;

        public float Stop;

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        public BackgroundColorItem(Color4 color, float stop)
        {
            // Stop is stored as given; nothing here checks its range or its order relative to
            // other items.
            Color = color;
            Stop = stop;
        }
    };
}
