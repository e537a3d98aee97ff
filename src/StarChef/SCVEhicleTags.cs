/*
 * Holds one fixed tag number for a vehicle path-following animation.
 */
namespace StarChef
{
	public enum SCVEhicleTags
	{
		eSCVehicleFollowPathAnim = 1123123
	}
}
