/*
 * Tags of the main UI's event dialogs and buttons: help, daily login, video ads, news, fortune
 * hut, catering truck, pool party, special goal, daily challenge and community events. Every
 * member except the sous chef button borrows its number from UserInterfaceSceneTags, so a child
 * shown under that element is found by the name here too.
 */
namespace StarChef
{
	/// <summary>
	/// Tags read by SCPoolPartyManager.cs, SCUserInterfaceScene.EventDialogs.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum eSDTags
	{
		/// <summary>
		/// The only number of its own in this enum; its leading 76 is used by no other shown tag
		/// class's own numbers.
		/// </summary>
		Main_UI_Element_SousChef_Btn = 7603300,
		Main_UI_Element_HelpDialog_Scene = (int)UserInterfaceSceneTags.eHelpDialogOne,
		Main_UI_Element_HelpDialog_Scene_Two = (int)UserInterfaceSceneTags.eHelpDialogTwo,
		Main_UI_Element_GoalAchieved_Dialog = (int)UserInterfaceSceneTags.eGoalAchievedDialog,
		/// <summary>
		/// Names mix the Main_UI_Element_ and MainUI_Element_ prefixes, so a search for a tag's
		/// users must try both spellings.
		/// </summary>
		MainUI_Element_DailyLoginBonus_Scene = (int)UserInterfaceSceneTags.eDailyLoginBonusScene,
		Main_UI_Element_VideoAdBegin_Dialog = (int)UserInterfaceSceneTags.eVideoAdBeginDialog,
		Main_UI_Element_VideoAdEnd_Dialog = (int)UserInterfaceSceneTags.eVideoAdEndDialog,
		Main_UI_Element_NewsDisplay_Dialog = (int)UserInterfaceSceneTags.eNewsDisplayScene,
		MainUI_Element_FortuneHut_Scene = (int)UserInterfaceSceneTags.eFortuneHutDialog,
		Main_UI_Element_Cater_Truck_Btn = (int)UserInterfaceSceneTags.eCaterTruckButton,
		/// <summary>
		/// The seven pool party dialogs each borrow a separate element; SCPoolPartyRewardDialog.cs
		/// reads its own tags from eSCPoolPartyTag instead.
		/// </summary>
		MainUI_Element_PoolParty_RecipePick = (int)UserInterfaceSceneTags.ePoolPartyRecipePickDialog,
		MainUI_Element_PoolParty_Status = (int)UserInterfaceSceneTags.ePoolPartyStatusDialog,
		MainUI_Element_PoolParty_Reward = (int)UserInterfaceSceneTags.ePoolPartyRewardDialog,
		MainUI_Element_PoolParty_Info = (int)UserInterfaceSceneTags.ePoolPartyInfoDialog,
		MainUI_Element_PoolParty_Intro = (int)UserInterfaceSceneTags.ePoolPartyIntroDialog,
		MainUI_Element_PoolParty_Dirty = (int)UserInterfaceSceneTags.ePoolPartyDirtyDialog,
		MainUI_Element_PoolParty_Maintenance = (int)UserInterfaceSceneTags.ePoolPartyMaintenanceDialog,
		/// <summary>
		/// Special goal and daily challenge dialogs come in parallel pairs with distinct elements;
		/// the congratulation and failure-with-reward scenes exist only for the special goal event.
		/// </summary>
		MainUI_Element_SpecialGoalEvent_IntroDialog = (int)UserInterfaceSceneTags.eSpecialGoalIntroDialog,
		MainUI_Element_SpecialGoalEvent_ParticipateDialog = (int)UserInterfaceSceneTags.eSpecialGoalParticipateDialog,
		MainUI_Element_DailyChallenge_IntroDialog = (int)UserInterfaceSceneTags.eDailyChallengeIntroDialog,
		MainUI_Element_DailyChallenge_ParticipateDialog = (int)UserInterfaceSceneTags.eDailyChallengeParticipateDialog,
		MainUI_Element_SpecialGoalEvent_Scene = (int)UserInterfaceSceneTags.eSpecialEventGoalScene,
		MainUI_Element_DailyChallenge_GoalScene = (int)UserInterfaceSceneTags.eDailyChallengeGoalScene,
		MainUI_Element_SpecialGoalEvent_CompletionCreditDialog = (int)UserInterfaceSceneTags.eSpecialEventCompCredScene,
		MainUI_Element_DailyChallenge_CompletionCreditDialog = (int)UserInterfaceSceneTags.eDailyChallengeCompCredScene,
		MainUI_Element_SpecialGoalEvent_CompletionCongratsDialog = (int)UserInterfaceSceneTags.eSpecialEventCompCongScene,
		MainUI_Element_SpecialGoalEvent_FailureScene = (int)UserInterfaceSceneTags.eSpecialEventFailureScene,
		MainUI_Element_DailyChallenge_FailureScene = (int)UserInterfaceSceneTags.eDailyChallengeFailureScene,
		MainUI_Element_SpecialGoalEvent_FailureWithRewardScene = (int)UserInterfaceSceneTags.eSpecialEventFailureWithRewardScene,
		/// <summary>
		/// The six community event dialogs, from the intro to the top contributor list, each take a
		/// separate element.
		/// </summary>
		MainUI_Element_CommunityEvent_IntroDialog = (int)UserInterfaceSceneTags.eCommunityEventIntroDialog,
		MainUI_Element_CommunityEvent_StatusView = (int)UserInterfaceSceneTags.eCommunityEventStatusDialog,
		MainUI_Element_CommunityEvent_CommunityDialog = (int)UserInterfaceSceneTags.eCommunityEventDialog,
		MainUI_Element_CommunityEvent_SuccessDialog = (int)UserInterfaceSceneTags.eCommunityEventSuccessDialog,
		MainUI_Element_CommunityEvent_FailureDialog = (int)UserInterfaceSceneTags.eCommunityEventFailureDialog,
		MainUI_Element_CommunityEvent_TopContributorDialog = (int)UserInterfaceSceneTags.eCommunityEventTopContributorDialog
	}
}
