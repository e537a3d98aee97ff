using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One kind of random gift (an SCSocialGiftType) and the range of its amount.
	/// </summary>
	public class SCSocialGiftItemInfo
	{
		protected int mGiftType;
		protected int mMinAmount;
		protected int mMaxAmount;

		public int GetGiftType() { return mGiftType; }
		public int GetMinAmount() { return mMinAmount; }
		public int GetMaxAmount() { return mMaxAmount; }

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mGiftType = SCEconomyJSON.GetInt(inJson, "type");
			mMinAmount = SCEconomyJSON.GetInt(inJson, "min");
			mMaxAmount = SCEconomyJSON.GetInt(inJson, "max");
		}
	}
}
