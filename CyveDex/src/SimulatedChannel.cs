using System;
using System.ComponentModel;
using CyveDex.Channels;

namespace CyveDex.Servers.Simulate
{
	/// <summary>
	/// A simulated channel: while connected, it publishes a new value within Minimum..Maximum on
	/// each fast update.
	/// </summary>
	public abstract class SimulatedChannel : Channel
	{
		private double minimum = 0;
		private double maximum = 100;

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
			// Removing first stops a repeated Connect from subscribing twice.
			Services.FastUpdater.Update -= new Updater.UpdateEventHandler(Tick);
			Services.FastUpdater.Update += new Updater.UpdateEventHandler(Tick);
		}

		public override void Disconnect()
		{
			base.Disconnect();
			Services.FastUpdater.Update -= new Updater.UpdateEventHandler(Tick);
		}

		/// <summary>
		/// Publishes the next value.
		/// </summary>
		protected abstract void Tick();
	}
}
