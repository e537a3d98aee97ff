using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A cash pack of the in-app store, read from the inapp_details bundle: the product id, its
	/// price, and the cash it gives, which grows with the player's level.
	/// </summary>
	public class SCCashStore
	{
		protected string mCashStoreID = string.Empty;
		protected string mCashBoxName = string.Empty;
		protected float mCashCost;
		protected int mCashPackDiscount;
		protected string mCashPackImage = string.Empty;
		protected List<SCCashLvlMap> mCashLvlMaps = new List<SCCashLvlMap>();

		public string GetCashStoreID() { return mCashStoreID; }
		public string GetCashBoxName() { return mCashBoxName; }
		public float GetCashCost() { return mCashCost; }
		public int GetCashPackDiscount() { return mCashPackDiscount; }
		public string GetCashPackImage() { return mCashPackImage; }

		/// <summary>
		/// The count of the highest level entry not above inLevel; 0 below the first entry.
		/// </summary>
		public int GetCashCount(uint inLevel)
		{
			int count = 0;
			int bestLevel = -1;
			foreach (SCCashLvlMap map in mCashLvlMaps)
			{
				if (map.mLevel <= inLevel && map.mLevel > bestLevel)
				{
					bestLevel = map.mLevel;
					count = map.mCashCnt;
				}
			}
			return count;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mCashStoreID = SCEconomyJSON.GetString(inJsonValue, "product_id");
			mCashBoxName = SCEconomyJSON.GetString(inJsonValue, "name");
			mCashCost = (float)SCEconomyJSON.GetDouble(inJsonValue, "price");
			mCashPackDiscount = (int)SCEconomyJSON.GetDouble(inJsonValue, "disc");
			mCashPackImage = SCEconomyJSON.GetString(inJsonValue, "img");
			mCashLvlMaps.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "counts"))
			{
				SCCashLvlMap map = new SCCashLvlMap();
				map.mLevel = (int)SCEconomyJSON.GetDouble(entry, "lvl");
				map.mCashCnt = (int)SCEconomyJSON.GetDouble(entry, "count");
				mCashLvlMaps.Add(map);
			}
		}
	}
}
