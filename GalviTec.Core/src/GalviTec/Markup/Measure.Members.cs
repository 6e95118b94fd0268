using System.Collections.Generic;
using static Module1;

namespace GalviTec.Markup
{
    public sealed unsafe partial class Measure
    {
        /// <summary>
        /// Moves the text box to a world position and reports the move.
        /// </summary>
        private void SetTextPosition(Vector3 position)
        {
            if (IsValid is false)
                return;
            position.ToNative(&m_measure->m_textPosition);
            if (m_measure->m_core != null && m_measure->m_core->m_measureManager != null)
                m_measure->m_core->m_measureManager->Raise(viz.MeasureEventType.Moved, m_measure);
            Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Makes the measure show the given text instead of its computed one; null or empty gives back the
        /// computed text.
        /// </summary>
        private void SetText(string text)
        {
            if (IsValid is false)
                return;
            CustomStyleMarshal.Texts(m_measure).Text = string.IsNullOrEmpty(text) ? null : text;
            Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Converts the measure to another type over the same points (for example a distance to its X axis
        /// distance); see GetConvertibleTypes. False when the measure cannot take that type.
        /// </summary>
        public bool ConvertType(MeasureType type)
        {
            if (IsValid is false)
                return false;
            bool converted = viz.Measure.ConvertType(m_measure, type);
            if (converted)
                Core_OperationEventQueue_RaiseOperationEvent(m_measure->m_core->m_operationEventQueue);
            System.GC.KeepAlive(this);
            return converted;
        }

        /// <summary>
        /// The types this measure can be converted to with ConvertType; empty when there are none.
        /// </summary>
        public List<MeasureType> GetConvertibleTypes()
        {
            if (IsValid is false)
                return new List<MeasureType>();
            var result = viz.Measure.GetConvertibleTypes(m_measure);
            System.GC.KeepAlive(this);
            return result;
        }
    }
}
