namespace StarChef
{
	public enum SCUserInterfaceTag
	{
		CaterTruck = 5800100,
		CommunityEvent = 5800200,
		ShareFBButton = 5800300,
		eSCTagBasicDecorativeDone = 5800400,
		eSCTagBottomMenuUserInfoBackground = 5800500,
		eSCTagBuyPutBackButton = 5800600,
		eSCTagCashierButton = 5800700,
		eSCTagGameUIGroup = 5800800,
		eSCTagHideBottomMenuSelectNameBackground = 5800900,
		eSCTagHideMenuBarButton = 5801000,
		eSCTagHideMenuBarButtonBGArrow = 5801100,
		eSCTagNeighbourMenuHud = 5801200,
		eSCTagObjectPlacement = 5801300,
		eSCTagRedesignCancelButtonGlow = 5801400,
		eSCTagRedesignGlowAnim = 5801500,
		eSCTagSettingsButton = 5801600,
		eSCTagShowMenuBarButton = 5801700,
		eSCTagShowMenuBarButtonDefIcon = 5801800,
		eSCTagSocialButton = 5801900,
		eSCTagSocialRequestBtn = 5802000,
		eSCTagTapAnimationHolder = 5802100,
		eSCTagTopMenu = 5802200,
		eSCTagTopMenuBarBackground = 5802300,
		eSCTagUpgradeSelectionCancel = 5802400
	}
}
