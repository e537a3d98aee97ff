using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's draws in one distribution group: how many of each reward item type they got.
	/// </summary>
	public class SCDistributionInfo
	{
		protected Dictionary<int, int> mItemCounts = new Dictionary<int, int>();

		protected int GetItemCount(int inItemType)
		{
			int count;
			return mItemCounts.TryGetValue(inItemType, out count) ? count : 0;
		}

		public void IncrementItemCount(int inItemType)
		{
			mItemCounts[inItemType] = GetItemCount(inItemType) + 1;
		}
	}
}
