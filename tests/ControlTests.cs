/*
 * Hosts each control in a shown form and checks its behaviour from outside. The Slider needle
 * either copies its source channel to its destination or writes the value it is dragged to. The
 * Trend is rendered to a bitmap, the plot frame is located by its magenta border, and the mean row
 * of each trace colour near the right edge is compared with where the value should fall on the
 * scale. The forms are disposed in finally blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyveDex.Channels;
using CyveDex.Controls;
using CyveDex.Logic.Channels;
using Xunit;

namespace CyveDex.Tests
{
	public class ControlTests
	{
		/// <summary>
		/// The client area is 20 pixels larger than the control each way, which leaves the whole
		/// control visible.
		/// </summary>
		private static Form Show(Control control)
		{
			Form form = new Form();
			form.ClientSize = new Size(control.Width + 20, control.Height + 20);
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		/// <summary>
		/// A slider that the test drags as a mouse would.
		/// </summary>
		private class DraggedSlider : Slider
		{
			/// <summary>
			/// Sends down, move and up in that order at the horizontal middle, so only the vertical
			/// positions matter.
			/// </summary>
			public void Drag(int fromY, int toY)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, Width / 2, fromY, 0));
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, Width / 2, toY, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, Width / 2, toY, 0));
			}
		}

		[Fact]
		public void SliderPassesItsSourceOnOrWritesTheValueDraggedTo()
		{
			DraggedSlider slider = new DraggedSlider();
			slider.Size = new Size(40, 208);
			Channel source = new Channel();
			NumericVariable destination = new NumericVariable();
			destination.Minimum = -50;
			destination.Maximum = 100;
			slider.Needle.DestinationChannel = destination;
			slider.Needle.SourceChannel = source;
			// In SourceChannel style the needle passes the source value on to the destination;
			// pumping 300 ms lets the timer-driven copy happen.
			slider.Needle.Style = SliderNeedleStyles.SourceChannel;
			Form form = Show(slider);
			try
			{
				source.Value = new CyveDex.Values.Double(40);
				Ui.Pump(300);
				Assert.Equal(40, destination.Value.ToDouble());

				slider.Needle.Style = SliderNeedleStyles.Manual;
				// Half the height lies midway on -50..100, which is 25; the range 24..26 allows
				// for pixel rounding.
				slider.Drag(50, slider.Height / 2);
				Assert.InRange(destination.Value.ToDouble(), 24, 26);
				// In Manual style a new source value of 90 must leave the dragged value unchanged.
				source.Value = new CyveDex.Values.Double(90);
				Ui.Pump(300);
				Assert.InRange(destination.Value.ToDouble(), 24, 26);
				// Dragging 50 pixels past the bottom edge must clamp to the destination's Minimum
				// of -50.
				slider.Drag(slider.Height / 2, slider.Height + 50);
				Assert.Equal(-50, destination.Value.ToDouble());
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// The mean row of the pixels of color in column x, or -1 where there are none.
		/// </summary>
		private static double Row(Bitmap bitmap, int x, Color color)
		{
			int sum = 0;
			int count = 0;
			for (int y = 0; y < bitmap.Height; y++)
			{
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
				{
					sum += y;
					count++;
				}
			}
			// Returns -1 when no pixel in the column has the colour, which is how a trace drawn
			// out of view is detected.
			return count == 0 ? -1 : (double)sum / count;
		}

		[Fact]
		public void TrendDrawsEachTraceAtItsValueOnAFixedOrAdjustedScale()
		{
			Trend trend = new Trend();
			trend.Size = new Size(304, 208);
			trend.BorderColor = Color.Magenta;
			trend.Range = 5;
			trend.LeftScale.AutoAdjust = false;
			// Major marks every 25 from -50 are what the adjusted scale snaps to, which is why -80
			// widens the axis down to -100.
			trend.LeftScale.MajorMarksRepeat = 25F;
			trend.LeftScale.MajorMarksStart = -50;
			trend.LeftScale.Minimum = -50;
			Trace above = new Trace();
			above.LineColor = Color.Red;
			above.Width = 2;
			Trace below = new Trace();
			below.LineColor = Color.Blue;
			below.Width = 2;
			trend.Traces = new TraceCollection(new Trace[] {above, below});
			above.SourceChannel = new Channel();
			above.SourceChannel.Value = new CyveDex.Values.Double(25);
			below.SourceChannel = new Channel();
			below.SourceChannel.Value = new CyveDex.Values.Double(-80);
			Form form = Show(trend);
			try
			{
				// One second of pumping lets the trend gather samples before it is drawn.
				Ui.Pump(1000);
				Bitmap bitmap = new Bitmap(trend.Width, trend.Height);
				trend.DrawToBitmap(bitmap, new Rectangle(0, 0, trend.Width, trend.Height));
				// The plot's frame is drawn in BorderColor: find its top, bottom and right edge.
				int top = 0;
				while (bitmap.GetPixel(trend.Width / 2, top).ToArgb() != Color.Magenta.ToArgb()) top++;
				int bottom = trend.Height - 1;
				while (bitmap.GetPixel(trend.Width / 2, bottom).ToArgb() != Color.Magenta.ToArgb()) bottom--;
				int right = trend.Width - 1;
				while (bitmap.GetPixel(right, (top + bottom) / 2).ToArgb() != Color.Magenta.ToArgb()) right--;
				// 15 pixels inside the right border reads the newest samples while staying clear
				// of the frame line.
				int x = right - 15;

				// Fixed at -50..100: 25 is half way up, and -80 lies below the floor, unseen.
				Assert.InRange(Row(bitmap, x, Color.Red), bottom - 0.5 * (bottom - top) - 2, bottom - 0.5 * (bottom - top) + 2);
				// Blue must be absent from the column, since -80 lies below the fixed floor.
				Assert.Equal(-1, Row(bitmap, x, Color.Blue));

				// Adjusted, the axis takes in -80 down to the mark at -100.
				trend.LeftScale.AutoAdjust = true;
				trend.DrawToBitmap(bitmap, new Rectangle(0, 0, trend.Width, trend.Height));
				// On -100..100, 25 sits 125/200 = 0.625 of the way up and -80 sits 20/200 = 0.1
				// up, each with a tolerance of 2 pixels.
				Assert.InRange(Row(bitmap, x, Color.Red), bottom - 0.625 * (bottom - top) - 2, bottom - 0.625 * (bottom - top) + 2);
				Assert.InRange(Row(bitmap, x, Color.Blue), bottom - 0.1 * (bottom - top) - 2, bottom - 0.1 * (bottom - top) + 2);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
