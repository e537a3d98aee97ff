using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A currency the fortune hut can be played with: its entity and currency type (an
	/// SCCurrencyType number), the price of a try (rising by the increment each try, up to the
	/// maximum), how many rewards a try gives and the distribution they are drawn from.
	/// </summary>
	public class SCCurrencyInfo
	{
		protected int mId;
		protected int mEntityId;
		protected int mCurrencyType;
		protected int mAmount;
		protected int mAmountInc;
		protected int mMaxAmount;
		protected int mRewardCount;
		protected int mProbabilityDistributionId;

		public int GetId() { return mId; }
		public int GetEntityId() { return mEntityId; }
		public int GetAmount() { return mAmount; }
		public int GetAmountInc() { return mAmountInc; }
		public int GetMaxAmount() { return mMaxAmount; }
		public int GetRewardCount() { return mRewardCount; }
		public int GetProbabilityDistributionId() { return mProbabilityDistributionId; }

		public bool IsOfCurrencyType(int inCurrencyType)
		{
			return mCurrencyType == inCurrencyType;
		}

		public void LoadFromJson(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mEntityId = SCEconomyJSON.GetInt(inJson, "ent_id");
			mCurrencyType = SCEconomyJSON.GetInt(inJson, "cur_type");
			mAmount = SCEconomyJSON.GetInt(inJson, "amt");
			mAmountInc = SCEconomyJSON.GetInt(inJson, "amt_inc");
			mMaxAmount = SCEconomyJSON.GetInt(inJson, "max_amt");
			mRewardCount = SCEconomyJSON.GetInt(inJson, "rwd_cnt");
			mProbabilityDistributionId = SCEconomyJSON.GetInt(inJson, "pd_id");
		}
	}
}
