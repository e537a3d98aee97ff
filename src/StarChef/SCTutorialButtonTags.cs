namespace StarChef
{
	/// <summary>
	/// Tags read by SCBackYardManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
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
