using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A group of a reward pick: how many items to pick ("count") and from which item ids
	/// ("item_ids").
	/// </summary>
	public class SCItemsCountInfo
	{
		private int mCount;
		private List<int> mItemIds = new List<int>();

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mCount = inJson.ContainsKey("count") ? Convert.ToInt32(inJson["count"]) : 0;
			mItemIds.Clear();
			List<object> ids = inJson.ContainsKey("item_ids") ? (inJson["item_ids"] as List<object>) : null;
			if (ids != null)
			{
				foreach (object id in ids)
				{
					mItemIds.Add(Convert.ToInt32(id));
				}
			}
		}

		public int GetCount()
		{
			return mCount;
		}

		public List<int> GetItemIds()
		{
			return mItemIds;
		}
	}
}
