namespace StarChef
{
	public enum SCTutorialButtonTags
	{
		eSCBackyardItemCollect = 4500100,
		eSCBackyardItemHarvestCrop = 4500200,
		eSCBackyardItemPlantTapped = 4500300,
		eSCBackyardItemSeed = 4500400,
		eSCBackyardItemSmallCrop = 4500500,
		eSCBackyardItemSoilTapped = 4500600,
		eSCBackyardItemSproutPlanted = 4500700
	}
}
