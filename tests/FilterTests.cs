/*
 * Tests LowPass and HighPass on real FastUpdater ticks: the exponential law, handling of NaN
 * input, refusal without a licence, and a BinaryFormatter round trip. Parallel test runs are
 * turned off for the assembly, so the static LicenseManager.CurrentContext and the shared updater
 * are used by one test at a time. Each filter reads a channel named Input, and LowPass can also
 * write to a channel named Output.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CyveDex.Channels;
using CyveDex.Logic.Filters;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyveDex.Tests
{
	public class FilterTests
	{
		/// <summary>
		/// e^(-0.1/1.0) ≈ 0.905 is the weight the tests expect on the previous output at each tick.
		/// </summary>
		private static readonly double Ratio = Math.Exp(-0.1 / 1.0);

		/// <summary>
		/// Registers a source "Input" holding first, and the filter reading it, as FilterDemo does.
		/// </summary>
		private static Channel Connect(LowPass filter, Channel destination, double first)
		{
			Configuration configuration = new Configuration();
			Channel input = new Channel();
			input.Value = new CyveDex.Values.Double(first);
			configuration.Children.Add("Input", input);
			configuration.Children.Add("Filter", filter);
			// Source and Destination are given as names that Connect resolves within the
			// configuration, so a filter without an Output still works.
			filter.Source = "Input";
			if (destination != null)
			{
				configuration.Children.Add("Output", destination);
				filter.Destination = "Output";
			}
			configuration.Connect();
			return input;
		}

		[Fact]
		public void LowPassFollowsItsInputByTheExponentialLawUntilDisconnected()
		{
			using (new TestLicenceContext())
			{
				LowPass filter = new LowPass();
				Channel output = new Channel();
				Channel input = Connect(filter, output, 10);

				// Three inputs give four values: the first is recorded before any input, and each
				// input is taken up one tick later.
				double[] values = new TickScript(filter, input, new double[] {20, 20, 20}).Run();
				// The first tick seeds the output from the input; later ones blend toward 20.
				Assert.Equal(10, values[0], 9);
				// For example, 10*0.905 + 20*0.095 ≈ 10.95, then about 11.81 on the next tick.
				Assert.Equal(10 * Ratio + 20 * (1 - Ratio), values[1], 9);
				Assert.Equal(values[1] * Ratio + 20 * (1 - Ratio), values[2], 9);
				Assert.Equal(filter.Value.ToDouble(), output.Value.ToDouble());

				// Once disconnected the filter publishes NotConnected, and its ticks stop.
				filter.Disconnect();
				double last = output.Value.ToDouble();
				// After Disconnect the ticks must no longer reach the output, which stays at its
				// last value.
				new TickScript(filter, input, new double[] {50, 60}).Run();
				Assert.Same(CyveDex.Values.Values.NotConnected, filter.Value);
				Assert.Equal(last, output.Value.ToDouble());
			}
		}

		[Fact]
		public void LowPassGivesTypeMismatchOnNaNAndReseedsOnTheTickAfter()
		{
			using (new TestLicenceContext())
			{
				LowPass filter = new LowPass();
				Channel input = Connect(filter, null, 10);

				// The NaN written at the first tick is read at the second; at the third the filter
				// reseeds straight from 30 rather than blending toward it.
				double[] values = new TickScript(filter, input, new double[] {double.NaN, 30, 40}).Run();
				Assert.True(double.IsNaN(values[1]));
				Assert.Equal(30, values[2], 9);
				Assert.Equal(30 * Ratio + 40 * (1 - Ratio), values[3], 9);
			}
		}

		[Fact]
		public void HighPassJumpsWithAStepAndDecaysTowardZero()
		{
			using (new TestLicenceContext())
			{
				HighPass filter = new HighPass();
				Channel input = Connect(filter, null, 10);

				// The input steps from 10 to 30, so the output starts at 0, jumps to 20*0.905 ≈
				// 18.1, then falls to about 16.4 and keeps decaying while staying positive.
				double[] values = new TickScript(filter, input, new double[] {30, 30, 30}).Run();
				Assert.Equal(0, values[0], 9);
				Assert.Equal(20 * Ratio, values[1], 9);
				Assert.Equal(20 * Ratio * Ratio, values[2], 9);
				Assert.True(values[3] < values[2] && values[3] > 0);
			}
		}

		[Fact]
		public void LowPassIsRefusedWithoutASavedKey()
		{
			// No TestLicenceContext is used here; Assert.Fail throws an exception that is not a
			// LicenseException, so it escapes the catch and fails the test.
			try
			{
				new LowPass();
				Assert.Fail("a LowPass was made without a licence");
			}
			catch (LicenseException e)
			{
				Assert.Contains("Invalid Licence Key", e.Message);
			}
		}

		[Fact]
		public void LowPassSurvivesABinaryFormatterRoundTrip()
		{
			using (new TestLicenceContext())
			{
				LowPass filter = new LowPass();
				Channel input = Connect(filter, null, 42);
				// With no inputs the script records a single tick, which seeds the output from 42
				// before serialization.
				new TickScript(filter, input, new double[0]).Run();

				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new MemoryStream();
				formatter.Serialize(stream, filter);
				// The original is disconnected only after serializing, and the deserialized copy
				// must still report 42.
				filter.Disconnect();
				stream.Position = 0;
				LowPass copy = (LowPass)formatter.Deserialize(stream);
				Assert.Equal(42, copy.Value.ToDouble());
			}
		}
	}
}
