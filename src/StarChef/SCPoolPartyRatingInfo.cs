using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A rating a party can earn: its stars, given from a minimum guest happiness.
	/// Read from {"id", "rating", "min_hpy"}.
	/// </summary>
	public class SCPoolPartyRatingInfo
	{
		protected int mId;
		protected int mRating;
		protected int mMinHappiness;

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mId = Convert.ToInt32(inJson["id"]);
			mRating = Convert.ToInt32(inJson["rating"]);
			mMinHappiness = inJson.ContainsKey("min_hpy") ? Convert.ToInt32(inJson["min_hpy"]) : 0;
		}

		public int GetId()
		{
			return mId;
		}

		public int GetRating()
		{
			return mRating;
		}

		public int GetMinHappiness()
		{
			return mMinHappiness;
		}
	}
}
