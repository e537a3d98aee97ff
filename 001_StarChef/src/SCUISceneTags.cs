namespace StarChef
{
	public enum SCUISceneTags
	{
		kAndroidGiftDialogTag = 2490010,
		kCaterTruckTag = 2490020,
		kCateringOrderCompletedDialog = 2490030,
		kCateringOrderSceneTag = 2490040,
		kChefStoreSceneTag = 2490050,
		kChristmasGiftTag = 2490060,
		kCuisineIntroDialogTag = 2490070,
		kDailyCalendarBriefSceneTag = 2490080,
		kDailyCalendarCmngSoonSceneTag = 2490090,
		kDailyCalendarEventCompletedDialogTag = 2490100,
		kDailyCalendarEventFailureDialogTag = 2490110,
		kDailyCalendarGoalCompletedSceneTag = 2490120,
		kDailyCalendarGoalSceneTag = 2490130,
		kDailyCalendarRedeemCropRewardDialogTag = 2490140,
		kDailyCalendarRedeemRewardSceneTag = 2490150,
		kDailyCalendarSceneTag = 2490160,
		kDailyCalendarShareYourSuccessDialogTag = 2490170,
		kFBShareBtnTag = 2490180,
		kFoodTruckSceneTag = 2490190,
		kInAppCollectDialog = 2490200,
		kInAppPurchaseSceneTag = 2490210,
		kIngredientsSceneTag = 2490220,
		kOrderDeliveredSceneTag = 2490230,
		kOverlayMessageTag = 2490240,
		kRedesignBtnTag = 2490250,
		kReplayBtnTag = 2490260,
		kRotateObjectTag = 2490270,
		kShowFacebookLevelUpDialogTag = 2490280,
		kSocialControlButtonTag = 2490290,
		kStaffsSceneTag = 2490300,
		kTalkToUsAttendedMsgCountTag = 2490310,
		kTalkToUsControlBtnTag = 2490320,
		kUnlockItemsCountTag = 2490330
	}
}
