using System;
using System.Threading;

namespace CyveDex.Channels
{
	/// <summary>
	/// Raises Update every UpdateRate seconds on a background timer.
	/// </summary>
	public class Updater
	{
		public delegate void UpdateEventHandler();

		public event UpdateEventHandler Update;

		private double updateRate;
		private Timer timer;
		private bool busy = false;

		public Updater(double updateRate)
		{
			this.updateRate = updateRate;
			int period = (int)(updateRate * 1000);
			timer = new Timer(new TimerCallback(Tick), null, period, period);
		}

		/// <summary>
		/// Seconds between updates.
		/// </summary>
		public double UpdateRate
		{
			get { return updateRate; }
		}

		private void Tick(object state)
		{
			// A tick that comes while the last one still runs is skipped.
			lock(timer)
			{
				if (busy) return;
				busy = true;
			}
			try
			{
				UpdateEventHandler handler = Update;
				if (handler != null) handler();
			}
			finally
			{
				busy = false;
			}
		}
	}
}
