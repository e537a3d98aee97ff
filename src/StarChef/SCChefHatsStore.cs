using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A chef hats pack of the in-app store, bought with cash: which chef hats (their id in the
	/// chf_hat_infs bundle), how many, and the cash they cost. Read from the inapp_details bundle.
	/// </summary>
	public class SCChefHatsStore
	{
		protected string mChefHatsStoreID = string.Empty;
		protected string mChefHatsBoxName = string.Empty;
		protected int mChefHatsID;
		protected int mChefHatsCost;
		protected uint mChefHatsCount;
		protected uint mChefHatsDiscount;
		protected string mChefHatsPackImage = string.Empty;

		public string GetChefHatsStoreID() { return mChefHatsStoreID; }
		public string GetChefHatsBoxName() { return mChefHatsBoxName; }
		public int GetChefHatsID() { return mChefHatsID; }
		public int GetChefHatsCost() { return mChefHatsCost; }
		public uint GetChefHatsCount() { return mChefHatsCount; }
		public uint GetChefHatsDiscount() { return mChefHatsDiscount; }
		public string GetChefHatsPackImage() { return mChefHatsPackImage; }

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mChefHatsStoreID = SCEconomyJSON.GetString(inJsonValue, "product_id");
			mChefHatsBoxName = SCEconomyJSON.GetString(inJsonValue, "name");
			mChefHatsID = (int)SCEconomyJSON.GetDouble(inJsonValue, "ch_id");
			mChefHatsCost = (int)SCEconomyJSON.GetDouble(inJsonValue, "cost");
			mChefHatsCount = (uint)SCEconomyJSON.GetDouble(inJsonValue, "count");
			mChefHatsDiscount = (uint)SCEconomyJSON.GetDouble(inJsonValue, "disc");
			mChefHatsPackImage = SCEconomyJSON.GetString(inJsonValue, "img");
		}
	}
}
