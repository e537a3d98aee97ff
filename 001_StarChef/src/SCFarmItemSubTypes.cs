namespace StarChef
{
	/// <summary>
	/// None is 0, so default(SCFarmItemSubTypes) is none. The crop kinds run from 2 to 6 after
	/// soil.
	/// </summary>
	public enum SCFarmItemSubTypes
	{
		eSCFarmItemTypeNone = 0,
		eSCFarmItemTypeSoil = 1,
		eSCFarmItemTypeCropDwarf = 2,
		eSCFarmItemTypeCropMedium = 3,
		eSCFarmItemTypeCropTree = 4,
		eSCFarmItemTypeCropBig = 5,
		eSCFarmItemTypeCropTreeTop = 6,
	}
}
