using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A probability distribution of the misc_infs bundle: the chance, in percent, of each item
	/// id ("items": id to percent), and the group whose draws are counted together.
	/// </summary>
	public class SCProbabilityDistributionInfo
	{
		protected int mId;
		protected int mGroupId;
		protected Dictionary<int, int> mItemPercents = new Dictionary<int, int>();

		public int GetId() { return mId; }
		public int GetGroupId() { return mGroupId; }
		public Dictionary<int, int> GetItemPercents() { return mItemPercents; }

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mGroupId = SCEconomyJSON.GetInt(inJson, "grp_id");
			mItemPercents.Clear();
			Dictionary<string, object> items = inJson.ContainsKey("items") ? inJson["items"] as Dictionary<string, object> : null;
			if (items != null)
			{
				foreach (KeyValuePair<string, object> pair in items)
				{
					mItemPercents[Convert.ToInt32(pair.Key)] = Convert.ToInt32(pair.Value);
				}
			}
		}
	}
}
