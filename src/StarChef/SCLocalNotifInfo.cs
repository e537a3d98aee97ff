using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A local notification of the notif_infs bundle: its kind (SC_LOCAL_NOTIF_INFO_TYPES), the
	/// levels it is for, its text key, when it fires and how often it repeats (seconds).
	/// </summary>
	public class SCLocalNotifInfo
	{
		protected int mType;
		protected int mMinLevel;
		protected int mMaxLevel;
		protected string mDescriptionKey = string.Empty;
		protected int mDuration;
		protected int mRepeatInterval;

		public string GetDescriptionKey() { return mDescriptionKey; }
		public int GetDuration() { return mDuration; }
		public int GetRepeatInterval() { return mRepeatInterval; }

		public bool IsFor(int inType, int inLevel)
		{
			return mType == inType && mMinLevel <= inLevel && (mMaxLevel == 0 || inLevel <= mMaxLevel);
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mType = SCEconomyJSON.GetInt(inJson, "typ");
			mMinLevel = SCEconomyJSON.GetInt(inJson, "min_lvl");
			mMaxLevel = SCEconomyJSON.GetInt(inJson, "max_lvl");
			mDescriptionKey = SCEconomyJSON.GetString(inJson, "desc");
			mDuration = SCEconomyJSON.GetInt(inJson, "dur");
			mRepeatInterval = SCEconomyJSON.GetInt(inJson, "rep");
		}
	}
}
