namespace StarChef
{
	public enum SCGameObjectIDs
	{
		eGameEntityIDVehicleAgency = 2280010,
		eGameEntityIDVehicleCatering = 2280020
	}
}
