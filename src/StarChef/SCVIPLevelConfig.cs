/*
 * Holds one level read from a "vip_levels" entry: its number from "lvl" and its benefit values
 * from the "benefits" object.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A VIP level and its benefits.
	/// </summary>
	public class SCVIPLevelConfig
	{
		protected int mLevel;
		protected SCVIPBenefitInfo mBenefit = new SCVIPBenefitInfo();

		public int GetLevel() { return mLevel; }
		public SCVIPBenefitInfo GetBenefit() { return mBenefit; }

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mLevel = SCEconomyJSON.GetInt(inJson, "lvl");
			// A missing or non-object "benefits" value passes null, which leaves the level with no
			// benefits.
			mBenefit.InitFromJSON(inJson.ContainsKey("benefits") ? inJson["benefits"] as Dictionary<string, object> : null);
		}
	}
}
