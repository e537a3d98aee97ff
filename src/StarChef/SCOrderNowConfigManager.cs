/*
 * Holds, per player level, the cash amount for order-now, as a base list and an override list,
 * both filled from config dictionaries. The single shared instance is reached through Instance.
 * InitFromJSON clears both lists before loading the base list, so LoadSegTarOverrideForOrderNow
 * must run afterwards for an override to survive. The lookup walks both lists, and the override
 * entries take priority.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	public class SCOrderNowConfigManager
	{
		protected SCOrderNowConfigManager()
		{	
			mOrderLevelCashInfoList = new List<SCOrderNowOrderLevelCashInfo>();
			mOrderLevelCashInfoOverrideList = new List<SCOrderNowOrderLevelCashInfo>();
		}
		/// <summary>
		/// Created eagerly when the class is first used; the protected constructor keeps other code
		/// from making a second one.
		/// </summary>
		private static readonly SCOrderNowConfigManager instance = new SCOrderNowConfigManager();
		~SCOrderNowConfigManager()
		{
			mOrderLevelCashInfoList.Clear();
			mOrderLevelCashInfoOverrideList.Clear();
		}
		public static SCOrderNowConfigManager Instance
		{
			get
			{
				return instance;
			}
		}
		private void DeleteInstance()
		{
			mOrderLevelCashInfoList.Clear();
			mOrderLevelCashInfoOverrideList.Clear();
		}
		
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null)
			{
				// Clears the override list as well, so any override loaded earlier is lost here.
				DeleteInstance();

				if (inJsonValue.ContainsKey("order_now_cash_info"))
				{
					List<object> levelcashinfos = inJsonValue["order_now_cash_info"] as List<object>;
					for(int i=0;i<levelcashinfos.Count;i++)
					{
						Dictionary<string, object> levelcashinfo = levelcashinfos[i] as Dictionary<string, object>;
						SCOrderNowOrderLevelCashInfo info = new SCOrderNowOrderLevelCashInfo();
						if (levelcashinfo.ContainsKey("level_number"))
						{
							info.mLevel = Convert.ToInt32(levelcashinfo["level_number"]);
						}
						if (levelcashinfo.ContainsKey("cash"))
						{
							info.mCash = Convert.ToInt32(levelcashinfo["cash"]);
						}
						mOrderLevelCashInfoList.Add(info);
					}
				}
			}
		}
		
		/// <summary>
		/// Loads the seg tar override for order now via shop config json
		/// and reports whether an override was loaded as a custom dimension.
		/// </summary>
		/// <param name="inJsonValue">The override shop config json</param>
		public void LoadSegTarOverrideForOrderNow(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null)
			{
				// by default, clear the always searched first override.  We want to have this be empty by default for super fast searching
				mOrderLevelCashInfoOverrideList.Clear();

				bool bLoadedOverride = false;
				
				// Possible have an order_now_cash_info override
				if (inJsonValue.ContainsKey("order_now_cash_info"))
				{
					List<object> levelcashinfos = inJsonValue["order_now_cash_info"] as List<object>;
					for(int i=0;i<levelcashinfos.Count;i++)
					{
						Dictionary<string, object> levelcashinfo = levelcashinfos[i] as Dictionary<string, object>;
						SCOrderNowOrderLevelCashInfo info = new SCOrderNowOrderLevelCashInfo();
						if (levelcashinfo.ContainsKey("level_number"))
						{
							info.mLevel = Convert.ToInt32(levelcashinfo["level_number"]);
						}
						if (levelcashinfo.ContainsKey("cash"))
						{
							info.mCash = Convert.ToInt32(levelcashinfo["cash"]);
						}
						mOrderLevelCashInfoOverrideList.Add(info);
						
						// The flag is set once per entry, so a present but empty list still
						// reports "Default_Config".
						bLoadedOverride = true;
					}
				}

				if(bLoadedOverride)
					SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Robinhood_Sam_Service");
				else
					SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
			}	
		}
		
		/// <summary>
		/// Both lists are assumed sorted by ascending level: each pass keeps the cash of the last
		/// entry at or below the user's level and stops at the first entry above it. For example,
		/// base [(1,5),(10,8),(20,12)] at level 15 gives 8; with override [(12,20)] the result
		/// becomes 20. If no entry applies, the result is 0.
		/// </summary>
		public int GetOrderCashCountForCurrentLevel()
		{
			UInt32 cashamount = 0;
			UInt32 currentlevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			foreach(SCOrderNowOrderLevelCashInfo levelcashinfo in mOrderLevelCashInfoList)
			{
				if(levelcashinfo.mLevel <= currentlevel)
				{
					cashamount = (UInt32)levelcashinfo.mCash;	
				}
				else
					break;		
			}

			// Runs second, so any override entry at or below the level replaces the base value.
			foreach(SCOrderNowOrderLevelCashInfo levelcashinfo in mOrderLevelCashInfoOverrideList)
			{
				if(levelcashinfo.mLevel <= currentlevel)
				{
					cashamount = (UInt32)levelcashinfo.mCash;	
				}
				else
					break;		
			}
			
			return (int)cashamount;
		}
		
		protected List<SCOrderNowOrderLevelCashInfo> mOrderLevelCashInfoList;
		protected List<SCOrderNowOrderLevelCashInfo> mOrderLevelCashInfoOverrideList;
	};
}
