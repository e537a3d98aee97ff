using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The catering event a truck runs: its name, start and extra time, its recipes and their
	/// progress, and the coins, XP and chef hats it gives.
	/// </summary>
	public class SCCateringOrderTruckInfo
	{
		public string mEventName = string.Empty;
		public double mEventStartTime;
		public double mExtendedEventDuration;
		public List<int> mRecipeList = new List<int>();
		public Dictionary<int, SCCateringOrderRecipeInfo> mRecipeInfo = new Dictionary<int, SCCateringOrderRecipeInfo>();
		public int mCoinsForEventCount;
		public int mXpForEventCount;
		public int mChefHatsForEventCount;
		public int mChefHatsForEventId;
	}
}
