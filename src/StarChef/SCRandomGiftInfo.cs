namespace StarChef
{
	/// <summary>
	/// A random gift between friends: its post id, its kind (a post or gift type), the item it
	/// gives (0 for currency) and how many.
	/// </summary>
	public class SCRandomGiftInfo
	{
		protected string mID = string.Empty;
		protected int mGiftType;
		protected int mItemID;
		protected int mAmount;

		public string GetID() { return mID; }
		public void SetID(string inID) { mID = inID; }
		public int GetGiftType() { return mGiftType; }
		public void SetType(int inType) { mGiftType = inType; }
		public int GetItemID() { return mItemID; }
		public void SetItemID(int inItemID) { mItemID = inItemID; }
		public int GetAmount() { return mAmount; }
		public void SetAmount(int inAmount) { mAmount = inAmount; }
	}
}
