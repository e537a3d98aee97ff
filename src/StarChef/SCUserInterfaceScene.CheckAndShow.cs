/*
 * Decides which dialogs, offer packs, tutorial steps and bottom-right buttons the main interface
 * shows, mostly by reading the player's level, finished tutorial steps and stored flags from
 * shared singleton managers. Most checks test a condition and then call one of the class's Show
 * methods. Several tutorial checks find a dialog showing or queued and reschedule themselves on
 * renderElement one second later, so they keep polling until the dialogs clear. The in-app product
 * fetch schedules a restore two seconds later, and the restore polls every second while product
 * info is still fetching.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;
using SegTar;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		/// <summary>
		/// Slides five bottom-right controls into place when inState is true, or just past the
		/// right screen edge when it is false. They either animate with staggered delays or jump
		/// straight to the target frames. The method does nothing unless all five controls are
		/// found as children of renderElement.
		/// </summary>
		public void ShowBottomRightButtons(bool inState, bool canAnimate)
		{
			Neuron.CRenderElement dailyGiftControl = renderElement.ChildWithTag<Neuron.CRenderElement>(10001, true);
			Neuron.CRenderElement iapControl = renderElement.ChildWithTag<Neuron.CRenderElement>(2003, false);
			Neuron.CRenderElement offerPackControl = renderElement.ChildWithTag<Neuron.CRenderElement>(2004, true);
			Neuron.CRenderElement helpControl = renderElement.ChildWithTag<Neuron.CRenderElement>(5649, true);
			Neuron.CRenderElement otherRestaurentHelpControl = renderElement.ChildWithTag<Neuron.CRenderElement>(4717, true);
			
			// Every control is used without further null checks below, so a single missing child
			// skips the whole show or hide.
			if (dailyGiftControl != null && iapControl != null && offerPackControl != null && 
				helpControl != null && otherRestaurentHelpControl !=null)
			{
				// check and remove any view animations playing on these controls
				Neuron.CMoveAnimation anim = null;
				// Only move animations tagged 80001 are removed, which are the ones this method
				// adds. A new show or hide therefore replaces an unfinished one instead of running
				// against it. A tagged animation of another type fails the cast, comes back null
				// and is left in place.
				anim = SCUtilities.AnimationWithTag(dailyGiftControl.Animations(), 80001) as Neuron.CMoveAnimation;
				if (anim != null)
				{
					dailyGiftControl.RemoveAnimation(anim);
					anim = null;
				}
				anim = SCUtilities.AnimationWithTag(iapControl.Animations(), 80001) as Neuron.CMoveAnimation;
				if (anim != null)
				{
					iapControl.RemoveAnimation(anim);
					anim = null;
				}
				anim = SCUtilities.AnimationWithTag(offerPackControl.Animations(), 80001) as Neuron.CMoveAnimation;
				if (anim != null)
				{
					offerPackControl.RemoveAnimation(anim);
					anim = null;
				}
				anim = SCUtilities.AnimationWithTag(helpControl.Animations(), 80001) as Neuron.CMoveAnimation;
				if (anim != null)
				{
					helpControl.RemoveAnimation(anim);
					anim = null;
				}
				anim = SCUtilities.AnimationWithTag(otherRestaurentHelpControl.Animations(), 80001) as Neuron.CMoveAnimation;
				if (anim != null)
				{
					otherRestaurentHelpControl.RemoveAnimation(anim);
					anim = null;
				}
				
				// Show targets start from each control's original frame, so y and size come back
				// exactly as laid out.
				if (inState)
				{
					// get new frames for show
					Neuron.CRect dailyGiftButtonOFrame, iapButtonOFrame, offerPackOFrame, helpButtonOFrame, otherRestHelpOFrame;
					dailyGiftButtonOFrame = dailyGiftControl.GetOriginalFrame();
					iapButtonOFrame = iapControl.GetOriginalFrame();
					offerPackOFrame = offerPackControl.GetOriginalFrame();
					helpButtonOFrame = helpControl.GetOriginalFrame();
					otherRestHelpOFrame = otherRestaurentHelpControl.GetOriginalFrame();
					uint currLevelNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Below the social unlock level every target x moves right by offset. On iPad
					// offset is a fixed 80. Elsewhere it is the offer pack's right margin minus
					// its bottom margin. Example: a 1136x640 screen with the frame at (1000,560)
					// and size (100,60) gives 1136-1100 = 36 and 640-560-60 = 20, so offset is 16.
					// When the bottom margin is the larger one, offset is negative and the buttons
					// move left.
					if(currLevelNum < SCDefaults.SC_LEVEL_TO_UNLOCK_SOCIAL)
					{
						float offset = 80;
						if(SCUtilities.IsDeviceIPad() == false)
						{
							Neuron.CSize uiSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
							Neuron.CRect bottomRightUIOFrame = offerPackControl.GetOriginalFrame();
							offset = uiSize.width - (bottomRightUIOFrame.origin.x + bottomRightUIOFrame.size.width) - (uiSize.height - bottomRightUIOFrame.origin.y - bottomRightUIOFrame.size.height);
						}
						dailyGiftButtonOFrame.origin.x = (dailyGiftControl.GetOriginalFrame().origin.x + offset);
						iapButtonOFrame.origin.x = (iapControl.GetOriginalFrame().origin.x + offset);
						offerPackOFrame.origin.x = (offerPackControl.GetOriginalFrame().origin.x + offset);
						helpButtonOFrame.origin.x = (helpControl.GetOriginalFrame().origin.x + offset);
						otherRestHelpOFrame.origin.x = (otherRestaurentHelpControl.GetOriginalFrame().origin.x + offset);
					}
					// The delay grows by 0.175 only for controls that actually need to move, in
					// the order daily gift, iap, offer pack, help. With all four moving, the
					// delays are 0, 0.175, 0.35 and 0.525. If iap is already in place, offer pack
					// starts at 0.175. The last control gets no increment and shares the help
					// control's delay.
					if (canAnimate)
					{
						float delay = 0.0f;
						float del = 0.175f;
						anim = null;
						// A control already at its target gets no animation, and it does not take
						// up a stagger slot.
						if (Neuron.CGeometry.CPointEqualToPoint(dailyGiftControl.GetFrame().origin, dailyGiftButtonOFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, dailyGiftButtonOFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicOut());
							anim.SetDelay(delay);
							dailyGiftControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(iapControl.GetFrame().origin, iapButtonOFrame.origin) == false)
						{
							delay += del;
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, iapButtonOFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicOut());
							anim.SetDelay(delay);
							iapControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(offerPackControl.GetFrame().origin, offerPackOFrame.origin) == false)
						{
							delay += del;
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, offerPackOFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicOut());
							anim.SetDelay(delay);
							offerPackControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(helpControl.GetFrame().origin, helpButtonOFrame.origin) == false)
						{
							delay += del;
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, helpButtonOFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicOut());
							anim.SetDelay(delay);
							helpControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(otherRestaurentHelpControl.GetFrame().origin, otherRestHelpOFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, otherRestHelpOFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicOut());
							anim.SetDelay(delay);
							otherRestaurentHelpControl.AddAnimation(anim);
						}
					}
					else
					{
						// Without animation the frames are set directly; the original move
						// animations were already removed above.
						dailyGiftControl.SetFrame(dailyGiftButtonOFrame, false);
						iapControl.SetFrame(iapButtonOFrame, false);
						offerPackControl.SetFrame(offerPackOFrame, false);
						helpControl.SetFrame(helpButtonOFrame, false);
						otherRestaurentHelpControl.SetFrame(otherRestHelpOFrame, false);
					}
				}
				else
				{
					// get new frames for hide, just beyond the right edge of the screen
					Neuron.CRect dailyGiftButtonFrame = dailyGiftControl.GetFrame();
					Neuron.CRect iapButtonFrame = iapControl.GetFrame();
					Neuron.CRect offerPackFrame = offerPackControl.GetFrame();
					Neuron.CRect helpButtonFrame = helpControl.GetFrame();
					Neuron.CRect otherRestHelpFrame = otherRestaurentHelpControl.GetFrame();
					Neuron.CSize uiSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
					// The daily gift control goes to screen width plus 10, and each later control
					// keeps its original horizontal gap to the one before it. Example: a width of
					// 1136 with original x values 900, 960 and 1020 gives 1146, 1206 and 1266.
					dailyGiftButtonFrame.origin.x = uiSize.width + 10.0f;
					iapButtonFrame.origin.x = dailyGiftButtonFrame.origin.x + (iapControl.GetOriginalFrame().origin.x - dailyGiftControl.GetOriginalFrame().origin.x);
					offerPackFrame.origin.x = iapButtonFrame.origin.x + (offerPackControl.GetOriginalFrame().origin.x - iapControl.GetOriginalFrame().origin.x);
					helpButtonFrame.origin.x = offerPackFrame.origin.x + (helpControl.GetOriginalFrame().origin.x - offerPackControl.GetOriginalFrame().origin.x);
					otherRestHelpFrame.origin.x = helpButtonFrame.origin.x + (otherRestaurentHelpControl.GetOriginalFrame().origin.x - helpControl.GetOriginalFrame().origin.x);
					// Hide delays are fixed and fall from 0.06 to 0.015 along the row, so the
					// rightmost controls leave first. The help and other-restaurant controls share
					// 0.015. Unlike the show path, controls that skip their move do not change the
					// other delays.
					if (canAnimate)
					{
						anim = null;
						if (Neuron.CGeometry.CPointEqualToPoint(dailyGiftControl.GetFrame().origin, dailyGiftButtonFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, dailyGiftButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicIn());
							anim.SetDelay(0.06f);
							dailyGiftControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(iapControl.GetFrame().origin, iapButtonFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, iapButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicIn());
							anim.SetDelay(0.045f);
							iapControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(offerPackControl.GetFrame().origin, offerPackFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, offerPackFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicIn());
							anim.SetDelay(0.03f);
							offerPackControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(helpControl.GetFrame().origin, helpButtonFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, helpButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicIn());
							anim.SetDelay(0.015f);
							helpControl.AddAnimation(anim);
						}
						if (Neuron.CGeometry.CPointEqualToPoint(otherRestaurentHelpControl.GetFrame().origin, otherRestHelpFrame.origin) == false)
						{
							anim = new Neuron.CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, otherRestHelpFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new Neuron.CEaseCubicIn());
							anim.SetDelay(0.015f);
							otherRestaurentHelpControl.AddAnimation(anim);
						}
					}
					else
					{
						dailyGiftControl.SetFrame(dailyGiftButtonFrame, false);
						iapControl.SetFrame(iapButtonFrame, false);
						offerPackControl.SetFrame(offerPackFrame, false);
						helpControl.SetFrame(helpButtonFrame, false);
						otherRestaurentHelpControl.SetFrame(otherRestHelpFrame, false);
					}
				}
			}
		}
		
		/// <summary>
		/// The flag passed to the server request is the inverse of whether the player is visiting
		/// another restaurant.
		/// </summary>
		public void CheckAndUpdateGiftFromFriends()
		{
			if (SCUserStateManager.Instance.IsVisitingOthersRestaurent())
			{
				SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
			}
			else
			{
				SCFriendInfoManager.Instance.GetFriendInfoFromServer(true);
			}
		}
		
		/// <summary>
		/// Runs only while no offer pack is showing and the offer packs tab setting is 0. It first
		/// tries the starter pack for the current level, then the first suitable general pack. If
		/// no general pack qualifies, it can reset them so they loop again later.
		/// </summary>
		public void CheckAndShowOfferPack()
		{
			// sanity check to remove offer pack that has expired
			SCUserDetailsManager.Instance.UpdateCompletedOffers();
			
			if (SCUserDetailsManager.Instance.IsShowingAnyOfferPack() == false &&
				SCGameVariablesConfigManager.Instance().GetShouldShowOfferPacksTab() == 0)
			{
				uint currLevelNum = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				bool offerPackShown = false;
				// check if we can show starter offer pack
				string starterPackId = SCInAppOfferConfigManager.Instance.GetStarterPackIdForLevel(currLevelNum);
				
				string languageKey = CLocalizationManager.Instance().GetSelectedLanguage();
				// The starter pack applies only if the config has an offer for this level, the
				// pack is a starter pack and the player has never bought anything. It must also be
				// either not yet shown or the player must be exactly at the second starter pack
				// level, which lets it reappear at that level.
				if(starterPackId.Length > 0)
				{
					// check if offer is a starter pack.
					if ((SCInAppOfferConfigManager.Instance.IsOfferExistForLevel(currLevelNum) &&
						SCInAppOfferConfigManager.Instance.IsStarterPack(starterPackId) && 
						SCUserDetailsManager.Instance.HasShownOfferPackWithId(starterPackId) == false &&
						SCUserDetailsManager.Instance.HasMadeInApp() == false) ||
					    ( SCInAppOfferConfigManager.Instance.IsOfferExistForLevel(currLevelNum) &&
						SCInAppOfferConfigManager.Instance.IsStarterPack(starterPackId) && 
						(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()==SCGameVariablesConfigManager.Instance().GetStarterPack2Level()) &&
						SCUserDetailsManager.Instance.HasMadeInApp() == false))
					{
						SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(starterPackId);
						if(SCGameVariablesConfigManager.Instance().CanOverrideStarterPack())
						{
							// The override draws random candidates from the language-filtered
							// stores. Each rejected candidate is removed, so every store is tested
							// at most once and the loop ends when the list is empty. When nothing
							// qualifies, the starter pack found above is kept.
							List<SCOfferStore> offerStores = SCInAppOfferConfigManager.Instance.GetOfferStoresWithLanguageKey(languageKey);
							if(offerStores != null)
							{
								while (offerStores.Count > 0)
								{	
									int randIndex = UnityEngine.Random.Range(0, offerStores.Count);
									if(offerStores[randIndex].IsActive() &&
									   offerStores[randIndex].IsComboOffer() &&
									   offerStores[randIndex].DoesOfferExistsForFamilyType(SCUtilities.GetDeviceFamilyType()) &&
									   offerStores[randIndex].GetOfferPackUnlockAtLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber())
									{
										offerStore = offerStores[randIndex];
										starterPackId = offerStore.GetOfferStoreID();
										break;
									}
									else
									{
										offerStores.RemoveAt(randIndex);
									}
								}
							}
						}
						if(offerStore != null)
						{
							ShowOfferPackScene(starterPackId, offerStore.GetOfferSource(), offerStore.GetOfferSourceId());
							ShowOfferPackControl(starterPackId);
						}
						// This is set even when no store details were found. The general offer
						// pass is then skipped for this call.
						offerPackShown = true;
					}
				}
				if(offerPackShown == false)
				{
					// check which offer packs are not already shown
					// check if this offer pack can be shown
					List<string> allGeneralOfferPackIds =  SCInAppOfferConfigManager.Instance.GetAllGeneralOfferPackIds();
					// Takes the first general pack in list order that is active, not yet shown,
					// unlocked at the current level and available in the selected language. An
					// empty language key list counts as available in every language. Combo packs
					// use the offer pack scene and the others use the general scene.
					foreach(string key in allGeneralOfferPackIds)
					{
						SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(key);
						if(offerStore != null && 
						   offerStore.IsActive() &&
						   SCUserDetailsManager.Instance.HasShownOfferPackWithId(key) == false &&
						   offerStore.GetOfferPackUnlockAtLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber())
						{
							if(offerStore.GetOfferLanguageKeys().Count == 0 || offerStore.DoesLanguageKeyExist(languageKey))
							{
								if(SCInAppOfferConfigManager.Instance.IsComboOffer(key))
								{
									ShowOfferPackScene(key, offerStore.GetOfferSource(), offerStore.GetOfferSourceId());
								}
								else
								{
									ShowGeneralOfferPackScene(key, offerStore.GetOfferSource(), offerStore.GetOfferSourceId());
								}
								ShowOfferPackControl(key);
								bool isViewed = SCUserDetailsManager.Instance.IsViewdOfferPackWithId(key);
								// only post view to server on the first view of an offer id
								if (isViewed == false)
								{
									SCInAppOfferConfigManager.Instance.PostOfferInfoToServerOfId(key);
									SCUserDetailsManager.Instance.AddViewedOfferPackWithId(key);
								}
								offerPackShown = true;
								break;
							}
						}
					}
					// if no offer packs are found, check if idle time is elaped and then loop
					if(offerPackShown == false && allGeneralOfferPackIds.Count > 0 && SCUserDetailsManager.Instance.GetInAppOfferInfo() != null)
					{
						SCCompletedIAPOfferInfo completedIAPOfferInfo = SCUserDetailsManager.Instance.GetCompletedIAPOfferInfo();
						if (completedIAPOfferInfo.GetOfferShouldLoop() == true && 
							completedIAPOfferInfo.GetOfferIdleStartTime() > 0 && 
							((completedIAPOfferInfo.GetOfferIdleStartTime() + completedIAPOfferInfo.GetOfferIdleDuration()) < SCGameTimeManager.Instance().GetCurrentTime()))
						{
							foreach (string key in allGeneralOfferPackIds)
							{
								SCUserDetailsManager.Instance.RemoveCompletedOfferPackWithId(key);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Picks and shows a new booster pack when the current one neither displays nor is active.
		/// Otherwise it only refreshes the booster pack panel. Nothing happens when no current
		/// booster info exists. The current info is read before UpdateShownBoosterPacks runs.
		/// </summary>
		public void CheckAndShowBoosterPack()
		{
			SCUserBoosterPackInfo currentBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			SCUserDetailsManager.Instance.UpdateShownBoosterPacks();
			
			if(currentBoosterPackInfo != null)
			{
				// Login time is compared against local time by the login bonus manager. A status
				// of 1, together with mystery reward type 2 and an uncredited daily bonus, holds
				// the new booster back and only refreshes the panel.
				double currTime = SCUtilities.GetLocalTime(SCGameTimeManager.Instance().GetCurrentTime());
				double loginTime = SCUserDetailsManager.Instance.GetDailyBonusLoginTime();
				int loginStatus = SCLoginBonusManager.Instance.CheckLoginDayStatus(loginTime, currTime);
				
				if(currentBoosterPackInfo.CanDisplay() == false && currentBoosterPackInfo.IsActive() == false)
				{
					if(!((loginStatus == 1) && 
						SCUserDetailsManager.Instance.GetMysteryRewardType() == 2 &&
						SCUserDetailsManager.Instance.IsDailyBonusCredited() == false))
					{	
						List<SCBoosterPackInfo> allBoosterPackInfos = SCInAppOfferConfigManager.Instance.GetBoosterPackInfos();
						SCBoosterPackInfo boosterPackInfo = null;
						// Takes the first non-null booster in config order that has not been
						// shown. If every booster has been shown, nothing is displayed.
						for (int i=0; i < allBoosterPackInfos.Count; ++i)
						{
							if(allBoosterPackInfos[i] != null && 
								SCUserDetailsManager.Instance.HasShownBoosterPack(allBoosterPackInfos[i].GetId()) == false)
							{
								boosterPackInfo = allBoosterPackInfos[i];
								break;
							}
						}
						if(boosterPackInfo != null)
						{
							SCUserBoosterPackInfo currBoosterInfo = SCUserDetailsManager.Instance.GetBoosterPackInfo();
							
							// The pack is marked shown before the dialog opens, so the next check
							// does not pick it again. The user's booster info gets the pack's data
							// and starts its display time now.
							SCUserDetailsManager.Instance.AddShownBoosterPack(boosterPackInfo.GetId());
							
							currBoosterInfo.LoadFromInfo(boosterPackInfo);
							currBoosterInfo.SetDisplayStartTime(SCGameTimeManager.Instance().GetCurrentTime());
							ShowBoosterPackDialog();
							// Segtar : Report this viewed.
							if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() && boosterPackInfo.GetOfferSource() == 4)
							{
								int segTarEventId = boosterPackInfo.GetOfferSourceId();
								if(segTarEventId > 0)
								{
									STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarViewed(segTarEventId);
								}
							}
							bool isViewed = SCUserDetailsManager.Instance.IsViewedBoosterPack(boosterPackInfo.GetId());
							// only post view to server on the first view of an offer id
							if (isViewed == false)
							{
								SCInAppOfferConfigManager.Instance.PostBoosterInfoToServerOfId(boosterPackInfo.GetId());
								SCUserDetailsManager.Instance.AddViewedBoosterPack(boosterPackInfo.GetId());
							}
						}
					}
					else
					{
						UpdateBoosterPackPanel();
					}
				}
				else
				{
					UpdateBoosterPackPanel();
				}
			}
		}
		
		public void CheckCanRateApp()
		{
			// Both the user-level permission and the config switch must allow it.
			if (SCUserDetailsManager.Instance.GetCanRateThisApp() && SCGameVariablesConfigManager.Instance().GetCanShowRateNow())
			{
				ShowRateNowScene();
			}
		}
		
		public void CheckAndShowPlayWithFriendDialog()
		{
			uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Uses equality, so the reminder can only appear while the player is exactly at the
			// configured level. Facebook must also be enabled and not yet logged in.
			if(level_no == SCGameVariablesConfigManager.Instance().GetFBLoginRemindLevel() && 
			   SCGameStateManager.Instance.IsFacebookEnabled() && 
			   !SCUserDetailsManager.Instance.GetIsLoggedInToFB())
			{
				ShowPlayWithFriendScene();
			}
		}
		
		public void CheckAndShowCollectGiftDialog()
		{
			uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			if(!IsShowingChefCircleScene() && 
			    level_no > SCDefaults.SC_LEVEL_TO_SHOW_GIFT_DIALOG && 
			    CanShowCollectGiftDialog())
			{
				int registered_gift = SCUserDetailsManager.Instance.GetRegisteredGiftReceivedCount();
				int current_gift = SCFriendInfoManager.Instance.GetGiftReceivedCount();
				if(current_gift > registered_gift)
				{
					if(level_no >= 9 && SCTutorialManager.Instance().IsTutorialStepCompleted(129))
					{
					}
				}
			}
		}
		
		/// <summary>
		/// Returns false only while the daily calendar brief scene is showing.
		/// </summary>
		public bool CanShowCollectGiftDialog()
		{
		   bool sceneAllow = true;
			if(IsShowingDailyCalendarBriefScene())
		   {
		   		sceneAllow = false;
		   }
		   return sceneAllow;
		}
		
		public void CheckAndShowRegisterPushNotification()
		{
			uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		    int pushNotifRemindLevel = SCGameVariablesConfigManager.Instance().GetPushNotifRemindLevel();
			// Triggers at exactly two levels, the base level and the base plus the configured
			// remind offset. Example: a base of 5 and an offset of 3 give levels 5 and 8. The
			// device profile must still allow registration.
			if(level_no == SCDefaults.SC_LEVEL_TO_SHOW_REMOTE_NOTIF || 
			   level_no == ((uint)(SCDefaults.SC_LEVEL_TO_SHOW_REMOTE_NOTIF + pushNotifRemindLevel)))
			{
				if(SCDeviceProfileManager.Instance.GetCanRegisterPushNotification())
				{
					ShowPushNotificationDialog();
				}
			}
		}

		public void CheckAndFetchAllInappProducts()
		{
			double productFetchTime = SCUserDetailsManager.Instance.GetInAppPurchaseProductFetchDay();
			double currTime  = SCGameTimeManager.Instance().GetCurrentTime();
			
			// Both branches fetch the products. The stored fetch day changes only when some
			// product ids are still unfetched or the saved day differs from today.
			if (SCInappPurchaseManager.Instance.IsAllProductIdFetched() == false ||
				SCUtilities.IsSameDay(productFetchTime, currTime) == false)
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
				SCUserDetailsManager.Instance.SetInAppPurchaseProductFetchDay(currTime);
			}
			else
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
			}
			
			// Any pending restore is removed before a new one is scheduled, so repeated calls
			// leave a single restore two seconds out.
			Neuron.CTimeManager.Instance().RemoveSelectorWithObject(new Neuron.CSelector(RestoreInappPurchasedProducts), this);
			Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new Neuron.CSelector(RestoreInappPurchasedProducts), this, 2.0f);
		}
		
		public void RestoreInappPurchasedProducts()
		{
			// While product info is still fetching, the restore retries every second until
			// fetching ends.
			if (SCInappPurchaseManager.Instance.IsProductInfoFetching() == false)
			{
				SCInappPurchaseManager.Instance.RestoreAllInappPurchasedProducts();
			}
			else
			{
				Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new Neuron.CSelector(RestoreInappPurchasedProducts), this, 1.0f);
			}
		}

		//Check and Show FriendVisitSource dialog
		public void CheckAndShowFriendVisitSource()
		{
			// On return from a visit, reopens the scene the visit started from, chosen by the
			// stored visit source. Food truck gets the point (-1,-1) and chef store the default
			// dialog point. The interstitial shows only when the current scene is the player's
			// own.
			if(SCUserStateManager.Instance.IsVisitingOthersRestaurent())
			{
				SCFriendVisitSource FriendVisitSource = SCUserStateManager.Instance.GetVisitSource();
				int FriendVisitSourceSubValue = SCUserStateManager.Instance.GetVisitSourceSubValue();
				if(FriendVisitSource == SCFriendVisitSource.eSCFriendVisitSourceChefCircle)
				{
					ShowChefCircleScene(FriendVisitSourceSubValue, 1);
				}
				else if(FriendVisitSource == SCFriendVisitSource.eSCFriendVisitSourceChefStore)
				{
					ShowChefStoreScene(SCDialogScene.SC_DIALOG_DEFAULT_PT);
				}
				else if(FriendVisitSource == SCFriendVisitSource.eSCFriendVisitSourceFoodTruck)
				{
					ShowFoodTruckScene(Neuron.CGeometry.CPointMake(-1, -1));
				}
				else if(FriendVisitSource == SCFriendVisitSource.eSCFriendVisitSourceOrderNow)
				{
					ShowOrderDeliveredScene();
				}
				
				if (SCUserSceneManager.Instance ().GetCurrentUserScene () == SCUserSceneTag.eSCUserSceneSelf) {
					SCAdManager.Instance.ShowFBInterstitialWithPlacement(12);
				}
			}
			// These resets run whether or not the player was visiting. Every call leaves the visit
			// source at none, the visiting flag false and the sub value at 1.
			SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceNone);
			SCUserStateManager.Instance.SetIsVisitingOthersRestaurent(false);
			SCUserStateManager.Instance.SetVisitSourceSubValue(1);
		}
		
		private void ShowChefCircleOnReturning()
		{
			// Reads the stored sub value, which is 1 after CheckAndShowFriendVisitSource has run.
			int subVal =  SCUserStateManager.Instance.GetVisitSourceSubValue();
			ShowChefCircleScene(subVal, 0);
		}

		public void CheckAndUpdateStarUpGoals()
		{
			// Waits until no dialog is showing or queued, polling every second, before the star-up
			// goals are updated.
			if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
			{
				renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndUpdateStarUpGoals), 1.0f);
			}
			else
			{
				SCUserDetailsManager.Instance.UpdatedStarUpGoals();
			}
		}

		public void CheckAndShowChefStoreTutorial()
		{
			// Only in the player's own restaurant. The step is shown from level 9 onward and only
			// while step 130 is unfinished.
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndShowChefStoreTutorial), 1.0f);
				}
				else
				{
					uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if(level_no >= 9 && SCTutorialManager.Instance().IsTutorialStepCompleted(130) == false)
					{
						SCTutorialManager.Instance().ShowTutorialStep(130);
					}

				}
			}
		}

		public void ShowChefStoreTutorial()
		{
			// Same wait as the check above but with no level or step test, handing straight to the
			// tutorial handler.
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(ShowChefStoreTutorial), 1.0f);
				}
				else
				{
					SCTutorialManager.Instance().GetTutorialHandler().ShowChefStoreTutorial();
				}
			}
		}
		
		public void CheckAndShowChefHatTutorial()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndShowChefHatTutorial), 1.0f);
				}
				else
				{
					uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// From the chef hats level on, step 211 comes first. Once 211 is done and 213
					// is not, a player holding no hats of either kind gets 4 of kind 1 and 2 of
					// kind 2. The panel tagged 12057 then reloads its defaults before step 213
					// shows.
					if(level_no >= SCGameVariablesConfigManager.Instance().GetChefHatsLevel())
					{
						if (SCTutorialManager.Instance().IsTutorialStepCompleted(211) == false) 
						{
							SCTutorialManager.Instance().ShowTutorialStep(211);
						}
						else if (SCTutorialManager.Instance().IsTutorialStepCompleted(211) == true
						         && SCTutorialManager.Instance().IsTutorialStepCompleted(213) == false)
						{
							if(SCUserDetailsManager.Instance.GetChefHats(1) <= 0 && 
							   SCUserDetailsManager.Instance.GetChefHats(2) <= 0)
							{
								SCUserDetailsManager.Instance.AddChefHats(1, 4);
								SCUserDetailsManager.Instance.AddChefHats(2, 2);
								
								SCChefHatsPanel chefHatsPanel = renderElement.ChildWithTag<SCChefHatsPanel>(12057);
								chefHatsPanel.SetDefaultChefHats();
							}
							SCTutorialManager.Instance().ShowTutorialStep(213);
						}
					}
				}
			}
		}
		
		public void CheckAndShowFortuneHutTutorial()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndShowFortuneHutTutorial), 1.0f);
				}
				else
				{
					// Falls back to level 20 when game entity 10118 is not found; otherwise its
					// configured unlock level is used.
					int fortuneHutUnlockLevel = 20;
					SCGameEntity fortuneHutGameEntity = SCGameEntityManager.Instance.GetGameEntity(10118);
					if(fortuneHutGameEntity != null)
					{
						fortuneHutUnlockLevel = fortuneHutGameEntity.GetUnlockLevel();
					}
					uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if(level_no >= fortuneHutUnlockLevel)
					{
						if (SCTutorialManager.Instance().IsTutorialStepCompleted(212) == false) 
						{
							SCTutorialManager.Instance().ShowTutorialStep(212);
						}						
					}
				}
			}
		}

		public void CheckAndShowHelpRequestTutorial()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndShowHelpRequestTutorial), 1.0f);
				}
				else
				{
					uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Uses equality, so step 251 can only start while the player is exactly at the
					// configured help request level.
					if(level_no == SCGameVariablesConfigManager.Instance().GetHelpReqTutLvl() && SCTutorialManager.Instance().IsTutorialStepCompleted(251) == false)
					{
						SCTutorialManager.Instance().ShowTutorialStep(251);
					}
				}
				
			}
		}
		
		public void CheckAndShowBotHelpRequestTutorial()
		{
			// Runs only while visiting a friend and has no dialog wait. It needs the visited user
			// to be a bot, the help request flags set for showing and not completed, step 251 done
			// and step 256 not yet done.
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneFriend)
			{
				uint uiLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCUserFaceBookInfo currFriendInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();

				if(uiLevelNumber >= SCGameVariablesConfigManager.Instance().GetHelpReqTutLvl() &&
				   SCBotConfigManager.Instance().CheckIsBotId(currFriendInfo.mFaceBookID) == true &&
				   SCUserDetailsManager.Instance.ShouldShowMattHelpReq() == true &&
				   SCUserDetailsManager.Instance.HasCompletedMattHelpReq() == false &&
				   SCTutorialManager.Instance().IsTutorialStepCompleted(251) == true &&
				   SCTutorialManager.Instance().IsTutorialStepCompleted(256) == false)
				{
					SCTutorialManager.Instance().ShowTutorialStep(256);
				}
			}
		}
		
		public void CheckAndShowAskHelpTutorial()
		{
			// Steps 256, 261 and 262 form a chain. Each one shows only after the previous step is
			// complete and only once.
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(256) == true &&
				SCTutorialManager.Instance().IsTutorialStepCompleted(261) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(261);
			}
		}
		
		public void CheckAndShowAskHelpTutorialPart2()
		{
			if(SCTutorialManager.Instance().IsTutorialStepCompleted(261) == true && 
				SCTutorialManager.Instance().IsTutorialStepCompleted(262) == false)
			{
				SCTutorialManager.Instance().ShowTutorialStep(262);
			}
		}
		
		public void CheckAndShowFoodTutorial()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene()  == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
				{
					renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(CheckAndShowFoodTutorial), 1.0f);
				}
				else
				{
					uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if(level_no >= 9)
					{
						SCChefStoreScene chefStoreScene = GetChefStoreControl();
						// Step 133 follows step 132 and is held back while the chef store scene
						// exists and is visible.
						if(SCTutorialManager.Instance().IsTutorialStepCompleted(132) == true && 
							SCTutorialManager.Instance().IsTutorialStepCompleted(133) == false)
						{
							if (chefStoreScene == null || 
								chefStoreScene.renderElement.IsVisible() == false)
							{
								SCTutorialManager.Instance().ShowTutorialStep(133);
							}
						}
					}
				}
			}
		}

		
		public void CheckAndShowObjectPlacementDefect()
		{
			// Below level 10 the dialog needs no active tutorial. From level 10 on, step 117 must
			// be complete. The flag clears only when the dialog is scheduled, two seconds later,
			// so a call that fails both tests leaves it set for a later try.
			if(mHasObjectPlacementDefect == true && 
				SCUserDetailsManager.Instance.IsRedesignCoinsCredited() == false)
			{
				int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				bool isShowDialog = false;
				if (userLevel < 10 && SCTutorialManager.Instance().GetIsTutorialActive() == false)
				{
					isShowDialog = true;
				}
				else if (userLevel >= 10 && SCTutorialManager.Instance().IsTutorialStepCompleted(117) == true) 
				{
					isShowDialog = true;
				}
				
				if(isShowDialog == true)
				{
					Neuron.CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new Neuron.CSelector(ShowPlacementDefectDialog), this, 2.0f);
					mHasObjectPlacementDefect = false;
				}
			}
		}
		
		public void CheckAndShowHelpControl(bool withAnim)
		{
			uint level_no = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// The help button shows, with or without animation, below the hide level and when the
			// tutorial handler allows it. In every other case it hides without animation.
			if(level_no < SCDefaults.SC_LEVEL_TO_HIDE_HELP_DIALOG && 
				SCTutorialManager.Instance().GetTutorialHandler().CanShowHelpControl() == true)
			{
				ShowHelpButton(true, withAnim);
			}
			else
			{
				ShowHelpButton(false, false);
			}
		}

		
		public void CheckAndShowGoodyLimitIncreaseForCaterUnlock()
		{
			// Shows the dialog only while the cater unlock limit is not yet usable and terrain
			// group 33 is unlocked.
			if(SCUserDetailsManager.Instance.CanUseCaterUnlkGodyMaxLimit() == false)
			{
				if(SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(33))
				{
					ShowIncreasedMaxGoodiesDialog(1);
				}
			}
		}
		
		public void CheckAndShowGoodyLimitIncreaseForFBFriendAdd()
		{
			if(SCUserDetailsManager.Instance.CanUseFBFriendAddGodyMaxLimit() == false)
			{
				int facebook_friend_count = SCFriendInfoManager.Instance.GetFacebookFriendCount();
				int friend_count_to_inc_gody_max_limit = SCGameVariablesConfigManager.Instance().GetFBFrdCntToIncGodyMaxLmt();
				int last_goodies_max_limit_level = (int)SCGameVariablesConfigManager.Instance ().GetLastGoodiesMaxLimitLevel ();
				int current_level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// Both thresholds are inclusive. Example: with a level of 15 and a friend count of
				// 5 configured, a player at level 15 with 5 Facebook friends sees the dialog. The
				// dialog opens on the scene returned by the interface manager.
				if(current_level >= last_goodies_max_limit_level && 
				   facebook_friend_count >= friend_count_to_inc_gody_max_limit)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowIncreasedMaxGoodiesDialog(2);
				}
			}
		}
		
		public void CheckForNewItemOnVersionUpgrade()
		{
			string currVersionNumber = SCUtilities.GetAppVersion();
			string savedVesionNumber = SCUserDetailsManager.Instance.GetCurrVersionNumber();
			
			// Any mismatch with the saved version string triggers the new items, including a lower
			// version. Saving the current version afterwards limits this to once per change.
			if(currVersionNumber != savedVesionNumber)
			{
				SCGameStateManager.Instance.AddAllNewItemsforCurrentVersion();
				SCUserDetailsManager.Instance.SetCurrVersionNumber(currVersionNumber);
			}
		}
	}
}
