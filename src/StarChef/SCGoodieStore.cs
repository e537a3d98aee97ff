using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A goodies pack of the in-app store, bought with cash: its cost in cash and the goodies it
	/// gives, which grow with the player's level. Read from the inapp_details bundle.
	/// </summary>
	public class SCGoodieStore
	{
		protected string mGoodieStoreID = string.Empty;
		protected string mGoodieBoxName = string.Empty;
		protected float mGoodieCost;
		protected int mGoodieDiscount;
		protected string mGoodiePackImage = string.Empty;
		protected List<SCGoodieLvlMap> mGoodieLvlMaps = new List<SCGoodieLvlMap>();

		public string GetGoodieStoreID() { return mGoodieStoreID; }
		public string GetGoodieBoxName() { return mGoodieBoxName; }
		public float GetGoodieCost() { return mGoodieCost; }
		public int GetGoodieDiscount() { return mGoodieDiscount; }
		public string GetGoodiePackImage() { return mGoodiePackImage; }

		/// <summary>
		/// The count of the highest level entry not above inLevel; 0 below the first entry.
		/// </summary>
		public int GetGoodieCount(uint inLevel)
		{
			int count = 0;
			int bestLevel = -1;
			foreach (SCGoodieLvlMap map in mGoodieLvlMaps)
			{
				if (map.mLevel <= inLevel && map.mLevel > bestLevel)
				{
					bestLevel = map.mLevel;
					count = map.mGoodieCnt;
				}
			}
			return count;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mGoodieStoreID = SCEconomyJSON.GetString(inJsonValue, "product_id");
			mGoodieBoxName = SCEconomyJSON.GetString(inJsonValue, "name");
			mGoodieCost = (float)SCEconomyJSON.GetDouble(inJsonValue, "cost");
			mGoodieDiscount = (int)SCEconomyJSON.GetDouble(inJsonValue, "disc");
			mGoodiePackImage = SCEconomyJSON.GetString(inJsonValue, "img");
			mGoodieLvlMaps.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "counts"))
			{
				SCGoodieLvlMap map = new SCGoodieLvlMap();
				map.mLevel = (int)SCEconomyJSON.GetDouble(entry, "lvl");
				map.mGoodieCnt = (int)SCEconomyJSON.GetDouble(entry, "count");
				mGoodieLvlMaps.Add(map);
			}
		}
	}
}
