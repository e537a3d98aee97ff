namespace StarChef
{
	public enum SCTutorialButtonTags
	{
		eSCBackyardItemCollect = 2380010,
		eSCBackyardItemHarvestCrop = 2380020,
		eSCBackyardItemPlantTapped = 2380030,
		eSCBackyardItemSeed = 2380040,
		eSCBackyardItemSmallCrop = 2380050,
		eSCBackyardItemSoilTapped = 2380060,
		eSCBackyardItemSproutPlanted = 2380070
	}
}
