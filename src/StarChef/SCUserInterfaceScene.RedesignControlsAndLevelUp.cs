/*
 * Builds, positions and refreshes in-game UI controls and dialogs as children of this scene's root
 * render element, finding existing ones again by tag. UpdateGameUIView is the periodic refresh: it
 * takes a time value, forwards it to whichever tagged child scenes exist, and runs the sale-offer
 * timers once the game scene has finished loading. The redesign controls form one shared container
 * whose buttons SetRedesignControlOrder re-lays out from left to right, while upgrade controls get
 * one container per game object id, kept in mUpgradeControls until they are hidden. The Show
 * methods load a dialog through SCDialogManager only when no child with its tag exists yet; the
 * level-up and feedback dialogs are loaded in the same call that shows them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Neuron;

namespace StarChef
{

	//-----------------------------------------------------------
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
#region removing_child_after_UI_popping
		//---------------------------------------------------------------
		public void GameCenterAchievementUIPopedOut(CAnimation inElement)
		{
			// Animation-finished callback: the animation's receiver is the element that has just
			// finished its pop-out.
			CRenderElement receiver = inElement.GetAnimationReceiver();
			// Only the level-up-unlock and Game Center pop dialogs are torn down here; receivers
			// with any other tag are left exactly as they are.
			if(receiver.GetTag() == SCTags.SC_TAG_ACHIEVEMENT_LEVEL_UP_UNLOCK_DIALOG 
			   || receiver.GetTag() == SCTags.SC_TAG_ACHIEVEMENT_GAMECENTER_POP_DIALOG )
			{
				// Hidden first and then detached, so the element does not stay drawn while it is
				// being removed from the tree.
				receiver.SetIsVisible(false);
				receiver.RemoveFromParent();
			}
		}
#endregion
#region redesign_methods
		/*******************************************************************************
		 * Replace Graphics
		 * 
		 *******************************************************************************/
		public void ResetGraphics(CRenderElement inElement,string inAssetName)
		{
			// Points every state image of the element at inAssetName while keeping each image's
			// own folder. Example: ["a/b/x_n.png", "a/b/x_p.png"] with "y.png" becomes
			// ["a/b/y.png", "a/b/y.png"], so all states end up showing the same file.
			List<string> lGraphicsList = inElement.GetGraphics();
			List<string> lReplacedGraphicsList = new List<string>();
			// Entries are rewritten in their original order, so each state keeps its index in the
			// list.
			foreach(string str in lGraphicsList)
			{
				string lString = str.ToString();
				lReplacedGraphicsList.Add(ReplaceAssetName(lString,inAssetName));
			}
			// An empty graphics list leaves the element untouched rather than clearing it.
			if(lReplacedGraphicsList.Count > 0){
				inElement.ClearGraphics();
				inElement.SetGraphics(lReplacedGraphicsList);
			}

		}
		//---------------------------------------------------------------------
		public string ReplaceAssetName(string inPath,string inAssetName)
		{
			// The result is everything up to and including the last '/'. With no '/', LastIndexOf
			// returns -1, Substring(0, 0) gives "", and the result is just inAssetName. A null
			// inPath throws.
			int nLastIndexOfPath = inPath.LastIndexOf("/");
			// Example: "assets/images/ui/done_n.png" gives "assets/images/ui/", and appending
			// "flip_n.png" gives "assets/images/ui/flip_n.png".
			string assetPath = inPath.Substring(0, nLastIndexOfPath + 1);
			return assetPath + inAssetName;
		}

		//---------------------------------------------------------------------
		/*
		 * Update UI View
		 */
		public void UpdateGameUIView(double inVal)
		{
			// Some child scenes take the value as a float and others take the original double, so
			// both forms are kept.
			float inValue = (float)inVal;

			// Each lookup below tolerates a missing child: a scene that is not open returns null
			// and is simply skipped for this tick.
			SCRecipeCookScene lRecipeCookScene = renderElement.ChildWithTag<SCRecipeCookScene>(SCTags.SC_TAG_RECIPE_COOK_SCENE_INGAME, false);
			if(lRecipeCookScene != null)
			{
				lRecipeCookScene.UpdateScene(inVal);
			}
            SCPoolPartyRecipePickDialog lPoolPartyRecipeScene = renderElement.ChildWithTag<SCPoolPartyRecipePickDialog>(SCTags.SC_TAG_POOL_PARTY_PICK_DIALOUG, false);
            if (lPoolPartyRecipeScene != null)
            {
                lPoolPartyRecipeScene.UpdateScene(inValue);
            }
			SCCropStatusScene lCropStatusScene = renderElement.ChildWithTag<SCCropStatusScene>(SCTags.SC_TAG_CROP_STATUS_SCENE_INGAME, false);
			if(lCropStatusScene != null)
			{
				lCropStatusScene.UpdateUIDisplayElements();
			}
			
			SCApplianceDeliveryStatusScene lApplianceDeliveryStatusScene = renderElement.ChildWithTag<SCApplianceDeliveryStatusScene>(SCTags.SC_TAG_APPLIANCE_STATUS_SCENE_INGAME, false);
			if(lApplianceDeliveryStatusScene != null)
			{
				lApplianceDeliveryStatusScene.UpdateUIDisplayElements();
			}
			
			SCTerrainConstructingScene lTerrainConstructingScene = renderElement.ChildWithTag<SCTerrainConstructingScene>(SCTags.SC_TAG_TERRAIN_CONSTRUCTING_INGAME, false);
			if(lTerrainConstructingScene != null)
			{
				lTerrainConstructingScene.UpdateUIDisplayElements();
			}
			
			SCSplDecorativeStatusScene lSplDecorativeStatusScene = renderElement.ChildWithTag<SCSplDecorativeStatusScene>(SCTags.SC_TAG_SPECIAL_DECORATIVE_STATUS, false);
			// This scene and several further down are refreshed only while visible. The others are
			// refreshed whenever they exist, even when hidden.
			if (lSplDecorativeStatusScene != null && lSplDecorativeStatusScene.renderElement.IsVisible())
			{
				lSplDecorativeStatusScene.UpdateUIDisplayElements();
			}

			SCOrderDeliveryBreakScene lOrderdeliveryBreakScene = renderElement.ChildWithTag<SCOrderDeliveryBreakScene>(SCTags.SC_TAG_ORDER_DELIVERY_BREAK_SCENE_INGAME, false);
			if (lOrderdeliveryBreakScene != null)
			{
				lOrderdeliveryBreakScene.UpdateBreakTime();
			}

			SCCateringCoolDownScene lCateringCoolDownScene = renderElement.ChildWithTag<SCCateringCoolDownScene>(SCTags.SC_TAG_CATERING_COOLDOWN_SCENE, false);
			if (lCateringCoolDownScene != null)
			{
				lCateringCoolDownScene.UpdateCoolDownTime();
			}

			SCSpecialObjectUIScene lSplObjectUIScene = renderElement.ChildWithTag<SCSpecialObjectUIScene>(SCTags.SC_TAG_SPECIAL_OBJECT_UI_SCENE, false);
			if(lSplObjectUIScene != null)
			{
				lSplObjectUIScene.UpdateScene();
			}

            SCWineCounterUIScene lWineCounterScene = renderElement.ChildWithTag<SCWineCounterUIScene>(SCTags.SC_TAG_WINE_COUNTER_UI_SCENE, false);
            if (lWineCounterScene != null)
            {
                lWineCounterScene.UpdateScene();
            }

			SCInAppOfferScene lInAppOfferScene = renderElement.ChildWithTag<SCInAppOfferScene>(SCTags.SC_TAG_IN_APP_OFFER_SCENE, false);
			if(lInAppOfferScene != null)
			{
				lInAppOfferScene.UpdateScene();
			}
			
			SCInAppGeneralOfferScene lInAppGeneralOffScene = renderElement.ChildWithTag<SCInAppGeneralOfferScene>(SCTags.SC_TAG_IN_APP_GENERAL_OFFER_SCENE, false);
			if(lInAppGeneralOffScene != null)
			{
				lInAppGeneralOffScene.UpdateScene();
			}
			
			SCBoosterPackDialog lBoosterPack = renderElement.ChildWithTag<SCBoosterPackDialog>(SCTags.SC_TAG_BOOSTER_PACK_DIALOG, false);
			if(lBoosterPack != null)
			{
				lBoosterPack.UpdateScene(inVal);
			}
			
			SCBoosterPackStatusDialog lBoosterPackStatus = renderElement.ChildWithTag<SCBoosterPackStatusDialog>(SCTags.SC_TAG_BOOSTER_PACK_STATUS_DIALOG_SOFT, false);
			if(lBoosterPackStatus != null)
			{
				lBoosterPackStatus.UpdateScene(inVal);
			}

			SCBoosterPackCollectDialog lBoosterPackCollect = renderElement.ChildWithTag<SCBoosterPackCollectDialog>(SCTags.SC_TAG_BOOSTER_PACK_COLLECT_DIALOG, false);
			if(lBoosterPackCollect != null)
			{
				lBoosterPackCollect.UpdateScene(inVal);
			}
			
			SCSpecialGoalEventScene lSpecialGoalEventScene = renderElement.ChildWithTag<SCSpecialGoalEventScene>(SCTags.SC_TAG_SPECIAL_GOAL_EVENT_SCENE, false);
			if(lSpecialGoalEventScene != null)
			{
				lSpecialGoalEventScene.UpdateScene(inVal);
			}

			SCDailyChallengeGoalScene lDailyChaleengeGoalScene = renderElement.ChildWithTag<SCDailyChallengeGoalScene>(SCTags.SC_TAG_DAILY_CHALLENGE_GOAL_SCREEN, false);
			if(lDailyChaleengeGoalScene != null)
			{
				lDailyChaleengeGoalScene.UpdateScene(inVal);
			}

			// The manager's map is copied before iterating. If UpdateOfferPackControl changes that
			// map during the loop, the enumeration of the copy is not invalidated, since changing
			// a Dictionary while enumerating it throws.
			Dictionary<string,double> lOfferPackList = new Dictionary<string, double>(SCUserDetailsManager.Instance.GetOfferPackStartTimeList());
			foreach(KeyValuePair<string, double> lKVPair in lOfferPackList)
			{
				UpdateOfferPackControl(lKVPair.Key);
			}

			// The booster panel is refreshed through this class's own method, and only while the
			// booster scene is present and visible.
			CRenderElement lBoosterSceneRenderElement = renderElement.ChildWithTag<CRenderElement>(SCTags.SC_TAG_BOOSTER_PACK_SCENE, false);
			if(lBoosterSceneRenderElement != null && lBoosterSceneRenderElement.IsVisible())
			{
				UpdateBoosterPackPanel();	
			}


			// Friend images are updated on every call, without any scene or loading check.
			SCFriendInfoManager.Instance.UpdateFriendImages();

			// The achievement dialog is refreshed with a null argument rather than the time value.
			SCAchievementDialog lAchDialogScene = renderElement.ChildWithTag<SCAchievementDialog>(SCTags.SC_TAG_ACHIEVEMENT_DIALOG, false);
			if(lAchDialogScene != null)
			{
				lAchDialogScene.UpdateScene(null);
			}

			SCStoreItemPickScene lStoreItemPickScene = renderElement.ChildWithTag<SCStoreItemPickScene>(SCTags.SC_TAG_STOREITEMPICK_POPUP, false);
			// The float form of the time goes to the store-item picker, the pool-party dialogs and
			// the purchase scene.
			if(lStoreItemPickScene != null && lStoreItemPickScene.renderElement.IsVisible())
			{
				lStoreItemPickScene.UpdateScene(inValue);
			}

			SCFoodTruckScene lFoodTruckScene = renderElement.ChildWithTag<SCFoodTruckScene>(SCTags.SC_TAG_FOOD_TRUCK_SCENE, false);
			if(lFoodTruckScene != null && lFoodTruckScene.renderElement.IsVisible())
			{
				lFoodTruckScene.UpdateScene(null);
			}

			SCChefCircleScene lChefCircleScene = renderElement.ChildWithTag<SCChefCircleScene>(SCTags.SC_TAG_CHEF_CIRCLE_VIEW_SCENE, false);
			if(lChefCircleScene != null && lChefCircleScene.renderElement.IsVisible())
			{
				lChefCircleScene.UpdateChefCircleScene();
			}

			SCCateringOrderScene lCateringOrderScene = renderElement.ChildWithTag<SCCateringOrderScene>(SCTags.SC_TAG_CATERING_ORDER_DIALOG, false);
			if(lCateringOrderScene != null && lCateringOrderScene.renderElement.IsVisible())
			{
				lCateringOrderScene.UpdateScene(null);
			}

            SCPoolPartyStatusDialog lPoolPartyRewardDialog = renderElement.ChildWithTag<SCPoolPartyStatusDialog>(SCTags.SC_TAG_POOL_PARTY_STATUS_VIEW, false);
            if (lPoolPartyRewardDialog != null && lPoolPartyRewardDialog.renderElement.IsVisible())
            {
                lPoolPartyRewardDialog.UpdateScene(inValue);
            }

            SCPoolPartyMaintenanceDialog lPoolPartyMaintenanceScene = renderElement.ChildWithTag<SCPoolPartyMaintenanceDialog>(SCTags.SC_TAG_POOL_PARTY_MAINTENANCE_DIALOG, false);
            if (lPoolPartyMaintenanceScene != null && lPoolPartyMaintenanceScene.renderElement.IsVisible())
            {
                lPoolPartyMaintenanceScene.UpdateScene(inValue);
            }
        

			SCDailyCalenderGoalScene lDailyCalenderScene = renderElement.ChildWithTag<SCDailyCalenderGoalScene>(SCTags.SC_TAG_DAILY_CALENDAR_GOAL_SCENE, false);
			if(lDailyCalenderScene != null)
			{
				lDailyCalenderScene.UpdateScene(inVal);
			}

			SCDailyCalendarComingSoonDialog lDailyCalenderCmngSoonScene = renderElement.ChildWithTag<SCDailyCalendarComingSoonDialog>(SCTags.SC_TAG_GA_DAILY_CALENDAR_GOAL_CMNG_SOON, false);
			if(lDailyCalenderCmngSoonScene != null)
			{
				lDailyCalenderCmngSoonScene.UpdateScene(inVal);
			}

			SCCommunityEventDialog lComEventDialog = renderElement.ChildWithTag<SCCommunityEventDialog>(SCTags.SC_TAG_COMMUNITY_EVENT_SCREEN, false);
			if(lComEventDialog != null)
			{
				lComEventDialog.UpdateScene(inVal);
			}

            SCInAppPurchaseScene lInAppPurchaseScene = renderElement.ChildWithTag<SCInAppPurchaseScene>(SCTags.SC_TAG_IN_APP_PURCHASE_SCENE, false);
            if (lInAppPurchaseScene != null && lInAppPurchaseScene.renderElement.IsVisible())
            {
                lInAppPurchaseScene.UpdateScene(inValue);
            }

			// Everything below runs only after the game scene exists and reports that loading is
			// complete. Before that point the goal, calendar, community, sale-timer and
			// dialog-manager updates are all skipped.
			if(SCUserInterfaceManager.Instance().GetGameScene() != null 
				&& SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted()){

				// Goal and event controls are driven only on the player's own scene. A special
				// event goal id other than 0 takes precedence over the daily challenge control.
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf){
					SCDailyChallengeGoalManager.Instance.UpdateEvent();
					if (SCSpecialEventGoalManager.Instance.GetSpecialEventGoalId() != 0)
						UpdateSpecialEventGoalControl();
					else
						UpdateDailyChallengeGoalControl();
					UpdateDailyCalendarEventControl();
					UpdateDailyCalendarCmngSoonControl();
					SCCommunityEventManager.Instance().Update(inVal);
				}
				else{
					// On any other user scene a visible daily challenge control is removed
					// instead, so it does not stay on screen while another scene is shown.
					CRenderElement lDailyChallengeElement = renderElement.ChildWithTag((int)SCUIBottomControl.SC_TAG_DAILY_CHALLENGE_GOAL);
					if(lDailyChallengeElement != null && lDailyChallengeElement.IsVisible()){
						RemoveDailyChallengeGoalControl();
					}
				}

				// Offer expiry and offer frequency are exclusive. While appliance offers exist,
				// only their duration is checked. Otherwise, once a frequency start time has been
				// recorded, only the frequency window is checked.
				if(SCSalesManager.Instance.HasAnyOffersForAppliances()){
					// Remaining time is start plus the segment's duration minus now, in the units
					// of GetCurrentTime. Example: start 1000, duration 3600, now 4600 gives 0.
					double lApplianceDura = SCUserDetailsManager.Instance.GetApplianceOfferStartTime() 
						+ SCSaleInfoConfigManager.Instance.GetApplDuraForSegment(
							SCGameConfigManager.Instance().GetInAppSegGroupId()
					) - SCGameTimeManager.Instance().GetCurrentTime();
					// Below 1 unit remaining counts as expired: all appliance offers are removed
					// and the bottom bar is rebuilt so its offer display matches.
					if(lApplianceDura < 1)
					{
						SCSalesManager.Instance.RemoveAllApplianceOffers();
						UpdateBottomBarControl();
					}
					// The appliance scene's timer is refreshed in the same tick in which the
					// offers may have been removed, as long as that scene is visible.
					SCAppliancesScene lAppliancesScene = renderElement.ChildWithTag<SCAppliancesScene>(SCTags.SC_TAG_APPLIANCE_SCENE, false);
					if(lAppliancesScene != null && lAppliancesScene.renderElement.IsVisible())
					{				
						lAppliancesScene.UpdateTime();
					}
				}
				else if(SCUserDetailsManager.Instance.GetApplianceFreqStartTime() > SCDefaults.SC_ZERO_TIME)
				{
					// Same arithmetic over the frequency window. Example: start 500, frequency
					// 7200, now 7700 gives 0, so the offer frequency is reset.
					double lApplianceFreq = SCUserDetailsManager.Instance.GetApplianceFreqStartTime() 
						+ SCSaleInfoConfigManager.Instance.GetApplFreqForSegment(
							SCGameConfigManager.Instance().GetInAppSegGroupId()
					) - SCGameTimeManager.Instance().GetCurrentTime();
					if(lApplianceFreq < 1)
					{
						SCSalesManager.Instance.ResetApplianceOfferFreq();
					}
				}
				// Decorative offers follow the same rules as appliance offers, using the
				// decorative start time and the segment's decorative duration.
				if(SCSalesManager.Instance.HasAnyOffersForDecorative()){
					double lApplianceDura = SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() 
						+ SCSaleInfoConfigManager.Instance.GetDecoDuraForSegment(
							SCGameConfigManager.Instance().GetInAppSegGroupId()
					) - SCGameTimeManager.Instance().GetCurrentTime();
					// The variable name is shared with the appliance block, but here it holds the
					// remaining decorative offer time.
					if(lApplianceDura < 1)
					{
						SCSalesManager.Instance.RemoveAllDecorativeOffers();
						UpdateBottomBarControl();
					}
					SCDecorativesScene lDecoObjectScene = renderElement.ChildWithTag<SCDecorativesScene>(SCTags.SC_TAG_DECORATIVES_SCENE, false);
					if(lDecoObjectScene != null && lDecoObjectScene.renderElement.IsVisible())
					{				
						lDecoObjectScene.UpdateTime();
					}
				}
				else
				if(SCUserDetailsManager.Instance.GetDecorativeFreqStartTime() > SCDefaults.SC_ZERO_TIME)
				{
					// The decorative frequency window is checked only when no decorative offers
					// exist and a frequency start time later than SC_ZERO_TIME has been recorded.
					double lDecoFreq = SCUserDetailsManager.Instance.GetDecorativeFreqStartTime() 
						+ SCSaleInfoConfigManager.Instance.GetDecoFreqForSegment(
							SCGameConfigManager.Instance().GetInAppSegGroupId()
					) - SCGameTimeManager.Instance().GetCurrentTime();
					if(lDecoFreq < 1)
					{
						SCSalesManager.Instance.ResetDecorativeOfferFreq();
					}
				}
				// The dialog manager is ticked last and only inside the loading-complete gate,
				// after all offer state for this tick has been settled.
				SCDialogManager.Instance.Update(inValue);
			}
		}

		//---------------------------------------------------------------------
		public  void setupBasicDecorativeDoneControl()
		{
			// Requires the construct-decorate scene to already be a child. Its touch rect,
			// converted to UI space, becomes the done button's frame, so the button covers the
			// same area.
			CRenderElement lActionsScene = renderElement.ChildWithTag(SCTags.SC_TAG_CONSTRUCT_DECORATE_SCENE, false);	
			CRect lFrameRect = SCUserInterfaceManager.Instance().GetUIRect(lActionsScene.GetTouchRect());		
			// The button is created hidden and active. Something else must later make it visible
			// under the SC_TAG_UPGRADE_BASIC_DECORATIVE_DONE_CTRL tag.
			CControlElement lDoneBtnCtrl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			lDoneBtnCtrl.renderElement.SetTag(SCTags.SC_TAG_UPGRADE_BASIC_DECORATIVE_DONE_CTRL);
			lDoneBtnCtrl.renderElement.SetFrame(lFrameRect,false);
			List<string> lStateImages = new List<string>();
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/redesign_done_n.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/redesign_done_p.png");
			lDoneBtnCtrl.renderElement.SetGraphics(lStateImages);
			lDoneBtnCtrl.SetIsActive(true);
			lDoneBtnCtrl.renderElement.SetIsVisible(false);
			// The texture size is taken from the texture itself here, even though an explicit
			// frame was just set.
			lDoneBtnCtrl.renderElement.SetTextureSizeToTex(true);
			lDoneBtnCtrl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
			renderElement.AddChild(lDoneBtnCtrl.renderElement,false);
			// Release is called only after AddChild, which is the same pattern used for every
			// cloned element in this file.
			lDoneBtnCtrl.renderElement.Release();
		}

		//---------------------------------------------------------------------
		public void SetupRedesignScene()
		{
			// Looks up the construct-decorate scene's tag as a control and hides it if found. If
			// it is missing, nothing happens.
			CControlElement lDoneBtnCtrl = renderElement.ChildWithTag<CControlElement>(SCTags.SC_TAG_CONSTRUCT_DECORATE_SCENE,false);
			if(lDoneBtnCtrl != null)
			{
				lDoneBtnCtrl.renderElement.SetIsVisible(false);
			}
		}

		//---------------------------------------------------------------------
		public void SetupRedesignControl()
		{
			// Clear, initially hidden container of 128x64 unscaled units. The buttons below are
			// 64x64 children positioned inside it.
			CRenderElement lRedesignControlContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
			lRedesignControlContainer.SetTag(SCTags.SC_TAG_REDESIGN_CONTROL);
			// Widths and heights in this method are in unscaled units. GetUIScaledRect converts
			// them to the current UI scale, which keeps the buttons square at any screen size.
			lRedesignControlContainer.SetFrame(SCUtilities.GetUIScaledRect(new CRect(0,0,8 * 16,4 * 16)),false);
			lRedesignControlContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
			lRedesignControlContainer.SetIsVisible(false);
			renderElement.AddChild(lRedesignControlContainer,false);

			CControlElement lCancelControl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			lCancelControl.renderElement.SetTag(SCTags.SC_TAG_REDESIGN_CANCEL_CTRL);
			// Initial frames are only placeholders. SetRedesignControlOrder recomputes every
			// button's x position and the container's width.
			lCancelControl.renderElement.SetFrame(SCUtilities.GetUIScaledRect(new CRect(0,0,4*16,4*16)),false);
			lCancelControl.SetIsActive(true);
			lCancelControl.renderElement.SetIsVisible(false);
			List<string> lStateImages = new List<string>();
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/cancel_n.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/cancel_p.png");
			lCancelControl.renderElement.SetGraphics(lStateImages);
			lCancelControl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
			lRedesignControlContainer.AddChild(lCancelControl.renderElement,false);
			lCancelControl.renderElement.Release();

			CControlElement lOkControl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			lOkControl.renderElement.SetTag(SCTags.SC_TAG_REDESIGN_OK_CTRL);
			// The 65-unit step (64 plus 1) leaves a one-unit gap between neighbouring buttons. The
			// same spacing is used by SetRedesignControlOrder.
			lOkControl.renderElement.SetFrame(SCUtilities.GetUIScaledRect(new CRect(4*16+1,0,4*16,4*16)),false);
			lOkControl.SetIsActive(true);
			// The OK button is the only button created visible. It has a third state image, while
			// the other buttons have two.
			lOkControl.renderElement.SetIsVisible(true);
			lStateImages = new List<string>();
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/done_n.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/done_p.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/done_d.png");
			lOkControl.renderElement.SetGraphics(lStateImages);
			lOkControl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
			lRedesignControlContainer.AddChild(lOkControl.renderElement,false);
			lOkControl.renderElement.Release();

			CControlElement lFlipControl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			lFlipControl.renderElement.SetTag(SCTags.SC_TAG_REDESIGN_FLIP_CTRL);
			lFlipControl.renderElement.SetFrame(SCUtilities.GetUIScaledRect(new CRect(2*(4*16+1),0,4*16,4*16)),false);
			lFlipControl.SetIsActive(true);
			lFlipControl.renderElement.SetIsVisible(false);
			lStateImages = new List<string>();
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/flip_n.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/flip_p.png");
			lFlipControl.renderElement.SetGraphics(lStateImages);
			lFlipControl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
			lRedesignControlContainer.AddChild(lFlipControl.renderElement,false);
			lFlipControl.renderElement.Release();

			CControlElement lStoreControl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
			lStoreControl.renderElement.SetTag(SCTags.SC_TAG_REDESIGN_STORE_CTRL);
			// The store button is given the same starting frame as the OK button. The two are
			// separated only when SetRedesignControlOrder lays them out.
			lStoreControl.renderElement.SetFrame(SCUtilities.GetUIScaledRect(new CRect(4*16+1,0,4*16,4*16)),false);
			lStoreControl.SetIsActive(true);
			lStoreControl.renderElement.SetIsVisible(false);
			lStateImages = new List<string>();
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/storage_n.png");
			lStateImages.Add("assets/images/ui_graphics/gameplay_scene/storage_p.png");
			lStoreControl.renderElement.SetGraphics(lStateImages);
			lStoreControl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
			lRedesignControlContainer.AddChild(lStoreControl.renderElement,false);
			lStoreControl.renderElement.Release();

			// The container is released only after all four buttons have been attached to it.
			lRedesignControlContainer.Release();
		}

		//--------------------------------------------------------------------
		public void SetRedesignControlPosition(CPoint inPos,SCRedesignControlPosition inPosition)
		{
			// Assumes SetupRedesignControl has already run. There is no null check, so a missing
			// container makes GetFrame throw.
			CRenderElement lRedesignControlContainer = renderElement.ChildWithTag(SCTags.SC_TAG_REDESIGN_CONTROL,false);
			CRect lFrame = lRedesignControlContainer.GetFrame();
			lFrame.origin = inPos;
			// Centres the container horizontally on inPos. Example: width 128 at x 300 gives
			// origin.x 236.
			lFrame.origin.x -= lFrame.size.width/2;
			// Vertical anchoring: Top subtracts the full height (y 200, height 64 gives 136),
			// Center subtracts half (168), and Down leaves origin.y at inPos.y (200).
			if(inPosition == SCRedesignControlPosition.eRedesignControlPositionTop)
			{
				lFrame.origin.y -= lFrame.size.height;
			}
			else if(inPosition == SCRedesignControlPosition.eRedesignControlPositionCenter)
			{
				lFrame.origin.y -= lFrame.size.height/2;
			}
			else if(inPosition == SCRedesignControlPosition.eRedesignControlPositionDown)
			{
				lFrame.origin.y = lFrame.origin.y;
			}

			lRedesignControlContainer.SetFrame(lFrame, false);

		}

		//--------------------------------------------------------------------
		public void SetRedesignControlOrder(bool showOk,bool showCancel,bool showFlip,bool showStore)
		{
			CRenderElement lRedesignControlContainer = renderElement.ChildWithTag(SCTags.SC_TAG_REDESIGN_CONTROL,false);
			if(lRedesignControlContainer != null)
			{
				// lX is the running left edge. Each visible button moves it on by one scaled
				// 65-unit step. The final lX becomes the container's width.
				float lX = 0.0f;
				float lUISclRC64X = SCUtilities.GetUIScaledX(64);
				float lUISclRC65X = SCUtilities.GetUIScaledX(65);
				// Fixed left-to-right order: flip, store, cancel, OK. A hidden button keeps its
				// frame at the current lX but does not advance it, so the next visible button
				// takes its slot.
				CControlElement lFlipControl = lRedesignControlContainer.ChildWithTag<CControlElement>(SCTags.SC_TAG_REDESIGN_FLIP_CTRL,true);
				if(lFlipControl != null) {
					// The button is hidden before its frame is moved and then given its requested
					// visibility, so it is not shown at its old position in between.
					lFlipControl.renderElement.SetIsVisible(false);	
					lFlipControl.renderElement.SetFrame(CGeometry.CRectMake(lX,0,lUISclRC64X,lUISclRC64X), false);
					lFlipControl.renderElement.SetIsVisible(showFlip);
					if(showFlip){
						 lX += lUISclRC65X;
					}
				}

				CControlElement lStoreControl = lRedesignControlContainer.ChildWithTag<CControlElement>(SCTags.SC_TAG_REDESIGN_STORE_CTRL,true);
				if(lStoreControl != null) {
					lStoreControl.renderElement.SetIsVisible(false);	
					lStoreControl.renderElement.SetFrame(CGeometry.CRectMake(lX,0,lUISclRC64X,lUISclRC64X), false);
					lStoreControl.renderElement.SetIsVisible(showStore);
					if(showStore){
						lX += lUISclRC65X;
					}
				}

				CControlElement lCancelControl = lRedesignControlContainer.ChildWithTag<CControlElement>(SCTags.SC_TAG_REDESIGN_CANCEL_CTRL,true);
				if(lCancelControl != null)
				{
					lCancelControl.renderElement.SetIsVisible(false);	
					lCancelControl.renderElement.SetFrame(CGeometry.CRectMake(lX,0,lUISclRC64X,lUISclRC64X), false);
					lCancelControl.renderElement.SetIsVisible(showCancel);
					if(showCancel){
						lX += lUISclRC65X;
					}
				}

				// OK always takes a slot and always advances lX. showOk changes only whether it is
				// active, not whether it is visible, so it stays as the right-most button.
				CControlElement lOkControl = lRedesignControlContainer.ChildWithTag<CControlElement>(SCTags.SC_TAG_REDESIGN_OK_CTRL,true);
				if(lOkControl != null)
				{
					lOkControl.renderElement.SetFrame(CGeometry.CRectMake(lX,0,lUISclRC64X,lUISclRC64X), false);	
					lOkControl.SetIsActive(showOk);
					lX += lUISclRC65X;
				}
				
				// Example with a scale where 64 and 65 stay 64 and 65: flip and cancel shown,
				// store hidden. Then flip is at 0, cancel at 65, OK at 130, and the width is 195.
				CRect lControlContainerFrame = lRedesignControlContainer.GetFrame();
				lControlContainerFrame.size.width = lX;
				lRedesignControlContainer.SetFrame(lControlContainerFrame, false);
				// The element is updated explicitly after its frame and children have changed, so
				// the new layout is applied in this call.
				CRenderElement.UpdateElement(lRedesignControlContainer);
			}
		}

		//--------------------------------------------------------------
		public void HideRedesignControl()
		{
			// Order is kept: the redesign scene UI is shown first, and then the placement button
			// is hidden.
			ShowRedesignSceneUI(true);
			HideGameObjectPlacementButton();
		}

		//-------------------------------------------------------------------
		public void SetupUpgradeControlForGameObjectId(int inGameObjectId)
		{	
			// At most one upgrade container exists per game object id. Calling again with an id
			// that is already set up does nothing.
			if(!mUpgradeControls.ContainsKey(inGameObjectId))
			{
				// The int id is cast to uint, so a negative id wraps around, for example -1
				// becomes 4294967295.
				SCGameObject lGameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inGameObjectId);
				
				CRenderElement lUpgradeControlContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				lUpgradeControlContainer.SetTag(SCTags.SC_TAG_ONCLICK_UPGRADE_CTRL);
				lUpgradeControlContainer.SetFrame(SCUtilities.GetUIScaledRect(new CRect(0,0,8 * 16,4 * 16)),false);
				lUpgradeControlContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
				lUpgradeControlContainer.SetIsVisible(true);
				renderElement.AddChild(lUpgradeControlContainer,false);
				
				CControlElement lUpgradeControl = SCUnityAnimationController.Instance().GetClonedControlElement(false);
				// The container and its button carry the same tag. A tag lookup alone cannot tell
				// them apart.
				lUpgradeControl.renderElement.SetTag(SCTags.SC_TAG_ONCLICK_UPGRADE_CTRL);
				lUpgradeControl.renderElement.SetFrame(SCUtilities.GetUIScaledRect(new CRect(2*16,0,4*16,4*16)),false);
				lUpgradeControl.SetIsActive(true);
				lUpgradeControl.renderElement.SetIsVisible(true);
				List<string> lStateImages = new List<string>();
				lStateImages.Add("assets/images/ui_graphics/gameplay_scene/storage_n.png");
				lStateImages.Add("assets/images/ui_graphics/gameplay_scene/storage_p.png");
				lUpgradeControl.renderElement.SetGraphics(lStateImages);
				// The game object is attached as the button's info, so it travels with the touch
				// event that is sent to HandleTouchEndEvent.
				lUpgradeControl.renderElement.SetInfo(lGameObject);
				lUpgradeControl.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
				lUpgradeControlContainer.AddChild(lUpgradeControl.renderElement,false);
				lUpgradeControl.renderElement.Release();
				
				// The container is added to the scene but not released here. It is released only
				// when HideUpgradeControlOfGameObjectId or HideAllUpgradeControls removes it.
				mUpgradeControls[inGameObjectId] = lUpgradeControlContainer;
			}
		}
		
		//--------------------------------------------------------------------
		public void SetUpgradeControlPosition(int inGameObjectId,CPoint inPos,SCRedesignControlPosition inPosition)
		{
			// Ids without a container are ignored. The anchoring maths is the same as in
			// SetRedesignControlPosition and is applied to this object's own container.
			if(mUpgradeControls.ContainsKey(inGameObjectId))
			{
				CRenderElement lUpgradeControlContainer = mUpgradeControls[inGameObjectId];
				CRect lFrame = lUpgradeControlContainer.GetFrame();
				lFrame.origin = inPos;
				// Example: width 128 at x 400 gives origin.x 336. With Top and height 64 at y 100,
				// origin.y becomes 36.
				lFrame.origin.x -= lFrame.size.width/2;
				if(inPosition == SCRedesignControlPosition.eRedesignControlPositionTop)
				{
					lFrame.origin.y -= lFrame.size.height;
				}
				else if(inPosition == SCRedesignControlPosition.eRedesignControlPositionCenter)
				{
					lFrame.origin.y -= lFrame.size.height/2;
				}
				else if(inPosition == SCRedesignControlPosition.eRedesignControlPositionDown)
				{
					lFrame.origin.y = lFrame.origin.y;
				}
				
				lUpgradeControlContainer.SetFrame(lFrame, false);
			}
		}
		
		//-------------------------------------------------------------------
		public void HideUpgradeControlOfGameObjectId(int inGameObjectId)
		{
			// Unknown ids are ignored. For a known id, the container is detached, released, and
			// then its map entry is dropped, in that order.
			if(mUpgradeControls.ContainsKey(inGameObjectId))
			{
				CRenderElement lUpgradeControlContainer = mUpgradeControls[inGameObjectId];
				lUpgradeControlContainer.RemoveFromParent();
				lUpgradeControlContainer.Release();
				mUpgradeControls.Remove(inGameObjectId);
			}
		}
		
		//-------------------------------------------------------------------
		public void HideAllUpgradeControls()
		{
			// Null entries are skipped. The map is cleared only after the loop, because removing
			// entries while a Dictionary is being enumerated throws.
			foreach(KeyValuePair<int, CRenderElement> pair in mUpgradeControls)
			{
				CRenderElement lUpgradeControlContainer = pair.Value;
				if(lUpgradeControlContainer != null)
				{
					lUpgradeControlContainer.RemoveFromParent();
					lUpgradeControlContainer.Release();
				}
			}
			mUpgradeControls.Clear();
		}
