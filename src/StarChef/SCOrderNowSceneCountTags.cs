/*
 * Counts 6 and 7 match the six even and seven odd horizontal tab tags in SCOrderNowSceneTags.
 */
namespace StarChef
{
	public enum SCOrderNowSceneCountTags
	{
		eSCOrderNowSceneEvenTabMaxCount = 6,
		eSCOrderNowSceneOddTabMaxCount = 7
	}
}
