using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One recipe of a catering order: how many are required, filled and asked of friends, the
	/// containers it fills and the coins and XP each container gives.
	/// </summary>
	public class SCCateringOrderRecipeInfo
	{
		public int mRequiredCount;
		public int mFilledRecipeCount;
		public int mCountPerContainer;
		public int mCoinsPerContainerCount;
		public int mXpPerContainerCount;
		public int mHelpReqCount;
		public List<int> mFilledContainerIndexList = new List<int>();
		public List<int> mHelpRequestIndexList = new List<int>();
	}
}
