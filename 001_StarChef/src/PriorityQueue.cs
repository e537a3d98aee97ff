using System.Collections.Generic;

namespace PriorityQueue
{
	/// <summary>
	/// Entries kept in the order of their priority under the comparer, first the one that
	/// compares lowest; entries of equal priority keep the order they were added in.
	/// </summary>
	public class PriorityQueue<TPriority, TValue>
	{
		private List<KeyValuePair<TPriority, TValue>> mEntries;
		private IComparer<TPriority> mComparer;

		public PriorityQueue(IComparer<TPriority> inComparer)
		{
			mEntries = new List<KeyValuePair<TPriority, TValue>>();
			mComparer = inComparer ?? Comparer<TPriority>.Default;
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

		/// <summary>
		/// The first entry; the queue must not be empty.
		/// </summary>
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
