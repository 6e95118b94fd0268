/*
 * Wraps a pointer to a native measure and exposes its id, type, flags, custom style and display
 * text to managed code. The getters first check IsValid, meaning the pointer is non-null, and
 * otherwise return a fallback such as 0, Unknown, false, null or an empty string. The setters
 * written here do nothing for an invalid handle. When they do act, they write to the native
 * measure and then raise an operation event on the event queue of the measure's core. Nullify
 * detaches the wrapper, after which the getters return their fallbacks and IsDeleted reports true.
 */
using static Module1;

// ReSharper disable all

namespace GalviTec.Markup
{
    public sealed unsafe partial class Measure
    {
        /// <summary>
        /// This is the native measure that the wrapper reads and writes, and the only thing IsValid
        /// tests. It is null once Nullify has run, or if the wrapper was constructed with null.
        /// </summary>
        private viz.Measure* m_measure;

        public bool IsValid => m_measure is null == false;

        public uint ID => IsValid ? (uint)m_measure->m_id : 0u;

        public MeasureType Type => IsValid ? (MeasureType)m_measure->m_type : MeasureType.Unknown;

        public Vector3 TextPosition { get => IsValid ? new Vector3(&m_measure->m_textPosition) : default; set => SetTextPosition(value); }


        public bool IsVisible => IsValid && m_measure->m_isVisible;

        public bool IsSelected
        {
            get => IsValid && m_measure->m_isSelected;
            set
            {
                // Only a real change does anything, so assigning the current value raises no
                // event.
                if (IsValid && m_measure->m_isSelected != value)
                {
                    // A measure that is not selectable keeps its current flag, yet the event on
                    // the next line is still raised.
                    m_measure->m_isSelected = m_measure->m_isSelectable ? value : m_measure->m_isSelected;
                    Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                }
            }
        }

        public bool IsHighlighted
        {
            get => IsValid && m_measure->m_isHighlighted;
            set
            {
                if (IsValid && m_measure->m_isHighlighted != value)
                {
                    // Highlighting goes through the native Measure_SetHighlighted call instead of
                    // writing the field directly as IsSelected does.
                    Measure_SetHighlighted(m_measure, value);
                    Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                }
            }
        }

        /// <summary>
        /// The fallback is inverted here: a detached or null handle counts as deleted.
        /// </summary>
        public bool IsDeleted => IsValid is false || m_measure->m_isDeleted;

        public bool IsSelectable
        {
            get => IsValid && m_measure->m_isSelectable;
            set
            {
                // Unlike IsSelected and IsHighlighted, there is no change check here, so every
                // assignment to a valid measure raises an operation event even when the value is
                // unchanged; IsHighlightable and IsMovable behave the same way.
                if (IsValid)
                {
                    Measure_SetSelectable(m_measure, value);
                    Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                }
            }
        }

        public bool IsHighlightable
        {
            get => IsValid && m_measure->m_isHighlightable;
            set
            {
                if (IsValid)
                {
                    Measure_SetHighlightable(m_measure, value);
                    Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                }
            }
        }

        public bool IsMovable
        {
            get => IsValid && m_measure->m_isMovable;
            set
            {
                if (IsValid)
                {
                    // This writes the native field directly; no native setter is called for
                    // movability.
                    m_measure->m_isMovable = value;
                    Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                }
            }
        }


        public CameraState CameraState => IsValid ? new CameraState(&m_measure->m_startCameraState) : null;

        /// <summary>
        /// Null both when the handle is invalid and when the measure has no custom style. Assigning
        /// copies the style into the measure; null removes it.
        /// </summary>
        public MeasureCustomStyle CustomStyle
        {
            // Each read builds a new MeasureCustomStyle wrapper from the native style block.
            get => IsValid ? (m_measure->m_measureStyle is null ? null : new MeasureCustomStyle(m_measure->m_measureStyle)) : null;
            set
            {
                if (IsValid is false)
                    return;
                // Null removes the custom style; otherwise the style is copied into the measure's
                // own style block, which is created on first use.
                if (value is null)
                {
                    if (m_measure->m_measureStyle is not null)
                        viz.EngineHeap.Free(m_measure->m_measureStyle);
                    m_measure->m_measureStyle = null;
                }
                else
                {
                    if (m_measure->m_measureStyle is null)
                        m_measure->m_measureStyle = viz.EngineHeap.New<viz.MeasureCustomStyle>();
                    value.ToNative(m_measure->m_measureStyle);
                }
                Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
                // Keeps this wrapper reachable until the native writes and the event call are
                // done.
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets the category text of this measure; empty when it has none.
        /// </summary>
        public string Category => IsValid ? CustomStyleMarshal.Texts(m_measure).Category : string.Empty;

        /// <summary>
        /// Gets the description text of this measure; empty when it has none.
        /// </summary>
        public string Description => IsValid ? CustomStyleMarshal.Texts(m_measure).Description : string.Empty;

        /// <summary>
        /// Gets the text the measure shows: the position for position measures, the angle in degrees
        /// for angles, otherwise the measured value; with the custom style's decimal places (3 by default).
        /// </summary>
        public string Text
        {
            get
            {
                if (IsValid is false)
                    return string.Empty;
                // A custom text from the style replaces the computed text entirely, so none of the
                // formatting below applies.
                if (CustomStyleMarshal.Texts(m_measure).Text is string customText)
                    return customText;
                viz.MeasureCustomStyle* style = m_measure->m_measureStyle;
                // Example: with DecimalPlace set to 2 the format is F2, and a value of 3.14159
                // shows as 3.14. With no style, or no decimal value, the format is F3, giving
                // 3.142.
                int decimals = style is not null && style->m_DecimalPlace.m_hasValue != 0 ? style->m_DecimalPlace.Item1 : 3;
                string format = "F" + decimals.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The invariant culture keeps the decimal separator a dot whatever the thread's
                // culture is.
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
                string result;
                switch ((MeasureType)m_measure->m_type)
                {
                    case MeasureType.Position:
                    case MeasureType.CrossPosition:
                        // Position kinds show point0 as a triple, such as (1.000, 2.500, 0.000)
                        // with the default three decimals; m_value is not used for them.
                        result = string.Format(culture, "({0}, {1}, {2})",
                            m_measure->m_point0.X.ToString(format, culture),
                            m_measure->m_point0.Y.ToString(format, culture),
                            m_measure->m_point0.Z.ToString(format, culture));
                        break;
                    case MeasureType.Angle:
                        // An angle of 45 with the default decimals reads 45.000 followed by the
                        // degree sign.
                        result = m_measure->m_value.ToString(format, culture) + "\u00B0";
                        break;
                    default:
                        result = m_measure->m_value.ToString(format, culture);
                        break;
                }
                System.GC.KeepAlive(this);
                return result;
            }
            set => SetText(value);
        }

        /// <summary>
        /// Stores the given pointer without checking it, so a null pointer yields a wrapper that is
        /// invalid from the start.
        /// </summary>
        internal Measure(viz.Measure* measure)
        {
            m_measure = measure;
        }

        /// <summary>
        /// Returns the raw pointer, which is null once Nullify has run.
        /// </summary>
        internal viz.Measure* GetNative()
        {
            return m_measure;
        }

        /// <summary>
        /// Only clears the pointer; the native measure itself is not freed here.
        /// </summary>
        internal void Nullify()
        {
            m_measure = null;
        }
    }
}
