using System;
using System.ComponentModel;

namespace CyveDex.Servers.Simulate
{
	/// <summary>
	/// While connected, publishes on each fast update a triangle wave that rises from Minimum to
	/// Maximum over the first half of Period and falls back over the second.
	/// </summary>
	public class TriangleWave : SimulatedChannel
	{
		private double period = 10;
		private DateTime start;

		[Category("Simulation")]
		[Description("Seconds for one rise and fall")]
		public double Period
		{
			get { return period; }
			set { period = value; }
		}

		public override void Connect()
		{
			start = DateTime.UtcNow;
			base.Connect();
		}

		protected override void Tick()
		{
			double phase = (DateTime.UtcNow - start).TotalSeconds % period / period;
			double rise = phase < 0.5 ? phase * 2 : 2 - phase * 2;
			Value = new Values.Double(Minimum + (Maximum - Minimum) * rise);
		}
	}
}
