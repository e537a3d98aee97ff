using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A reward given by chance: the id of the reward (such as a chef hats reward) that the
	/// player's draw is made for.
	/// </summary>
	public class SCRewardProbabilityInfo
	{
		protected int mRewardId;

		public int GetRewardId()
		{
			return mRewardId;
		}

		/// <summary>
		/// Reads {"rwd_id"}; a missing key keeps the current value.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			if (inJson != null && inJson.ContainsKey("rwd_id"))
			{
				mRewardId = Convert.ToInt32(inJson["rwd_id"]);
			}
		}
	}
}
