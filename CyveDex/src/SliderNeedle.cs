using System;
using CyveDex.Channels;

namespace CyveDex.Controls
{
	public enum SliderNeedleStyles
	{
		/// <summary>The user drags the needle; its value goes to DestinationChannel.</summary>
		Manual,
		/// <summary>The needle follows SourceChannel and passes its value to DestinationChannel.</summary>
		SourceChannel
	}

	/// <summary>
	/// The needle of a Slider.
	/// </summary>
	public class SliderNeedle
	{
		private SliderNeedleStyles style = SliderNeedleStyles.Manual;
		private Channel sourceChannel;
		private Channel destinationChannel;

		public SliderNeedleStyles Style
		{
			get { return style; }
			set { style = value; }
		}

		public Channel SourceChannel
		{
			get { return sourceChannel; }
			set { sourceChannel = value; }
		}

		public Channel DestinationChannel
		{
			get { return destinationChannel; }
			set { destinationChannel = value; }
		}
	}
}
