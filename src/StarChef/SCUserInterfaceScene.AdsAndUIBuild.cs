/*
 * Decides whether ad and event icons and terrain objects are shown, and builds the main menu
 * hierarchy from schemas. The video-ad checks share one pattern. They gate on config flags and
 * user permission. They reset the per-day counters when the stored timestamp falls on a different
 * local day from the current server time. They then compare the day's view count with a configured
 * cap: under the cap the TV object is spawned if absent, and a failed gate terminates the existing
 * one. Offer-wall handling resets a daily reward total the same way and toggles the offer-wall
 * control. The transition and language callbacks work on children that BuildUIFromSchema loads, so
 * it must run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		#region public_methods

		/// <summary>
		/// Takes at most one of three branches, in priority order. An event already showing gets a
		/// new-day check and then its control. Otherwise, on the day before an event, the
		/// coming-soon control is shown. Otherwise, an event that exists but has not been shown is
		/// set up and then displayed. When no branch matches, nothing is displayed.
		/// </summary>
		public void CheckForDailyCalendarEvent()
		{
			SCDailyCalendarEventManager dailyCalendarEventManager = SCDailyCalendarEventManager.Instance;
			if( dailyCalendarEventManager.IsShowingAnyDailyCalendarEvent() )
			{
				dailyCalendarEventManager.CheckForNewDay();
				ShowDailyCalendarEventControlForEvent();
			}
			else if( dailyCalendarEventManager.IsPreviousDayOfDailyCalendarEvent() )
			{
				ShowDailyCalendarCmngSoonControlForEvent();
			}
			else if( dailyCalendarEventManager.HasAnyDailyCalendarEvent() && !dailyCalendarEventManager.HasShownCurrentDailyCalendarEvent() )
			{
				// Setup runs before display, so the control is shown for the event that was just
				// prepared.
				dailyCalendarEventManager.SetupDailyCalendarEvent();
				ShowDailyCalendarEventControlForEvent();
			}
		}
		
		/// <summary>
		/// Schedules the daily challenge goal check only once the user's level reaches the
		/// configured unlock level. The check runs after a delay of 1.0 through the render element
		/// rather than at once.
		/// </summary>
		public void CheckAndShowDailyChallengeEventGoal()
		{
			uint currentLevelNo = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int unlockLevel = SCGameVariablesConfigManager.Instance().GetDailyChallengeUnlockLevel();
			
			// The uint level and int unlock level are both widened to long for this comparison. A
			// negative configured unlock level would therefore let every level pass.
			if( currentLevelNo >= unlockLevel )
				renderElement.PerformSelectorAfterDelay( SCDailyChallengeGoalManager.Instance.CheckAndShowAnyDailyChallengeGoal, 1.0f );
		}

		public void CheckAndShowVungleAds()
		{
		}
		
		/// <summary>
		/// Shows at most one step per call: step 16 while it is incomplete, then step 18 once 16 is
		/// done. When both steps are complete, nothing happens.
		/// </summary>
		public void ShowVideoAdTutorial()
		{		
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eTutorialStep16))
			{
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eTutorialStep16);
			}
			else if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eTutorialStep18))
			{
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eTutorialStep18);
			}
		}
		
		/// <summary>
		/// Returns true only when every SuperSonic gate passes and the combined daily SuperSonic
		/// count (terrain plus store) is below the configured cap. It returns false early, without
		/// touching the TV object, if either manager singleton is null or no video is available.
		/// When the config, user or availability-changed gate fails, the first TV object found is
		/// terminated. When only the cap is reached, the TV object is left as it is and false is
		/// returned.
		/// </summary>
		public bool CheckandShowSuperSonicAdsTVinTerrain()
		{
			SCUserDetailsManager userDetailsManagerRef = SCUserDetailsManager.Instance;
			SCGameObjectManager gameObjectManagerRef = SCGameObjectManager.Instance;
			if(userDetailsManagerRef == null || gameObjectManagerRef == null)
			{
				return false;
			}

			CSuperSonicManager superSonicManager = CSuperSonicManager.Instance();
			if(!superSonicManager.isSuperSonicVideoAdAvailable())
			{
				return false;
			}

			// This flag is one of the three gates below. If it is false, the else branch removes
			// the TV even though a video is available.
			bool faSuperSonicAvailabilityChanged = superSonicManager.isSuperSonicVideoAvaialbityChanged();

			bool superSonicAvailable = false;
			if(SCGameVariablesConfigManager.Instance().ShouldShowSuperSonicVideoAds()
			   &&  userDetailsManagerRef.CanShowVideoAds() && faSuperSonicAvailabilityChanged) {

				// Get Previous Date
				double lastAddDate = SCUtilities.GetLocalTime(userDetailsManagerRef.GetSuperSonicAddTime());
				// The raw server time is what gets stored as the new timestamp. Both values are
				// converted to local time only for the same-day comparison.
				double serverCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
				double currentLocalTime = SCUtilities.GetLocalTime(serverCurrentTime);
				// Reset the properties if day changed
				if(!SCUtilities.IsSameDay(lastAddDate, currentLocalTime)) {
					// The timestamp, both counters and the reward info are cleared together to
					// start a fresh daily budget. For example, yesterday's 3 terrain plus 2 store
					// views drop to 0 plus 0.
					userDetailsManagerRef.SetSuperSonicAddTime(serverCurrentTime);
					userDetailsManagerRef.SetSuperSonicAddCountPerDay(0);
					userDetailsManagerRef.SetSuperSonicStoreAdCountPerDay(0);
					SCVideoAdItemRewardInfo videoAdRewardInfo = userDetailsManagerRef.GetVideoAdItemRewardInfo();
					// Reward info is reset only when the user record has one.
					if(videoAdRewardInfo != null)
						videoAdRewardInfo.ResetVideoAdRewardInfo();
				}

				// Check the maximum SuperSonic Ad count for day
				if(userDetailsManagerRef.GetSuperSonicAddCountPerDay() + userDetailsManagerRef.GetSuperSonicStoreAdCountPerDay() < SCGameVariablesConfigManager.Instance().GetSuperSonicAddCountPerday()) {
					// Example: with a cap of 5 and 3 terrain plus 1 store view, 4 < 5, so the TV
					// is offered. At 3 + 2 = 5 it is not.
					superSonicAvailable = true;

					// Create object if not available previously
					List<SCGameObject> videoObjs = gameObjectManagerRef.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
					// If a TV object with this entity id already exists, it is left in place, so
					// repeated calls do not add another.
					if(videoObjs.Count == 0)
					{
						Neuron.CPoint videoAdObjPosn = SCDefaults.SC_VIDEO_AD_OBJECT_POSITION;
						// A null entity lookup skips creation silently, and the flag above stays
						// true.
						SCUtilityItem videoUtilityObj = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
						if(videoUtilityObj != null)
						{
							SCGameObject videoGameObj = gameObjectManagerRef.GetNewTiledGameObject(videoAdObjPosn, videoUtilityObj.GetEntityType(), 
							                                                                 videoUtilityObj.GetEntityID(), 
							                                                                 0, SCGameObjectStates.eSCGameObjectStateZero, false);
							// The new object is released right after creation, and no reference to
							// it is kept here. Later code finds it again by entity id.
							if(videoGameObj != null)
								videoGameObj.Release();
						}
					}

					// The tutorial is triggered only at exactly the configured level, not above
					// it.
					int nextLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					int VideoAdShowLevel = SCGameVariablesConfigManager.Instance().GetVideoAdShowLevel();
					if(nextLevel == VideoAdShowLevel)
					{
						ShowVideoAdTutorial();
					}
				}
			}
			else {
				superSonicAvailable = false;
				// Only the first matching object is terminated. Any others with the same entity id
				// stay.
				List<SCGameObject> videoObjs = gameObjectManagerRef.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
				if(videoObjs.Count > 0)
				{
					SCGameObject videoObj = videoObjs[0];
					SCGameObjectManager.Instance.TerminateGameObject(videoObj);
				}
			}

			return superSonicAvailable;
		}
		
		/// <summary>
		/// Same shape as the SuperSonic check, but for Tapjoy, with one daily counter and no
		/// availability-changed gate. Returns true only when config and user allow video ads,
		/// Tapjoy reports a video, and today's viewed count is below the Tapjoy cap. If Tapjoy has
		/// no video, it returns false without creating or removing the TV object. Only a failed
		/// config or user gate terminates the TV.
		/// </summary>
		public bool CheckandShowTapjoyVideoAdsTVinTerrain()
		{
			
			bool tapjoyAvailable = false;
			bool tapjoyShown =false;
			if(SCGameVariablesConfigManager.Instance().ShouldShowVideoAds()
			   &&  SCUserDetailsManager.Instance.CanShowVideoAds()) {
				
				tapjoyAvailable =  CTapjoyManager.Instance().IsVideoAdAvailable();
				if(tapjoyAvailable )
				{
					// Get Previous Date
					double lastAddDate = SCUtilities.GetLocalTime(SCUserDetailsManager.Instance.GetTapjoyAddTime());
					double serverCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
					double currentLocalTime = SCUtilities.GetLocalTime(serverCurrentTime);
					// Reset the properties if day changed
					if(!SCUtilities.IsSameDay(lastAddDate, currentLocalTime)) {
						// Only the timestamp and the viewed counter are cleared here. Unlike the
						// SuperSonic reset, the video-ad reward info is left untouched.
						SCUserDetailsManager.Instance.SetTapjoyAddTime(serverCurrentTime);
						SCUserDetailsManager.Instance.SetTapjoyUserViewedAdCountPerDay(0);
					}
					
					// Check the maximum Tapjoy Ad count for day
					if(SCUserDetailsManager.Instance.GetTapjoyUserViewedAdCountPerDay() < SCGameVariablesConfigManager.Instance().GetTapjoyAdCountPerDay()) {
						// Example: with a cap of 3 and 2 views today, 2 < 3, so the TV is shown.
						// Once the count reaches 3, this test fails.
						tapjoyShown = true;
						
						// Create object if not available previously
						List<SCGameObject> videoObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
						if(videoObjs.Count == 0)
						{
							Neuron.CPoint videoAdObjPosn = SCDefaults.SC_VIDEO_AD_OBJECT_POSITION;
							SCUtilityItem videoUtilityObj = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
							if(videoUtilityObj != null)
							{
								SCGameObject videoGameObj = SCGameObjectManager.Instance.GetNewTiledGameObject(videoAdObjPosn, videoUtilityObj.GetEntityType(), 
								                                                                 videoUtilityObj.GetEntityID(), 
								                                                                 0, SCGameObjectStates.eSCGameObjectStateZero, false);
								if(videoGameObj != null)
									videoGameObj.Release();
							}
						}
						
						int nextLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						int VideoAdShowLevel = SCGameVariablesConfigManager.Instance().GetVideoAdShowLevel();
						if(nextLevel == VideoAdShowLevel)
						{
							ShowVideoAdTutorial();
						}
					}
				}
			}
			else {
				tapjoyShown = false;
				List<SCGameObject> videoObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
				if(videoObjs.Count > 0)
				{
					SCGameObject videoObj = videoObjs[0];
					SCGameObjectManager.Instance.TerminateGameObject(videoObj);
				}
			}
			
			return tapjoyShown;
		}
		
		/// <summary>
		/// Uses the same gates, daily reset and TV creation as
		/// CheckandShowSuperSonicAdsTVinTerrain. It skips that method's early exits on null
		/// managers and video availability, and it never triggers the level tutorial. Returns true
		/// when all gates pass and the combined daily count is under the cap. A failed gate removes
		/// the first TV object.
		/// </summary>
		public bool CanShowSuperSonicAds()
		{			
			SCUserDetailsManager userDetailsManagerRef = SCUserDetailsManager.Instance;
			SCGameObjectManager gameObjectManagerRef = SCGameObjectManager.Instance;
			
			bool firstPriorityStatus = SCGameVariablesConfigManager.Instance().GetTapjoyFirstPriorityVideoStatus();
			
			CSuperSonicManager superSonicManager = CSuperSonicManager.Instance();
			bool faSuperSonicAvailabilityChanged = superSonicManager.isSuperSonicVideoAvaialbityChanged();

			bool superSonicAvailable = false;
			if(SCGameVariablesConfigManager.Instance().ShouldShowSuperSonicVideoAds()
			   &&  userDetailsManagerRef.CanShowVideoAds() && faSuperSonicAvailabilityChanged) {
				
				// Get Previous Date
				double lastAddDate = SCUtilities.GetLocalTime(userDetailsManagerRef.GetSuperSonicAddTime());
				double serverCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
				double currentLocalTime = SCUtilities.GetLocalTime(serverCurrentTime);
				// Reset the properties if day changed
				if(!SCUtilities.IsSameDay(lastAddDate, currentLocalTime)) {
					userDetailsManagerRef.SetSuperSonicAddTime(serverCurrentTime);
					userDetailsManagerRef.SetSuperSonicAddCountPerDay(0);
					userDetailsManagerRef.SetSuperSonicStoreAdCountPerDay(0);
					SCVideoAdItemRewardInfo videoAdRewardInfo = userDetailsManagerRef.GetVideoAdItemRewardInfo();
					videoAdRewardInfo.ResetVideoAdRewardInfo();
				}
				
				// Check the maximum SuperSonic Ad count for day
				if(userDetailsManagerRef.GetSuperSonicAddCountPerDay() + userDetailsManagerRef.GetSuperSonicStoreAdCountPerDay() < SCGameVariablesConfigManager.Instance().GetSuperSonicAddCountPerday()) {
					
					// Create object if not available previously
					List<SCGameObject> videoObjs = gameObjectManagerRef.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
					if(videoObjs.Count == 0)
					{
						Neuron.CPoint videoAdObjPosn = SCDefaults.SC_VIDEO_AD_OBJECT_POSITION;
						SCUtilityItem videoUtilityObj = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
						if(videoUtilityObj != null)
						{
							SCGameObject videoGameObj = gameObjectManagerRef.GetNewTiledGameObject(videoAdObjPosn, videoUtilityObj.GetEntityType(), 
							                                                                 videoUtilityObj.GetEntityID(), 
							                                                                 0, SCGameObjectStates.eSCGameObjectStateZero, false);
							if(videoGameObj != null)
								videoGameObj.Release();
						}
					}
					// The flag is set after the create attempt, so true is returned even if the
					// entity lookup gave null and no TV was made.
					superSonicAvailable = true;
				}
			}
			else {
				
				List<SCGameObject> videoObjs = gameObjectManagerRef.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
				if(videoObjs.Count > 0)
				{
					SCGameObject videoObj = videoObjs[0];
					SCGameObjectManager.Instance.TerminateGameObject(videoObj);
				}
			}
			
			return superSonicAvailable;
		}
		
		/// <summary>
		/// Terminates only the first TV object found for the video-ad entity id. Nothing happens
		/// when there is none.
		/// </summary>
		public void HideVideoAdTVinTerrain()
		{
			List<SCGameObject> videoObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
			if(videoObjs.Count > 0)
			{
				SCGameObject videoObj = videoObjs[0];
				SCGameObjectManager.Instance.TerminateGameObject(videoObj);
			}
		}
		
		/// <summary>
		/// Drives the offer-wall icon from user state. If the user may see the offer wall, the icon
		/// is shown, and it is made active only while the day's earned reward is below the level's
		/// configured amount. Otherwise the icon is hidden and sent to its end state. The argument
		/// is not read, so callers may pass null, as CreditOfferWallReward does. Nothing happens
		/// when no offer-wall object exists or its render element has no CControlElement.
		/// </summary>
		public void CheckAndShowOfferWall(System.Object inObject)
		{
			List<SCGameObject> offerWallObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_OFFER_WALL_OBJECTIVE_ID);
			if(offerWallObjs != null && offerWallObjs.Count > 0)
			{
				SCGameObject offerWallObj = offerWallObjs[0];

				CControlElement offerWallComp = null;
				if(offerWallObj != null && (offerWallObj.GetRenderElementRef() != null))
				{
					offerWallComp = offerWallObj.GetRenderElementRef().gameObject.GetComponent<CControlElement>();
				}
				
				if( offerWallComp != null)
				{
					// nextLevel holds the current level, not the one after it. It selects the
					// daily reward cap further down.
					int nextLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if(SCUserDetailsManager.Instance.CanShowOfferWall())
					{
						// Get Previous Date
						double lastAddDate = SCUtilities.GetLocalTime(SCUserDetailsManager.Instance.GetTapjoyOfferWallTime());
						double serverCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
						double currentLocalTime = SCUtilities.GetLocalTime(serverCurrentTime);
						
						bool isOfferVisible = false;
						// Reset the properties if day changed
						if(!SCUtilities.IsSameDay(lastAddDate, currentLocalTime))
						{
							// A new local day clears the earned total so the icon can become
							// active again. For example, 50 earned yesterday becomes 0 today.
							SCUserDetailsManager.Instance.SetTapjoyOfferWallTime(serverCurrentTime);
							SCUserDetailsManager.Instance.SetTapjoyOfferWallRewardAmount(0);
						}
						
						int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						int OfferWallUnlockLevel = SCGameVariablesConfigManager.Instance().GetTapjoyOffersUnlockLevel();
						// The tutorial fires only at exactly the unlock level, and only in the
						// user's own scene, not while visiting a friend.
						if(currentLevel == OfferWallUnlockLevel && SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
						{
							ShowOfferWallTutorial();				
						}
						
						// Example: with a cap of 100 for this level and 60 earned, 60 < 100, so
						// the icon is active. At 100 earned it stays visible but inactive.
						if(SCUserDetailsManager.Instance.GetTapjoyOfferWallRewardAmount() < SCGameVariablesConfigManager.Instance().GetTapjoyOffersRewardAmount(nextLevel))
						{
							isOfferVisible = true;
						}
						
						// The icon is made visible in both sub-cases. What tells them apart is the
						// active flag, the disable background and the animation state.
						offerWallComp.renderElement.SetIsVisible(true);
						offerWallComp.SetIsActive(isOfferVisible);
						
						CRenderElement messageBgElement = null;
						messageBgElement = offerWallComp.renderElement.ChildWithTag((int)(SC_MENU_ICON_TAGS.SC_OFFER_DISABLE_BG));
						
						if(messageBgElement != null)
						{
							// The disable background is shown exactly when the offer is not
							// available.
							messageBgElement.SetIsVisible(!isOfferVisible);
						}
						
						// An active offer moves the object into its running state with the given
						// state names. An inactive offer jumps straight to the end state.
						if(isOfferVisible)
							offerWallObj.GotoRunningState("loop", "end");
						else
							offerWallObj.GotoEndState();
						
						CRenderElement offerWallNotificationElement = offerWallComp.renderElement.ChildWithTag((int)(SC_MENU_ICON_TAGS.SC_MAIN_MENU_NOTIFICATION_OFFER_WALL));
						if(offerWallNotificationElement != null)
						{
							List<CRenderElement> subElements = offerWallNotificationElement.GetSubElements();
							for (int i = 0 ; i < subElements.Count; i++)
							{
								// Every child of the notification element gets the high alpha
								// level, whichever branch was taken above.
								subElements[i].SetTextureAlphaLevel( TextureAlpha.TextureAlphaHigh );
							}
						}
					}
					else
					{
						offerWallComp.renderElement.SetIsVisible(false);
						offerWallObj.GotoEndState();
					}
				}
			}
		}
		
		/// <summary>
		/// Hides the first offer-wall object and sends it to its end state. Unlike
		/// CheckAndShowOfferWall, this requires the object to have a render element carrying a
		/// CControlElement.
		/// </summary>
		public void HideOfferWall()
		{
			List<SCGameObject> offerWallObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_OFFER_WALL_OBJECTIVE_ID);
			if(offerWallObjs.Count > 0)
			{
				SCGameObject offerWallObj = offerWallObjs[0];
				
				CControlElement offerWallComp = offerWallObj.GetRenderElementRef().gameObject.GetComponent<CControlElement>();
				offerWallComp.renderElement.SetIsVisible(false);
				offerWallObj.GotoEndState();
			}
		}
		
		/// <summary>
		/// While any dialog is showing or queued, the method reschedules itself after a 1.0 delay
		/// and returns. It keeps retrying until no dialog is pending, then shows step 26 if it is
		/// not yet completed.
		/// </summary>
		public void ShowOfferWallTutorial()
		{
			if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
			{
				renderElement.PerformSelectorAfterDelay(ShowOfferWallTutorial, 1.0f);
				return;
			}
			
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.eTutorialStep26))
			{
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.eTutorialStep26);
			}
		}
		
		#endregion

		#region private_methods:
		
		public void DoVideoAdReleatedCleanupOperations()
		{
			// Clears only the SuperSonic showing flag. mIsShowingVideoAd is left as it is.
			mIsShowingSuperSonicVideoAd = false;
		}
		
		public void ShowVungleVideoAds()
		{
			// Only sends an impression event tagged with the provider name. Nothing in this method
			// plays a video.
			SCEventManager.Instance.SendVideoAdImpressionsEvent("Vungle");
		}
		
		public void CompletedShowingVungleAds(int inStatus)
		{
		}
		
		public void RefreshVideoAds()
		{
		}
		
		/// <summary>
		/// Hides the TV when total views across both SuperSonic counters and Tapjoy reach the sum
		/// of both daily caps, or when SuperSonic reports no video. Example: caps of 5 and 3 give a
		/// limit of 8. Then 4 terrain, 1 store and 3 Tapjoy views make 8, so the TV is hidden.
		/// </summary>
		public void CheckAndDisableTVForSuperSonicVideoLimitForDay()
		{
			int tapjoyMaxCount = SCGameVariablesConfigManager.Instance().GetTapjoyAdCountPerDay();
			int superSonicVideoMaxCount = SCGameVariablesConfigManager.Instance().GetSuperSonicAddCountPerday();
			superSonicVideoMaxCount += tapjoyMaxCount;
			
			if((SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() + SCUserDetailsManager.Instance.GetSuperSonicStoreAdCountPerDay() + SCUserDetailsManager.Instance.GetTapjoyUserViewedAdCountPerDay()) >= superSonicVideoMaxCount 
			   || !CSuperSonicManager.Instance().isSuperSonicVideoAdAvailable()) 
			{
				this.HideVideoAdTVinTerrain();
			}
		}
		
		public void ShowVideoAdUnAvailableAlert()
		{
			// Clears the video-ad showing flag before raising the localized alert, then calls
			// RefreshVideoAds.
			mIsShowingVideoAd = false;
			string alertTitle = CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_ERR_TIT");
			string alertMessage = CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_ERR_DES");
			SCUtilities.ShowAlertDialogForKey(alertTitle, alertMessage);
			
			RefreshVideoAds();
		}
		
		public void VungleAdAvailable()
		{
		}
		
		/// <summary>
		/// The ad-type argument is not read. The call only forwards to RefreshVideoAds.
		/// </summary>
		public void CreditRewardForWatchingVideoAd(int inVideoAdType)
		{
			RefreshVideoAds();
		}
		
		/// <summary>
		/// Removes the first TV object if there is one, restarts the main-street music track, and
		/// clears the showing flag that ShowTapjoyVideoAd sets.
		/// </summary>
		public void VideoAdDidDisappear()
		{
			List<SCGameObject> videoObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCDefaults.SC_VIDEO_AD_OBJECTIVE_ID);
			if(videoObjs.Count > 0)
			{
				SCGameObject videoObj = videoObjs[0];
				if( videoObj != null)
				{
					SCGameObjectManager.Instance.TerminateGameObject(videoObj);
				}
			}

			SCAudioManager.SC_PLAY_MUSIC("main-street");
			mIsShowingVideoAd = false;
		}
		
		public void OfferWallViewDidDisappear()
		{
		}
		
		/// <summary>
		/// The showing flag is set after asking Tapjoy to play. VideoAdDidDisappear and
		/// ShowVideoAdUnAvailableAlert are what clear it.
		/// </summary>
		public void ShowTapjoyVideoAd()
		{
			CTapjoyManager.Instance().ShowVideoAd();
			mIsShowingVideoAd = true;
			SCEventManager.Instance.SendVideoAdImpressionsEvent("Tapjoy");
		}
		
		/// <summary>
		/// Creates the reward dialog only if no child with its tag exists yet, so repeated calls do
		/// not open duplicates. After setup, the dialog's render element is released, matching the
		/// add-then-release pattern used for the shop menu and neighbour HUD.
		/// </summary>
		public void ShowOfferWallRewardDialog()
		{
			SCOfferWallRewardDialog offerWallRewardDialog = CRenderElement_Ext.ChildWithTag<SCOfferWallRewardDialog>( renderElement, (int)SC_DIALOG_TAGS.SC_TV_OFFER_REWARD_DIALOG, false );
			if( offerWallRewardDialog == null )
			{
				offerWallRewardDialog = SCDialogManager.Instance.LoadDialogFor<SCOfferWallRewardDialog>( "main_ui/watch_tv_dialog", (int)SCDialogType.WatchTvDialog, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog( offerWallRewardDialog.dialogScene, renderScene, renderElement, (uint)SC_DIALOG_TAGS.SC_TV_OFFER_REWARD_DIALOG,
				                                            (uint)SCDialogType.WatchTvDialog, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0 );
				offerWallRewardDialog.renderElement.Release();
			}
		}
		
		/// <summary>
		/// Takes the pending Tapjoy offer reward and adds it to both the day's offer-wall total and
		/// the coin count. It plays a coin animation from the screen centre, zeroes the pending
		/// amount and reports the conversion. It then re-runs CheckAndShowOfferWall so the icon
		/// reflects the new daily total.
		/// </summary>
		public void CreditOfferWallReward()
		{
			CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
			CSize iconSize = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(70.0f, 70.0f));
			// Centres the scaled 70x70 icon on screen. For example, a 1024x768 screen with an
			// unscaled icon gives a rect origin of (477, 349).
			CRect move = CGeometry.CRectMake(screenSize.width / 2 - iconSize.width / 2, screenSize.height / 2 - iconSize.height / 2, iconSize.width, iconSize.height);
			
			int rewardAmount = SCTapjoyHandler.Instance.GetOffersRewardAmount();
			SCUserDetailsManager.Instance.SetTapjoyOfferWallRewardAmount(SCUserDetailsManager.Instance.GetTapjoyOfferWallRewardAmount() + rewardAmount);
			SCUserDetailsManager.Instance.AddToCoinsCount(rewardAmount, false);
			ShowCoinsCollectingAnimation(move, rewardAmount);
			// Zeroed only after it has been credited, so a later call reads 0 and cannot credit it
			// twice.
			SCTapjoyHandler.Instance.SetOffersRewardAmount(0);
			SCEventManager.Instance.SendTapjoyOfferWallConversions((int)SCVideoAdRewardType.eSCVideoAdRewardTypeCoins, rewardAmount);
			CheckAndShowOfferWall(null);
		}
		
		/// <summary>
		/// Builds the main UI under this scene's render element in a fixed order: scene init, store
		/// panel, top menu, bottom menu, shop scene, chef-hats panel, then promotional icons.
		/// Schema-loaded children get HandleTouchEndEvent through UpdateChildList and a clear
		/// color, and most icons start hidden for other code to reveal. The inSchemaName argument
		/// is not read.
		/// </summary>
		public void BuildUIFromSchema( string inSchemaName )
		{
			renderElement.SortingLayer = "MainUILevel";
			
			InitScene();
			
			mDontHandleTouch = false;
			
			renderElement.ClearGraphics();
			renderElement.SetZOrder( 10.0f );
			
			// This lookup and the area-reset lookup below are dereferenced directly, so both
			// tagged children must exist in the scene.
			CControlElement snackControl = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, (int)SC_MENU_BAR_TAGS.SC_STORE_MENU_PANEL_ELEMENTS, false);
			snackControl.renderElement.SortingLayer = SC_RENDER_LAYERS.eSC_RENDER_LAYER_BOTTOM_MENU;
			snackControl.renderElement.SetIsVisible(false);
			
			//TOP_MENU_BAR
			CRenderElement topMenuElement = renderElement.ChildWithTag( (int)SC_MENU_BAR_TAGS.SC_TOP_MENU_PANEL, false );
			if( topMenuElement != null )
			{
				
				// The schema is loaded before touch handlers are attached and before SCTopMenu is
				// initialized. The loaded object must carry an SCTopMenu component.
				SCSchemaManager.Instance.LoadSceneSchemaForElement( topMenuElement, renderScene, "main_ui/top_menu", true );
				topMenuElement.UpdateChildList( null, HandleTouchEndEvent );
				topMenuElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				topMenuElement.gameObject.GetComponent<SCTopMenu>().InitializeTopMenu();
				
				// 40 is the highest z-order set in this method, against 30 for the shop menu and
				// neighbour HUD, 20 for the bottom menu and 10 for the scene root.
				topMenuElement.SetZOrder(40.0f);
				topMenuElement.UpdateSortingLayer(SC_RENDER_LAYERS.eSC_RENDER_LAYER_TOP_MENU, true);
			}

			CRenderElement areaResetElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_AREA_RESET, false);
			areaResetElement.SetIsVisible(false);
			areaResetElement.UpdateSortingLayer(SC_RENDER_LAYERS.eSC_RENDER_LAYER_BOTTOM_MENU, true);
			areaResetElement.UpdateSortingOrder(1, true);
			
			CRenderElement faturedElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_FEATURED_AREA, false);
			if(faturedElement != null)
				faturedElement.SetIsVisible(false);
			
			CRenderElement hideElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_AREA_HIDE, false);
			if(hideElement != null)
				hideElement.SetIsVisible(false);
			
			CRenderElement offerMessageElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_NEIHGBOUR_LIST, false);
			if(offerMessageElement != null)
				offerMessageElement.SetIsVisible(false);
			
			CRenderElement menuArrow = renderElement.ChildWithTag( (int)SC_MENU_BAR_TAGS.SC_MENU_BAR_ARROW_BUTTON, false );
			if(menuArrow != null)
				menuArrow.SetIsVisible(false);   
			
			//BOTTOM_MENU_BAR
			CRenderElement bottomMenuElement = renderElement.ChildWithTag( (int)SC_MENU_BAR_TAGS.SC_BOTTOM_MENU_PANEL, false );
			if( bottomMenuElement != null ) 
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement( bottomMenuElement, renderScene, "main_ui/bottom_menu", true );
				bottomMenuElement.UpdateChildList( null, HandleTouchEndEvent );
				bottomMenuElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				bottomMenuElement.SetName("bottom_menu");
				
				CControlElement storeCloseBtn = CRenderElement_Ext.ChildWithTag<CControlElement>(bottomMenuElement, (int)SC_MENU_ICON_TAGS.SC_STORE_CLOSE_STATE_BACKGROUND, true);
				storeCloseBtn.renderElement.SetName("storeCloseBtn");
				
				CRenderElement storeBtnHolder = bottomMenuElement.ChildWithTag( (int)SC_MENU_ICON_TAGS.SC_STORE_CLOSE_HOLDER_ELEMENTS );
				
				storeBtnHolder.SetName("storeBtnHolder");
				
				// The store button holder is shifted left by its own width, so a 200-wide holder
				// goes to x = -200. The close button is placed at x = 0 but kept hidden.
				CRect move = storeBtnHolder.GetFrame();
				move.origin.x = -move.size.width;
				storeBtnHolder.SetFrame( move, false );
				
				move = storeCloseBtn.renderElement.GetFrame();
				move.origin.x = 0;
				storeCloseBtn.renderElement.SetFrame(move, false);
				
				storeCloseBtn.renderElement.SetIsVisible(false);

				CRenderElement storeCloseStateOffTag = bottomMenuElement.ChildWithTag( (int)SC_MENU_ICON_TAGS.SC_STORE_CLOSE_STATE_OFF_TAG );
				// The closed-store tag is required here, while the open-store tag below is
				// optional. Both load the same sale tag schema.
				SCSchemaManager.Instance.LoadSceneSchemaForElement( storeCloseStateOffTag, renderScene, "main_ui/sale_menu_tag", true );
				storeCloseStateOffTag.UpdateChildList( null, HandleTouchEndEvent );
				storeCloseStateOffTag.SetColor(SCDefaults.SC_CLEAR_COLOR);
				storeCloseStateOffTag.SetName("storeCloseStateOffTag");
				
				CRenderElement storeOpenStateOffTag = bottomMenuElement.ChildWithTag((int)SC_MENU_ICON_TAGS.SC_STORE_OPEN_STATE_OFF_TAG);
				if(storeOpenStateOffTag != null)
				{
					SCSchemaManager.Instance.LoadSceneSchemaForElement( storeOpenStateOffTag, renderScene, "main_ui/sale_menu_tag", true );
					storeOpenStateOffTag.UpdateChildList( null, HandleTouchEndEvent );
					storeOpenStateOffTag.SetColor(SCDefaults.SC_CLEAR_COLOR);
					storeOpenStateOffTag.SetName("storeOpenStateOffTag");
				}

				// Sets up six badge slots on consecutive tags starting at SC_ICON_TAG_1. Each slot
				// loads the new-unlock notification schema and starts its count label at "0". All
				// six tags must exist.
				for(int i=0; i<6; i++)
				{
					CRenderElement iconBGElement = bottomMenuElement.ChildWithTag((int)SC_ICON_BACKGROUND_TAGS.SC_ICON_TAG_1 + i);
					SCSchemaManager.Instance.LoadSceneSchemaForElement( iconBGElement, renderScene, "main_ui/notification_new_unlock", true );
					iconBGElement.UpdateChildList( null, HandleTouchEndEvent );
					iconBGElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					CTextImageElement msgCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(iconBGElement, (int)SC_ICON_BACKGROUND_TAGS.SC_ICON_TAG_BADGE_MESSAGE_COUNT, true);
					msgCountLabel.SetText("0");
					SCTextConfigManager.Instance().ApplyConfigToTextElement( msgCountLabel, "unlck_noitif_count" );
				}
				
				bottomMenuElement.SetZOrder(20.0f);
				bottomMenuElement.UpdateSortingLayer(SC_RENDER_LAYERS.eSC_RENDER_LAYER_BOTTOM_MENU, true);
			}

			//SHOP MENUS
			CRenderElement shopMenuElement = SCSchemaManager.Instance.LoadScenePrefab("main_ui/order_wheel_scene", SC_RENDER_LAYERS.eSC_RENDER_LAYER_UI_STORE_SCENE, null, HandleTouchEndEvent);
			shopMenuElement.gameObject.AddComponent<SCOrderViewScene>();
			
			renderElement.AddChild( shopMenuElement, false );
			shopMenuElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
			shopMenuElement.SetTag( (int)SC_MENU_ICON_TAGS.SC_STORE_ELEMENTS );
			shopMenuElement.SetIsVisible( false );
			shopMenuElement.SetZOrder(30.0f);
			shopMenuElement.UpdateSortingLayer( SC_RENDER_LAYERS.eSC_RENDER_LAYER_UI_STORE_SCENE, true );
			SCUserInterfaceManager.Instance().CenterAlignTheUI(shopMenuElement);
			shopMenuElement.Release();

			LoadChefHatsPanel();
			
			CRenderElement starterPackTagElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_STARTER_ICON);
			if( starterPackTagElement != null )
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement( starterPackTagElement, renderScene, "main_ui/starter_pack_icon", true );
				starterPackTagElement.UpdateChildList( null, HandleTouchEndEvent );
				starterPackTagElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				starterPackTagElement.SetIsVisible( false );
				
				starterPackTagElement.UpdateSortingLayer(SC_RENDER_LAYERS.eSC_RENDER_LAYER_BOTTOM_MENU, true);
			}
			
			CRenderElement thanksgivingMenuElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_THANKS_GIVING_ICON);
			if( thanksgivingMenuElement != null )
			{
				// The placeholder frame is captured before loading so the loaded icon can be
				// scaled back to it. For example, a 60-wide slot with a 120-wide loaded icon gives
				// a scale of 0.5, and the old frame is then restored.
				CRect frame = thanksgivingMenuElement.GetFrame();

				SCSchemaManager.Instance.LoadSceneSchemaForElement( thanksgivingMenuElement, renderScene, "main_ui/thanks_giving_icon");
				thanksgivingMenuElement.UpdateChildList( null, HandleTouchEndEvent );
				thanksgivingMenuElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				thanksgivingMenuElement.SetIsVisible( false );
				thanksgivingMenuElement.SetScaleValue(CGeometry.CPointMake((frame.size.width / thanksgivingMenuElement.GetFrame().size.width), 
				                                                           (frame.size.height / thanksgivingMenuElement.GetFrame().size.height)));
				thanksgivingMenuElement.SetFrame(frame, false);
			}
			// Looked up by a raw numeric tag rather than one of the enum tags used elsewhere.
			CRenderElement dailyCalendarMenu = CRenderElement_Ext.ChildWithTag<CRenderElement>(renderElement, 13421, true);
			if( dailyCalendarMenu != null )
			{
				CRect frame = dailyCalendarMenu.GetFrame();
				SCSchemaManager.Instance.LoadSceneSchemaForElement( dailyCalendarMenu, renderScene, "main_ui/daily_calendar_pack_icon");
				dailyCalendarMenu.UpdateChildList( null, HandleTouchEndEvent );
				dailyCalendarMenu.SetColor(SCDefaults.SC_CLEAR_COLOR);
				dailyCalendarMenu.SetIsVisible( false );
				// Scale is old size over the newly loaded icon's size.
				dailyCalendarMenu.SetScaleValue(CGeometry.CPointMake((frame.size.width / dailyCalendarMenu.GetFrame().size.width), 
				                                                           (frame.size.height / dailyCalendarMenu.GetFrame().size.height)));
				dailyCalendarMenu.SetFrame(frame, false);
			}
			//daily_calendar_coming_soon_icon
			CRenderElement cmngSoonElement = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_MENU_BAR_DAILY_CALENDAR_COMING_SOON);
			if( cmngSoonElement != null )
			{
				CRect frame = cmngSoonElement.GetFrame();
				// Unlike the other icons, this one gets no UpdateChildList call, so its children
				// get no touch-end handler here.
				SCSchemaManager.Instance.LoadSceneSchemaForElement( cmngSoonElement, renderScene, "main_ui/daily_calendar_coming_soon_icon");
				cmngSoonElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				cmngSoonElement.SetIsVisible( false );
				// Scale is old size over the newly loaded icon's size.
				cmngSoonElement.SetScaleValue(CGeometry.CPointMake((frame.size.width / cmngSoonElement.GetFrame().size.width), 
				                                                           (frame.size.height / cmngSoonElement.GetFrame().size.height)));
				cmngSoonElement.SetFrame(frame, false);
			}
			

			CRenderElement specialOfferMenuElement = CRenderElement_Ext.ChildWithTag<CRenderElement>(renderElement, (int)SC_MENU_BAR_TAGS.SC_SPECIAL_OFFER_MENU_ICON_BACKGROUND, false);
			if( specialOfferMenuElement != null )
			{
				
				SCSchemaManager.Instance.LoadSceneSchemaForElement( specialOfferMenuElement, renderScene, "main_ui/booster_pack_icon", true );
				specialOfferMenuElement.UpdateChildList( null, HandleTouchEndEvent );
				specialOfferMenuElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				specialOfferMenuElement.SetIsVisible( false );
				specialOfferMenuElement.UpdateSortingLayer(SC_RENDER_LAYERS.eSC_RENDER_LAYER_BOTTOM_MENU, true);

				// The five offer-type children and the countdown text are hidden one by one. All
				// six lookups are dereferenced directly, so the booster pack schema must provide
				// them.
				CRenderElement boosterElement = specialOfferMenuElement.ChildWithTag((int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFER_ICON_BOOSTERS, false);
				boosterElement.SetIsVisible(false);
				boosterElement = specialOfferMenuElement.ChildWithTag((int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFER_ICON_FUNDS, false);
				boosterElement.SetIsVisible(false);
				boosterElement = specialOfferMenuElement.ChildWithTag((int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFER_ICON_SYPHONS, false);
				boosterElement.SetIsVisible(false);
				boosterElement = specialOfferMenuElement.ChildWithTag((int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFER_ICON_CAKE, false);
				boosterElement.SetIsVisible(false);
				boosterElement = specialOfferMenuElement.ChildWithTag((int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFER_ICON_BALLOON, false);
				boosterElement.SetIsVisible(false);
				var timeCountDown = CRenderElement_Ext.ChildWithTag<CTextImageElement>(specialOfferMenuElement, (int)SC_SPECIAL_OFFERS_UI_TAGS.SC_SPECIAL_OFFERS_TIME_TEXT_DISPLAY, false);
				timeCountDown.renderElement.SetIsVisible(false);
				
			}
			
			CRenderElement offerMessageTagBackground = renderElement.ChildWithTag((int)SC_MENU_BAR_TAGS.SC_OFFER_ICON_BACKGROUND, false);
			if( offerMessageTagBackground != null )
			{
				offerMessageTagBackground.SetIsVisible(false);   
			}
			
			CRenderElement starterMessageTagBackground = CRenderElement_Ext.ChildWithTag<CRenderElement>(renderElement, (int)SC_MENU_BAR_TAGS.SC_STARTER_PACK_ICON_BACKGROUND, false);
			if( starterMessageTagBackground != null )
			{
				starterMessageTagBackground.SetIsVisible(false);   
			}
			 
		}
		
		public void SetupNeighbourHud()
		{
			// The first call creates the HUD from a prefab, adds SCNeighbourMenuHud, tags it,
			// attaches it and leaves it hidden. Later calls find it by tag and only make it
			// visible.
			SCNeighbourMenuHud neighbourHud = CRenderElement_Ext.ChildWithTag<SCNeighbourMenuHud>( renderElement, (int)SC_MENU_BAR_TAGS.SC_NAME_HUD_PANEL, true );
			if( neighbourHud == null )
			{
				CRenderElement hudRenderElement = SCSchemaManager.Instance.LoadScenePrefab("main_ui/neighbour_menu_hud",
				                                                                           SC_RENDER_LAYERS.eSC_RENDER_LAYER_UI_STORE_SCENE,
				                                                                           null, HandleTouchEndEvent );
				neighbourHud = hudRenderElement.gameObject.AddComponent<SCNeighbourMenuHud>();
				neighbourHud.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
				neighbourHud.renderElement.SetTag((int)SC_MENU_BAR_TAGS.SC_NAME_HUD_PANEL);
				neighbourHud.renderElement.SetIsVisible( false );
				renderElement.AddChild( neighbourHud.renderElement, false );
				neighbourHud.renderElement.SetZOrder(30.0f);
				// Initialization runs after the HUD is attached and z-ordered, and its render
				// element is released at the end.
				neighbourHud.InitializeNeighbourMenuHud();
				neighbourHud.renderElement.UpdateSortingLayer( SC_RENDER_LAYERS.eSC_RENDER_LAYER_UI_STORE_SCENE, true );
				
				neighbourHud.renderElement.Release();
			}
			else
			{
				neighbourHud.renderElement.SetIsVisible(true);
			}
		}
		
		public void MoveAnimationEnded()
		{
		}
		
		/// <summary>
		/// Chooses the UI mode before the forward transition. A friend's scene first gets the
		/// neighbour HUD and then the other-restaurant mode. Any other scene gets game-play mode.
		/// </summary>
		public void ScreenForwardTransitionWillBegin()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend)
			{
				//	Do Small changes for UI to Adjust the Restaurant
				SetupNeighbourHud();
				
				// Show UI Related
				ShowUIMode( SCUserInterfaceMode.eUIModeOtherRestaurent );
			}
			else
			{
				// Show UI Related
				ShowUIMode( SCUserInterfaceMode.eUIModeGamePlay );
			}
		}
		
		public void ScreenForwardTransitionDidEnd()
		{
			SetStoreElement();
			SetUpUserInterfaceScene();
		}

		/// <summary>
		/// Shows a control for each stored offer pack whose showing has started. Packs that have a
		/// start time but have not started are skipped.
		/// </summary>
		public void CheckAnyOfferExist()
		{
			Dictionary<string, double> offerList = SCUserDetailsManager.Instance.GetOfferPackStartTimeList();
			foreach( var entry in offerList)
			{
				if( SCUserDetailsManager.Instance.HasStartedShowingOfferWithId(entry.Key) )
				{
					ShowOfferPackControl(entry.Key);
				}
            }      
		}

		/// <summary>
		/// Passes a language change on in order: to the top menu if present, then the terrain, then
		/// the settings panel only while it is visible, and finally the sale tags.
		/// </summary>
		public void LanguageChanged()
		{
			SCTopMenu topMenuObject = CRenderElement_Ext.ChildWithTag<SCTopMenu>(renderElement, (int)SC_MENU_BAR_TAGS.SC_TOP_MENU_PANEL, false);
			if(topMenuObject != null)
			{
				topMenuObject.UpdateForLanguageChange();
			}

			SCUserInterfaceManager.Instance().GetGameScene().UpdateTerrainLanguage();

			SCSettingsScene settingsScene = CRenderElement_Ext.ChildWithTag<SCSettingsScene>(renderElement, (int)SC_STORE_MENU_PANELS.SETTINGS_MENU_PANEL, false);
			if(settingsScene != null)
			{
				if(settingsScene.renderElement.IsVisible())
				{
					settingsScene.UpdateLanguage();
				}
			}

			UpdateLanguageString();
		}

		/// <summary>
		/// Both sale tags use the same label tag and localization key. The bottom menu and
		/// closed-store tag are dereferenced directly, so BuildUIFromSchema must have loaded them.
		/// </summary>
		public void UpdateLanguageString()
		{
			CRenderElement bottomMenuElement = renderElement.ChildWithTag( (int)SC_MENU_BAR_TAGS.SC_BOTTOM_MENU_PANEL, false);

			CRenderElement storeCloseStateOffTag = bottomMenuElement.ChildWithTag((int)SC_MENU_ICON_TAGS.SC_STORE_CLOSE_STATE_OFF_TAG);
			CTextImageElement messageLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storeCloseStateOffTag, (int)SC_BOTTOM_MENU_TOP_ICON_TAGS.SC_STORE_CLOSE_STATE_OFF_MESSAGE_LABEL, true);
			messageLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SALE"));

			CRenderElement storeOpenStateOffTag = bottomMenuElement.ChildWithTag((int)SC_MENU_ICON_TAGS.SC_STORE_OPEN_STATE_OFF_TAG);
			if(storeOpenStateOffTag != null)
			{
				messageLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storeOpenStateOffTag, (int)SC_BOTTOM_MENU_TOP_ICON_TAGS.SC_STORE_CLOSE_STATE_OFF_MESSAGE_LABEL, true);
				messageLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SALE"));
			}
		}
		
		#endregion
	}
}
