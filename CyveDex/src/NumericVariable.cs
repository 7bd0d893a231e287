/*
 * A channel whose Value setter clamps each written number into Minimum..Maximum (0..100 by
 * default) before storing it, so ValueChanged carries the clamped value.
 */
using System;
using System.ComponentModel;
using CyveDex.Channels;
using CyveDex.Values;

namespace CyveDex.Logic.Channels
{
	/// <summary>
	/// A number held in a channel and kept within Minimum..Maximum.
	/// </summary>
	public class NumericVariable : Channel
	{
		private double minimum = 0;
		private double maximum = 100;

		[Category("Variable")]
		public double Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		[Category("Variable")]
		public double Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		public override Value Value
		{
			get { return base.Value; }
			set
			{
				// Example: with 0..100, writing 150 stores a new Double(100). A NaN fails both
				// comparisons and is stored as it came.
				double number = value.ToDouble();
				if (number < minimum) value = new Values.Double(minimum);
				else if (number > maximum) value = new Values.Double(maximum);
				base.Value = value;
			}
		}
	}
}
