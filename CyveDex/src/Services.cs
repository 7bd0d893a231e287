using System;

namespace CyveDex.Channels
{
	/// <summary>
	/// The updaters shared by all channels.
	/// </summary>
	public class Services
	{
		public static readonly Updater FastUpdater = new Updater(0.1);
	}
}
