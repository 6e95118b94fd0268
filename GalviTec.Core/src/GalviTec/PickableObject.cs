namespace GalviTec
{
    /// <summary>
    /// An object found under a point of a view: its kind and the wrapper (a Node, Note, Measure,
    /// ...) of that kind.
    /// </summary>
    public sealed class PickableObject
    {
        private PickableObjectType _type;
        private object _object;

        public PickableObjectType Type
        {
            get
            {
                return _type;
            }
        }

        public object Object
        {
            get
            {
                return _object;
            }
        }

        internal PickableObject(PickableObjectType type, object obj)
        {
            _type = type;
            _object = obj;
        }
    }
}
