/*
 * Event argument types for measure events. One carries a single created Measure, and the other
 * carries a list of measures that is filled through AddMeasure and exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
	public class MeasureCreationEventArgs : EventArgs
	{
		public Measure Measure
		{
			get
			{
				return this._measure;
			}
			internal set
			{
				this._measure = value;
			}
		}

		private Measure _measure;
	}

	public class MeasureEventArgs : EventArgs
	{
		public IReadOnlyList<Measure> Measures
		{
			get
			{
				// AsReadOnly wraps the list without copying it, so measures added later through
				// AddMeasure also show up in an earlier returned view.
				IReadOnlyList<Measure> result = this._measures.AsReadOnly();
				GC.KeepAlive(this);
				return result;
			}
		}

		internal MeasureEventArgs(uint measureCount)
		{
			// The count only presizes the list's capacity. The list starts empty until AddMeasure
			// is called.
			this._measures = new List<Measure>((int)measureCount);
		}

		internal void AddMeasure(Measure measure)
		{
			this._measures.Add(measure);
			GC.KeepAlive(this);
		}

		private List<Measure> _measures;
	}
}
