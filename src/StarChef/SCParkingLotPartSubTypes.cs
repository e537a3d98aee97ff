/*
 * Parking lot part subtypes 0 to 4; None is 0, the default.
 */
namespace StarChef
{
	public enum SCParkingLotPartSubTypes
	{
		eSCParkingLotPartNone,
		eSCParkingLotPartPatch,
		eSCParkingLotPartBooth,
		eSCParkingLotPartBrick,
		eSCParkingLotPartWorkInProgressBoard
	}
}
