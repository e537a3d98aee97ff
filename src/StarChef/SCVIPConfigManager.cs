using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The VIP levels ("vip_levels") and what an in-app purchase earns towards VIP ("vip_iap": per
	/// price, the VIP points and VIP time it gives) of the inapp_details bundle. A price entry
	/// holds from its price up to the next entry's.
	/// </summary>
	public class SCVIPConfigManager
	{
		private static SCVIPConfigManager _instance;
		protected List<SCVIPLevelConfig> mLevelConfigs = new List<SCVIPLevelConfig>();
		protected List<Dictionary<string, object>> mIAPRewards = new List<Dictionary<string, object>>();

		public static SCVIPConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCVIPConfigManager();
			}
			return _instance;
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mLevelConfigs.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "vip_levels"))
			{
				SCVIPLevelConfig config = new SCVIPLevelConfig();
				config.InitFromJSON(entry);
				mLevelConfigs.Add(config);
			}
			mIAPRewards = SCEconomyJSON.GetList(inJsonValue, "vip_iap");
		}

		/// <summary>
		/// Null for a level the bundle does not have.
		/// </summary>
		public SCVIPLevelConfig GetVIPLevelConfigWithLevel(int inLevel)
		{
			return mLevelConfigs.Find(inConfig => inConfig.GetLevel() == inLevel);
		}

		protected Dictionary<string, object> GetIAPReward(int inPrice)
		{
			Dictionary<string, object> found = null;
			foreach (Dictionary<string, object> entry in mIAPRewards)
			{
				int price = SCEconomyJSON.GetInt(entry, "price");
				if (price <= inPrice && (found == null || price > SCEconomyJSON.GetInt(found, "price")))
				{
					found = entry;
				}
			}
			return found;
		}

		public int GetVIPPointsForIAPPrice(int inPrice)
		{
			return SCEconomyJSON.GetInt(GetIAPReward(inPrice), "points");
		}

		public int GetVIPDurationForIAPPrice(int inPrice)
		{
			return SCEconomyJSON.GetInt(GetIAPReward(inPrice), "dur");
		}
	}
}
