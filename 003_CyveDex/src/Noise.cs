using System;
using System.ComponentModel;
using CyveDex.Channels;

namespace CyveDex.Servers.Simulate
{
	/// <summary>
	/// While connected, publishes on each fast update a uniform random value within
	/// Minimum..Maximum.
	/// </summary>
	public class Noise : Channel
	{
		private double minimum = 0;
		private double maximum = 1;
		private Random random = new Random();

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

		public override void Connect()
		{
			base.Connect();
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
			Value = new Values.Double(minimum + (maximum - minimum) * random.NextDouble());
		}
	}
}