#endregion

#region separate_class
		/// <summary>
		/// Opens the level-up dialog if it is not already present. Either way, it clears the
		/// login-reminder flag.
		/// </summary>
		public void ShowLevelUp()
		{	
			// This lookup passes true, whereas the per-tick lookups in UpdateGameUIView pass
			// false.
			SCLevelUpScene lScene = renderElement.ChildWithTag<SCLevelUpScene>(SCTags.SC_TAG_LEVEL_UP, true);
			if(lScene == null)
			{
				lScene = SCDialogManager.Instance.LoadDialogFor<SCLevelUpScene>(SCSceneNameAndPath.SC_SCENE_LEVELUP, 
						(uint)SCCustomizations.LayerList.eLayerLevelUp, null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog( 
													lScene.dialogScene,
													renderScene,
													renderElement,
													SCTags.SC_TAG_LEVEL_UP, 
													(uint)SCCustomizations.LayerList.eLayerLevelUp,
													SCDialogScene.SC_DIALOG_DEFAULT_PT,
                                                    (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut,
                                                    (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eDepthOut);
				// The scene is initialised only after SetupAndShowDialog has placed it under this
				// element.
				lScene.InitializeLevelUpScene();
				lScene.renderElement.Release();
			}

			// Reset on every call, including when an existing level-up dialog was found and
			// nothing new was loaded.
			mFBorGPGSLoginReminderShown = false;
		}
		/*============================================================
		 * FEEDBACK UI - COLLECTION EVENT
		 * 
		 *============================================================*/
		public void ShowFeedbackUI(uint inRecipeId, uint inCollectibleId, int inCount, int inXpCount, bool isQuick)
		{
			// If a feedback note already exists, it is only made visible again. The recipe,
			// collectible, count and XP arguments are not applied to it in that branch.
			SCFeedbackNoteDialog lScene = renderElement.ChildWithTag<SCFeedbackNoteDialog>(SCTags.SC_TAG_FEEDBACK_NOTE_SCENE, true);
			if(lScene != null)
			{
				lScene.renderElement.SetIsVisible(true);
			}
			else
			{
				lScene = SCDialogManager.Instance.LoadDialogFor<SCFeedbackNoteDialog>(SCSceneNameAndPath.SC_SCENE_RECIPENOTE
				                                                                                  , (uint)SCCustomizations.LayerList.eLayerPopUpsMain,null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					lScene.dialogScene,
					renderScene,
					renderElement,
					SCTags.SC_TAG_FEEDBACK_NOTE_SCENE,
					(uint)SCCustomizations.LayerList.eLayerPopUpsMain,
					SCDialogScene.SC_DIALOG_DEFAULT_PT,
					(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut,
					(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut);
				
				// Details are loaded only for a newly created dialog, after it has been set up and
				// shown.
				lScene.LoadObjectDetailsFor(inRecipeId, inCollectibleId, inCount, inXpCount, isQuick);
				lScene.renderElement.Release();
			}
		}
		
		/*============================================================
		 * REMINDER DIALOG UI
		 * 
		 *============================================================*/
		public void ShowGameReminderDialogUI()
		{
            

			// While a tutorial is active, this method reschedules itself with a delay of 3. It
			// keeps retrying until a call finds the tutorial inactive.
			if (SCTutorialManager.Instance().GetIsTutorialActive ())
			{				
				//Delay This by a few seconds  after Tutorial ends
				renderElement.PerformSelectorAfterDelay(this.ShowGameReminderDialogUI,3);
			}
			else
			{
                // The sound plays on every non-tutorial call, even if a reminder dialog already
                // exists or the reminder type opens no dialog.
                SCAudioManager.SC_PLAY_SFX("notifier_02_48k");
				SCGameReminderDialog lScene = renderElement.ChildWithTag<SCGameReminderDialog>(SCTags.SC_TAG_GAME_REMINDER_DIALOG, true);
				if(lScene == null)
				{
					// Only these three reminder types open a dialog. Any other type returned by
					// the manager leads to no dialog and no event.
					SCGameReminderTypes lReminderType = SCGameReminderManager.Instance.GetReminderTypeToShow();
					if(SCGameReminderTypes.eSCGameReminderForceContructTerrainPlots == lReminderType ||
					   SCGameReminderTypes.eSCGameReminderInstallMoreSoilPlots == lReminderType ||
					   SCGameReminderTypes.eSCGameReminderInstallMoreTables == lReminderType)
					{
						lScene = SCDialogManager.Instance.LoadDialogFor<SCGameReminderDialog>(SCSceneNameAndPath.SC_SCENE_GAME_REMAINDER,(uint)SCCustomizations.LayerList.eLayerMessages,
						                                                                      null, HandleTouchEndEvent);
						SCDialogManager.Instance.SetupAndShowDialog(
							lScene.dialogScene,
							renderScene,
							renderElement,
							SCTags.SC_TAG_GAME_REMINDER_DIALOG,
							(uint)SCCustomizations.LayerList.eLayerMessages,
							SCDialogScene.SC_DIALOG_DEFAULT_PT,
                            (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eDepthOut,
                            (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eSlideLeft);
						
						lScene.LoadObjectDetailsFor(lReminderType);
						// The dialog is moved to the "AboutScene" sorting layer after its details
						// are loaded.
						lScene.renderElement.UpdateSortingLayer("AboutScene",true);
						
						lScene.renderElement.Release();
						// The reminder event is sent only after the dialog has been created and
						// shown, with the reminder type converted to its integer value.
						SCEventManager.Instance.SendRemainderDialogEvents((int)lReminderType);
					}
				}
			}
		}

		public void ShowStarUpScene()
		{	
			// The star-up scene is opened only when no child with its tag exists, so repeated
			// calls do not stack copies.
			CRenderElement lEventScene = renderElement.ChildWithTag(SCTags.SC_TAG_STAR_UP_SCENE);
            
			if(lEventScene == null)
			{
				SCStarUpScene lScene = SCDialogManager.Instance.LoadDialogFor<SCStarUpScene>(SCSceneNameAndPath.SC_SCENE_STAR_UP
				                                                                             , (uint)SCCustomizations.LayerList.eLayerMessages,null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					lScene.dialogScene,
					renderScene,
					renderElement,
					SCTags.SC_TAG_STAR_UP_SCENE,
					(uint)SCCustomizations.LayerList.eLayerMessages,
					SCDialogScene.SC_DIALOG_DEFAULT_PT,
					(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut,
					(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eDepthOut);

				lScene.InitializeStarUpScene();
				lScene.renderElement.Release();
			}
		}
        /*============================================================
		 * STARING UP GOAL DIALOG UI
		 * 
		 *============================================================*/
        public void ShowStarUpGoalDialogUI(bool inShouldAnimate = false)
		{
			// A found dialog is reused only when it has no running animations.
			SCStarUpGoalDialog lScene = renderElement.ChildWithTag<SCStarUpGoalDialog>(SCTags.SC_TAG_STAR_UP_GOAL_DIALOG, true);

			// If an existing dialog is still animating, for example while hiding, a new dialog is
			// loaded anyway rather than reusing the old one.
			if(lScene != null && lScene.renderElement.Animations().Count == 0
				)
			{
				lScene.renderElement.SetIsVisible(true);
			}
			else
			{
                lScene = SCDialogManager.Instance.LoadDialogFor<SCStarUpGoalDialog>(SCSceneNameAndPath.SC_SCENE_STAR_UP_GOALS
				                                                                                    , (uint)SCCustomizations.LayerList.eLayerDialogFull,null, HandleTouchEndEvent);

                // Requires the top bar to exist. Its star rating control provides the point the
                // animated dialog grows from.
                CRenderElement lStarRatingContainer = renderElement.ChildWithTag(SCTags.SC_TAG_UI_TOP_BAR_INGAME, false).ChildWithTag(SCTags.SC_TAG_STAR_RATING_CTRL);
                CRect lContFrame = SCUserInterfaceManager.Instance().GetUIRect(lStarRatingContainer.GetTouchRect());
                // The start point is a quarter of the way across the rating control and halfway
                // down it. Example: rect (100, 20, 200, 40) gives (150, 40).
                CPoint lShowPoint = CGeometry.CPointMake(lContFrame.origin.x + (lContFrame.size.width / 4f), lContFrame.origin.y + (lContFrame.size.height / 2f));
				// When animated, the dialog starts at scale 0.001 at that point, grows over 1.5
				// and hides over 1.0. Otherwise it uses the default point with fade in and fade
				// out.
				if(inShouldAnimate){
                    lScene.dialogScene.SetDialogShowStartPoint(lShowPoint);
					lScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.001f,0.001f));
					lScene.dialogScene.SetShowAnimDuration(1.5f);
					lScene.dialogScene.SetHideAnimDuration(1.0f);
					SCDialogManager.Instance.SetupAndShowDialog(
						lScene.dialogScene,
						renderScene,
						renderElement,
						SCTags.SC_TAG_STAR_UP_GOAL_DIALOG,
						(uint)SCCustomizations.LayerList.eLayerDialogFull,
                        lShowPoint,
                        (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eDepthOut,
                        (int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut);
				} else {
					SCDialogManager.Instance.SetupAndShowDialog(
						lScene.dialogScene,
						renderScene,
						renderElement,
						SCTags.SC_TAG_STAR_UP_GOAL_DIALOG,
						(uint)SCCustomizations.LayerList.eLayerDialogFull,
						SCDialogScene.SC_DIALOG_DEFAULT_PT,
						(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut,
						(int)SCDialogAnimationManager.eSCDialogAnimationPattern.eFadeOut);
				}
				// The star rating is truncated to an int before the goal details for that level
				// are loaded.
				int lCurrentRating = (int)SCUserDetailsManager.Instance.GetStarRating();
				lScene.LoadStarLevelDetailsFor(lCurrentRating);
				lScene.renderElement.Release();
			}
		}
#endregion
	}
}
