/*
 * Opens the main UI's dialogs and event screens as tagged children of this scene's render element,
 * and adds a few helpers for the catering truck buttons and a video-ad reward flag. Nearly every
 * Show method follows one path: it looks up the dialog by tag with ChildWithTag, and if none is
 * found it loads the dialog through SCDialogManager with a resource path and depth, configures it,
 * attaches and shows it with SetupAndShowDialog under the same tag and depth, then calls Release
 * on its render element. When the dialog already exists, some methods make it visible again, a few
 * do so only under extra conditions, and the rest do nothing. Lookup and attachment share the tag,
 * and that shared tag is what stops repeated calls from creating a second copy.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		#region Help Dialog
		/// <summary>
		/// Shows the first help dialog at depth 90 and creates it on first use. An existing one is
		/// made visible again only when the dialog manager reports, by both of its checks, that no
		/// dialog is showing.
		/// </summary>
		public void ShowHelpDialogOne()
		{
			// The tag looked up here is the one handed to SetupAndShowDialog below. If the two
			// ever differ, this lookup fails on every call and each call loads a fresh dialog.
			SCHelpDialog helpDialog = renderElement.ChildWithTag<SCHelpDialog>((uint)eSDTags.Main_UI_Element_HelpDialog_Scene, false);
			
			if (helpDialog == null)
			{
				// Depth 90 goes in here as an int and again as 90u to SetupAndShowDialog, so
				// change both together. HandleTouchEndEvent is passed to the loader as the
				// dialog's touch-end handler.
				helpDialog = SCDialogManager.Instance.LoadDialogFor<SCHelpDialog>(
					"main_ui/help_dialog_0001",
					90,
					null, HandleTouchEndEvent);
				// renderScene and renderElement belong to this scene, so the new dialog is
				// attached under renderElement, which is where ChildWithTag searches on the next
				// call.
				SCDialogManager.Instance.SetupAndShowDialog ( helpDialog.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_HelpDialog_Scene, 
					90u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				// Release comes last, after SetupAndShowDialog. Every Show method below keeps this
				// order and places its setup calls on the dialog before Release.
				helpDialog.renderElement.Release();
			}
			else if( !SCDialogManager.Instance.IsShowingAnyDialog() 
					&& !SCDialogManager.Instance.IsAnyDialogShowing() )
			{
				helpDialog.renderElement.SetIsVisible(true);
			}
		}
		
		
		/// <summary>
		/// Follows the same flow as ShowHelpDialogOne but uses its own tag and the second help
		/// resource, so the two help dialogs are tracked separately and can exist side by side.
		/// </summary>
		public void ShowHelpDialogTwo()
		{
			SCHelpDialogTwo helpDialog = renderElement.ChildWithTag<SCHelpDialogTwo>((uint)eSDTags.Main_UI_Element_HelpDialog_Scene_Two, false);
			
			if (helpDialog == null)
			{
				helpDialog = SCDialogManager.Instance.LoadDialogFor<SCHelpDialogTwo>(
					"main_ui/help_dialog_0002",
					90,
					null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog ( helpDialog.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_HelpDialog_Scene_Two, 
					90u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				helpDialog.renderElement.Release();
			}
			else if(	!SCDialogManager.Instance.IsShowingAnyDialog() 
					&&  !SCDialogManager.Instance.IsAnyDialogShowing() )
			{
				helpDialog.renderElement.SetIsVisible(true);
			}
		}
		#endregion
		
		/// <summary>
		/// Shows the goal-achieved dialog at depth 30 and fills it from the four arguments. If the
		/// dialog already exists it is only made visible again, and the arguments are ignored.
		/// </summary>
		public void ShowGoalAchievedDialog(string inGoalImage, string inType, int inCount, string inUtilityName)
		{
			
			SCGoalAchievedDialog goalAchievedDialog = renderElement.ChildWithTag<SCGoalAchievedDialog>((uint)eSDTags.Main_UI_Element_GoalAchieved_Dialog, false);
			
			if (goalAchievedDialog == null)
			{
				goalAchievedDialog = SCDialogManager.Instance.LoadDialogFor<SCGoalAchievedDialog>(
					"main_ui/goal_completion",
					30,
					null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog ( goalAchievedDialog.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_GoalAchieved_Dialog, 
					30u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 1);

				// SetupScene runs after SetupAndShowDialog and before Release. This happens only
				// on creation, so the goal image, type, count and utility name are applied once
				// per dialog.
				goalAchievedDialog.SetupScene(inGoalImage, inType, inCount, inUtilityName);
				goalAchievedDialog.renderElement.Release();
				
			}
			else
			{
				// Re-showing keeps whatever SetupScene set when the dialog was created. A new goal
				// reported while this dialog still exists does not change its contents.
				goalAchievedDialog.renderElement.SetIsVisible(true);
			}
			
		}
		
		/// <summary>
		/// Takes an object so it fits a callback signature; inElement is never read. It forwards to
		/// MoveAnimationComplete on the goal-achieved dialog and does nothing if that dialog is no
		/// longer a child of renderElement.
		/// </summary>
		public void GoalCompleteDialogMoveEnd(object inElement)
		{
			SCGoalAchievedDialog goalAchievedDialog = renderElement.ChildWithTag<SCGoalAchievedDialog>((uint)eSDTags.Main_UI_Element_GoalAchieved_Dialog, false);
			
			if(goalAchievedDialog != null)
			{
				goalAchievedDialog.MoveAnimationComplete();
			}
		}
		
		#region DailyLoginBonus
		/// <summary>
		/// Shows the daily login bonus scene at depth 30, or makes an existing one visible again
		/// without further checks.
		/// </summary>
		public void ShowDailyLoginBonusScene()
		{
			
			SCDailyLoginBonusScene bonusScene = renderElement.ChildWithTag<SCDailyLoginBonusScene>((uint)eSDTags.MainUI_Element_DailyLoginBonus_Scene, false);
			
			if (bonusScene == null)
			{
				bonusScene = SCDialogManager.Instance.LoadDialogFor<SCDailyLoginBonusScene>(
					"main_ui/daily_bonus_scene",
					30, 
					null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog ( bonusScene.dialogScene,
					renderScene, renderElement, (uint)eSDTags.MainUI_Element_DailyLoginBonus_Scene, 
					30u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				bonusScene.renderElement.Release();
			}
			else
			{
				bonusScene.renderElement.SetIsVisible(true);
			}
			
		}
		#endregion
		
		#region Video Ad

		/// <summary>
		/// Shows the video ad begin dialog at depth 30 for the given ad type, creating it once and
		/// re-showing it afterwards.
		/// </summary>
		public void ShowVideoAdBeginDialog(int inVideoAdType)
		{
			
			SCVideoAdBeginDialog  beginDialog = renderElement.ChildWithTag<SCVideoAdBeginDialog>((uint)eSDTags.Main_UI_Element_VideoAdBegin_Dialog, false);
			
			if (beginDialog == null)
			{
				beginDialog = SCDialogManager.Instance.LoadDialogFor<SCVideoAdBeginDialog>(
					"main_ui/watch_tv_dialog",
					30,
					null, HandleTouchEndEvent);
				
				// The ad type is set before SetupAndShowDialog, so it is already in place when the
				// dialog is attached. An existing dialog keeps the type it was created with, even
				// if a different inVideoAdType is passed later.
				beginDialog.SetVideoAdType(inVideoAdType);
				SCDialogManager.Instance.SetupAndShowDialog ( beginDialog.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_VideoAdBegin_Dialog, 
					30u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				beginDialog.renderElement.Release();
			}
			else
			{
				beginDialog.renderElement.SetIsVisible(true);
			}
			
		}
		
		/// <summary>
		/// Shows the video ad end dialog for the given ad type. success defaults to true and is
		/// passed to the dialog to choose its header text.
		/// </summary>
		public void ShowVideoAdEndDialog(int inVideoAdType, bool success = true)
		{
			
			SCVideoAdEndDialog endDialog = renderElement.ChildWithTag<SCVideoAdEndDialog>((uint)eSDTags.Main_UI_Element_VideoAdEnd_Dialog, false);
			
			if (endDialog == null)
			{
				// Loads the same resource as the begin dialog, but at depth 77 and under its own
				// end-dialog tag, so begin and end dialogs are separate children and can exist at
				// once.
				endDialog = SCDialogManager.Instance.LoadDialogFor<SCVideoAdEndDialog>(
					"main_ui/watch_tv_dialog",
					77,
					null, HandleTouchEndEvent);
				
				// As with the begin dialog, the ad type is applied before setup and only on
				// creation.
				endDialog.SetVideoAdType(inVideoAdType);
				SCDialogManager.Instance.SetupAndShowDialog ( endDialog.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_VideoAdEnd_Dialog, 
					77u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				
				// Unlike the ad type, the header text is set after SetupAndShowDialog. When the
				// dialog already exists, neither inVideoAdType nor success is reapplied.
				endDialog.SetTextForVideoAdHeader(success);
				endDialog.renderElement.Release();
			}
			else
			{
				endDialog.renderElement.SetIsVisible(true);
			}
			
		}

		/// <summary>
		/// Reads mSuperSonicRewardClaimed, a field of this class declared outside this file. Within
		/// this file, SetSuperSonicVideAdRewardAlreadyClaimed below is its only writer.
		/// </summary>
		public bool IsSuperSonicVideAdRewardAlreadyClaimed()
		{
			return mSuperSonicRewardClaimed;
		}

		public void SetSuperSonicVideAdRewardAlreadyClaimed(bool claimed)
		{
			mSuperSonicRewardClaimed = claimed;
		}

		#endregion
		
		/// <summary>
		/// Shows the news display at depth 90, or makes an existing one visible again.
		/// </summary>
		public void ShowNewsDisplayScene()
		{
			
			SCNewsDisplayScene newsDisplay = renderElement.ChildWithTag<SCNewsDisplayScene>((uint)eSDTags.Main_UI_Element_NewsDisplay_Dialog, false);
			
			if (newsDisplay == null)
			{
				newsDisplay = SCDialogManager.Instance.LoadDialogFor<SCNewsDisplayScene>(
					"main_ui/news_updates",
					90,
					null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog ( newsDisplay.dialogScene,
					renderScene, renderElement, (uint)eSDTags.Main_UI_Element_NewsDisplay_Dialog, 
					90u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				newsDisplay.renderElement.Release();
			}
			else
			{
				newsDisplay.renderElement.SetIsVisible(true);
			}
			
		}

		#region FortuneHut
		/// <summary>
		/// Shows the fortune hut scene at depth 39. Instead of a child lookup, existence is checked
		/// through SCDialogManager.DoesDialogExists with the tag cast to int. Nothing happens if
		/// the scene already exists.
		/// </summary>
		public void ShowFortuneHutScene()
		{
			if (!SCDialogManager.Instance.DoesDialogExists((int)eSDTags.MainUI_Element_FortuneHut_Scene))
			{
				// Music changes only when the hut is created: current music stops, then the hut
				// ambience starts. Repeated calls while the hut exists leave the music alone.
				SCAudioManager.SC_STOP_MUSIC();
				SCAudioManager.SC_PLAY_MUSIC("starchef_sfx_hut_ambience");
				
				// zDepth is 39 on every path, iPad or not. It is cast to int for loading and to
				// uint for setup, so any fractional part would be truncated in both places.
				float zDepth = 39.0f;
				zDepth = 39.0f;
				if (!SCUtilities.IsDeviceIPad())
				{
					zDepth = 39.0f;
				}

				SCFortuneHutDialog fortuneHutScene =
					SCDialogManager.Instance.LoadDialogFor<SCFortuneHutDialog>("main_ui/fortune_hut_scene",
						(int)zDepth,
						null, HandleTouchEndEvent);

				SCDialogManager.Instance.SetupAndShowDialog(fortuneHutScene.dialogScene,
				                                   renderScene, renderElement, (uint)eSDTags.MainUI_Element_FortuneHut_Scene, 
				                                   (uint)zDepth, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				
				
				//screen doesn't have any moving element just release it.
				fortuneHutScene.renderElement.Release();
			}
		}
		#endregion
		
		/// <summary>
		/// When SCUserDetailsManager allows the cater truck button, this either acts on that button
		/// or brings in the button tagged 13100. Only these two lookups pass true as the second
		/// argument. Both results are dereferenced without a null check once the flag is true, so
		/// both buttons must exist as children at that point.
		/// </summary>
		public void ShowCaterTruckButton()
		{
			CControlElement caterTruckBtn = renderElement.ChildWithTag<CControlElement>((uint)eSDTags.Main_UI_Element_Cater_Truck_Btn, true); 
			CControlElement sousChefbtn = renderElement.ChildWithTag<CControlElement>((uint)eSDTags.Main_UI_Element_SousChef_Btn, true);
			
			if(SCUserDetailsManager.Instance.GetCanShowCaterTruckBtn())
			{
				// If the cater truck button is showing, SetWasFBShareBtnActive(true) is recorded
				// before MoveAnimBtn runs on that button, and the 13100 branch is skipped.
				if(caterTruckBtn.renderElement.IsVisible())
				{
					SCUserDetailsManager.Instance.SetWasFBShareBtnActive(true);
					
					MoveAnimBtn(false, true, (uint)eSDTags.Main_UI_Element_Cater_Truck_Btn);
				}
				else if(!sousChefbtn.renderElement.IsVisible())
				{
					CControlElement fbShareBtn = renderElement.ChildWithTag<CControlElement>(13100, false);
					
					// Acts only if the 13100 button exists and is hidden. It calls
					// MoveAnimBtn(false, false), makes the button visible, then calls
					// MoveAnimBtn(true, true), so visibility is switched on between the two
					// animation calls.
					if(fbShareBtn != null && !fbShareBtn.renderElement.IsVisible())
					{
						MoveAnimBtn(false, false, 13100);
						fbShareBtn.renderElement.SetIsVisible(true);
						MoveAnimBtn(true, true, 13100);
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the game scene to a point offset from the first game object of the entity id,
		/// subtracting the entity's dimension from its tile position. Example: tile (20, 15) with a
		/// 2 by 3 entity gives the point (18, 12). If no objects exist for the id, nothing moves.
		/// </summary>
		public void FocusCateringTruck (int inEntityID) 
		{
			List<SCGameObject> catererGameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId ((uint)inEntityID);
			if (catererGameObjects.Count > 0)
			{
				// Only index 0 is used; any other objects with the same entity id are ignored.
				SCGameObject catererGO = catererGameObjects[0];
				if (catererGO != null) 
				{
					// The direct cast throws InvalidCastException if the entity reference is not
					// an SCTiledGameEntity, so the id must belong to a tiled entity.
					SCTiledGameEntity caterER = (SCTiledGameEntity)catererGO.GetGameEntityRef();
					
					CSize caterERSize = caterER.GetDimension();
					
					CPoint savedPos = CGeometry.CPointMake(catererGO.GetTilePosition().x - (uint)caterERSize.width, 
					                                       catererGO.GetTilePosition().y - (uint)caterERSize.height);
					
					SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(savedPos, null, true);
				}
			}
		}

		#region PoolParty

		/// <summary>
		/// Shows the pool party recipe pick dialog at depth 50. This method and the other pool
		/// party methods have no else branch: an existing dialog is neither re-shown nor changed.
		/// </summary>
		public void ShowPoolPartyRecipePickDialog()
		{
			SCPoolPartyRecipePickDialog recipeDialog = renderElement.ChildWithTag<SCPoolPartyRecipePickDialog>((uint)eSDTags.MainUI_Element_PoolParty_RecipePick, false);

			if (recipeDialog == null)
			{
				recipeDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyRecipePickDialog>( "main_ui/party_scene", 50, null, HandleTouchEndEvent );
               	SCDialogManager.Instance.SetupAndShowDialog (recipeDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_RecipePick, 50u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				
				recipeDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the pool party status dialog at depth 40, using the same create-once flow.
		/// </summary>
		public void ShowPoolPartyStatusDialog()
		{
			SCPoolPartyStatusDialog statusDialog = renderElement.ChildWithTag<SCPoolPartyStatusDialog>((uint)eSDTags.MainUI_Element_PoolParty_Status, false);
			
			if (statusDialog == null)
			{
				statusDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyStatusDialog>( "main_ui/party_status", 40, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (statusDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Status, 40u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				
				statusDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the pool party reward dialog at depth 90 if it is missing. The crowd cheer effect
		/// plays on every call, including calls where the dialog already exists and nothing else
		/// happens.
		/// </summary>
		public void ShowPoolPartyRewardDialog()
		{
			SCPoolPartyRewardDialog rewardDialog = renderElement.ChildWithTag<SCPoolPartyRewardDialog>((uint)eSDTags.MainUI_Element_PoolParty_Reward, false);
			
			// Start Crowd Cheering like wild thang!

			SCAudioManager.SC_PLAY_SFX("crowd_01_cheers_applause_03");
			if (rewardDialog == null)
			{
				rewardDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyRewardDialog>( "main_ui/party_reward", 90, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (rewardDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Reward, 90u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				
				rewardDialog.renderElement.Release( );
			}
		}
		
		/// <summary>
		/// Shows the pool party info dialog at depth 80, loaded from a tutorial dialog resource and
		/// created only once.
		/// </summary>
		public void ShowPoolPartyInfoDialog()
		{	
			SCPoolPartyInfoDialog poolPartyInfoDialog = renderElement.ChildWithTag<SCPoolPartyInfoDialog>((uint)eSDTags.MainUI_Element_PoolParty_Info, false);

			if (poolPartyInfoDialog == null)
			{
				poolPartyInfoDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyInfoDialog>( "main_ui/tutorial_dialog_0010", 80, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (poolPartyInfoDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Info, 80u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

				poolPartyInfoDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the pool party intro dialog at depth 80 and creates it only once.
		/// </summary>
		public void ShowPoolPartyIntroDialog()
		{
			SCPoolPartyIntroDialog poolPartyIntroDialog = renderElement.ChildWithTag<SCPoolPartyIntroDialog>((uint)eSDTags.MainUI_Element_PoolParty_Intro, false);

			if (poolPartyIntroDialog == null)
			{
				poolPartyIntroDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyIntroDialog>( "main_ui/pool_intro_dialog", 80, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (poolPartyIntroDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Intro, 80u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

				poolPartyIntroDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the pool party dirty dialog at depth 80, loaded from the pool maintenance pop-up
		/// resource.
		/// </summary>
		public void ShowPoolPartyDirtyDialog()
		{
			SCPoolPartyDirtyDialog poolPartyDirtyDialog = renderElement.ChildWithTag<SCPoolPartyDirtyDialog>((uint)eSDTags.MainUI_Element_PoolParty_Dirty, false);

			if (poolPartyDirtyDialog == null)
			{
				poolPartyDirtyDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyDirtyDialog>( "main_ui/pool_maintenance_pop_up", 80, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (poolPartyDirtyDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Dirty, 80u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

				poolPartyDirtyDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the pool party maintenance dialog at depth 80, loaded from the pool maintenance
		/// status resource.
		/// </summary>
		public void ShowPoolPartyMaintenanceDialog()
		{
			SCPoolPartyMaintenanceDialog poolPartyMaintenanceDialog = renderElement.ChildWithTag<SCPoolPartyMaintenanceDialog>((uint)eSDTags.MainUI_Element_PoolParty_Maintenance, false);

			if (poolPartyMaintenanceDialog == null)
			{
				poolPartyMaintenanceDialog = SCDialogManager.Instance.LoadDialogFor<SCPoolPartyMaintenanceDialog>( "main_ui/pool_maintenance_status", 80, null, HandleTouchEndEvent );
				SCDialogManager.Instance.SetupAndShowDialog (poolPartyMaintenanceDialog.dialogScene, renderScene, renderElement, (uint)eSDTags.MainUI_Element_PoolParty_Maintenance, 80u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

				poolPartyMaintenanceDialog.renderElement.Release( );
			}
		}

		#endregion
		
		#region SpecialEvent
		
		/// <summary>
		/// Shows the special goal event intro for inEventId only when neither this intro nor the
		/// special goal participate dialog is a child, so an open participate dialog blocks the
		/// intro.
		/// </summary>
		public void ShowSpecialGoalEventIntroDialog(int inEventId)
		{
			SCSpecialGoalEventIntroDialog specialGoalEventDialog = 
				renderElement.ChildWithTag<SCSpecialGoalEventIntroDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_IntroDialog, false);
			
			SCSpecialGoalEventParticipateDialog specialGoalEventParticipantDialog = 
				renderElement.ChildWithTag<SCSpecialGoalEventParticipateDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_ParticipateDialog, false);
			
			if (specialGoalEventParticipantDialog == null &&
				specialGoalEventDialog == null)
			{
				specialGoalEventDialog = 
					SCDialogManager.Instance.LoadDialogFor<SCSpecialGoalEventIntroDialog>( 
						"main_ui/community_intro_dialog", 
						80,
						null, HandleTouchEndEvent );
				// The event id is set before SetupAndShowDialog. Because the whole branch is
				// skipped for an existing dialog, a later call with another id does not update it.
				specialGoalEventDialog.setEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialGoalEventDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_IntroDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 1);
				specialGoalEventDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Daily challenge counterpart of ShowSpecialGoalEventIntroDialog. It applies the same
		/// blocking rule against its own participate dialog, with different tags and resource.
		/// </summary>
		public void ShowDailyChallengeGoalIntroDialog(int inEventId)
		{
			SCDailyChallengeGoalIntroDialog dailyChallengeGoalDialog =
				renderElement.ChildWithTag<SCDailyChallengeGoalIntroDialog>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_IntroDialog, false);
			
			SCDailyChallengeGoalParticipateDialog dailyChallengeGoalParticipantDialog =
				renderElement.ChildWithTag<SCDailyChallengeGoalParticipateDialog>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_ParticipateDialog, false);
			
			if (dailyChallengeGoalParticipantDialog == null &&
				dailyChallengeGoalDialog == null)
			{
				dailyChallengeGoalDialog =
					SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeGoalIntroDialog>(
						"main_ui/challenge_intro_dialog",
						80,
						null, HandleTouchEndEvent);
				dailyChallengeGoalDialog.setEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					dailyChallengeGoalDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_DailyChallenge_IntroDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 1);	
				dailyChallengeGoalDialog.renderElement.Release( );
			}
		}
		
		/// <summary>
		/// Shows the special goal participate dialog for inEventId. It loads the same resource as
		/// ShowSpecialEventCompletionCongratsDialog under a separate tag, so the two are tracked
		/// apart.
		/// </summary>
		public void ShowSpecialGoalEventParticipateDialog(int inEventId)
		{
			SCSpecialGoalEventParticipateDialog specialGoalEventParticipantDialog =
				renderElement.ChildWithTag<SCSpecialGoalEventParticipateDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_ParticipateDialog, false);
			
			if (specialGoalEventParticipantDialog == null)
			{
				specialGoalEventParticipantDialog =
					SCDialogManager.Instance.LoadDialogFor<SCSpecialGoalEventParticipateDialog>(
						"main_ui/community_bonus_reward_dialog",
						80,
						null, HandleTouchEndEvent );
				specialGoalEventParticipantDialog.setEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialGoalEventParticipantDialog.dialogScene, 
					renderScene, renderElement, (uint)eSDTags.MainUI_Element_SpecialGoalEvent_ParticipateDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				specialGoalEventParticipantDialog.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the daily challenge participate dialog at depth 80. Its final SetupAndShowDialog
		/// argument is 4, where the other dialogs here pass 0 or 1.
		/// </summary>
		public void ShowDailyChallengeGoalParticipateDialog(int inEventId)
		{
			SCDailyChallengeGoalParticipateDialog dailyChallengeGoalParticipantDialog =
				renderElement.ChildWithTag<SCDailyChallengeGoalParticipateDialog>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_ParticipateDialog, false);
			
			if (dailyChallengeGoalParticipantDialog == null)
			{
				dailyChallengeGoalParticipantDialog =
					SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeGoalParticipateDialog>(
						"main_ui/challenge_bonus_reward_dialog",
						80,
						null, HandleTouchEndEvent);
				
				dailyChallengeGoalParticipantDialog.setEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					dailyChallengeGoalParticipantDialog.dialogScene, 
					renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_DailyChallenge_ParticipateDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 4);
				dailyChallengeGoalParticipantDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Shows the special goal event scene at depth 80. inShouldAnimate changes only the
		/// second-to-last setup argument, from 0 to 1.
		/// </summary>
		public void ShowSpecialGoalEventScene(bool inShouldAnimate)
		{
			SCSpecialGoalEventScene specialGoalEventScene = 
				renderElement.ChildWithTag<SCSpecialGoalEventScene>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_Scene, false);
			
			if (specialGoalEventScene == null)
			{
				specialGoalEventScene = 
					SCDialogManager.Instance.LoadDialogFor<SCSpecialGoalEventScene>(
						"main_ui/community_goal_scene", 
						80,
						null, HandleTouchEndEvent );
				
				// The event id is read from the freshly loaded scene, not passed in. The Christmas
				// and Valentine ids each send their own timer-tap event and any other id sends
				// none. Events are sent only when the scene is created.
				if (specialGoalEventScene.GetEventID() == 
					(int)SpecialEventGoal.eSpecialEventGoalChristmas)
				{
					SCEventManager.Instance.SendHolidayEventTimerTapEvent();
				}
				
				else if (specialGoalEventScene.GetEventID() == 
					(int)SpecialEventGoal.eSpecialEventGoalValentine)
				{
					SCEventManager.Instance.SendValentineEventTimerTapEvent();
				}
				
				if (inShouldAnimate)
				{
					SCDialogManager.Instance.SetupAndShowDialog(
						specialGoalEventScene.dialogScene, renderScene, renderElement, 
						(uint)eSDTags.MainUI_Element_SpecialGoalEvent_Scene, 
						80u, 
						SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0);
				}
				
				else
				{
					SCDialogManager.Instance.SetupAndShowDialog(
						specialGoalEventScene.dialogScene, renderScene, renderElement, 
						(uint)eSDTags.MainUI_Element_SpecialGoalEvent_Scene, 
						80u, 
						SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);					
				}
				
				specialGoalEventScene.renderElement.Release( );
			}
		}

		/// <summary>
		/// Shows the daily challenge goal scene at depth 75. inShouldAnimate works as it does in
		/// ShowSpecialGoalEventScene.
		/// </summary>
		public void ShowDailyChallengeGoalScene(bool inShouldAnimate)
		{
			SCDailyChallengeGoalScene dailyChallengeGoalScene = 
				renderElement.ChildWithTag<SCDailyChallengeGoalScene>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_GoalScene, false);
			
			if (dailyChallengeGoalScene == null)
			{
				dailyChallengeGoalScene = 
					SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeGoalScene>(
						"main_ui/challenge_goal_scene",
						75,
						null, HandleTouchEndEvent );
				
				// The timer-tap event is sent on every creation, before setup, with no event-id
				// check.
				SCEventManager.Instance.SendDailyChallengeTimerTapEvent();
				if (inShouldAnimate)
				{
					SCDialogManager.Instance.SetupAndShowDialog(
						dailyChallengeGoalScene.dialogScene, renderScene, renderElement, 
						(uint)eSDTags.MainUI_Element_DailyChallenge_GoalScene, 
						75u, 
						SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 0);
				}
				
				else
				{
					SCDialogManager.Instance.SetupAndShowDialog(
						dailyChallengeGoalScene.dialogScene, renderScene, renderElement, 
						(uint)eSDTags.MainUI_Element_DailyChallenge_GoalScene, 
						75u, 
						SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);					
				}
				
				dailyChallengeGoalScene.renderElement.Release( );
			}
		}
		
		/// <summary>
		/// Shows the special event completion credit dialog for inEventId at depth 80. It is
		/// created once, with SetEventId applied before setup.
		/// </summary>
		public void ShowSpecialEventCompletionCreditDialog(int inEventId)
		{
			SCSpecialEventCompletionCreditDialog specialEventCompletionCreditDialog =
				renderElement.ChildWithTag<SCSpecialEventCompletionCreditDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_CompletionCreditDialog, false);
			
			if (specialEventCompletionCreditDialog == null)
			{
				specialEventCompletionCreditDialog =
					SCDialogManager.Instance.LoadDialogFor<SCSpecialEventCompletionCreditDialog>(
						"main_ui/community_collect_dialog",
						80,
						null, HandleTouchEndEvent );
				specialEventCompletionCreditDialog.SetEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialEventCompletionCreditDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_CompletionCreditDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				specialEventCompletionCreditDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Schedules ShowDailyChallengeCompletionCreditDialog through renderElement with a delay of
		/// 1.0, boxing the int id into the callback's object parameter. If the dialog appears
		/// during the delay, the delayed call skips creation.
		/// </summary>
		public void ShowDailyChallengeCompletionCreditDialogWithDelay(int inEventId)
		{
			renderElement.PerformSelectorWithObjectAfterDelay(
				new CSelectorWithParam(ShowDailyChallengeCompletionCreditDialog), inEventId, 1.0f);
		}

		/// <summary>
		/// Takes an object so it can be the target of a CSelectorWithParam. The unboxing cast needs
		/// a boxed int: a null argument throws NullReferenceException and any other type throws
		/// InvalidCastException.
		/// </summary>
		public void ShowDailyChallengeCompletionCreditDialog(object inEventId)
		{
			int eventId = (int)inEventId;

			SCDailyChallengeCompletionCreditDialog dailyChallengeCompletionCreditDialog =
				renderElement.ChildWithTag<SCDailyChallengeCompletionCreditDialog>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_CompletionCreditDialog, false);

			if (dailyChallengeCompletionCreditDialog == null)
			{
				dailyChallengeCompletionCreditDialog =
					SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeCompletionCreditDialog>(
						"main_ui/challenge_collect_dialog",
						90,
						null, HandleTouchEndEvent);
				dailyChallengeCompletionCreditDialog.SetEventId(eventId);

				// Uses depth 90, and 0, 1 as the final arguments, so its setup differs from the
				// special event credit dialog.
				SCDialogManager.Instance.SetupAndShowDialog(
					dailyChallengeCompletionCreditDialog.dialogScene, renderScene, renderElement, 
						(uint)eSDTags.MainUI_Element_DailyChallenge_CompletionCreditDialog,
						90u,
						SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 1);
				dailyChallengeCompletionCreditDialog.renderElement.Release();
			}
			
		}
		
		/// <summary>
		/// Shows the special event congrats dialog for inEventId at depth 80 and creates it only
		/// once.
		/// </summary>
		public void ShowSpecialEventCompletionCongratsDialog(int inEventId)
		{
			SCSpecialEventCompletionCongratsDialog specialEventCompletionCongratsDialog =
				renderElement.ChildWithTag<SCSpecialEventCompletionCongratsDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_CompletionCongratsDialog, false);
			
			if (specialEventCompletionCongratsDialog == null)
			{
				specialEventCompletionCongratsDialog =
					SCDialogManager.Instance.LoadDialogFor<SCSpecialEventCompletionCongratsDialog>(
						"main_ui/community_bonus_reward_dialog",
						80,
						null, HandleTouchEndEvent);
				specialEventCompletionCongratsDialog.SetEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialEventCompletionCongratsDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_CompletionCongratsDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				specialEventCompletionCongratsDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Shows the special event failure dialog for inEventId at depth 80, with the event id set
		/// before setup.
		/// </summary>
		public void ShowSpecialEventFailureDialog(int inEventId)
		{
			SCSpecialEventFailureDialog specialEventFailureDialog =
				renderElement.ChildWithTag<SCSpecialEventFailureDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_FailureScene, false);
			
			if (specialEventFailureDialog == null)
			{
				specialEventFailureDialog =
					SCDialogManager.Instance.LoadDialogFor<SCSpecialEventFailureDialog>(
						"main_ui/community_missed_reward_dialog",
						80,
						null, HandleTouchEndEvent);
				
				specialEventFailureDialog.SetEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialEventFailureDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_FailureScene, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				specialEventFailureDialog.renderElement.Release( );
			}
		}
		
		/// <summary>
		/// Shows the daily challenge failure dialog for inEventId at depth 90, not the 80 used by
		/// its special event counterpart.
		/// </summary>
		public void ShowDailyChallengeFailureDialog(int inEventId)
		{
			SCDailyChallengeFailureDialog dailyChallengeFailureDialog =
				renderElement.ChildWithTag<SCDailyChallengeFailureDialog>(
					(uint)eSDTags.MainUI_Element_DailyChallenge_FailureScene, false);
			
			if (dailyChallengeFailureDialog == null)
			{
				dailyChallengeFailureDialog =
					SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeFailureDialog>(
						"main_ui/challenge_missed_reward_dialog",
						90,
						null, HandleTouchEndEvent);
				dailyChallengeFailureDialog.SetEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					dailyChallengeFailureDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_DailyChallenge_FailureScene, 
					90u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				dailyChallengeFailureDialog.renderElement.Release();
			}
		}
		
		/// <summary>
		/// Shows the special event failure-with-reward dialog for inEventId at depth 80 and creates
		/// it only once.
		/// </summary>
		public void ShowSpecialEventFailureWithRewardDialog(int inEventId)
		{
			SCSpecialEventFailureWithRewardDialog specialEventFailureWithRewardDialog =
				renderElement.ChildWithTag<SCSpecialEventFailureWithRewardDialog>(
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_FailureWithRewardScene, false);
			
			if (specialEventFailureWithRewardDialog == null)
			{
				specialEventFailureWithRewardDialog =
					SCDialogManager.Instance.LoadDialogFor<SCSpecialEventFailureWithRewardDialog>(
						"main_ui/community_reward_dialog", 
						80,
						null, HandleTouchEndEvent);
				specialEventFailureWithRewardDialog.SetEventId(inEventId);
				
				SCDialogManager.Instance.SetupAndShowDialog(
					specialEventFailureWithRewardDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_SpecialGoalEvent_FailureWithRewardScene, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				specialEventFailureWithRewardDialog.renderElement.Release( );
			}			
		}
		
		#endregion
		
		#region CommunityEventScreens
		/// <summary>
		/// Shows the community event intro dialog at depth 80 and creates it only once.
		/// </summary>
		public void ShowCommunityEventIntroDialog()
		{
			SCCommunityEventIntroDialog communityEventIntroDialog =
				renderElement.ChildWithTag<SCCommunityEventIntroDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_IntroDialog, false);
			
			if (communityEventIntroDialog == null)
			{
				communityEventIntroDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventIntroDialog>(
						"main_ui/charity_intro_scene",
						80,
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventIntroDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_IntroDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				communityEventIntroDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Shows the community event status view at depth 80 and creates it only once.
		/// </summary>
		public void ShowCommunityEventStatusDialog()
		{
			SCCommunityEventStatusDialog communityEventStatusDialog =
				renderElement.ChildWithTag<SCCommunityEventStatusDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_StatusView, false);
			
			if (communityEventStatusDialog == null)
			{
				communityEventStatusDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventStatusDialog>(
						"main_ui/chartiy_van_status", 
						80, 
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventStatusDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_StatusView, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				communityEventStatusDialog.renderElement.Release( );
			}	
		}
		
		/// <summary>
		/// Returns true only when the community dialog is a child and visible. A missing dialog and
		/// a hidden one both give false.
		/// </summary>
		public bool IsShowingCommunityEventDialog()
		{
			bool isShowingCommunityDialog = false;
			SCCommunityEventDialog communityEventDialog =
				renderElement.ChildWithTag<SCCommunityEventDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_CommunityDialog, false);
			if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
			{
				isShowingCommunityDialog = true;
			}
			return isShowingCommunityDialog;
		}
		
		/// <summary>
		/// Shows the community dialog at depth 75. IsShowingCommunityEventDialog above checks this
		/// same tag.
		/// </summary>
		public void ShowCommunityEventDialog()
		{
			SCCommunityEventDialog communityEventDialog =
				renderElement.ChildWithTag<SCCommunityEventDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_CommunityDialog, false);
			
			if (communityEventDialog == null)
			{
				communityEventDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventDialog>(
						"main_ui/charity_scene",
						75,
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_CommunityDialog, 
					75u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				communityEventDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Shows the community event success dialog at depth 80 and creates it only once.
		/// </summary>
		public void ShowCommunityEventSuccessDialog()
		{
			SCCommunityEventSuccessDialog communityEventSuccessDialog =
				renderElement.ChildWithTag<SCCommunityEventSuccessDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_SuccessDialog, false);
			
			if (communityEventSuccessDialog == null)
			{
				communityEventSuccessDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventSuccessDialog>(
						"main_ui/charity_success_scene", 
						80, 
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventSuccessDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_SuccessDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				communityEventSuccessDialog.renderElement.Release( );
			}			
		}
		
		/// <summary>
		/// Shows the community event failure dialog at depth 80 with caller-supplied texts.
		/// </summary>
		public void ShowCommunityEventFailureDialog(string inHeaderText, string inDesc1Text)
		{
			SCCommunityEventFailureDialog communityEventFailureDialog =
				renderElement.ChildWithTag<SCCommunityEventFailureDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_FailureDialog, false);
			
			if (communityEventFailureDialog == null)
			{
				communityEventFailureDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventFailureDialog>(
						"main_ui/charity_fail_scene",
						80,
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventFailureDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_FailureDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				// The header and first description text are set after SetupAndShowDialog and only
				// on creation. If the failure dialog already exists, new strings are not applied.
				communityEventFailureDialog.SetHeaderText(inHeaderText);
				communityEventFailureDialog.SetDescriptionText1(inDesc1Text);
				communityEventFailureDialog.renderElement.Release( );
			}
		}
		
		/// <summary>
		/// Loads the same resource at the same depth as the success dialog, but under the
		/// top-contributor tag, so each dialog can exist once on its own.
		/// </summary>
		public void ShowCommunityEventTopContributorDialog()
		{
			SCCommunityEventTopContributorDialog communityEventTopContributorDialog =
				renderElement.ChildWithTag<SCCommunityEventTopContributorDialog>(
					(uint)eSDTags.MainUI_Element_CommunityEvent_TopContributorDialog, false);
			
			if (communityEventTopContributorDialog == null)
			{
				communityEventTopContributorDialog =
					SCDialogManager.Instance.LoadDialogFor<SCCommunityEventTopContributorDialog>(
						"main_ui/charity_success_scene",
						80,
						null, HandleTouchEndEvent);
				SCDialogManager.Instance.SetupAndShowDialog(
					communityEventTopContributorDialog.dialogScene, renderScene, renderElement, 
					(uint)eSDTags.MainUI_Element_CommunityEvent_TopContributorDialog, 
					80u, 
					SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				communityEventTopContributorDialog.renderElement.Release( );
			}
		}			
		#endregion
		
	}
}
