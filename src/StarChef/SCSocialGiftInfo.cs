using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A tier of random gifts between friends: the gifts a player up to its max level may get.
	/// </summary>
	public class SCSocialGiftInfo
	{
		protected int mMaxLevel;
		protected List<SCSocialGiftItemInfo> mGiftItems = new List<SCSocialGiftItemInfo>();

		public int GetMaxLevel() { return mMaxLevel; }
		public List<SCSocialGiftItemInfo> GetGiftItems() { return mGiftItems; }

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mMaxLevel = SCEconomyJSON.GetInt(inJson, "max_lvl");
			mGiftItems.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJson, "items"))
			{
				SCSocialGiftItemInfo item = new SCSocialGiftItemInfo();
				item.InitFromJSON(entry);
				mGiftItems.Add(item);
			}
		}
	}
}
