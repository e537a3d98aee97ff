namespace StarChef
{
	public enum SCUISceneTags
	{
		kAndroidGiftDialogTag = 5100100,
		kCaterTruckTag = 5100200,
		kCateringOrderCompletedDialog = 5100300,
		kCateringOrderSceneTag = 5100400,
		kChefStoreSceneTag = 5100500,
		kChristmasGiftTag = 5100600,
		kCuisineIntroDialogTag = 5100700,
		kDailyCalendarBriefSceneTag = 5100800,
		kDailyCalendarCmngSoonSceneTag = 5100900,
		kDailyCalendarEventCompletedDialogTag = 5101000,
		kDailyCalendarEventFailureDialogTag = 5101100,
		kDailyCalendarGoalCompletedSceneTag = 5101200,
		kDailyCalendarGoalSceneTag = 5101300,
		kDailyCalendarRedeemCropRewardDialogTag = 5101400,
		kDailyCalendarRedeemRewardSceneTag = 5101500,
		kDailyCalendarSceneTag = 5101600,
		kDailyCalendarShareYourSuccessDialogTag = 5101700,
		kFBShareBtnTag = 5101800,
		kFoodTruckSceneTag = 5101900,
		kInAppCollectDialog = 5102000,
		kInAppPurchaseSceneTag = 5102100,
		kIngredientsSceneTag = 5102200,
		kOrderDeliveredSceneTag = 5102300,
		kOverlayMessageTag = 5102400,
		kRedesignBtnTag = 5102500,
		kReplayBtnTag = 5102600,
		kRotateObjectTag = 5102700,
		kShowFacebookLevelUpDialogTag = 5102800,
		kSocialControlButtonTag = 5102900,
		kStaffsSceneTag = 5103000,
		kTalkToUsAttendedMsgCountTag = 5103100,
		kTalkToUsControlBtnTag = 5103200,
		kUnlockItemsCountTag = 5103300
	}
}
