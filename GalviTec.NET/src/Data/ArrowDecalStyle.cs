using System;
using System.Drawing;

using GalviTec.NET.Utility;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Describes style information for arrow/triangle decals.
    /// This class is used from .NET only.
    /// </summary>
    public class ArrowDecalStyle
    {
        /// <summary>
        /// Gets or sets a color of the line stroke in the arrow decal. The "line" indicates the arrow's body without arrowhead.
        /// </summary>
        public System.Drawing.Color LineStrokeColor { get; set; }

        /// <summary>
        /// Gets or sets a pattern of the line stroke in the arrow decal. The "line" indicates the arrow's body without arrowhead.
        /// </summary>
        public StrokePattern LineStrokePattern { get; set; }

        /// <summary>
        /// Gets or sets a thikness of the line stroke in the arrow decal. The "line" indicates the arrow's body without arrowhead.
        /// The value is determined by actual coordinates of the model's world space.
        /// </summary>
        public float LineStrokeThickness { get; set; }

        /// <summary>
        /// Gets or sets a color of the arrowhead in the arrow decal.
        /// </summary>
        public System.Drawing.Color ArrowColor { get; set; }

        /// <summary>
        /// Gets or sets a size of the arrowhead in the arrow decal.
        /// </summary>
        public float ArrowHeadSize { get; set; }

        /// <summary>
        /// Gets or sets the ratio of the arrowhead width to its size.
        /// Default value is 1.1f.
        /// </summary>
        public float ArrowHeadWidthRatio { get; set; }

        /// <summary>
        /// Gets or sets the arrowhead shape.
        /// </summary>
        public ArrowDecalHeadKind HeadKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the decal has a double head (arrowhead at both ends).
        /// </summary>
        public bool IsDoubleHeaded { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowDecalStyle"/> class with default values.
        /// </summary>
        public ArrowDecalStyle()
        {
            // Thickness and head size are in model world-space units, so 500 and 1500 look thick
            // or thin depending on the model's scale. A width ratio of 1.1 makes a 1500-unit head
            // 1650 units wide.
            this.LineStrokeColor = System.Drawing.Color.Red;
            this.LineStrokePattern = StrokePattern.Solid;
            this.LineStrokeThickness = 500f;
            this.ArrowColor = System.Drawing.Color.Red;
            this.ArrowHeadSize = 1500f;
            this.ArrowHeadWidthRatio = 1.1f;
            this.HeadKind = ArrowDecalHeadKind.Triangle;
            this.IsDoubleHeaded = false;
        }

        /// <summary>
        /// Creates a copy of this style.
        /// </summary>
        public ArrowDecalStyle Clone()
        {
            // Color, float and bool members are copied by value. A property added to the class
            // must be added here too, or clones silently keep the constructor default instead.
            return new ArrowDecalStyle
            {
                LineStrokeColor = this.LineStrokeColor,
                LineStrokePattern = this.LineStrokePattern,
                LineStrokeThickness = this.LineStrokeThickness,
                ArrowColor = this.ArrowColor,
                ArrowHeadSize = this.ArrowHeadSize,
                ArrowHeadWidthRatio = this.ArrowHeadWidthRatio,
                HeadKind = this.HeadKind,
                IsDoubleHeaded = this.IsDoubleHeaded,
            };
        }
    }

    /// <summary>
    /// Internal head settings used to size an arrowhead against a given arrow length.
    /// </summary>
    internal class DecalArrowStyle : GalviTec.NET.Interop.VIZCoreBase
    {
        #region Internal Properties

        internal System.Drawing.Color ArrowColor { get; set; }

        internal float ArrowHeadSize { get; set; }

        internal DecalArrowHeadSizeType HeadSizeType { get; set; }

        #endregion

        #region Constructor, Finalizer

        internal DecalArrowStyle(Core vizcore, System.Drawing.Color arrowColor, float arrowHeadSize, DecalArrowHeadSizeType headSizeType)
            : base(vizcore)
        {
            this.ArrowColor = arrowColor;
            this.ArrowHeadSize = arrowHeadSize;
            this.HeadSizeType = headSizeType;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// In Ratio mode ArrowHeadSize is a fraction of the arrow, with no upper bound: a length of
        /// 200 with size 0.1 gives a 20-unit head. Any other mode treats ArrowHeadSize as an
        /// absolute length but never lets the head exceed half the arrow: size 1500 on a 2000-unit
        /// arrow gives 1000.
        /// </summary>
        internal float GetArrowHeadLength(float arrowLength)
        {
            switch (this.HeadSizeType)
            {
                case DecalArrowHeadSizeType.Ratio:
                    return arrowLength * this.ArrowHeadSize;

                default:
                    // Every head size type other than Ratio falls into this branch, including any
                    // value not listed above.
                    return Math.Min(this.ArrowHeadSize, arrowLength * 0.5f);
            }
        }

        #endregion
    }
}
