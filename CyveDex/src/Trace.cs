using System;
using System.Drawing;
using CyveDex.Channels;

namespace CyveDex.Controls
{
	/// <summary>
	/// One line of a Trend: the channel it samples and how it is drawn.
	/// </summary>
	public class Trace
	{
		private Color lineColor = Color.Black;
		private int width = 1;
		private Channel sourceChannel;

		public Color LineColor
		{
			get { return lineColor; }
			set { lineColor = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public Channel SourceChannel
		{
			get { return sourceChannel; }
			set { sourceChannel = value; }
		}
	}
}
