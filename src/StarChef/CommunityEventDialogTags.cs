/*
 * Fixed ids for the community event dialog's close button, tabs, contribute button, reward panels,
 * counter buttons and contributor background. The enum has no access modifier, so only this
 * assembly can use it.
 */
namespace StarChef
{
	enum CommunityEventDialogTags
	{
		//	Top Panel Tags
		eSCCommunityEventCloseButton					= 15058,
		
		eSCCommunityEventTopPanelPersonalTab			= 15026,
		eSCCommunityEventTopPanelGlobalTab				= 15027,
		
		//	Personal Panel Tags
		eSCCommunityEventPersonalPanelContributeButton	= 15043,
		
		eSCCommunityEventPersonalPanelGoalRewardPanel2	= 15106,
		eSCCommunityEventPersonalPanelGoalRewardPanel3	= 15107,
		eSCCommunityEventPersonalPanelGoalRewardPanel4	= 15108,
		
		eSCCommunityEventPersonalCounterPanelMinusButton= 15047,
		eSCCommunityEventPersonalCounterPanelPlusButton	= 15048,
        eSCommunityEventContributorPanelBG              = 15014,
	}
}
