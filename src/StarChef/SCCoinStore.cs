using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A coin pack of the in-app store, read from the inapp_details bundle: the product id, its
	/// price, and the coins it gives, which grow with the player's level.
	/// </summary>
	public class SCCoinStore
	{
		protected string mCoinStoreID = string.Empty;
		protected string mCoinBoxName = string.Empty;
		protected float mCoinCost;
		protected uint mDiscountPercent;
		protected string mCoinPackImage = string.Empty;
		protected List<SCCoinLvlMap> mCoinLvlMaps = new List<SCCoinLvlMap>();

		public string GetCoinStoreID() { return mCoinStoreID; }
		public string GetCoinBoxName() { return mCoinBoxName; }
		public float GetCoinCost() { return mCoinCost; }
		public uint GetDiscountPercent() { return mDiscountPercent; }
		public string GetCoinPackImage() { return mCoinPackImage; }

		/// <summary>
		/// The count of the highest level entry not above inLevel; 0 below the first entry.
		/// </summary>
		public int GetCoinCount(uint inLevel)
		{
			int count = 0;
			int bestLevel = -1;
			foreach (SCCoinLvlMap map in mCoinLvlMaps)
			{
				if (map.mLevel <= inLevel && map.mLevel > bestLevel)
				{
					bestLevel = map.mLevel;
					count = map.mCoinsCnt;
				}
			}
			return count;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mCoinStoreID = SCEconomyJSON.GetString(inJsonValue, "product_id");
			mCoinBoxName = SCEconomyJSON.GetString(inJsonValue, "name");
			mCoinCost = (float)SCEconomyJSON.GetDouble(inJsonValue, "price");
			mDiscountPercent = (uint)SCEconomyJSON.GetDouble(inJsonValue, "disc");
			mCoinPackImage = SCEconomyJSON.GetString(inJsonValue, "img");
			mCoinLvlMaps.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "counts"))
			{
				SCCoinLvlMap map = new SCCoinLvlMap();
				map.mLevel = (int)SCEconomyJSON.GetDouble(entry, "lvl");
				map.mCoinsCnt = (int)SCEconomyJSON.GetDouble(entry, "count");
				mCoinLvlMaps.Add(map);
			}
		}
	}
}
