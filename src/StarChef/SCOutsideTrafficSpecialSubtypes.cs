/*
 * Four outside-traffic subtypes, valued 0 to 3 in declaration order.
 */
namespace StarChef
{
	public enum SCOutsideTrafficSpecialSubtypes
	{
		eSCOutsideTrafficPeople,
		eSCOutsideTrafficPeopleWithPets,
		eSCOutsideTrafficCar,
		eSCOutsideTrafficOthers
	}
}
