// Stand-in for the native 3D engine: converting a measure to another type over the same points.
using System;
using System.Collections.Generic;
using MeasureType = GalviTec.Markup.MeasureType;

namespace viz
{
    public unsafe partial struct Measure
    {
        private static readonly MeasureType[][] s_convertibleFamilies =
        {
            new[] { MeasureType.Distance, MeasureType.XAxisDistance, MeasureType.YAxisDistance, MeasureType.ZAxisDistance, MeasureType.XYZAxisDistance },
            new[] { MeasureType.Radius, MeasureType.Diameter },
            new[] { MeasureType.Position, MeasureType.CrossPosition },
        };

        /// <summary>The types this measure can be converted to (its own type excluded).</summary>
        public static List<MeasureType> GetConvertibleTypes(Measure* m)
        {
            var result = new List<MeasureType>();
            var own = (MeasureType)m->m_type;
            foreach (var family in s_convertibleFamilies)
            {
                if (Array.IndexOf(family, own) < 0) continue;
                foreach (var t in family)
                    if (t != own) result.Add(t);
            }
            return result;
        }

        /// <summary>
        /// Changes the measure's type within its family and computes the value the new type shows over the
        /// same points. False when the type is not convertible.
        /// </summary>
        public static bool ConvertType(Measure* m, MeasureType type)
        {
            var own = (MeasureType)m->m_type;
            if (type == own) return true;
            if (!GetConvertibleTypes(m).Contains(type)) return false;
            float dx = Math.Abs(m->m_point1.X - m->m_point0.X), dy = Math.Abs(m->m_point1.Y - m->m_point0.Y), dz = Math.Abs(m->m_point1.Z - m->m_point0.Z);
            switch (type)
            {
                case MeasureType.Distance: m->m_value = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz); break;
                case MeasureType.XAxisDistance: m->m_value = dx; break;
                case MeasureType.YAxisDistance: m->m_value = dy; break;
                case MeasureType.ZAxisDistance: m->m_value = dz; break;
                case MeasureType.XYZAxisDistance: m->m_value = dx + dy + dz; break;
                case MeasureType.Diameter: m->m_value = m->m_value * 2f; break;
                case MeasureType.Radius: m->m_value = m->m_value / 2f; break;
            }
            m->m_type = (int)type;
            return true;
        }
    }
}
