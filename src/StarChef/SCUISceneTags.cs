/*
 * Names the tags of controls and dialogs of the user interface scene. Three tags carry numbers of
 * their own, 5102600 to 5102800 in steps of 100. Every other tag borrows the number of a
 * UserInterfaceSceneTags element, so it follows any renumbering there.
 */
namespace StarChef
{
	/// <summary>
	/// Tags read by SCUserInterfaceScene.DailyCalendarAndTrucks.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUISceneTags
	{
		/// <summary>
		/// A new number of its own should stay clear of every UserInterfaceSceneTags number
		/// borrowed below. C# lets two members of one enum share a value, and a switch over this
		/// enum then rejects the duplicate case labels.
		/// </summary>
		kReplayBtnTag = 5102600,
		kRotateObjectTag = 5102700,
		kShowFacebookLevelUpDialogTag = 5102800,
		/// <summary>
		/// The int cast is needed because a member of one enum cannot initialise a member of
		/// another without conversion. A tag's name need not match the element it borrows, as
		/// kTalkToUsControlBtnTag shows.
		/// </summary>
		kFBShareBtnTag = (int)UserInterfaceSceneTags.eFBShareButton,
		kCaterTruckTag = (int)UserInterfaceSceneTags.eCaterTruckButton,
		kSocialControlButtonTag = (int)UserInterfaceSceneTags.eSocialButton,
		kRedesignBtnTag = (int)UserInterfaceSceneTags.eRedesignBtn,
		kTalkToUsControlBtnTag = (int)UserInterfaceSceneTags.eMailToUsButton,
		kFoodTruckSceneTag = (int)UserInterfaceSceneTags.eFoodTruckScene,
		kChefStoreSceneTag = (int)UserInterfaceSceneTags.eChefStoreScene,
		kOrderDeliveredSceneTag = (int)UserInterfaceSceneTags.eOrderDeliveredScene,
		kCuisineIntroDialogTag = (int)UserInterfaceSceneTags.eCuisineIntroDialogSceneTag,
		kCateringOrderSceneTag = (int)UserInterfaceSceneTags.eCateringOrderScene,
		kInAppPurchaseSceneTag = (int)UserInterfaceSceneTags.eInAppBigUIScene,
		kCateringOrderCompletedDialog = (int)UserInterfaceSceneTags.eCateringOrderCompletionDialog,
		kStaffsSceneTag = (int)UserInterfaceSceneTags.eStoreStaffsScene,
		kIngredientsSceneTag = (int)UserInterfaceSceneTags.eStoreIngredientsScene,
		kTalkToUsAttendedMsgCountTag = (int)UserInterfaceSceneTags.eMailToUsNIcon,
		kUnlockItemsCountTag = (int)UserInterfaceSceneTags.eStoreUnlockNotifCount,
		kAndroidGiftDialogTag = (int)UserInterfaceSceneTags.eAndroidGiftDialog,
		kOverlayMessageTag = (int)UserInterfaceSceneTags.eOverlayMessage,
		kInAppCollectDialog = (int)UserInterfaceSceneTags.eInAppCollectDialog,
		kDailyCalendarSceneTag = (int)UserInterfaceSceneTags.eDailyCalendarScene,
		kDailyCalendarCmngSoonSceneTag = (int)UserInterfaceSceneTags.eDailyCalendarComingSoonDialog,
		kDailyCalendarEventCompletedDialogTag = (int)UserInterfaceSceneTags.eDailyCalendarEventCompletedDialog,
		kDailyCalendarEventFailureDialogTag = (int)UserInterfaceSceneTags.eDailyCalendarEventFailureDialog,
		kDailyCalendarRedeemRewardSceneTag = (int)UserInterfaceSceneTags.eDlyCalRedeemScene,
		kDailyCalendarBriefSceneTag = (int)UserInterfaceSceneTags.eDlyCalBriefScene,
		kDailyCalendarGoalCompletedSceneTag = (int)UserInterfaceSceneTags.eDlyCalGlCmpltdScene,
		kDailyCalendarGoalSceneTag = (int)UserInterfaceSceneTags.eDailyCalendarGoalScene,
		kDailyCalendarRedeemCropRewardDialogTag = (int)UserInterfaceSceneTags.eDailyCalendarEventRedeemCropRewardDialog,
		kDailyCalendarShareYourSuccessDialogTag = (int)UserInterfaceSceneTags.eDailyCalendarShareYourSuccessDialog,
		/// <summary>
		/// kChristmasGiftTag takes the number of the special reward dialog.
		/// </summary>
		kChristmasGiftTag = (int)UserInterfaceSceneTags.eSpecialRewardDialog
	}
}
