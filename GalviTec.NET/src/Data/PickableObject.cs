/*
 * Pairs a PickableObjectType tag with an untyped object, both set once at construction, so callers
 * check Type before casting Object.
 */
using System;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 2차원 측정용 픽커블 오브젝트
    /// </summary>
    public class PickableObject
    {
        public PickableObjectType Type { get; }

        public object Object { get; }

        internal PickableObject(PickableObjectType type, object obj)
        {
            Type = type;
            this.Object = obj;
        }
    }
}
