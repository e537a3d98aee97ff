using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A personal goal of a community event: once the player has given "cnt" sink items, its
	/// reward can be collected. Read from {"id", "cnt", "rwd_id", "rwd_cnt"}.
	/// </summary>
	public class SCCommunityEventGoalConfig : SCCommunityEventRewardConfig
	{
		protected int mId;
		protected int mCount;

		public SCCommunityEventGoalConfig(Dictionary<string, object> inJson) : base(inJson)
		{
			mId = Convert.ToInt32(inJson["id"]);
			mCount = Convert.ToInt32(inJson["cnt"]);
		}

		public int GetId()
		{
			return mId;
		}

		public int GetCount()
		{
			return mCount;
		}
	}
}
