/*
 * Lays out and starts the main in-game user interface scene. Awake takes the render components
 * from the same GameObject and hooks them up to the scene's transition callbacks and touch
 * overrides. InitScene resets the UI mode, state and counters and registers UpdateGameUIView with
 * the time manager. GameLoadingCompleted then runs a long ordered startup of offers, tutorials,
 * analytics and saves when the player is in their own scene, and a much shorter path when
 * visiting. ShowBottomUIAnimation places the bottom buttons by level, shifting them right while
 * the cook-off button is hidden below the social-unlock level.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
[RequireComponent (typeof(CRenderScene))]
public partial class SCUserInterfaceScene : MonoBehaviour
{
	static public int topMenuZOrder = 0;
	bool mAppJustOpened = true;
	
	/// <summary>
	/// Both render references are filled in Awake from this GameObject and used by nearly every
	/// method here, so Awake must run before any other member is called.
	/// </summary>
	internal CRenderElement renderElement;
	internal CRenderScene renderScene;
	
	bool mIsMenuBarVisible;
	bool mIsMenuBarAnimating;
	/// <summary>
	/// These mode and state fields hold no meaningful value until InitScene sets their starting
	/// values.
	/// </summary>
	SCUserInterfaceState mUIState;
	SCUserInterfaceState mPreviousUIState;
	SCBasicDecorativePattern mBasicDecorativePattern;
	SCUserInterfaceMode mUIMode;
	SCUserInterfaceMode mPreviousUIMode;
	SCUIModeAddNewType mUIModeAddNewType;
	SCUIModeRearrangeType mUIModeRearrangeType;
	bool mHasObjectPlacementDefect;
	bool mIsTouchBeginStarted;
	/// <summary>
	/// Created fresh in InitScene, so it is null before InitScene runs, and each InitScene call
	/// drops whatever controls were stored before.
	/// </summary>
	Dictionary<int, CRenderElement> mUpgradeControls;
	
	float mFriendGiftRefreshCount;
	
	uint mSparkleIndex;
	
	uint mSalesTagSparkleIndex;
	
	bool mAskUserToEnterRestaurantName;
		
	/// <summary>
	/// Fixed once per type from the device check: the iPad gets the longer timing, for example 0.48
	/// to show against 0.32 on other devices.
	/// </summary>
	public static readonly float SC_BOTTOM_UI_SHOW_ANIM_DURATION = SCUtilities.IsDeviceIPad() ? 0.48f : 0.32f;
	public static readonly float SC_BOTTOM_UI_HIDE_ANIM_DURATION = SCUtilities.IsDeviceIPad() ? 0.54f : 0.29f;
	
	/// <summary>
	/// Set in Awake to 440 on iPad and 220 elsewhere, so the iPad value is exactly twice the phone
	/// value; it is read through GetCollectAnimDuration.
	/// </summary>
	float mCollectAnimDuration;
	
	/// <summary>
	/// Counters that both Awake and InitScene set back to zero.
	/// </summary>
	int mUIButtonsShowMutex;
	int mUITopMenuActiveMutex;
	int mUITopMenuShowMutex;
		
	bool mIsShowingVideoAd;
	bool mIsShowingSuperSonicVideoAd;
	bool mSuperSonicRewardClaimed;
	
	/// <summary>
	/// Public so other code can stop touch handling; GameLoadingCompleted clears it once loading
	/// finishes.
	/// </summary>
	public bool mDontHandleTouch;
	
	bool mFortuneHutIntroDialogShown;
	
	int mUIChefHatsButtonActiveMutex;
	
	uint mSpecialEventSparkleIndex;
	
	uint mDailyCalendarEventSparkleIndex;
	uint mDailyCalCmngSoonSparkleIndex;
	
	/// <summary>
	/// Set after the first login-reminder check is scheduled and never reset, not even in
	/// InitScene, so the reminder is queued at most once per instance.
	/// </summary>
	bool mFBorGPGSLoginReminderShown = false;
	
	protected int chefHatsBtnZOrder;
	
	public bool IsMenuBarAnimating()
	{
		return mIsMenuBarAnimating;
	}
	
	public bool IsMenuBarVisible()
	{
		return mIsMenuBarVisible;
	}
	
	public CPoint GetFinalScaleValue()
	{
		return renderElement.m_FinalScaleValue;
	}
	
	public void SetHasObjectPlacementDefect(bool inHasDefect)
	{
		mHasObjectPlacementDefect = inHasDefect;
	}
	
	public float GetCollectAnimDuration()
	{
		return mCollectAnimDuration;
	}
	
	public bool IsShowingSuperSonicVideoAd()
	{
		return mIsShowingSuperSonicVideoAd;
	}
	
	void Awake()
	{
		// CRenderScene is guaranteed by RequireComponent; CRenderElement is not, but every later
		// method depends on it.
		renderElement = GetComponent<CRenderElement>();
		renderScene = GetComponent<CRenderScene>();
		
		// The scene calls back into this class when a forward screen transition begins and when it
		// ends.
		renderScene.m_ScreenForwardTransitionWillBegin = ScreenForwardTransitionWillBegin;
		renderScene.m_ScreenForwardTransitionDidEnd = ScreenForwardTransitionDidEnd;
		mSparkleIndex = 0;
		mSalesTagSparkleIndex = 0;
		
		mAskUserToEnterRestaurantName = false;
		
		if(SCUtilities.IsDeviceIPad())
		{
			mCollectAnimDuration = 440;
		}
		else
		{
			mCollectAnimDuration = 220;
		}
				
		mUIButtonsShowMutex = 0;
		mUITopMenuActiveMutex = 0;
		mUITopMenuShowMutex = 0;
		
		mIsShowingVideoAd = false;
		mIsShowingSuperSonicVideoAd = false;
		
		mDailyCalendarEventSparkleIndex = 0;
		mDailyCalCmngSoonSparkleIndex = 0;
		// Touch hooking
		renderElement.m_TouchesBeganOverride = touchesBegan;
		// All four touch phases are routed here, so moves and cancels reach this class as well as
		// begins and ends.
		renderElement.m_TouchesEndedOverride = touchesEnded;
		renderElement.m_TouchesMovedOverride = touchesMoved;
		renderElement.m_TouchesCancelledOverride = touchesCancelled;
	}
	
	/// <summary>
	/// Puts the scene back into normal gameplay with no add-new or rearrange sub-mode and no
	/// previous mode, clears touch, defect and animation flags, and zeroes the counters.
	/// </summary>
	public void InitScene()
	{
		// Clear everything up
		mIsMenuBarVisible = false;
		
		mUIState = SCUserInterfaceState.eStateGameUI;
	    mBasicDecorativePattern = SCBasicDecorativePattern.ePatternNone;
	    mUIMode = SCUserInterfaceMode.eUIModeGamePlay;
	    mPreviousUIMode = SCUserInterfaceMode.eUIModeNone;
	    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNone;
	    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeNone;
	    mIsTouchBeginStarted = false;
	    mFriendGiftRefreshCount = 0;
	    mHasObjectPlacementDefect = false;
		mAskUserToEnterRestaurantName = false;
		mIsMenuBarAnimating = false;
	    
	    mUIButtonsShowMutex = 0;
	    mUITopMenuActiveMutex = 0;
		mUITopMenuShowMutex = 0;
	    mUIChefHatsButtonActiveMutex = 0;
		mUpgradeControls = new Dictionary<int, CRenderElement>();
		
			// Registers this scene's per-frame UI update with the time manager; nothing here calls
			// UpdateGameUIView directly.
			CTimeManager.Instance().SetUpdateDelegate(UpdateGameUIView);
	}
	
	public void GameLoadingCompleted()
	{
		// Touch is turned back on first, before any dialogs or tutorials below can appear.
		mDontHandleTouch = false ;
		
		// The full startup runs only in the player's own scene; when visiting, only the bot help
		// tutorial is checked.
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			MakeCaterTruckBtnInvisible();
			
			UpdateTopMenuFonts();
			ShowBottomUIAnimation();		
			
	    	SCEventManager.Instance.SendGrowToolVirtualCurrencyData();
			SCEventManager.Instance.SendGameLaunchedEvent();
			SCEventManager.Instance.SendGrowToolSpecificData();
			
			SCFacebookFriend.Instance.FetchUserAndAppFriendInfos();
			CheckAndUpdateGiftFromFriends();
			
	    	CheckAndShowInAppCollectDialog();
			// Sale offers start only at or above the configured level, using special-occasion
			// offers when that config flag is on and all offers otherwise; the bottom bar is
			// refreshed after that so it reflects the offers just set up.
			if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetLevelToShowOfferSale())
			{
				if (SCGameVariablesConfigManager.Instance().IsEnabledSpaclOccOffSale())
				{
					SCSalesManager.Instance.InitializeSplOccationOffers();					
				}
				else
				{
					SCSalesManager.Instance.InitializeAllOffers();
				}
				UpdateBottomBarControl(); //update the bottom bar
			}
	        // Offer and booster packs are checked after a delay of 5, later than the immediate
	        // checks below.
	        CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowOfferPack, this, 5);
	        
	        CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowBoosterPack, this, 5);
	        
	        CheckAnyOfferExist();
	        
	        CheckAndShowCollectGiftDialog();
	        
	        UpdateSocialNotifIcon(true);

			SCOfferManager.Instance.CheckAndGeneratePersonalOfferPack();
	        
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowFriendVisitSource, this, 1);
			
			CheckAndShowObjectPlacementDefect();
			
			CheckAndShowHelpControl(false);
			
			CheckAndShowFBShareButton(false);
			
			// The flag is set when the check is scheduled, not when a dialog is shown, so later
			// calls never schedule it again even if the check decides to show nothing.
			if(!mFBorGPGSLoginReminderShown)
			{
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowGPGSorFacebookReminderDialog, this, 20);
				mFBorGPGSLoginReminderShown = true;
			}
			
			CheckAndUpdateStarUpGoals();
			
			UpdateTopMenuDecorValues();
			
			//Fetch login bonus config values and Show login bonus if possible
			SCUserDetailsManager.Instance.CheckifCanShowFBLoginBonus();
			
			CheckAndFetchAllInappProducts();
			
			CheckAndShowCommunityTruckEvent();

      CheckandShowSuperSonicAdsTVinTerrain();

			CheckAndShowVungleAds();
      
			if(SCGameVariablesConfigManager.Instance().ShouldShowFreshDeskSupportPage())
			{	
				SCStarChefDelegate.Instance().updateUnreadNotesCount();//freshdesk integration
			}
			
			CheckAndShowGoodyLimitIncreaseForCaterUnlock();
			
			CheckAndShowGoodyLimitIncreaseForFBFriendAdd();
			
			if(mAskUserToEnterRestaurantName)
			{
				ShowChangeRestaurantNameDialog(false);
			}			
			
			// The store and food tutorials run only when the game is not in local-save mode and
			// the server can be reached.
			if(!SCGameTimeManager.Instance().IsInLocalSave() && SCNetworkInterface.Instance().IsServerReachable())//offine save
			{
				CheckAndShowChefStoreTutorial();	
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowFoodTutorial, this, 1);
			}
			
			// Tops goodies up to the maximum exactly once. With a maximum of 10 and a current
			// count of 7, goodDiff is 3, so 3 goodies are added and the animation plays for 3. If
			// the count is already at or above the maximum, nothing is added, but the flag is
			// still set.
			if(!SCUserDetailsManager.Instance.GetHasTappedLevelUpDialog())
			{
				int curGoodCount = 0;
				curGoodCount = SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();
				int maxGoodCount = 0;
				maxGoodCount = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
				
				int goodDiff = maxGoodCount - curGoodCount;
				
				if(goodDiff > 0)
				{
					SCUserDetailsManager.Instance.AddToGoodiesCount(goodDiff,false);
					
					// The animation runs on whatever scene the interface manager returns, which
					// may not be this instance, and it is skipped if that is null.
					SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					
					if(uiScene != null)
					{
						uiScene.ShowGoodiesCollectionAnimation(goodDiff);
					}
				}
				
				SCUserDetailsManager.Instance.SetHasTappedLevelUpDialog(true);
			}
			
			// During a game sync the state goes through SaveUserStateForPlayer; otherwise an
			// immediate save is done.
			if(SCGameSyncManager.Instance.IsSyncingGame())
			{
				SCUserStateManager.Instance.SaveUserStateForPlayer(true,true);
			}
			else
			{
				SCUserStateManager.Instance.DoImmediateSave();
			}
			
			SCGameCenterManager.Instance.LogInToGameCenter();
			
			SCGameSyncManager.Instance.CheckForGameSyncs();
			
			
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowChefHatTutorial, this, 1);
			
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowFortuneHutTutorial, this, 1);
			
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowHelpRequestTutorial, this, 1);
			
			//Send all pending stuff.
			if(SCEventManager.Instance.SendAllPendingLocalyticsEvents(false))
			{
				SCUserStateManager.Instance.SaveUserStateForPlayer(true,false);	
			}
			
			CheckAndShowChefHatsPanel();
			
			// The key is written only once the level is strictly above the social-unlock level;
			// being exactly at that level does not write it.
			if(!PlayerPrefs.HasKey("ini_tut_comp"))
			{
				if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() > SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL)
				{
					PlayerPrefs.SetInt("ini_tut_comp",1);
				}
			}
			
			CheckForNewItemOnVersionUpgrade();
    	
			CheckAndShowDailyChallengeEventGoal();
			renderElement.PerformSelectorAfterDelay(SCSpecialEventGoalManager.Instance.CheckAndShowAnySpecialEventGoal, 1.0f);
			
			ShowGMESupportCreditDialog();
			
			// The daily calendar check is scheduled only from the configured minimum level, but
			// the tick below is always updated to match today's goal status.
			if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetMinimumLevelToShowDailyCalendarEvent())
			{
				renderElement.PerformSelectorAfterDelay(CheckForDailyCalendarEvent, 1);
			}
				
			if (SCDailyCalendarEventManager.Instance.CheckGoalCompletedForCurrDay())
			{
				AddTickAfterDayGoalCompletion();
			}
			else
			{
				RemoveTickOnDayGoalStart();
			}
			
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(SCCateringOrderManager.Instance.CheckForCateringEventCompletionAndShowReadyToDeliverIndicatorOnTruck, SCCateringOrderManager.Instance,5);
		}
		else
		{
			CheckAndShowBotHelpRequestTutorial();
		}
		// The offer wall check runs in both branches, including when visiting another scene.
		CheckAndShowOfferWall(null);
	}
	
	/// <summary>
	/// Hides the event start button only if it exists and is currently visible; a missing button is
	/// ignored.
	/// </summary>
	void MakeCaterTruckBtnInvisible()
	{
		CControlElement obj = renderElement.ChildWithTag<CControlElement>(SCUITagManager.SC_UI_EVENT_START_BUTTON_TAG, false);
		if(obj != null && obj.renderElement.IsVisible())
		{		
			obj.renderElement.SetIsVisible(false);
		}
	}	
	
	/// <summary>
	/// The chef hats panel gets its text and default hats whenever it exists, while the analytics
	/// dimensions are set up only in the player's own scene.
	/// </summary>
	public void GameUserStateLoadingCompleted()
	{
		SCChefHatsPanel pChefHatsPanel = renderElement.ChildWithTag<SCChefHatsPanel>(SCUITagManager.SC_UI_CHEF_HATS_PANEL_TAG, false);
		if(pChefHatsPanel != null)
		{
			pChefHatsPanel.ApplyTextConfig();
			pChefHatsPanel.SetDefaultChefHats();
		}
		
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{	
			//For Lcoalytics
			SCEventManager.Instance.CheckAndSetInitialPayerStatusCustomDimension();
			SCEventManager.Instance.CheckAndSetInitialDailyChallengeCustomDimension();
			SCEventManager.Instance.CheckAndSetInitialDailyCalendarCustomDimension();
			SCEventManager.Instance.CheckAndSetInitialDailyCalendarEventCompletedCustomDimension();
		}
	}
	
	/// <summary>
	/// Runs the checks that level-up affects again, including the bottom-bar layout, whose
	/// placement depends on the level.
	/// </summary>
	public void UpdateUserInterfaceSceneOnEnteringNewLevel()
	{
		CheckAndShowOfferPack();
    	CheckCanRateApp();
    	CheckAndShowPlayWithFriendDialog();	
    	UpdateTopMenu();
    	
    	CheckAndShowRegisterPushNotification();
    	
    	CheckAndShowHelpControl(true);
			
			CheckAndShowFBShareButton(true);
			
			ShowBottomUIAnimation();
			
			CheckAndShowOfferWall(null);
		CheckAndShowGoodyLimitIncreaseForFBFriendAdd();
		
		CheckAndShowChefHatsPanel();
		CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowChefHatTutorial, this, 1);
		CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowFortuneHutTutorial, this, 1);
		CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndShowHelpRequestTutorial, this, 1);
	}
	
	public void UpdateTopMenuFonts()
	{
		SCTopMenu topMenu = renderElement.ChildWithTag<SCTopMenu>(SCUITagManager.SC_UI_HORI_MAIN_MENU_BG_TILE_TAG, false);
		if(topMenu != null)
		{
			topMenu.UpdateFonts();
		}
	}
	
	/// <summary>
	/// Places frames directly and sets visibility; all four bottom children must exist, because
	/// their frames are read with no null check.
	/// </summary>
	public void ShowBottomUIAnimation()
	{
		CRenderElement btmMenuOffersBtn = renderElement.ChildWithTag(SCUITagManager.SC_UI_DEALS_BTN_TAG);//deals
		CRenderElement btmMenuCaterBtn = renderElement.ChildWithTag(10001);//caterer
		CRenderElement btmMenuCookOffBtn = renderElement.ChildWithTag(5649);//cook off
		CRenderElement btmUIFriendsGift = renderElement.ChildWithTag(SCUITagManager.SC_UI_BASE_FRIENDS_GIFT_TAG, false);//friends gifts
		
		// The current frames supply y, width and height, which stay the same in both branches;
		// only x changes.
		CRect friendsFrame = btmUIFriendsGift.GetFrame();
		CPoint friendsPos = CGeometry.CPointMake(friendsFrame.origin.x, friendsFrame.origin.y);

		CRect menuCaterFrame = btmMenuCaterBtn.GetFrame();
		CPoint menuCaterPos = CGeometry.CPointMake(menuCaterFrame.origin.x, menuCaterFrame.origin.y);
		
		CRect menuCookOffFrame = btmMenuCookOffBtn.GetFrame();
		CPoint menuCookOffPos = CGeometry.CPointMake(menuCookOffFrame.origin.x, menuCookOffFrame.origin.y);

		CRect menuOffersFrame = btmMenuOffersBtn.GetFrame();//deals
		CPoint menuOffersPos = CGeometry.CPointMake(menuOffersFrame.origin.x, menuOffersFrame.origin.y);
		
		uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		
		// Below the social-unlock level the cook-off button is hidden, so the remaining bottom
		// buttons are shifted right by a shared offset to keep the row balanced. From that level
		// up, x positions return to the original frames and the cook-off button and its border are shown again.
		if(currentLevelNumber < SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL)
		{
			// The iPad uses a fixed offset of 80. Elsewhere the offset is the deals button's right
			// margin minus its bottom margin. For example, on a 1136x640 screen with the deals
			// button at x=900, width 200, y=520, height 100, the right margin is 36 and the bottom
			// margin is 20, so every button moves 16 to the right.
			float centerAdjd = 80;
			if(!SCUtilities.IsDeviceIPad())
			{
				CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
				CRect frameDealsBtn = btmMenuOffersBtn.GetOriginalFrame();
				centerAdjd = screenSize.width - (frameDealsBtn.origin.x + frameDealsBtn.size.width) -
								(screenSize.height - frameDealsBtn.origin.y - frameDealsBtn.size.height);
			}
			
			// Each x is its original frame x plus the offset, not the current x, so repeated calls
			// do not keep pushing the buttons further right.
			CRect frameFriendsGift = btmUIFriendsGift.GetOriginalFrame();
			friendsPos.x = frameFriendsGift.origin.x + centerAdjd;
				
			CRect frameBtmCaterMenu = btmMenuCaterBtn.GetOriginalFrame();
			menuCaterPos.x = frameBtmCaterMenu.origin.x + centerAdjd;
			
			CRect frameBtmCookOffMenu = btmMenuCookOffBtn.GetOriginalFrame();
			menuCookOffPos.x = frameBtmCookOffMenu.origin.x + centerAdjd;
				
			CRect frameBtmOffersMenu = btmMenuOffersBtn.GetOriginalFrame();//deals
			menuOffersPos.x = frameBtmOffersMenu.origin.x + centerAdjd;
				
			btmUIFriendsGift.SetFrame(CGeometry.CRectMake(friendsPos.x, friendsFrame.origin.y, friendsFrame.size.width, friendsFrame.size.height), false);
			btmMenuCaterBtn.SetFrame(CGeometry.CRectMake(menuCaterPos.x, menuCaterFrame.origin.y, menuCaterFrame.size.width, menuCaterFrame.size.height), false);
			btmMenuCookOffBtn.SetFrame(CGeometry.CRectMake(menuCookOffPos.x, menuCookOffFrame.origin.y, menuCookOffFrame.size.width, menuCookOffFrame.size.height), false);
			btmMenuOffersBtn.SetFrame(CGeometry.CRectMake(menuOffersPos.x, menuOffersFrame.origin.y, menuOffersFrame.size.width, menuOffersFrame.size.height), false);
			
			btmMenuCookOffBtn.SetIsVisible(false);
			renderElement.ChildWithTag(SCUITagManager.SC_UI_COOKOFF_BORDER_TAG).SetIsVisible(false);
		}
		else
		{
			// From the unlock level up, each x goes back to its original frame x, which undoes any
			// earlier shift.
			btmUIFriendsGift.SetFrame(CGeometry.CRectMake(btmUIFriendsGift.GetOriginalFrame().origin.x, friendsFrame.origin.y, friendsFrame.size.width, friendsFrame.size.height), false);
			btmMenuCaterBtn.SetFrame(CGeometry.CRectMake(btmMenuCaterBtn.GetOriginalFrame().origin.x, menuCaterFrame.origin.y, menuCaterFrame.size.width, menuCaterFrame.size.height), false);
			btmMenuCookOffBtn.SetFrame(CGeometry.CRectMake(btmMenuCookOffBtn.GetOriginalFrame().origin.x, menuCookOffFrame.origin.y, menuCookOffFrame.size.width, menuCookOffFrame.size.height), false);
			btmMenuOffersBtn.SetFrame(CGeometry.CRectMake(btmMenuOffersBtn.GetOriginalFrame().origin.x, menuOffersFrame.origin.y, menuOffersFrame.size.width, menuOffersFrame.size.height), false);
			btmMenuCookOffBtn.SetIsVisible(true);
			// In this branch the border is looked up with a null check before it is made visible.
			CRenderElement cookOffBorder = renderElement.ChildWithTag(SCUITagManager.SC_UI_COOKOFF_BORDER_TAG);
			if(cookOffBorder != null)
			{
				cookOffBorder.SetIsVisible(true);
			}
		}

		// These three buttons are shown whichever branch ran; only the cook-off button and its
		// border depend on the level.
		btmUIFriendsGift.SetIsVisible(true);
		btmMenuOffersBtn.SetIsVisible(true);
		btmMenuCaterBtn.SetIsVisible(true);

	}
}
}
