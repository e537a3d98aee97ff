/*
 * Food truck constants: the state of a sale slot, the numeric tags for the food truck scene's
 * elements, and a struct that holds one selector. The tag enum lists its base tags first and then
 * alias names. Most aliases reuse a base value. Those from 14700100 to 14701500 have numbers of
 * their own, so only those names reach the elements they tag.
 */
namespace StarChef
{
	/// <summary>
	/// Each state has an explicit value from 0 (empty) to 3 (sold), so reordering the members keeps
	/// the numbers the same.
	/// </summary>
	public enum SCFoodTruckItemStatus
	{
		eSCFoodTruckItemStateEmpty = 0,
		eSCFoodTruckItemStateKeptForSale = 1,
		eSCFoodTruckItemStatePurchased = 2,
		eSCFoodTruckItemStateSold = 3
	};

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
		/// <summary>
		/// eSCFoodTruckSceneItemRecipe has the same value as eSCFoodTruckSceneTopSceneList, 9289,
		/// so the aliases eItemGfx and eList are also 9289. Turning that number back into a name
		/// with ToString or Enum.GetName cannot tell which member was meant.
		/// </summary>
		eSCFoodTruckSceneItemRecipe = 9289,
		/// <summary>
		/// eSCFoodTruckSceneItemCountDisplay1 equals eSCFoodTruckSceneItemBuyBoard at 9257, so the
		/// two names are the same value.
		/// </summary>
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
		eSCFoodTruckNativeAdConnectionAnim = 11158,

		/// <summary>
		/// The names SCFoodTruckScene.cs reads these tags under.
		/// </summary>
		eCashTextHolder = 14700100,
		eCloseButton = eSCFoodTruckSceneTopSceneClose,
		eCoinValueText = eSCFoodTruckSceneItemCoinValue,
		eFTConnectionBusyElement = eSCFoodTruckNativeAdConnectionAnim,
		eFTDescriptionText = eSCFoodTruckSceneTopSceneReloadDescText,
		eFTFacebookNativeAdSponsoredTextElement = eSCFoodTruckNativeAdSponsoredText,
		eFTItemNameBoardContentHolder = 14700200,
		eFTItemNameBoardHolder = 14700300,
		eFTItemNameText = 14700400,
		eFTTimeHolderText = 14700500,
		eGFXHighlightElement = 14700600,
		eHeaderTextElement = eSCFoodTruckSceneTopSceneHeaderText,
		eIconTouchElement = 14700700,
		/// <summary>
		/// The three board group tags differ only in their last digits: 2x2 is 14700802, 2x3 is
		/// 14700803 and 3x3 is 14700903.
		/// </summary>
		eItemBoardGroup2x2 = 14700802,
		eItemBoardGroup2x3 = 14700803,
		eItemBoardGroup3x3 = 14700903,
		eItemCountLabel = eSCFoodTruckSceneItemCountValue1,
		eItemGfx = eSCFoodTruckSceneItemRecipe,
		eLeaveButton = 14701000,
		eLeaveElement = 14701100,
		eList = eSCFoodTruckSceneTopSceneList,
		eNativeAdIcon = eSCFoodTruckNativeAdIcon,
		eOnPress = 14701200,
		ePopUp = eSCFoodTruckSceneTopScene,
		eSaveBucksPercentBackgroundElement = eSCFoodTruckDiscountBadge,
		eSaveBucksPercentValueText = eSCFoodTruckDiscountBadgeText,
		eSoldCoinValueText = eSCFoodTruckSceneSoldItemCoinValue,
		eSoldHighlight = 14701300,
		eSoldInfo = 14701400,
		eSoldItemCountLabel = eSCFoodTruckSceneSoldCountValue,
		eSoldItemGfx = eSCFoodTruckSceneSoldItemRecipe,
		eSoldItemNameBoardHolder = 14701500,
		eSoldOutStampBoardElement = eSCFoodTruckSceneSoldItemSoldImg,
		eSoldOutTextElement = eSCFoodTruckSceneSoldItemAlreadyPurchasedText,
		eSoldTextElement = eSCFoodTruckSceneSoldItemSoldText,
		eTouchRect = eSCFoodTruckSceneItemTapArea,
		eUserFBPictureHolder = eSCFoodTruckBuyerDetailPhoto
	};

	/// <summary>
	/// Holds one Neuron.CSelectorWithParam. Because this is a struct, copying it copies the field
	/// value, so changing the field on a copy leaves the original's field as it was.
	/// </summary>
	internal struct SCFoodTruckUpdateTarget
	{
		public Neuron.CSelectorWithParam mSelector;
	};
}
