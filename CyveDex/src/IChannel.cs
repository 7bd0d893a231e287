using System;
using CyveDex.Values;

namespace CyveDex.Channels
{
	public delegate void ValueChangedEventHandler(IChannel sender, Value newVal);

	/// <summary>
	/// A named point of data that publishes each new value it takes.
	/// </summary>
	public interface IChannel
	{
		Value Value { get; set; }

		event ValueChangedEventHandler ValueChanged;
	}
}
