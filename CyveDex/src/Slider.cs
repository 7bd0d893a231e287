/*
 * Draws a vertical track with the maximum labelled at the top, the minimum at the bottom, and a
 * triangular needle at the current position. In Manual style, a left-button drag maps the
 * pointer's y to a value, clamps it and writes it to DestinationChannel. In SourceChannel style, a
 * 100 ms timer copies SourceChannel's value to DestinationChannel and shows what that channel
 * kept. The field position is shared by both paths and OnPaint, which reads Minimum and Maximum
 * afresh on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyveDex.Channels;
using CyveDex.Logic.Channels;

namespace CyveDex.Controls
{
	/// <summary>
	/// A vertical slider with one needle, scaled to the Minimum..Maximum of the NumericVariable
	/// it writes to (0..100 for any other channel). Channels are read and written on the
	/// control's own timer, or as the user drags the needle.
	/// </summary>
	public class Slider : Control
	{
		// Room above and below the track for the scale's labels.
		private const int Pad = 14;

		private Color borderColor = SystemColors.ControlDark;
		private SliderNeedle needle = new SliderNeedle();
		/// <summary>
		/// NaN means no needle is drawn until the timer or a drag sets a value.
		/// </summary>
		private double position = double.NaN;
		private bool dragging = false;
		private Timer timer = new Timer();

		public Slider()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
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

		public SliderNeedle Needle
		{
			get { return needle; }
		}

		private double Minimum
		{
			get
			{
				NumericVariable variable = needle.DestinationChannel as NumericVariable;
				return variable == null ? 0 : variable.Minimum;
			}
		}

		private double Maximum
		{
			get
			{
				NumericVariable variable = needle.DestinationChannel as NumericVariable;
				return variable == null ? 100 : variable.Maximum;
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Manual sliders and sliders without a source ignore the timer, so only a drag moves
			// their needle.
			if (needle.Style != SliderNeedleStyles.SourceChannel || needle.SourceChannel == null) return;
			CyveDex.Values.Value value = needle.SourceChannel.Value;
			if (needle.DestinationChannel != null)
			{
				needle.DestinationChannel.Value = value;
				// Reading the value back shows what the destination stored, such as a
				// NumericVariable's clamped value, rather than the raw source.
				value = needle.DestinationChannel.Value;
			}
			position = value.ToDouble();
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A drag starts only in Manual style with the left button. Later moves follow it until
			// the mouse is released.
			dragging = needle.Style == SliderNeedleStyles.Manual && e.Button == MouseButtons.Left;
			if (dragging) MoveNeedle(e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging) MoveNeedle(e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		/// <summary>
		/// Puts the needle at the value under y and writes it to DestinationChannel.
		/// </summary>
		private void MoveNeedle(int y)
		{
			double minimum = Minimum;
			double maximum = Maximum;
			// The track runs from Pad to Height - Pad. Example: Height 128 gives 100 px; with
			// 0..100, y = 64 gives 100 - 50/100 × 100 = 50, and y = 14 gives the maximum.
			double value = maximum - (double)(y - Pad) / (Height - 2 * Pad) * (maximum - minimum);
			// Points above or below the track are held at the ends of the range.
			position = Math.Max(minimum, Math.Min(maximum, value));
			if (needle.DestinationChannel != null) needle.DestinationChannel.Value = new CyveDex.Values.Double(position);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			double minimum = Minimum;
			double maximum = Maximum;
			int middle = Width / 2;
			Pen border = new Pen(borderColor);
			g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
			g.DrawLine(border, middle, Pad, middle, Height - Pad);
			border.Dispose();

			Brush text = new SolidBrush(ForeColor);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			// The maximum label goes at the top edge and the minimum label in the bottom Pad
			// strip, centred on the track.
			g.DrawString(maximum.ToString(), Font, text, middle, 1, format);
			g.DrawString(minimum.ToString(), Font, text, middle, Height - Pad, format);
			text.Dispose();
			format.Dispose();

			// The labels and track are still drawn, but there is no needle without a position or
			// with an empty or inverted range.
			if (double.IsNaN(position) || maximum <= minimum) return;
			double clamped = Math.Max(minimum, Math.Min(maximum, position));
			// The inverse of MoveNeedle's mapping, so a value dragged to y is drawn back at the
			// same y, apart from rounding.
			int y = Pad + (int)((maximum - clamped) / (maximum - minimum) * (Height - 2 * Pad));
			g.FillPolygon(SystemBrushes.ControlDarkDark, new Point[] {
				new Point(4, y - 5), new Point(Width - 5, y), new Point(4, y + 5)});
		}
	}
}
