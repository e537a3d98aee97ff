using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Runs the player's pool party through its states (SCPoolPartyStates): it opens with the
	/// pool, generates a party for the player's level, starts it once the recipes are filled,
	/// ends it when its time is over, works out its rating and rewards from the guests'
	/// happiness, then puts the pool under maintenance and leaves it dirty until cleaned.
	/// Guests and their callouts raise the happiness while the party runs.
	/// </summary>
	public class SCPoolPartyManager
	{
		const int kPoolEntityId = 10171;
		const int kStatusBoardEntityId = 10162;
		const uint kMaintenanceBoardEntityId = 10172;
		const uint kRewardCalloutEntityId = 10176;
		static readonly CPoint kStateBoardTile = CGeometry.CPointMake(148.0f, 133.0f);

		private static SCPoolPartyManager _instance;

		public static SCPoolPartyManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCPoolPartyManager();
				}
				return _instance;
			}
		}

		SCUserPoolPartyInfo UserInfo()
		{
			return SCUserDetailsManager.Instance.GetPoolPartyInfo();
		}

		double Now()
		{
			return SCGameTimeManager.Instance().GetCurrentTime();
		}

		/// <summary>
		/// On entering the restaurant: a pool that is placed opens the party feature.
		/// </summary>
		public void Setup()
		{
			if (UserInfo().GetState() == (int)SCPoolPartyStates.eSCPoolPartyStateLocked
			    && SCGameObjectManager.Instance.GetGameObjectsOfEntityId(kPoolEntityId).Count > 0)
			{
				LoadParty();
			}
			if (UserInfo().GetState() == (int)SCPoolPartyStates.Ongoing)
			{
				SpawnGuests();
			}
			Update(0);
		}

		/// <summary>
		/// The pool area opened: the pool is ready for a party.
		/// </summary>
		public void LoadParty()
		{
			if (UserInfo().GetState() == (int)SCPoolPartyStates.eSCPoolPartyStateLocked)
			{
				SetPartyState((int)SCPoolPartyStates.Idle);
			}
		}

		public void SetPartyState(int inState)
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			aInfo.SetState(inState);
			if (inState == (int)SCPoolPartyStates.Faulty)
			{
				aInfo.SetMaintenanceStartTime(Now());
			}
			else if (inState == (int)SCPoolPartyStates.ePartyStateRecipeFill)
			{
				aInfo.SetRecipeFillStartTime(Now());
			}
			ShowStateBoard(kRewardCalloutEntityId, inState == (int)SCPoolPartyStates.Reward);
			ShowStateBoard(kMaintenanceBoardEntityId, inState == (int)SCPoolPartyStates.Faulty);
		}

		/// <summary>
		/// The reward callout stands beside the pool (on the map, where there is one) while the party
		/// waits for its reward, the maintenance board while the pool is under maintenance: a tap on either
		/// opens its dialog.
		/// </summary>
		void ShowStateBoard(uint inEntityId, bool inShow)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityId);
			if (aEntity == null || SCGameObjectManager.Instance.GetTileMapScene() == null)
			{
				return;
			}
			List<SCGameObject> aBoards = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(inEntityId);
			if (inShow && aBoards.Count == 0)
			{
				SCGameObject aBoard = SCGameObjectManager.Instance.GetNewTiledGameObject(kStateBoardTile, aEntity.GetEntityType(), inEntityId);
				if (aBoard != null)
				{
					aBoard.Release();
				}
			}
			else if (!inShow && aBoards.Count > 0)
			{
				SCGameObjectManager.Instance.TerminateGameObject(aBoards[0]);
			}
		}

		/// <summary>
		/// A ready pool gets the party of the player's level; its guests then wait for their
		/// recipes to be picked.
		/// </summary>
		public void CheckAndGenerateParty()
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			SCPoolPartyInfo aParty = SCPoolPartyConfigManager.Instance.GetPoolPartyInfo();
			if (aInfo.GetState() == (int)SCPoolPartyStates.Idle && aParty != null)
			{
				aInfo.SetupParty(aParty);
				SetPartyState((int)SCPoolPartyStates.Waiting);
			}
		}

		public void StartParty()
		{
			UserInfo().SetPartyStartTime(Now());
			SetPartyState((int)SCPoolPartyStates.Ongoing);
			SpawnGuests();
		}

		/// <summary>
		/// The party's guests (pp_infos' "c_infs") come to the pool; guests are not saved, so a
		/// party still running when the restaurant opens gets them again.
		/// </summary>
		void SpawnGuests()
		{
			foreach (SCPoolPartyGuestInfo aGuest in SCPoolPartyConfigManager.Instance.GetGuestInfos())
			{
				foreach (SCGameObject aPool in SCGameObjectManager.Instance.GetGameObjectsOfEntityId(kPoolEntityId))
				{
					SCCharacterEntity aEntity = (SCCharacterEntity)SCGameEntityManager.Instance.GetGameEntity(aGuest.GetEntityId());
					SCPoolPartyGuestManager.Instance.SpawnGuest(aEntity, aPool.GetTilePosition(), 0, 0);
				}
			}
		}

		/// <summary>
		/// Called each frame in the restaurant: a party whose time is over waits for its reward,
		/// and a pool whose maintenance is over is left dirty.
		/// </summary>
		public void Update(float inDelta)
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			if (aInfo.GetState() == (int)SCPoolPartyStates.Ongoing && aInfo.GetRemainingPartyTime() <= 0)
			{
				SetPartyState((int)SCPoolPartyStates.Reward);
			}
			else if (aInfo.GetState() == (int)SCPoolPartyStates.Faulty && aInfo.GetRemainingMaintenanceTime() <= 0)
			{
				SetPartyState((int)SCPoolPartyStates.Dirty);
			}
		}

		/// <summary>
		/// The party's rating is the best its happiness reaches; it pays the party's XP, the
		/// bonus XP when the recipes were filled (the party started) within the bonus time, however
		/// late the rewards are worked out, and its chef hats once per star of the rating.
		/// </summary>
		public void CalculateRewards()
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			SCPoolPartyInfo aParty = aInfo.GetPartyInfo();
			if (aParty == null)
			{
				return;
			}
			SCPoolPartyRatingInfo aRating = aInfo.GetRatingInfo();
			int aStars = aRating == null ? 0 : aRating.GetRating();
			bool aIsEarly = aInfo.GetRecipeFillStartTime() > 0
				&& aInfo.GetPartyStartTime() - aInfo.GetRecipeFillStartTime() <= aInfo.GetRecipeFillBonusDuration();
			aInfo.SetRewards(aRating == null ? 0 : aRating.GetId(), aParty.GetValue("xp"), aIsEarly ? aParty.GetValue("bonus_xp") : 0,
				aParty.GetValue("ch_id"), aParty.GetValue("ch_amt") * aStars);
		}

		/// <summary>
		/// The rewards were collected: the pool goes under maintenance.
		/// </summary>
		public void RewardCollectionDidEnd(object inObject)
		{
			SetPartyState((int)SCPoolPartyStates.Faulty);
		}

		public void HandleGuestTouchEndEvent(SCGameObject inGuest)
		{
			UserInfo().AddGuestHappiness(1);
		}

		public void HandleGuestHappinessBubbleTouchEndEvent(SCGameObject inBubble)
		{
			UserInfo().AddGuestHappiness(5);
			inBubble.GetRenderElementRef().SetIsVisible(false);
		}

		/// <summary>
		/// A guest's callout asks for a special recipe: the first one still needed is served.
		/// </summary>
		public void HandleRecipeCalloutTouchEndEvent(CControlElement inCallout)
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			foreach (SCUserPoolPartyRecipeInfo aRecipe in aInfo.GetSpecialRecipeInfos())
			{
				if (aRecipe.GetFillCount() < aRecipe.GetNeedCount())
				{
					aRecipe.SetFillCount(aRecipe.GetFillCount() + 1);
					aInfo.AddServedSpecialRecipe();
					aInfo.AddGuestHappiness(10);
					break;
				}
			}
			inCallout.renderElement.SetIsVisible(false);
		}

		/// <summary>
		/// The status boards show the stars the happiness has reached so far.
		/// </summary>
		public void ShowStatusBoardsHappinessAnimation()
		{
			SCPoolPartyRatingInfo aRating = UserInfo().GetRatingInfo();
			foreach (SCGameObject aBoard in SCGameObjectManager.Instance.GetGameObjectsOfEntityId(kStatusBoardEntityId))
			{
				aBoard.GetRenderElementRef().SetCurrentGraphicsIndex(aRating == null ? 0 : aRating.GetRating());
			}
		}

		public void ShowPoolPartyDirtyDialog()
		{
			if (UserInfo().GetState() == (int)SCPoolPartyStates.Dirty)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyDirtyDialog();
			}
		}

		public void ShowPoolPartyMaintenanceDialog()
		{
			if (UserInfo().IsMaintenanceActive())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyMaintenanceDialog();
			}
		}

		/// <summary>
		/// Closes the pool party dialogs that are open.
		/// </summary>
		public void HideActiveUIDialogs()
		{
			SCUserInterfaceScene aScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCPoolPartyRecipePickDialog aPick = aScene.renderElement.ChildWithTag<SCPoolPartyRecipePickDialog>((int)eSDTags.MainUI_Element_PoolParty_RecipePick, false);
			if (aPick != null)
			{
				aPick.dialogScene.CloseDialog();
			}
			SCPoolPartyStatusDialog aStatus = aScene.renderElement.ChildWithTag<SCPoolPartyStatusDialog>((int)eSDTags.MainUI_Element_PoolParty_Status, false);
			if (aStatus != null)
			{
				aStatus.dialogScene.CloseDialog();
			}
		}

		/// <summary>
		/// Reminds the player when the party ends and when the maintenance is over.
		/// </summary>
		public void ScheduleLocalNotifications()
		{
			SCUserPoolPartyInfo aInfo = UserInfo();
			if (aInfo.GetState() == (int)SCPoolPartyStates.Ongoing && aInfo.GetRemainingPartyTime() > 0)
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTIF_POOL_PARTY_END"), aInfo.GetRemainingPartyTime(), 0);
			}
			else if (aInfo.IsMaintenanceActive())
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification(CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTIF_POOL_MNT_END"), aInfo.GetRemainingMaintenanceTime(), 0);
			}
		}
	}
}
