using System;
using System.Threading;
using CyveDex.Channels;
using Xunit;

namespace CyveDex.Tests
{
	/// <summary>
	/// Runs on real FastUpdater ticks, after the channels subscribed before it: each tick records
	/// the watched channel's value, then writes the next input to the source. An input written at
	/// one tick is taken by the filter at the next.
	/// </summary>
	public class TickScript
	{
		private Channel watched;
		private Channel source;
		private double[] inputs;
		private double[] outputs;
		private int tick = 0;
		private ManualResetEvent done = new ManualResetEvent(false);
		private Updater.UpdateEventHandler handler;

		public TickScript(Channel watched, Channel source, double[] inputs)
		{
			this.watched = watched;
			this.source = source;
			this.inputs = inputs;
			outputs = new double[inputs.Length + 1];
		}

		/// <summary>
		/// Runs the script and returns the value after each tick, the first before any input.
		/// </summary>
		public double[] Run()
		{
			handler = new Updater.UpdateEventHandler(OnTick);
			Services.FastUpdater.Update += handler;
			bool finished = done.WaitOne(10000);
			Services.FastUpdater.Update -= handler;
			Assert.True(finished, "the ticks did not come");
			return outputs;
		}

		private void OnTick()
		{
			if (tick >= outputs.Length) return;
			outputs[tick] = watched.Value.ToDouble();
			if (tick < inputs.Length) source.Value = new CyveDex.Values.Double(inputs[tick]);
			tick++;
			if (tick == outputs.Length) done.Set();
		}
	}
}
