using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A bundle size of fortune hut rewards: its type (drawn from a distribution) and how many
	/// items it holds.
	/// </summary>
	public class SCBundleInfo
	{
		protected int mId;
		protected int mBundleType;
		protected int mSize;
		public int GetBundleType() { return mBundleType; }
		public int GetSize() { return mSize; }

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mBundleType = SCEconomyJSON.GetInt(inJson, "type");
			mSize = SCEconomyJSON.GetInt(inJson, "size");
		}
	}
}
