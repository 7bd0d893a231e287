using System;
using System.ComponentModel;
using CyveDex.Channels;

namespace CyveDex.Servers.Simulate
{
	/// <summary>
	/// While connected, publishes on each fast update a triangle wave that rises from Minimum to
	/// Maximum over the first half of Period and falls back over the second.
	/// </summary>
	public class TriangleWave : Channel
	{
		private double minimum = 0;
		private double maximum = 100;
		private double period = 10;
		private DateTime start;

		[Category("Simulation")]
		public double Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		[Category("Simulation")]
		public double Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		[Category("Simulation")]
		[Description("Seconds for one rise and fall")]
		public double Period
		{
			get { return period; }
			set { period = value; }
		}

		public override void Connect()
		{
			base.Connect();
			start = DateTime.UtcNow;
			// Removing first stops a repeated Connect from subscribing twice.
			Services.FastUpdater.Update -= new Updater.UpdateEventHandler(Tick);
			Services.FastUpdater.Update += new Updater.UpdateEventHandler(Tick);
		}

		public override void Disconnect()
		{
			base.Disconnect();
			Services.FastUpdater.Update -= new Updater.UpdateEventHandler(Tick);
		}

		private void Tick()
		{
			double phase = (DateTime.UtcNow - start).TotalSeconds % period / period;
			double rise = phase < 0.5 ? phase * 2 : 2 - phase * 2;
			Value = new Values.Double(minimum + (maximum - minimum) * rise);
		}
	}
}
