/*
 * Shows the leaderboard reward screen to a player whose level and rank have a leaderboard reward
 * config; the success dialog opens it through the UI scene. Awake swaps the dialog scene's setup
 * hook for SetupScene. SetupScene fills the shared event layout with this reward's texts,
 * rank-based icon and count, then calls SetupContributorPanel to load the leaderboard block and
 * show the player's picture, name and rank. Tapping collect opens the collection dialog for the
 * same level-and-rank reward. Its finish callback ends the event, notifies a visible event dialog
 * and closes this one. Event data is read from the manager singletons at each step, not kept in
 * fields.
 */
using System.Collections.Generic;

using UnityEngine;

using Neuron;

namespace StarChef
{
	/// <summary>
	/// Shown after the success dialog to players whose rank earns a leaderboard reward.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventTopContributorDialog : MonoBehaviour
	{
		/// <summary>
		/// Both components sit on this GameObject and are fetched in Awake; RequireComponent makes
		/// sure an SCDialogScene is present.
		/// </summary>
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;


		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			// Routes the scene's setup through SetupScene below, which still calls the base
			// dialogScene.SetupScene itself.
			dialogScene.m_SetupScene	= new SetupSceneOverride( this.SetupScene);
		}

		public void SetupScene()
		{
			// Base scene setup runs before any tagged child is looked up or filled below.
			dialogScene.SetupScene();
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityEventConfig commEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId());
			// Assumes a rank with a reward; a null config would fail when the count is set below.
			SCCommunityEventRewardConfig lb_rewardConfig = commEventConfig.GetLeaderboardRewardConfigForLevel( communityEventInfo.GetPlayerInfo().GetLevel(), communityEventInfo.GetPlayerInfo().GetRank());

			CRenderElement vanE = renderElement.ChildWithTag(SCTags.CHTY_LEADERSCREEN_VAN);
			// The van is hidden here, unlike on the success screen.
			vanE.SetIsVisible(false);

