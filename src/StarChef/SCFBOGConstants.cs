/*
 * Gives the source a share starts from and the kind of reward it gives, with 0 meaning none in
 * both enums.
 */
namespace StarChef
{
	public enum SCFBOGShareSource
	{
		eSCFBOGShareSourceNone										= 0x00,
		eSCFBOGShareSourceLevelUp									= 0x01,
		eSCFBOGShareSourceStarUp									= 0x02,
		eSCFBOGShareSourceRecipe									= 0x03
	};

	public enum SCFBShareRewardType
	{
		eSCFBShareRewardTypeNone									= 0x00,
		eSCFBShareRewardTypeCash									= 0x01,
		eSCFBShareRewardTypeGoodies									= 0x02
	};
}
