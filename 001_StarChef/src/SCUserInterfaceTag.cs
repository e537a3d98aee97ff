namespace StarChef
{
	public enum SCUserInterfaceTag
	{
		CaterTruck = 2570010,
		CommunityEvent = 2570020,
		ShareFBButton = 2570030,
		eSCTagBasicDecorativeDone = 2570040,
		eSCTagBottomMenuUserInfoBackground = 2570050,
		eSCTagBuyPutBackButton = 2570060,
		eSCTagCashierButton = 2570070,
		eSCTagGameUIGroup = 2570080,
		eSCTagHideBottomMenuSelectNameBackground = 2570090,
		eSCTagHideMenuBarButton = 2570100,
		eSCTagHideMenuBarButtonBGArrow = 2570110,
		eSCTagNeighbourMenuHud = 2570120,
		eSCTagObjectPlacement = 2570130,
		eSCTagRedesignCancelButtonGlow = 2570140,
		eSCTagRedesignGlowAnim = 2570150,
		eSCTagSettingsButton = 2570160,
		eSCTagShowMenuBarButton = 2570170,
		eSCTagShowMenuBarButtonDefIcon = 2570180,
		eSCTagSocialButton = 2570190,
		eSCTagSocialRequestBtn = 2570200,
		eSCTagTapAnimationHolder = 2570210,
		eSCTagTopMenu = 2570220,
		eSCTagTopMenuBarBackground = 2570230,
		eSCTagUpgradeSelectionCancel = 2570240
	}
}
