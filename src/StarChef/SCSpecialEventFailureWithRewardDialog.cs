/*
 * Builds and runs the reward dialog shown when a special event goal is only partly met, and pays
 * out a reduced XP and coin reward. Awake hooks SetupScene into the sibling SCDialogScene, and the
 * caller is expected to call SetEventId before setup runs. SetupScene fills in texts and graphics
 * and computes the reward from SCSpecialEventGoalManager into mXpValue and mCoinValue. Touching
 * control 12520 reads those two fields to report the event, credit the player, play the collection
 * animations, drop the goal details and close the dialog.
 */
using UnityEngine;
using System;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCSpecialEventFailureWithRewardDialog : MonoBehaviour
	{
		/// <summary>
		/// Stays 0 unless SetEventId is called; it selects the goal data used for the reward and
		/// which completion event is sent.
		/// </summary>
		private int mEventId;

		/// <summary>
		/// Filled by SetupScene with the tiered reward and later credited by
		/// ShowCoinsAndXpCollectionAnimation, so both stay 0 if setup never ran.
		/// </summary>
		private int mXpValue;
		private int mCoinValue;
		
		internal CRenderElement renderElement = null;

		internal SCDialogScene dialogScene = null;
		
		private void Awake()
		{
			this.renderElement = this.GetComponent<CRenderElement>();
			this.dialogScene = this.GetComponent<SCDialogScene>();
			// The dialog's setup callback is redirected here; SetupScene still calls the dialog's
			// own SetupScene first so the base setup is not lost.
			this.dialogScene.m_SetupScene = this.SetupScene;

			mEventId = 0;
			mXpValue = 0;
			mCoinValue = 0;
		}

		public void SetEventId(int inEventId)
		{
			mEventId = inEventId;
		}

		public void SetupScene() 
		{
			this.dialogScene.SetupScene();

			CTextImageElement tElement = null;

			tElement = renderElement.ChildWithTag<CTextImageElement>(13520, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_hdr");
			
			tElement = renderElement.ChildWithTag<CTextImageElement>(13521, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_desc_1");
			
			tElement = renderElement.ChildWithTag<CTextImageElement>(13522, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_desc_2");

			tElement = renderElement.ChildWithTag<CTextImageElement>(13525, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_ctrl");

			CRenderElement tHudElement = this.renderElement.ChildWithTag(11522);			
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);
			
			tHudElement = this.renderElement.ChildWithTag(11524);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);

			tHudElement = this.renderElement.ChildWithTag(11523);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);
			
			tHudElement = this.renderElement.ChildWithTag(11526);
			SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(tHudElement);
			
			// These start as the amounts actually earned and are then replaced by the tiered
			// reward below.
			mCoinValue = SCSpecialEventGoalManager.Instance.CalculateCoinValue(mEventId);		
			mXpValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);

			int tTotalCoinValue = SCSpecialEventGoalManager.Instance.CalculateTotalCoinValue(mEventId);
			int tTotalXpValue = SCSpecialEventGoalManager.Instance.CalculateTotalXpValue(mEventId);
			
			// Earned XP as a percentage of the event's total XP. If the total is 0, a positive
			// earned value gives infinity, which takes the stage 2 branch, and 0/0 gives NaN,
			// which fails both comparisons and falls through to the half-reward branch.
			float tProgressPercentage = (float)(mXpValue * 100.00 / tTotalXpValue);

			// Tiered payout: at or above stage 2 or stage 1, the reward becomes that stage's share
			// of the totals, rounded up. Below stage 1, it becomes half of what was earned.
			if (tProgressPercentage >= SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_2)
			{
				mXpValue = (int)Math.Ceiling(SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_2  * tTotalXpValue / 100.00);
				mCoinValue = (int)Math.Ceiling(SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_2 * tTotalCoinValue / 100.00);
			}
			else if (tProgressPercentage >= SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_1)
			{
				mXpValue = (int)Math.Ceiling(SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_1 * tTotalXpValue / 100.00);
				mCoinValue = (int)Math.Ceiling(SCSpecialEventGoalManager.Instance.PROGRESS_STAGE_1 * tTotalCoinValue / 100.00);
			}
			else
			{
				// Half of earned, rounded up; for example 45 earned XP becomes ceil(22.5) = 23,
				// and 7 coins become ceil(3.5) = 4.
				mXpValue = (int)Math.Ceiling(50.00 * mXpValue / 100.00);
				mCoinValue = (int)Math.Ceiling(50.00 * mCoinValue / 100.00);
			}

			// The rounded reward values, not the raw earned ones, are what the player sees and
			// what is later credited.
			tElement = renderElement.ChildWithTag<CTextImageElement>(13524, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_coin");
			tElement.SetText(mCoinValue.ToString());
			
			tElement = renderElement.ChildWithTag<CTextImageElement>(13523, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tElement, "sg_fail_rwd_dlg_xp");
			tElement.SetText(mXpValue.ToString());
			
			SCUserInterfaceScene tUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			CRenderElement tStarElement = this.renderElement.ChildWithTag(11530);
			// Both star elements, 11530 and 11529, get the same looping glow animation at idle
			// priority on the user interface scene's render scene.
			CAnimatorHelper tStarAnimator = SCSchemaManager.Instance.LoadAnimationForElement(tStarElement, tUserInterfaceScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, (int)L_ANIM_PRIORITY.eAP_Idle, null);
			tStarAnimator.AlwaysPlay = true;
			
			tStarElement = this.renderElement.ChildWithTag(11529);
			tStarAnimator = SCSchemaManager.Instance.LoadAnimationForElement(tStarElement, tUserInterfaceScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, (int)L_ANIM_PRIORITY.eAP_Idle, null);
			tStarAnimator.AlwaysPlay = true;
		}
		
		public void HandleTouchEndEvent(object target) 
		{
			CControlElement tControl = (CControlElement)target;
			int tTag = tControl.renderElement.GetTag();
			
			// Only control 12520 reacts; touches on any other tag are ignored.
			if(tTag == 12520)
			{
				// A completion event is sent only for event ids 2 and 3; any other id skips
				// reporting but is still paid and closed.
				if (mEventId == 2)			
				{
					SCEventManager.Instance.SendHolidayEventPartialCompletedEvent(mXpValue, mCoinValue);
				}
				else if (mEventId == 3)			
				{
					SCEventManager.Instance.SendValentineEventPartialCompletedEvent(mXpValue, mCoinValue);
				}
				// The reward is credited before the goal details are removed and the dialog
				// closes, using the values computed in SetupScene.
				this.ShowCoinsAndXpCollectionAnimation();
				SCSpecialEventGoalManager.Instance.RemoveSpecialEventGoalDetailsForId(this.mEventId);
				this.dialogScene.CloseDialog();
			}
		}
		
		public void ShowCoinsAndXpCollectionAnimation()
		{
			SCUserInterfaceScene tUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// The XP and coin balances are credited here, before the animations; the animations
			// afterwards only receive a screen rect and the amount.
			SCUserDetailsManager.Instance.AddXP(mXpValue);
			SCUserDetailsManager.Instance.AddToCoinsCount(mCoinValue, false);
			
			CRenderElement tAnimHighlightStat = this.renderElement.ChildWithTag(11528);
			// Each animation starts from the touch rect of a marker element in this dialog, 11528
			// for XP and 11527 for coins.
			CRect tXPCollectionRect = tAnimHighlightStat.GetTouchRect();
			tUserInterfaceScene.ShowXpCollectingAnimation(tXPCollectionRect, mXpValue, false, 0f);
			
			CRenderElement tXPDetailsElement = this.renderElement.ChildWithTag(11527);
			CRect tCoinCollectionRect = tXPDetailsElement.GetTouchRect();
			tUserInterfaceScene.ShowCoinsCollectingAnimation(tCoinCollectionRect, mCoinValue);
		}
	}
}
