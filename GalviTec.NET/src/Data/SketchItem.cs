/*
 * Wraps a markup sketch and exposes its state through forwarding properties. Every member reads or
 * writes the held Sketch directly, so the wrapper works only once the internal constructor has
 * been given a non-null sketch.
 */
using System;
using GalviTec.NET;

namespace GalviTec.NET.Data
{
    public class SketchItem : Interop.VIZCoreBase
    {
        internal GalviTec.Markup.Sketch Sketch;

        /// <summary>
        /// IsDeleted and IsValid have getters only; they can be observed but not changed through
        /// this wrapper.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Sketch.IsDeleted;
            }
        }

        public bool IsMovable
        {
            get
            {
                return Sketch.IsMovable;
            }
            set
            {
                Sketch.IsMovable = value;
            }
        }

        public bool IsSelectable
        {
            get
            {
                return Sketch.IsSelectable;
            }
            set
            {
                Sketch.IsSelectable = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return Sketch.IsSelected;
            }
            set
            {
                Sketch.IsSelected = value;
            }
        }

        public bool IsHighlighted
        {
            get
            {
                return Sketch.IsHighlighted;
            }
            set
            {
                Sketch.IsHighlighted = value;
            }
        }

        public bool IsHighlightable
        {
            get
            {
                return Sketch.IsHighlightable;
            }
            set
            {
                Sketch.IsHighlightable = value;
            }
        }

        public bool IsValid
        {
            get
            {
                return Sketch.IsValid;
            }
        }

        public Markup.SketchType Type
        {
            get
            {
                // The cast maps by underlying integer value, so the two SketchType enums must keep
                // matching numbers.
                return (Markup.SketchType)Sketch.Type;
            }
        }
        internal SketchItem(Core vizcore, GalviTec.Markup.Sketch sketch) : base(vizcore)
        {
            // The sketch is stored as given, with no null check.
            Sketch = sketch;
        }
    }
}
