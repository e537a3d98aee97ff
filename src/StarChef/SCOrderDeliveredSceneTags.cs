/*
 * Tags for the order-delivered scene, then aliases that reuse thirteen of those values. Members
 * without an initializer take the previous value plus one.
 */
namespace StarChef
{
	public enum SCOrderDeliveredSceneTags
	{
		eSCOrderDeliveredSceneBg = 9441,
		/// <summary>
		/// Implicit value 9442, one past the background's 9441.
		/// </summary>
		eSCOrderDeliveredSceneRack,
		eSCOrderDeliveredSceneList = 9444,
		eSCOrderDeliveredSceneCanopy = 9443,
		eSCOrderDeliveredSceneClose = 10441,
		eSCOrderDeliveredSceneChar = 9445,
		eSCOrderDeliveredSceneDiscard = 10450,
		eSCOrderDeliveredSceneDiscardText = 11450,
		eSCOrderDeliveredSceneHeaderText = 11539,
		eSCOrderDeliveredSceneListItemTap = 10444,
		eSCOrderDeliveredSceneListItemImage = 9449,
		eSCOrderDeliveredSceneListItemPriceBoard = 9446,
		eSCOrderDeliveredSceneListItemCoinText = 11445,
		eSCOrderDeliveredSceneListItemCoinIcon = 9447,
		eSCOrderDeliveredSceneListItemCountText = 11444,
		eSCOrderDeliveredSceneListItemVisitAnim = 10445,
		/// <summary>
		/// At 1027, the only tag here below 9000; kPlayerVisitGroup shares this value.
		/// </summary>
		eSCOrderDeliveredSceneBuyerDetail = 1027,
		eSCOrderDeliveredSceneBuyerDetailBoard = 9268,
		eSCOrderDeliveredSceneBuyerDetailName = 11268,
		eSCOrderDeliveredSceneBuyerDetailPhoto = 9280,

		/// <summary>
		/// The names SCOrderDeliveredScene.cs reads these tags under.
		/// </summary>
		kCloseButton = eSCOrderDeliveredSceneClose,
		kDiscardButton = eSCOrderDeliveredSceneDiscard,
		kDiscardTextTag = eSCOrderDeliveredSceneDiscardText,
		kFBImage = eSCOrderDeliveredSceneBuyerDetailPhoto,
		kHeaderTxt = eSCOrderDeliveredSceneHeaderText,
		kItemCountText = eSCOrderDeliveredSceneListItemCountText,
		kItemImage = eSCOrderDeliveredSceneListItemImage,
		kItemPriceText = eSCOrderDeliveredSceneListItemCoinText,
		kListViewOrderNow = eSCOrderDeliveredSceneList,
		kOrderNowBoards = eSCOrderDeliveredSceneListItemPriceBoard,
		kPlayerVisitGroup = eSCOrderDeliveredSceneBuyerDetail,
		kUsername = eSCOrderDeliveredSceneBuyerDetailName,

		/// <summary>
		/// The names SCOrderDeliveredScene.cs reads these tags under.
		/// </summary>
		EdwardsImage = eSCOrderDeliveredSceneChar
	}
}
