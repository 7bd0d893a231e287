using System;

namespace CyveDex.Channels
{
	/// <summary>
	/// Holds named channels and other objects, so that channels can find each other by name.
	/// </summary>
	public class Configuration
	{
		private ChildCollection children;

		public Configuration()
		{
			children = new ChildCollection(this);
		}

		public ChildCollection Children
		{
			get { return children; }
		}

		/// <summary>
		/// Connects every child channel in the order they were added.
		/// </summary>
		public void Connect()
		{
			foreach (object child in children)
			{
				Channel channel = child as Channel;
				if (channel != null) channel.Connect();
			}
		}
	}
}
