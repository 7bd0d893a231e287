/*
 * Tests the channel logic. Expressions recompute from operands that are registered by name in a
 * Configuration, a NumericVariable clamps what is written to it, and TriangleWave and Noise
 * generate values within set bounds. Each test adds its channels to configuration.Children and
 * then calls Connect, or connects a channel on its own. After that, writing an operand's Value is
 * read straight back through the dependent channel. Generator tests record values on real
 * FastUpdater ticks through TickScript, then disconnect and record again to check that the value
 * no longer moves.
 */
using System;
using CyveDex.Channels;
using CyveDex.Logic.Channels;
using CyveDex.Logic.Expressions;
using CyveDex.Servers.Simulate;
using Xunit;

namespace CyveDex.Tests
{
	public class ChannelTests
	{
		/// <summary>
		/// Registers the expression under name first and sets its text after, so the text can name
		/// channels added to the same configuration before Connect resolves them.
		/// </summary>
		private static Expression Add(Configuration configuration, string name, string text)
		{
			Expression expression = new Expression();
			configuration.Children.Add(name, expression);
			expression.Text = text;
			return expression;
		}

		/// <summary>
		/// The watched channel's value after each of count real ticks.
		/// </summary>
		private static double[] Record(Channel watched, int count)
		{
			// The count-1 inputs are all zero and go to a throwaway Channel that nothing reads, so
			// only the watched value matters; for example, count 14 gives 13 inputs and 14
			// recorded values, the first taken before any input.
			return new TickScript(watched, new Channel(), new double[count - 1]).Run();
		}

		[Fact]
		public void ExpressionFollowsItsOperandsWithPrecedenceAndParentheses()
		{
			Configuration configuration = new Configuration();
			Channel a = new Channel();
			Channel b = new Channel();
			configuration.Children.Add("A", a);
			configuration.Children.Add("B", b);
			Expression sum = Add(configuration, "Sum", "A + B");
			// With A=10 and B=2, 2*(10-2)/4 is 4, plus 1 gives 5; after B becomes 6, 2*4/4 is 2,
			// giving 3. Reading left to right without precedence would give (1+2)*8/4 = 6 instead.
			Expression mixed = Add(configuration, "Mixed", "1 + 2 * (A - B) / 4");
			configuration.Connect();

			a.Value = new CyveDex.Values.Double(10);
			b.Value = new CyveDex.Values.Double(2);
			Assert.Equal(12, sum.Value.ToDouble());
			Assert.Equal(5, mixed.Value.ToDouble());
			b.Value = new CyveDex.Values.Double(6);
			Assert.Equal(16, sum.Value.ToDouble());
			Assert.Equal(3, mixed.Value.ToDouble());
		}

		[Fact]
		public void ExpressionReadsAnUnknownNameAsNaNAndBadTextAsTypeMismatch()
		{
			Configuration configuration = new Configuration();
			Channel a = new Channel();
			configuration.Children.Add("A", a);
			// Missing is never registered, so that sum reads as NaN, while the malformed texts
			// yield the shared TypeMismatch instance, checked by reference with Assert.Same.
			Expression unknown = Add(configuration, "Unknown", "A + Missing");
			Expression twoOperators = Add(configuration, "TwoOperators", "A + * 2");
			Expression unclosed = Add(configuration, "Unclosed", "(A + 2");
			configuration.Connect();

			a.Value = new CyveDex.Values.Double(1);
			Assert.True(double.IsNaN(unknown.Value.ToDouble()));
			Assert.Same(CyveDex.Values.Values.TypeMismatch, twoOperators.Value);
			Assert.Same(CyveDex.Values.Values.TypeMismatch, unclosed.Value);
		}

		[Fact]
		public void NumericVariableKeepsValuesWithinItsRange()
		{
			NumericVariable variable = new NumericVariable();
			variable.Minimum = -50;
			variable.Maximum = 100;
			// 150 clamps to Maximum 100, -80 clamps to Minimum -50, and 30 lies inside the range
			// and is kept as written.
			variable.Value = new CyveDex.Values.Double(150);
			Assert.Equal(100, variable.Value.ToDouble());
			variable.Value = new CyveDex.Values.Double(-80);
			Assert.Equal(-50, variable.Value.ToDouble());
			variable.Value = new CyveDex.Values.Double(30);
			Assert.Equal(30, variable.Value.ToDouble());
		}

		[Fact]
		public void TriangleWaveRisesAndFallsWithinItsRange()
		{
			Configuration configuration = new Configuration();
			TriangleWave wave = new TriangleWave();
			configuration.Children.Add("TriangleWave", wave);
			wave.Minimum = 5;
			wave.Maximum = 95;
			wave.Period = 1;
			configuration.Connect();

			// With Period 1 and 14 ticks, at least three rises and three falls are required, so
			// the wave must turn more than once within the recording.
			double[] values = Record(wave, 14);
			wave.Disconnect();
			int rises = 0;
			int falls = 0;
			for (int i = 1; i < values.Length; i++)
			{
				Assert.InRange(values[i], 5, 95);
				if (values[i] > values[i - 1]) rises++;
				if (values[i] < values[i - 1]) falls++;
			}
			Assert.True(rises >= 3 && falls >= 3, rises + " rises, " + falls + " falls");
			// After Disconnect, two further ticks must both show the last recorded value, so the
			// wave stops advancing.
			Assert.Equal(new double[] {values[13], values[13]}, Record(wave, 2));
		}

		[Fact]
		public void NoiseVariesWithinItsRange()
		{
			Noise noise = new Noise();
			noise.Minimum = -10;
			noise.Maximum = 10;
			noise.Connect();
			// Noise is connected on its own, without a Configuration, because no expression has to
			// find it by name.
			double[] values = Record(noise, 6);
			noise.Disconnect();
			foreach (double value in values) Assert.InRange(value, -10, 10);
			// Two consecutive samples must differ; after Disconnect the value must hold still at
			// the last one.
			Assert.NotEqual(values[0], values[1]);
			Assert.Equal(new double[] {values[5], values[5]}, Record(noise, 2));
		}

		[Fact]
		public void NoisyWaveAsTheDemoSetsItUpStaysWithinItsSpan()
		{
			Configuration configuration = new Configuration();
			TriangleWave wave = new TriangleWave();
			configuration.Children.Add("TriangleWave", wave);
			wave.Maximum = 95;
			wave.Minimum = 5;
			wave.Period = 2;
			Noise noise = new Noise();
			configuration.Children.Add("Noise", noise);
			noise.Maximum = 10.0;
			noise.Minimum = -10.0;
			Expression noisyWave = Add(configuration, "NoisyWave", "TriangleWave + Noise");
			configuration.Connect();

			// The wave spans 5..95 and the noise spans -10..10, so their sum must stay within 5-10
			// = -5 and 95+10 = 105.
			double[] values = Record(noisyWave, 10);
			wave.Disconnect();
			noise.Disconnect();
			// The first and tenth samples must differ, which shows the sum actually moves over the
			// ten ticks.
			foreach (double value in values) Assert.InRange(value, -5, 105);
			Assert.NotEqual(values[0], values[9]);
		}
	}
}
