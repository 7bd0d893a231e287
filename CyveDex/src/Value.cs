using System;

namespace CyveDex.Values
{
	/// <summary>
	/// The value a channel holds and publishes.
	/// </summary>
	[Serializable]
	public abstract class Value
	{
		public abstract double ToDouble();
	}
}
