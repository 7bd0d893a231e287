using System;
using System.Threading;
using System.Windows.Forms;

namespace CyveDex.Tests
{
	public class Ui
	{
		/// <summary>
		/// Lets the UI thread run its timers and painting for the given time.
		/// </summary>
		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
			while (DateTime.UtcNow < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