			// The success screen's congratulations slot is reused for the top-contributor heading.
			CTextImageElement topContributorText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CONGRATULATIONS);
			topContributorText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "TOP_CONTRIB"));

			CTextImageElement subHeaderText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERSCREEN_SUB_HD);
			subHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_TC_SUB_HD"));

			CRenderElement collectedE = renderElement.ChildWithTag(SCTags.CHTY_ACC_SINK_ITEM_ICON);
			communityEventInfo.LoadSinkItemIcon(collectedE);

			CTextImageElement sinkItemCountText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_SINK_ITEM_COUNT);
			sinkItemCountText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(communityEventInfo.GetPlayerInfo().GetSinkCount()));
			SCUtilities.AlignHorizontalCenter(collectedE, sinkItemCountText);

			CTextImageElement topContributorRewardText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERSCREEN_TOP_CONTRIB);
			topContributorRewardText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_TC_RWD"));

			CTextImageElement rewardCollected = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_REWARD_REWARD_TEXT);
			rewardCollected.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COLLECT"));

			CRenderElement rewardIconE = renderElement.ChildWithTag(SCTags.CHTY_ACC_REWARD_ITEM_BACK);
			// The reward icon is selected by the player's rank.
			communityEventInfo.LoadLeaderboardRewardIcon(rewardIconE, communityEventInfo.GetPlayerInfo().GetRank());

			// Uses the same "+N" format as the success screen but, unlike it, does not re-centre
			// the count against the icon.
			CTextImageElement rewardItemCountText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_REWARD_ITEM_COUNT);
			rewardItemCountText.SetText(string.Format("+{0}", SCUtilities.GetThousandsSeparatedStringFromInt(lb_rewardConfig.GetRewardItemCount())));

			CRenderElement starglowE = renderElement.ChildWithTag(SCTags.CHTY_STARGLOW);
			CAnimatorHelper toastAnimatorHelper	=  SCSchemaManager.Instance.LoadAnimationForElement(starglowE, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene ,@"ui/star_glow_anim",string.Empty, "assets/images/ui_graphics/level_up" , true, 1 );
			// AlwaysPlay is set on the helper returned for the star-glow animation, as on the
			// success screen.
			toastAnimatorHelper.AlwaysPlay		= true;

			// The leaderboard panel, which the success dialog detaches, is filled in here instead.
			SetupContributorPanel();
		}

		public void SetupContributorPanel()
		{
			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// Looked up before its schema is loaded; its profile, name and rank children are only
			// searched after the load.
			CRenderElement leaderPanel = renderElement.ChildWithTag(SCTags.CHTY_ACC_LEADERBOARD_PANEL);
			CRenderElement playerE		= null;
			CTextImageElement playerNameText	= null;

			// Fills the leaderboard panel from its schema before its tagged children are looked
			// up.
			SCSchemaManager.Instance.LoadSceneSchemaForElement(leaderPanel, userInterfaceScene.renderScene ,@"main_ui/charity_success_block_swf", true);

			// Drops the panel's own background so only the loaded block shows.
			leaderPanel.ClearGraphics();
			leaderPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);

			// populate data
			playerE = leaderPanel.ChildWithTag(SCTags.CHTY_LEADERBOARD_PROFILE_PIC);
			// Both elements are handed to the player info so it can fill the picture and name
			// together.
			playerNameText = leaderPanel.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERBOARD_PLAYER_NAME);

			// Fills the player's picture and name into the panel.
			communityEventInfo.GetPlayerInfo().LoadInfo(playerE, playerNameText);

			// The same rank value that chose the reward config and icon, shown with thousands
			// separators.
			CTextImageElement rankText = leaderPanel.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERBOARD_RANK);
			rankText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(communityEventInfo.GetPlayerInfo().GetRank()));
		}

		public void HandleTouchEndEvent(CControlElement inTarget)
		{
			CRenderElement renderElement = inTarget.renderElement;
			int tag = renderElement.GetTag();

			switch( tag )
			{
			case SCTags.COLLECT_REWARD:
			{
				SCCommunityEventInfo commEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
				SCCommunityEventConfig commEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( commEventInfo.GetId());
				// The config is looked up again from the current level and rank, not reused from
				// SetupScene, so the granted reward matches the player info at tap time.
				SCCommunityEventRewardConfig rewardConfig = commEventConfig.GetLeaderboardRewardConfigForLevel( commEventInfo.GetPlayerInfo().GetLevel(), commEventInfo.GetPlayerInfo().GetRank());

				List<KeyValuePair<int, int>> rewardItems = new List<KeyValuePair<int, int>>();
				rewardItems.Add(new KeyValuePair<int, int>(rewardConfig.GetRewardItemId(), rewardConfig.GetRewardItemCount()));

				SCEntityCollectionDialog entityCollectionDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(rewardItems, null, SCSceneManager.UI_SCENE_ID, SCTags.GAMEPLAY_UI_HELP_DIALOG, CGeometry.CPointMake(-1f, -1f));
				entityCollectionDialog.SetCollectionDidFinishSelector(new CSelectorWithParam(this.RewardCollectionDidFinish));

				// Disables the button so the reward cannot be claimed twice.
				inTarget.SetIsActive(false);

				break;
			}
			// Any other tagged control falls through to the base dialog scene's handling.
			default:
				dialogScene.HandleTouchEndEvent(inTarget);
				break;
			}
		}

		/// <summary>
		/// Called by the collection dialog once the player finishes collecting; inObj is not used.
		/// </summary>
		public void RewardCollectionDidFinish(object inObj)
		{
			// The event is ended here, after the leaderboard reward has been collected.
			SCCommunityEventManager.Instance().TerminateCommunityEvent();

			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// The UI scene may be absent, in which case the event dialog is not notified but this
			// dialog still closes.
			if( userInterfaceScene != null )
			{
				// Finds the main community event dialog by its tag under the UI scene's root
				// element; it may not exist.
				SCCommunityEventDialog communityDialog = userInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>(SCTags.GAMEPLAY_UI_COMMUNITY_EVENT);
				// Notifies the event dialog only if it exists and is on screen.
				if( communityDialog != null && communityDialog.renderElement.IsVisible() )
				{
					communityDialog.TopContributorRewardCollectionDidFinish(this);
				}
			}

			// Closing comes last, after the event is terminated and any notification is sent.
			dialogScene.CloseDialog();
		}
	}
}
