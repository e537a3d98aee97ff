using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward of a community event: an item and how many. Read from {"rwd_id", "rwd_cnt"}.
	/// </summary>
	public class SCCommunityEventRewardConfig
	{
		protected int mRewardItemId;
		protected int mRewardItemCount;

		public SCCommunityEventRewardConfig(Dictionary<string, object> inJson)
		{
			mRewardItemId = Convert.ToInt32(inJson["rwd_id"]);
			mRewardItemCount = Convert.ToInt32(inJson["rwd_cnt"]);
		}

		public int GetRewardItemId()
		{
			return mRewardItemId;
		}

		public int GetRewardItemCount()
		{
			return mRewardItemCount;
		}
	}
}
