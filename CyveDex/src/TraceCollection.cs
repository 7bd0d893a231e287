using System;
using System.Collections;

namespace CyveDex.Controls
{
	/// <summary>
	/// The traces of a Trend, in drawing order.
	/// </summary>
	public class TraceCollection : CollectionBase
	{
		public TraceCollection(Trace[] traces)
		{
			InnerList.AddRange(traces);
		}

		public Trace this[int index]
		{
			get { return (Trace)InnerList[index]; }
		}
	}
}
