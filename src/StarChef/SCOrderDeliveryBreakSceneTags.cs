/*
 * Tags for the order-delivery-break scene, followed by aliases sharing their values.
 */
namespace StarChef
{
	public enum SCOrderDeliveryBreakSceneTags
	{
		eSCOrderDeliveryBreakSceneHeaderText = 11437,
		/// <summary>
		/// Implicit 11438 here and 11439 for the time text, which kCountDownTagIndex equals.
		/// </summary>
		eSCOrderDeliveryBreakSceneDescText,
		eSCOrderDeliveryBreakSceneTimeText,
		eSCOrderDeliveryBreakSceneInstantCash = 10440,
		eSCOrderDeliveryBreakSceneInstantCashText = 11440,
		eSCOrderDeliveryBreakSceneInstantCashIcon = 9440,

		/// <summary>
		/// The names SCOrderDeliveryBreakScene.cs reads these tags under.
		/// </summary>
		kCashTextTagIndex = eSCOrderDeliveryBreakSceneInstantCashText,
		kCountDownTagIndex = eSCOrderDeliveryBreakSceneTimeText,
		kSceneDescTextTagIndex = eSCOrderDeliveryBreakSceneDescText,
		kSceneHeadTextTagIndex = eSCOrderDeliveryBreakSceneHeaderText,
		kSpeedUpBtnTagOrderDeliveryBreakScene = eSCOrderDeliveryBreakSceneInstantCash
	}
}
