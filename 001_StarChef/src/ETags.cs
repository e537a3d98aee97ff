namespace StarChef
{
	public enum ETags
	{
		AttributeDeductionText = 2060010,
		EntityView = 2060020,
		LocalStorageCapacityProgressBar = 2060030,
		LocalStorageCapacitySliderProgress = 2060040,
		LocalStorageCapacityText = 2060050,
		LocalStorageImage = 2060060,
		LocalStorageInventoryName = 2060070,
		LocalStorageParticleBurst = 2060080
	}
}
