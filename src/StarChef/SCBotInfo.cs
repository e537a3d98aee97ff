using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A bot player of the bot_details bundle, listed among the player's friends and visited like
	/// one.
	/// </summary>
	public class SCBotInfo
	{
		public string mId = string.Empty;
		public string mName = string.Empty;
		public string mImagePath = string.Empty;
		public int mLevelNumber;
		public int mStarNumber;

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetString(inJson, "id");
			mName = SCEconomyJSON.GetString(inJson, "name");
			mImagePath = SCEconomyJSON.GetString(inJson, "img");
			mLevelNumber = SCEconomyJSON.GetInt(inJson, "lvl");
			mStarNumber = SCEconomyJSON.GetInt(inJson, "star");
		}
	}
}
