using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Entries kept in priority order: Peek gives the entry whose priority the comparer orders
	/// first, and entries of equal priority come out in the order they were added.
	/// </summary>
	public class PriorityQueue<TPriority, TValue>
	{
		private List<KeyValuePair<TPriority, TValue>> mEntries = new List<KeyValuePair<TPriority, TValue>>();
		private IComparer<TPriority> mComparer;

		public PriorityQueue(IComparer<TPriority> inComparer)
		{
			mComparer = inComparer;
		}

		public int Count
		{
			get { return mEntries.Count; }
		}

		public void Add(KeyValuePair<TPriority, TValue> inEntry)
		{
			int index = mEntries.Count;
			while (index > 0 && mComparer.Compare(mEntries[index - 1].Key, inEntry.Key) > 0)
			{
				index--;
			}
			mEntries.Insert(index, inEntry);
		}

		public KeyValuePair<TPriority, TValue> Peek()
		{
			return mEntries[0];
		}

		public bool Remove(KeyValuePair<TPriority, TValue> inEntry)
		{
			return mEntries.Remove(inEntry);
		}
	}
}
