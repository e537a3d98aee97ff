/*
 * Groups per-reward video-ad caps as plain int fields, all zero in a default struct.
 */
namespace StarChef
{
	public struct SCVideoRewardMaxLimitInfo
	{
		public int mRewardSeg;

		public int mRewardMaxCoins;

		public int mRewardMaxGoodies;

		public int mRewardMaxRecipe;

		public int mRewardMaxChefhats;

		public int mRewardMaxIngredient;

		public int mRewardChefhatsFreq;
	}
}
