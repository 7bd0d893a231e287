using System;

namespace CyveDex.Controls
{
	/// <summary>
	/// The value axis on one side of a Trend: from Minimum to 100, with marks from
	/// MajorMarksStart every MajorMarksRepeat. AutoAdjust widens it to the next marks that take in
	/// the values shown.
	/// </summary>
	public class Scale
	{
		private bool autoAdjust = true;
		private float minimum = 0;
		private float maximum = 100;
		private float majorMarksStart = 0;
		private float majorMarksRepeat = 20;

		public bool AutoAdjust
		{
			get { return autoAdjust; }
			set { autoAdjust = value; }
		}

		public float Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		public float MajorMarksStart
		{
			get { return majorMarksStart; }
			set { majorMarksStart = value; }
		}

		public float MajorMarksRepeat
		{
			get { return majorMarksRepeat; }
			set { majorMarksRepeat = value; }
		}

		/// <summary>
		/// The bottom and top of the axis for values shown from low to high.
		/// </summary>
		internal void Fit(double low, double high, out double bottom, out double top)
		{
			bottom = minimum;
			top = maximum;
			if (!autoAdjust || majorMarksRepeat <= 0) return;
			if (low < bottom) bottom = majorMarksStart + Math.Floor((low - majorMarksStart) / majorMarksRepeat) * majorMarksRepeat;
			if (high > top) top = majorMarksStart + Math.Ceiling((high - majorMarksStart) / majorMarksRepeat) * majorMarksRepeat;
		}
	}
}
