using System;
using System.Collections;

namespace CyveDex.Channels
{
	/// <summary>
	/// The children of a Configuration by name, enumerated in the order added.
	/// </summary>
	public class ChildCollection : IEnumerable
	{
		private Configuration owner;
		private Hashtable byName = new Hashtable();
		private ArrayList ordered = new ArrayList();

		internal ChildCollection(Configuration owner)
		{
			this.owner = owner;
		}

		public void Add(string name, object child)
		{
			byName.Add(name, child);
			ordered.Add(child);
			Channel channel = child as Channel;
			if (channel != null) channel.configuration = owner;
		}

		/// <summary>
		/// The object registered under name, or null.
		/// </summary>
		public object GetObject(string name)
		{
			return byName[name];
		}

		public IEnumerator GetEnumerator()
		{
			return ordered.GetEnumerator();
		}
	}
}
