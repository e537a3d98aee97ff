namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.SideButtons.cs, SCUserInterfaceScene.ScenesAndModes.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUserInterfaceTag
	{
		eSCTagBottomMenuUserInfoBackground = 5700500,
		eSCTagBuyPutBackButton = 5700600,
		eSCTagCashierButton = 5700700,
		eSCTagGameUIGroup = 5700800,
		eSCTagHideBottomMenuSelectNameBackground = 5700900,
		eSCTagHideMenuBarButton = 5701000,
		eSCTagHideMenuBarButtonBGArrow = 5701100,
		eSCTagRedesignGlowAnim = 5701500,
		eSCTagShowMenuBarButton = 5701700,
		eSCTagShowMenuBarButtonDefIcon = 5701800,
		eSCTagTapAnimationHolder = 5702100,
		eSCTagTopMenuBarBackground = 5702300,
		eSCTagUpgradeSelectionCancel = 5702400,
		CaterTruck = (int)UserInterfaceSceneTags.eCaterTruckButton,
		CommunityEvent = (int)UserInterfaceSceneTags.eCommunityEventTruckButton,
		ShareFBButton = (int)UserInterfaceSceneTags.eFBShareButton,
		eSCTagNeighbourMenuHud = (int)UserInterfaceSceneTags.eNeighbourMenuHud,
		eSCTagTopMenu = (int)UserInterfaceSceneTags.eTopMenu,
		eSCTagSocialRequestBtn = (int)UserInterfaceSceneTags.eSocialRequestIcon,
		eSCTagSettingsButton = (int)UserInterfaceSceneTags.eSettingButton,
		eSCTagSocialButton = (int)UserInterfaceSceneTags.eSocialButton,
		eSCTagRedesignCancelButtonGlow = (int)UserInterfaceSceneTags.eRedesignDoneGlow,
		eSCTagBasicDecorativeDone = (int)UserInterfaceSceneTags.eBasicDecorativeDone,
		/// <summary>The placement controls (OK, cancel, flip, store) SetupRedesignControl builds.</summary>
		eSCTagObjectPlacement = (int)UserInterfaceSceneTags.eRedesignControlElement
	}
}
