/*
 * Drives the FilterDemo form through its controls, found by name, while a TestLicenceContext lets
 * the filters be created. Each test opens the form, pumps the message loop so timers and ticks
 * run, then samples trend traces, clicks buttons or moves trackbars and checks the effect. The
 * form is disposed in finally, except in the close test, where closing it is the thing being
 * tested.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CyveDex.Channels;
using CyveDex.Controls;
using CyveDex.Logic.Expressions;
using CyveDex.Logic.Filters;
using CyveDex.Logic.Filters.Demonstration;
using Xunit;

namespace CyveDex.Tests
{
	/// <summary>
	/// Builds the FilterDemo form as Main does, behind the licence, and uses it.
	/// </summary>
	public class DemoTests
	{
		private static FilterDemo Open()
		{
			FilterDemo form = new FilterDemo();
			form.Show();
			// Pumping 200 ms lets the form paint and its first ticks run before any test reads it.
			Ui.Pump(200);
			return form;
		}

		private static Control Find(Form form, string name)
		{
			// Searches nested controls too; an unknown name gives an empty array, and indexing it
			// throws.
			return form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Samples the trend's input and output traces every 0.1 s for three seconds, long enough
		/// for a period of the noisy wave.
		/// </summary>
		private static double[][] Sample(Form form, string trendName)
		{
			Trend trend = (Trend)Find(form, trendName);
			// 30 samples at 100 ms each cover three seconds; row 0 holds the first trace's source
			// and row 1 the second's.
			double[][] samples = new double[][] {new double[30], new double[30]};
			for (int i = 0; i < 30; i++)
			{
				Ui.Pump(100);
				samples[0][i] = trend.Traces[0].SourceChannel.Value.ToDouble();
				samples[1][i] = trend.Traces[1].SourceChannel.Value.ToDouble();
			}
			return samples;
		}

		/// <summary>
		/// The sum of the steps between samples, from the fifth on.
		/// </summary>
		private static double Variation(double[] values)
		{
			double sum = 0;
			// Starting at the fifth sample skips the first half second, while the filter is still
			// settling.
			for (int i = 5; i < values.Length; i++) sum += Math.Abs(values[i] - values[i - 1]);
			return sum;
		}

		private static void Scroll(Form form, string name, int position)
		{
			TrackBar bar = (TrackBar)Find(form, name);
			bar.Value = position;
			// Setting Value alone does not raise Scroll, so OnScroll is invoked through reflection
			// to run the form's handler as a user drag would.
			typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] {EventArgs.Empty});
		}

		[Fact]
		public void LowPassTabFiltersTheNoisyWave()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				try
				{
					double[][] samples = Sample(form, "trendLowPassFilter");
					double[] input = samples[0];
					double[] output = samples[1];
					// lowest starts at 100 and highest at 0, so the first in-range output replaces
					// both.
					double lowest = 100;
					double highest = 0;
					for (int i = 5; i < input.Length; i++)
					{
						Assert.InRange(input[i], 0, 100);
						Assert.InRange(output[i], 0, 100);
						lowest = Math.Min(lowest, output[i]);
						highest = Math.Max(highest, output[i]);
					}
					// A span over 40 shows the output still follows the wave, while a smaller
					// total variation than the input shows the noise was damped.
					Assert.True(highest - lowest > 40, "the output spans " + lowest + " to " + highest);
					Assert.True(Variation(output) < Variation(input), "the output is not smoother than the input");
				}
				finally
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void HighPassTabSwingsBelowZero()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				try
				{
					((TabControl)Find(form, "tabControl")).SelectedIndex = 1;
					// The second tab is selected first, so the high-pass trend is the one shown
					// and sampled.
					double[] output = Sample(form, "trendHighPassFilter")[1];
					// Both extremes start at 0, so the check passes only if the output goes both
					// below and above zero.
					double lowest = 0;
					double highest = 0;
					for (int i = 5; i < output.Length; i++)
					{
						lowest = Math.Min(lowest, output[i]);
						highest = Math.Max(highest, output[i]);
					}
					Assert.True(lowest < 0 && highest > 0, "the output spans " + lowest + " to " + highest);
				}
				finally
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void ManualInputDetachesTheSliderFromTheNoisyWave()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				try
				{
					CheckBox manual = (CheckBox)Find(form, "chkManualInputLowPassFilter");
					Slider slider = (Slider)Find(form, "sliderInputLowPassFilter");
					// Checking the box must switch the needle to Manual and clear its source;
					// unchecking it restores the Expression source.
					manual.Checked = true;
					Assert.Equal(SliderNeedleStyles.Manual, slider.Needle.Style);
					Assert.Null(slider.Needle.SourceChannel);
					manual.Checked = false;
					Assert.Equal(SliderNeedleStyles.SourceChannel, slider.Needle.Style);
					Assert.IsType<Expression>(slider.Needle.SourceChannel);
				}
				finally
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void TrackbarsSetTheFilterTimeAndItsLabel()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				try
				{
					// Trackbar position 4 must give both the label "750 milliseconds" and a filter
					// T of 0.75 seconds.
					Scroll(form, "barLowPassFilterTime", 4);
					Assert.Equal("750 milliseconds", Find(form, "lblLowPassFilterTime").Text);
					Assert.Equal(0.75, ((LowPass)((Trend)Find(form, "trendLowPassFilter")).Traces[1].SourceChannel).T);
					Scroll(form, "barHighPassFilterTime", 4);
					Assert.Equal("750 milliseconds", Find(form, "lblHighPassFilterTime").Text);
					Assert.Equal(0.75, ((HighPass)((Trend)Find(form, "trendHighPassFilter")).Traces[1].SourceChannel).T);
				}
				finally
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void PropertiesAndInformationButtonsSwitchAndHideTheInformationArea()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				try
				{
					Button properties = (Button)Find(form, "cmdShowLowPassFilterProperties");
					Button information = (Button)Find(form, "cmdShowLowPassInfo");
					// The width as opened is recorded, so that hiding and reshowing the
					// information area can be compared against it.
					int wide = form.Width;

					properties.PerformClick();
					Assert.True(Find(form, "propertiesLowPassFilter").Visible);
					Assert.False(Find(form, "groupLowPassFilterInfo").Visible);
					Assert.Equal("Properties <<", properties.Text);
					Assert.Equal("Information >>", information.Text);

					information.PerformClick();
					Assert.True(Find(form, "groupLowPassFilterInfo").Visible);
					Assert.Contains("Filter Time Period trackbar", Find(form, "groupLowPassFilterInfo").Controls[0].Text);
					// After the "<<" captions are removed, no "<" may remain, so the page's markup
					// has been stripped from the text shown.
					Assert.DoesNotContain("<", Find(form, "groupLowPassFilterInfo").Controls[0].Text.Replace("<<", ""));
					Assert.Equal("Properties >>", properties.Text);
					Assert.Equal("Information <<", information.Text);

					// A second click hides the area and shrinks the form to its minimum width; a
					// third click restores the width it opened at.
					information.PerformClick();
					Assert.Equal(form.MinimumSize.Width, form.Width);
					Assert.Equal("Information >>", information.Text);
					information.PerformClick();
					Assert.Equal(wide, form.Width);
				}
				finally
				{
					form.Dispose();
				}
			}
		}

		[Fact]
		public void CloseClosesTheForm()
		{
			using (new TestLicenceContext())
			{
				FilterDemo form = Open();
				((Button)Find(form, "cmdClose")).PerformClick();
				// No finally block is used here, because the click itself must have disposed the
				// form.
				Assert.True(form.IsDisposed);
			}
		}
	}
}
