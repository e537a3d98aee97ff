/*
 * Numbers the farm item subtypes from 0 (none) to 18. Every value is explicit, so moving a member
 * does not change any number.
 */
namespace StarChef
{
	public enum SCFarmItemSubTypes
	{
		eSCFarmItemTypeNone = 0,
		eSCFarmItemTypeSoil = 1,
		eSCFarmItemTypeCropDwarf = 2,
		eSCFarmItemTypeCropMedium = 3,
		eSCFarmItemTypeCropTree = 4,
		eSCFarmItemTypeCropBig = 5,
		eSCFarmItemSubTypeFruitNetTriangle = 6,
		eSCFarmItemSubTypeNetTriangle = 7,
		eSCFarmItemSubTypeSprinkler = 8,
		eSCFarmItemTypeCleaner = 9,
		eSCFarmItemTypeDishWasher = 10,
		eSCFarmItemTypeLineCook = 11,
		eSCFarmItemsRedTractor = 12,
		eSCFarmItemsTypeCooking = 13,
		eSCFarmItemsTypeSeed = 14,
		/// <summary>
		/// eSCFarmItemsTypeSoil (15), eSCFarmItemTypeSoil (1) and eSCFarmSubTypeSoilPlot (18) are
		/// three distinct values.
		/// </summary>
		eSCFarmItemsTypeSoil = 15,
		eSCFarmItemsTypeTreeLarge = 16,
		eSCFarmItemsTypeTreeSmall = 17,
		eSCFarmSubTypeSoilPlot = 18
	}
}
