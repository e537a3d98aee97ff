/*
 * Where a visit to a friend starts from: none is 0 and the four sources are numbered 1 to 4.
 */
namespace StarChef
{
	public enum SCFriendVisitSource
	{
		eSCFriendVisitSourceNone			= 0x00,
		eSCFriendVisitSourceChefCircle		= 0x01,
		eSCFriendVisitSourceChefStore		= 0x02,
		eSCFriendVisitSourceFoodTruck		= 0x03,
		eSCFriendVisitSourceOrderNow		= 0x04
	};

}
