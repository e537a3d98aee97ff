namespace StarChef
{
	/// <summary>
	/// Explicit values run from 0 for an empty slot up to 3 for sold, so a zero-initialised slot
	/// reads as empty.
	/// </summary>
	public enum SCFoodTruckItemStatus
	{
		eSCFoodTruckItemStateEmpty = 0,
		eSCFoodTruckItemStateKeptForSale = 1,
		eSCFoodTruckItemStatePurchased = 2,
		eSCFoodTruckItemStateSold = 3
	};

	/// <summary>
	/// Tags identify elements in the food truck scene by number. Several names can share one value,
	/// and that is legal in C#, so a switch over these tags needs care.
	/// </summary>
	public enum SCFoodTruckSceneTags
	{
		eSCFoodTruckSceneTopScene = 9293,
		eSCFoodTruckSceneTopSceneBg = 9284,
		eSCFoodTruckSceneTopSceneList = 9289,
		eSCFoodTruckSceneTopSceneSpeedUpCashIcon = 9292,
		eSCFoodTruckSceneTopSceneClose = 10290,
		eSCFoodTruckSceneTopSceneSpeedUpBtn = 10282,
		eSCFoodTruckSceneTopSceneReloadDescText = 11291,
		eSCFoodTruckSceneTopSceneSpeedUpText = 11292,
		eSCFoodTruckSceneTopSceneTruckFront1 = 9285,
		eSCFoodTruckSceneTopSceneTruckBack1 = 9286,
		eSCFoodTruckSceneTopSceneHeader = 9290,
		eSCFoodTruckSceneTopSceneTruckFront2 = 9301,
		eSCFoodTruckSceneTopSceneTruckBack2 = 9303,
		eSCFoodTruckSceneTopSceneHeaderText = 13279,

		eSCFoodTruckSceneItemBuyBoard = 9257,
		eSCFoodTruckSceneItemTapArea= 10291,
		eSCFoodTruckSceneItemRecipe = 9289,
		eSCFoodTruckSceneItemCountDisplay1 = 9257,
		eSCFoodTruckSceneItemCoinIcon = 9287,
		eSCFoodTruckSceneItemCoinValue  = 11287,
		eSCFoodTruckSceneItemCountValue1 = 11289,
		eSCFoodTruckSceneItemVisitAnim = 10297,

		eSCFoodTruckSceneSoldItemRecipe = 9254,
		eSCFoodTruckSceneSoldItemSoldImg = 9267,
		eSCFoodTruckSceneSoldItemSoldText = 11281,
		eSCFoodTruckSceneSoldItemAlreadyPurchasedText = 11319,
		eSCFoodTruckSceneSoldItemCoinValue = 11266,
		eSCFoodTruckSceneSoldItemCoinIcon = 9266,
		eSCFoodTruckSceneSoldCountValue = 11391,
		eSCFoodTruckSceneSoldItemVisitAnim = 10267,
		eSCFoodTruckSceneSoldItemMark = 9333,

		/// <summary>
		/// This is the only four-digit tag in the enum.
		/// </summary>
		eSCFoodTruckBuyerDetail = 1027,
		eSCFoodTruckBuyerDetailBoard = 9268,
		eSCFoodTruckBuyerDetailName = 11268,
		eSCFoodTruckBuyerDetailPhoto = 9280,
		eSCFoodTruckRotatingItem = 15001,

		eSCFoodTruckDiscountBadge = 9371,
		eSCFoodTruckDiscountBadgeText = 11371,

		eSCFoodTruckNativeAdIcon = 11156,
		eSCFoodTruckNativeAdTapArea = 12157,
		eSCFoodTruckNativeAdSponsoredText = 13157,
		eSCFoodTruckNativeAdConnectionAnim = 11158
	};

	/// <summary>
	/// This struct wraps one selector. As a struct, it is copied whenever it is assigned.
	/// </summary>
	internal struct SCFoodTruckUpdateTarget
	{
		public Neuron.CSelectorWithParam mSelector;
	};
}
