using System;

namespace CyveDex.Servers.Simulate
{
	/// <summary>
	/// While connected, publishes on each fast update a uniform random value within
	/// Minimum..Maximum.
	/// </summary>
	public class Noise : SimulatedChannel
	{
		private Random random = new Random();

		protected override void Tick()
		{
			Value = new Values.Double(Minimum + (Maximum - Minimum) * random.NextDouble());
		}
	}
}
