/*
 * Shows the reward screen when the player completes a community event and hands out the completion
 * reward. SetupScene fills the van and sink item icons, the player's sink count and the reward
 * count chosen by the player's level, then removes the leaderboard panel and starts the star glow
 * animation. Tapping collect opens an entity collection dialog for that one reward item and
 * registers RewardCollectionDidFinish. That callback reports completion, marks the reward claimed,
 * either shows the top contributor dialog or terminates the event, then saves the user state and
 * closes.
 */
using System.Collections.Generic;

using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventSuccessDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;



		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene	= new SetupSceneOverride( this.SetupScene);
		}


		public void SetupScene()
		{
			dialogScene.SetupScene();
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityEventConfig commEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId());
			// The reward tier comes from the player's level in the event; the same lookup is
			// repeated in HandleTouchEndEvent to build the collected item.
			SCCommunityEventRewardConfig rewardConfig = commEventConfig.GetRewardConfigForLevel( communityEventInfo.GetPlayerInfo().GetLevel());

			CRenderElement vanE = renderElement.ChildWithTag(SCTags.CHTY_LEADERSCREEN_VAN);
			communityEventInfo.LoadVanIcon(vanE);

			CTextImageElement congratsText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CONGRATULATIONS);
			congratsText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "CONGRATS"));

			CTextImageElement youCrackedTheCodeText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERSCREEN_SUB_HD);
			youCrackedTheCodeText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "CMNTY_SCS_SUB_HD"));

			CRenderElement collectedE = renderElement.ChildWithTag(SCTags.CHTY_ACC_SINK_ITEM_ICON);
			communityEventInfo.LoadSinkItemIcon(collectedE);

			CTextImageElement sinkItemCountText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_SINK_ITEM_COUNT);
			sinkItemCountText.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(communityEventInfo.GetPlayerInfo().GetSinkCount()));
			SCUtilities.AlignHorizontalCenter(collectedE, sinkItemCountText);

			CTextImageElement topContributorText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_LEADERSCREEN_TOP_CONTRIB);
			topContributorText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "CMNTY_SCS_RWD"));

			CTextImageElement rewardCollected = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_REWARD_REWARD_TEXT);
			rewardCollected.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "COLLECT"));

			CRenderElement rewardIconE = renderElement.ChildWithTag(SCTags.CHTY_ACC_REWARD_ITEM_BACK);
			communityEventInfo.LoadCompletionRewardIcon(rewardIconE);

			CTextImageElement rewardItemCountText = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_ACC_REWARD_ITEM_COUNT);
			// The count is thousands-separated and prefixed with a plus sign; it is the same count
			// that the collect step later grants.
			rewardItemCountText.SetText(string.Format("+{0}", SCUtilities.GetThousandsSeparatedStringFromInt(rewardConfig.GetRewardItemCount())));
			SCUtilities.AlignHorizontalCenter(rewardIconE, rewardItemCountText);

			CRenderElement leaderPanel = renderElement.ChildWithTag(SCTags.CHTY_ACC_LEADERBOARD_PANEL);
			leaderPanel.RemoveFromParent();

			CRenderElement starglowE = renderElement.ChildWithTag(SCTags.CHTY_STARGLOW);

			CAnimatorHelper toastAnimatorHelper	=  SCSchemaManager.Instance.LoadAnimationForElement(starglowE, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene ,@"ui/star_glow_anim",string.Empty, "assets/images/ui_graphics/level_up" , true, 1 );
			toastAnimatorHelper.AlwaysPlay		= true;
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
				SCCommunityEventRewardConfig rewardConfig = commEventConfig.GetRewardConfigForLevel( commEventInfo.GetPlayerInfo().GetLevel());

				List<KeyValuePair<int, int>> rewardItems = new List<KeyValuePair<int, int>>();
				// The collection dialog takes a list of (item id, count) pairs; here it always
				// holds the single reward from the level's reward config.
				rewardItems.Add(new KeyValuePair<int, int>(rewardConfig.GetRewardItemId(), rewardConfig.GetRewardItemCount()));

				SCEntityCollectionDialog entityCollectionDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(rewardItems, null, SCSceneManager.UI_SCENE_ID, SCTags.GAMEPLAY_UI_HELP_DIALOG, CGeometry.CPointMake(-1f, -1f));
				// The rest of the flow continues in RewardCollectionDidFinish once the collection
				// dialog reports that it is done.
				entityCollectionDialog.SetCollectionDidFinishSelector(new CSelectorWithParam(this.RewardCollectionDidFinish));

				// The tapped control is deactivated, so the collect branch can't be started from
				// it again while or after the collection dialog runs.
				inTarget.SetIsActive(false);

				break;
			}
			default:
				dialogScene.HandleTouchEndEvent(inTarget);
				break;
			}
		}

		public void RewardCollectionDidFinish(object inObj)
		{
			SCCommunityEventInfo commEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityEventConfig commEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( commEventInfo.GetId());
			// Looks up a leaderboard reward by level and rank; a null result means there is none,
			// and that decides the branch below.
			SCCommunityEventRewardConfig lb_rewardConfig = commEventConfig.GetLeaderboardRewardConfigForLevel( commEventInfo.GetPlayerInfo().GetLevel(), commEventInfo.GetPlayerInfo().GetRank());

			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			double endTime = commEventConfig.GetEndTime();
			// The value is end minus now: an end time of 5000 and a current time of 4200 give 800,
			// and it becomes negative once the end time has passed.
			double timeremain = endTime - currentTime;

			SCEventManager.Instance.SendCommunityEventCompleted(commEventInfo.GetId(), timeremain);
			SCEventManager.Instance.SetCommunityEventGlobalCompletedCustomDimension();

			// Mark that the player has received the submit reward
			commEventInfo.SetClaimedSuccessfulReward(true);

			// With a leaderboard reward the top contributor dialog is shown next and the event is
			// not terminated here; otherwise the event is terminated at once.
			if( lb_rewardConfig != null )
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventTopContributorDialog();
			}
			else
			{
				SCCommunityEventManager.Instance().TerminateCommunityEvent();
			}

			// The save follows the claimed flag and the branch above, so the stored state includes
			// them.
			SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);

			dialogScene.CloseDialog();
		}
	}
}
