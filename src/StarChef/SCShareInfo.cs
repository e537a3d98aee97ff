/*
 * InitFromJSON overwrites all five fields from one level up share entry, reading "hdr", "sub_hdr",
 * "desc", "img" and "story". The getters only return those fields, which hold empty strings and 0
 * until it runs.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// What a level up share shows: header, sub header, description, picture, and its Facebook
	/// story.
	/// </summary>
	public class SCShareInfo
	{
		protected string mHeader = string.Empty;
		protected string mSubHeader = string.Empty;
		protected string mDescription = string.Empty;
		protected string mImagePath = string.Empty;
		protected int mStoryID;

		public string GetHeader() { return mHeader; }
		public string GetSubHeader() { return mSubHeader; }
		public string GetDescription() { return mDescription; }
		public string GetImagePath() { return mImagePath; }
		public int GetStoryID() { return mStoryID; }

		/// <summary>
		/// SCShareConfigManager.GetLevelUpShareInfo calls this on a newly made instance for each
		/// lookup, so no instance is reused across levels.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mHeader = SCEconomyJSON.GetString(inJson, "hdr");
			mSubHeader = SCEconomyJSON.GetString(inJson, "sub_hdr");
			mDescription = SCEconomyJSON.GetString(inJson, "desc");
			mImagePath = SCEconomyJSON.GetString(inJson, "img");
			mStoryID = SCEconomyJSON.GetInt(inJson, "story");
		}
	}
}
