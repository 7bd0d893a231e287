using System;

namespace CyveDex.Values
{
	/// <summary>
	/// A numeric channel value.
	/// </summary>
	[Serializable]
	public class Double : Value
	{
		private double number;

		public Double(double number)
		{
			this.number = number;
		}

		public override double ToDouble()
		{
			return number;
		}

		public override string ToString()
		{
			// This uses the current culture, so the decimal separator can differ from the
			// invariant '.' that Expression parses.
			return number.ToString();
		}
	}
}
