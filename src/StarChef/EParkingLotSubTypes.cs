namespace StarChef
{
	/// <summary>
	/// Parking lot part sub types.
	/// </summary>
	public enum EParkingLotSubTypes
	{
		kGameObjectIdParkingLot_BrickRoad = 0
	}
}
