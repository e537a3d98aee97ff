using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// An achievement of the gc_achievement_info bundle: its id and group, its texts and image,
	/// the count that completes it, its cash and XP reward, and its id on the platform's
	/// achievement service. Read from {"id", "grp", "hdr", "ach_desc", "unach_desc", "img",
	/// "max", "cash", "xp", "pf_id"}.
	/// </summary>
	public class SCAchievementInfo
	{
		protected Dictionary<string, object> mJson = new Dictionary<string, object>();

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mJson = inJson ?? new Dictionary<string, object>();
		}

		string GetString(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToString(mJson[inKey]) : string.Empty;
		}

		int GetInt(string inKey)
		{
			return mJson.ContainsKey(inKey) ? Convert.ToInt32(mJson[inKey]) : 0;
		}

		public string GetId()
		{
			return GetString("id");
		}

		public int GetGroupId()
		{
			return GetInt("grp");
		}

		public string GetHeaderId()
		{
			return GetString("hdr");
		}

		public string GetAchievedDescriptionId()
		{
			return GetString("ach_desc");
		}

		public string GetUnachievedDescriptionId()
		{
			return GetString("unach_desc");
		}

		public string GetImagePath()
		{
			return GetString("img");
		}

		public int GetMaxCount()
		{
			return GetInt("max");
		}

		public int GetCash()
		{
			return GetInt("cash");
		}

		public int GetXP()
		{
			return GetInt("xp");
		}

		/// <summary>
		/// The id the platform's achievement service knows it by; empty when the bundle has none.
		/// </summary>
		public string GetPlatformId()
		{
			return GetString("pf_id");
		}
	}
}
