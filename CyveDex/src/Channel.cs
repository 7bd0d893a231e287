using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using CyveDex.Values;

namespace CyveDex.Channels
{
	/// <summary>
	/// A channel that holds a value, NotConnected until one is written, and raises ValueChanged
	/// on every write.
	/// </summary>
	[Serializable]
	public class Channel : IChannel, ISerializable, INotifyPropertyChanged
	{
		private Value channelValue = Values.Values.NotConnected;
		// The configuration this channel was added to; names are looked up there.
		[NonSerialized]
		internal Configuration configuration;

		public event ValueChangedEventHandler ValueChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		public Channel()
		{
		}

		protected Channel(SerializationInfo info, StreamingContext context)
		{
			channelValue = (Value)info.GetValue("Value", typeof(Value));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Value", channelValue);
		}

		[Description("The value of this channel. ")]
		[Category("Channel")]
		public virtual Value Value
		{
			get { return channelValue; }
			set
			{
				channelValue = value;
				ValueChangedEventHandler handler = ValueChanged;
				if (handler != null) handler(this, value);
			}
		}

		public virtual void Connect()
		{
		}

		public virtual void Disconnect()
		{
		}

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// Returns the object registered under name in this channel's configuration, or null.
		/// </summary>
		protected object OnObjectSearch(string name)
		{
			if (configuration == null) return null;
			return configuration.Children.GetObject(name);
		}
	}
}
