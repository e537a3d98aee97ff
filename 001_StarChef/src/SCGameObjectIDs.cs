namespace StarChef
{
	public enum SCGameObjectIDs
	{
		eGameEntityIDVehicleAgency = 3700100,
		eGameEntityIDVehicleCatering = 3700200
	}
}
