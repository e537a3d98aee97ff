namespace StarChef
{
	/// <summary>
	/// Entity sub types of store entities; dairy and market keep the numbers of SCStoreSubTypes.
	/// </summary>
	public enum SCStoreSubType
	{
		eSCStoreSubType_IngredientDairy = 1,
		eSCStoreSubType_IngredientMarket = 4,
		eSCStoreSubType_IngredientUpgrade = 6,
		eSCStoreSubTypeSaucePrepStation = 7,
		eSCStoreSubTypeOperationBuilder = 8,
		eSCStoreSubTypeMissionMaker = 9,
		eSCStoreSubTypeBeverages = 10,
		eSCStoreSubTypeGrocery = 11,
	}
}
