/*
 * Vehicle states; park is set to 8, so values 3 through 7 have no name.
 */
namespace StarChef
{
	public enum SCVehicleState
	{
		eSCVehicleStateNone,
		eSCVehicleStateFollowPath,
		eSCVehicleStatePause,
		eSCVehicleStatePark = 8
	}
}
