/*
 * Six tab indexes, 0 to 5; dessert (1) comes before main course (2).
 */
namespace StarChef
{
	public enum SCOrderNowSceneTabTags
	{
		eSCOrderNowSceneTabAppetizer,
		eSCOrderNowSceneTabDessert,
		eSCOrderNowSceneTabMainCourse,
		eSCOrderNowSceneTabBeverages,
		eSCOrderNowSceneTabSubStations,
		eSCOrderNowSceneTabCrops
	}
}
