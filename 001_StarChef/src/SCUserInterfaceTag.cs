namespace StarChef
{
	public enum SCUserInterfaceTag
	{
		CaterTruck = 5700100,
		CommunityEvent = 5700200,
		ShareFBButton = 5700300,
		eSCTagBasicDecorativeDone = 5700400,
		eSCTagBottomMenuUserInfoBackground = 5700500,
		eSCTagBuyPutBackButton = 5700600,
		eSCTagCashierButton = 5700700,
		eSCTagGameUIGroup = 5700800,
		eSCTagHideBottomMenuSelectNameBackground = 5700900,
		eSCTagHideMenuBarButton = 5701000,
		eSCTagHideMenuBarButtonBGArrow = 5701100,
		eSCTagNeighbourMenuHud = 5701200,
		eSCTagObjectPlacement = 5701300,
		eSCTagRedesignCancelButtonGlow = 5701400,
		eSCTagRedesignGlowAnim = 5701500,
		eSCTagSettingsButton = 5701600,
		eSCTagShowMenuBarButton = 5701700,
		eSCTagShowMenuBarButtonDefIcon = 5701800,
		eSCTagSocialButton = 5701900,
		eSCTagSocialRequestBtn = 5702000,
		eSCTagTapAnimationHolder = 5702100,
		eSCTagTopMenu = 5702200,
		eSCTagTopMenuBarBackground = 5702300,
		eSCTagUpgradeSelectionCancel = 5702400
	}
}
