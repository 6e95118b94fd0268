using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    public partial class MeasureManager
    {
        /// <summary>
        /// Writes the measures to a markup JSON file; false when the file cannot be written.
        /// </summary>
        public unsafe bool Export(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            var result = viz.ModelFile.ExportMarkup(m_measureManager->m_core, path, viz.ModelFile.MarkupKinds.Measures);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Adds the measures of a markup JSON file written by Export; each is reported through
        /// Imported. False when the file cannot be read or is not a markup file.
        /// </summary>
        public unsafe bool Import(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return false;
            var result = viz.ModelFile.ImportMarkup(m_measureManager->m_core, path, viz.ModelFile.MarkupKinds.Measures);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Creates a distance measure between two points with its text at textPosition.
        /// </summary>
        public unsafe Measure CreateDistanceMeasure(Vector3 textPosition, Vector3 position1, Vector3 position2)
        {
            return CreateMeasure(MeasureType.Distance, textPosition, position1, position2, position2);
        }

        /// <summary>
        /// Creates a measure of the distances between two points along the X, Y and Z axes.
        /// </summary>
        public unsafe Measure CreateAxisDistanceMeasure(Vector3 textPosition, Vector3 position1, Vector3 position2)
        {
            return CreateMeasure(MeasureType.XYZAxisDistance, textPosition, position1, position2, position2);
        }

        /// <summary>
        /// Creates a measure of the angle at vertexPosition between the two sides.
        /// </summary>
        public unsafe Measure CreateAngleMeasure(Vector3 textPosition, Vector3 vertexPosition, Vector3 sidePosition1, Vector3 sidePosition2)
        {
            return CreateMeasure(MeasureType.Angle, textPosition, vertexPosition, sidePosition1, sidePosition2);
        }

        /// <summary>
        /// The engine reports the measure through OnMeasureEvent, which adds the wrapper returned
        /// here.
        /// </summary>
        private unsafe Measure CreateMeasure(MeasureType type, Vector3 textPosition, Vector3 point0, Vector3 point1, Vector3 point2)
        {
            var p0 = point0.ToNative();
            var p1 = point1.ToNative();
            var p2 = point2.ToNative();
            var measure = GetMeasure(m_measureManager->CreateMeasureOfPoints((int)type, textPosition.ToNative(), p0, p1, p2));
            GC.KeepAlive(this);
            return measure;
        }

        /// <summary>
        /// Shows or hides the valid measures among the given ones; each change raises
        /// VisibilityChanged.
        /// </summary>
        public unsafe void SetMeasuresVisible(IEnumerable<Measure> measures, bool isVisible)
        {
            // A copy, because the handlers may change the list the caller is enumerating.
            foreach (var measure in measures.Where(m => m != null && m.IsValid).ToList())
            {
                m_measureManager->SetMeasureVisible(measure.GetNative(), isVisible);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes the valid measures among the given ones; each raises Deleted and is then invalid.
        /// </summary>
        public unsafe void DeleteMeasures(IEnumerable<Measure> measures)
        {
            foreach (var measure in measures.Where(m => m != null && m.IsValid).ToList())
            {
                m_measureManager->DeleteMeasure(measure.GetNative());
            }
            GC.KeepAlive(this);
        }
    }
}
