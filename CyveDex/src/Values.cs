using System;

namespace CyveDex.Values
{
	/// <summary>
	/// The values that stand for a state rather than a number. Both read as NaN.
	/// </summary>
	public class Values
	{
		public static readonly Value NotConnected = new State("Not Connected");
		public static readonly Value TypeMismatch = new State("Type Mismatch");

		[Serializable]
		private class State : Value
		{
			private string name;

			public State(string name)
			{
				this.name = name;
			}

			public override double ToDouble()
			{
				return double.NaN;
			}

			public override string ToString()
			{
				return name;
			}
		}
	}
}
