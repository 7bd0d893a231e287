/*
 * Samples each trace's source channel every 100 ms into a rolling list of timestamped arrays,
 * keeping only the last Range seconds, and then repaints. OnPaint finds the lowest and highest
 * sampled values and lets each Scale fit its axis to them. It then draws both axes and draws each
 * trace as line segments inside the plot area, mapping time to x and value to y with the left
 * scale's bounds. A missing channel or a NaN value leaves a gap in its line, and replacing Traces
 * clears the history.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CyveDex.Channels;

namespace CyveDex.Controls
{
	/// <summary>
	/// Trends the values of its traces' channels over the last Range seconds, newest at the
	/// right, against the left scale. Channels are sampled on the control's own timer.
	/// </summary>
	public class Trend : Control
	{
		/// <summary>
		/// Room on each side of the plot for a scale's marks and labels.
		/// </summary>
		private const int ScaleWidth = 36;
		private const int Pad = 8;

		private Color borderColor = SystemColors.ControlDark;
		private int range = 10;
		private TraceCollection traces = new TraceCollection(new Trace[0]);
		private Scale leftScale = new Scale();
		private Scale rightScale = new Scale();
		// The samples, oldest first: each holds the time in seconds, then a value per trace.
		private ArrayList samples = new ArrayList();
		/// <summary>
		/// Sample times are seconds since this moment, so they stay small and increase.
		/// </summary>
		private DateTime start = DateTime.UtcNow;
		private Timer timer = new Timer();

		public Trend()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Window;
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) timer.Dispose();
			base.Dispose(disposing);
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		/// <summary>
		/// Seconds of history shown.
		/// </summary>
		public int Range
		{
			get { return range; }
			set { range = value; Invalidate(); }
		}

		public TraceCollection Traces
		{
			get { return traces; }
			set
			{
				traces = value;
				// Old samples hold one value per old trace. Clearing them stops earlier values
				// from being drawn under the new traces' indexes.
				samples.Clear();
			}
		}

		public Scale LeftScale
		{
			get { return leftScale; }
		}

		public Scale RightScale
		{
			get { return rightScale; }
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			double now = (DateTime.UtcNow - start).TotalSeconds;
			// Layout: [time, value of trace 0, value of trace 1, …].
			double[] sample = new double[traces.Count + 1];
			sample[0] = now;
			for (int i = 0; i < traces.Count; i++)
			{
				Channel source = traces[i].SourceChannel;
				sample[i + 1] = source == null ? double.NaN : source.Value.ToDouble();
			}
			// The new sample is added before trimming, so samples[0] always exists in the loop.
			// Example: with range 10 at now = 25.3, samples before 15.3 are dropped.
			samples.Add(sample);
			while (((double[])samples[0])[0] < now - range) samples.RemoveAt(0);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The plot leaves ScaleWidth on both sides and Pad above and below.
			Rectangle plot = new Rectangle(ScaleWidth, Pad, Width - 2 * ScaleWidth - 1, Height - 2 * Pad - 1);
			if (plot.Width <= 0 || plot.Height <= 0) return;
			// NaN fails both comparisons and is skipped. With no usable values, low and high stay
			// infinite and Fit keeps the configured axis.
			double low = double.PositiveInfinity;
			double high = double.NegativeInfinity;
			foreach (double[] sample in samples)
			{
				for (int i = 1; i < sample.Length; i++)
				{
					if (sample[i] < low) low = sample[i];
					if (sample[i] > high) high = sample[i];
				}
			}
			double bottom;
			double top;
			rightScale.Fit(low, high, out bottom, out top);
			DrawScale(g, rightScale, plot, bottom, top, plot.Right);
			// The left scale is fitted last, so the bottom and top used below for the traces are
			// the left scale's.
			leftScale.Fit(low, high, out bottom, out top);
			DrawScale(g, leftScale, plot, bottom, top, plot.Left);

			double now = (DateTime.UtcNow - start).TotalSeconds;
			// Clipping keeps segments that fall outside bottom..top, or older than Range, inside
			// the plot.
			g.SetClip(plot);
			for (int i = 0; i < traces.Count; i++)
			{
				Pen pen = new Pen(traces[i].LineColor, traces[i].Width);
				PointF last = PointF.Empty;
				bool drawn = false;
				foreach (double[] sample in samples)
				{
					// A missing or NaN value ends the current segment, so the next valid point
					// starts a new one instead of bridging the gap.
					if (i + 1 >= sample.Length || double.IsNaN(sample[i + 1]))
					{
						drawn = false;
						continue;
					}
					// A sample taken now sits at plot.Right and one Range old sits at plot.Left.
					// Example: range 10, width 500, 4 s old gives x = Right - 200.
					PointF point = new PointF(
						(float)(plot.Right - (now - sample[0]) / range * plot.Width),
						(float)(plot.Bottom - (sample[i + 1] - bottom) / (top - bottom) * plot.Height));
					if (drawn) g.DrawLine(pen, last, point);
					last = point;
					drawn = true;
				}
				pen.Dispose();
			}
			g.ResetClip();
			Pen border = new Pen(borderColor);
			g.DrawRectangle(border, plot);
			border.Dispose();
		}

		/// <summary>
		/// Draws a scale's marks and labels beside the plot at x, the left or right edge.
		/// </summary>
		private void DrawScale(Graphics g, Scale scale, Rectangle plot, double bottom, double top, int x)
		{
			// A non-positive step would never move the loop below past top.
			if (scale.MajorMarksRepeat <= 0) return;
			Pen mark = new Pen(borderColor);
			Pen grid = new Pen(SystemColors.ControlLight);
			Brush text = new SolidBrush(ForeColor);
			StringFormat format = new StringFormat();
			format.Alignment = x == plot.Left ? StringAlignment.Far : StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			int side = x == plot.Left ? -1 : 1;
			// The first mark is the lowest MajorMarksStart + k × repeat at or above bottom.
			// Example: start 0, repeat 20, bottom -25 gives ceiling(-1.25) = -1, so -20.
			double first = scale.MajorMarksStart + Math.Ceiling((bottom - scale.MajorMarksStart) / scale.MajorMarksRepeat) * scale.MajorMarksRepeat;
			for (double value = first; value <= top; value += scale.MajorMarksRepeat)
			{
				float y = (float)(plot.Bottom - (value - bottom) / (top - bottom) * plot.Height);
				// Grid lines are drawn only with the left scale, so each one appears once.
				if (x == plot.Left) g.DrawLine(grid, plot.Left, y, plot.Right, y);
				g.DrawLine(mark, x, y, x + 4 * side, y);
				g.DrawString(value.ToString(), Font, text, x + 6 * side, y, format);
			}
			mark.Dispose();
			grid.Dispose();
			text.Dispose();
			format.Dispose();
		}
	}
}
