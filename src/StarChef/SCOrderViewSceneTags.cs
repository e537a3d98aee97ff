/*
 * Order view tags, mixed with the small values eMaxOrderCount (10) and eMaxItemCount (6).
 */
namespace StarChef
{
	public enum SCOrderViewSceneTags
	{
		eOrderDetailsPanel = 4041,
		eOrderItemDetailsBubbleTag = 4048,
		eFirstOrderPaperTag = 5040,
		eMaxOrderCount = 10,
		eFirstOrderSlotTag = 5050,
		eMaxItemCount = 6,
		eOrderViewCloseButtonTag = 5058,
		/// <summary>
		/// Implicit value 5059.
		/// </summary>
		eOrderServeButtonTag,
		eOrderViewSceneWheel = 4042,
		eOrderViewSceneWheelShaft = 6011,
		ePinTag = 4052,
		eCheckImageTag = 4051,
		eOrderXPImg = 4050,
		eOrderXP = 6050,
		eOrderCoinsImg = 4055,
		eOrderCoins = 6055,
		eOrderNewIcon = 4621,
		eOrderCoinsBoosterAnim = 9969,
		eOrderXPBoosterAnim = 9955,
		eItemImageTag = 5049,
		eItmeNameText = 6049,
		eItemQuantityText = 6054,
		/// <summary>
		/// Shares 6055 with eOrderCoins, so the two compare equal.
		/// </summary>
		eItemNeedCountText = 6055,
		eItemTickMark = 6056,
		eItem1 = 6048,
		eItem2 = 6053,
		eItem3 = 11304,
		eWaiterBusyText = 8025,
		eTicketGlowEleTag = 111111,
		eOrderViewMask = 61551
	}
}
