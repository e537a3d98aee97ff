/*
 * Story IDs numbered from 1 in the order listed, so eSCFBOGStoryReachLevelID is 11 and zero names
 * no story.
 */
namespace StarChef
{
	public enum eSCFBOGStory
	{
		eSCFBOGStoryAddDishID = 1,
		eSCFBOGStoryBecomeHeadChefID,
		eSCFBOGStoryBecomeSousChefID,
		eSCFBOGStoryBecomeStarChefID,
		eSCFBOGStoryBecomeStationChefID,
		eSCFBOGStoryBecomeExecutiveChefID,
		eSCFBOGStoryDiscoverRecipeID,
		eSCFBOGStoryExploreCuisineID,
		eSCFBOGStoryUnlockDecorID,
		eSCFBOGStoryUnlockApplianceID,
		eSCFBOGStoryReachLevelID
	}
}
