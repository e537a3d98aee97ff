/*
 * Shows the dialog for a daily challenge that ended with partial progress and pays out a reduced
 * coin and XP reward. SetupScene, installed as the scene's setup delegate in Awake, reads the
 * earned and total values for mEventId. It turns them into the payout stored in mXpValue and
 * mCoinValue and shows it. The tap on the control tagged 13930 then reports, credits and animates
 * exactly those stored values, removes the goal details and closes. SetEventId therefore has to
 * run before setup, and setup before the tap.
 */
using UnityEngine;
using System;
using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyChallengeFailureWithRewardDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        private int mEventId;
        /// <summary>
        /// Hold the payout computed in SetupScene; the tap handler uses them without recomputing,
        /// so they stay 0 if setup never ran.
        /// </summary>
        private int mXpValue;
        private int mCoinValue;

        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            this.mEventId = 0;
            this.mXpValue = 0;
            this.mCoinValue = 0;
        }
        
        public void SetEventId(int inEventId)
        {
            this.mEventId = inEventId;
        }

        public void SetupScene()
        {
            dialogScene.SetupScene();
            CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(14931, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_rwd_dlg_hdr");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14932, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_fail_rwd_dlg_desc_1");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14933, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_rwd_dlg_desc_2");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14930, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_rwd_dlg_ctrl");
            mCoinValue = SCDailyChallengeGoalManager.Instance.CalculateCoinValue(mEventId);
            mXpValue = SCDailyChallengeGoalManager.Instance.CalculateXpValue(mEventId);
            int totalCoinValue = SCDailyChallengeGoalManager.Instance.CalculateTotalCoinValue(mEventId);
            int totalXpValue = SCDailyChallengeGoalManager.Instance.CalculateTotalXpValue(mEventId);
            // Progress is earned XP as a percentage of total XP; for example, 30 of 120 gives 25.
            // With total XP 0, the double division gives infinity for any positive earned XP,
            // which takes the first branch. Zero earned XP gives NaN, which fails both comparisons
            // and takes the last branch.
            float progressInPercentage = (float)(mXpValue * 100.0 / totalXpValue);
            
            // Reaching a stage pays that stage's percentage of the totals, not of what was earned,
            // rounded up. For example, a stage value of 25 with 50 total coins pays ceil(12.5) =
            // 13, and progress beyond stage 2 is still paid at stage 2.
            if (progressInPercentage >= SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_2) {
                mXpValue = (int)Math.Ceiling(SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_2 * totalXpValue / 100.0);
                mCoinValue = (int)Math.Ceiling(SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_2 * totalCoinValue / 100.0);
            } else if (progressInPercentage >= SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_1) {
                mXpValue = (int)Math.Ceiling(SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_1 * totalXpValue / 100.0);
                mCoinValue = (int)Math.Ceiling(SCDailyChallengeGoalManager.Instance.PROGRESS_STAGE_1 * totalCoinValue / 100.0);
            } else {
                // Below stage 1, the payout is half of what was earned, rounded up: 7 XP becomes
                // ceil(3.5) = 4.
                mXpValue = (int)Math.Ceiling(50.0 * mXpValue / 100.0);
                mCoinValue= (int)Math.Ceiling(50.0 * mCoinValue / 100.0);
            }
            textElement = renderElement.ChildWithTag<CTextImageElement>(14935, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_rwd_dlg_coin");
            textElement.SetText(mCoinValue.ToString());
            textElement = renderElement.ChildWithTag<CTextImageElement>(14934, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_rwd_dlg_xp");
            textElement.SetText(mXpValue.ToString());
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement item1Element = this.renderElement.ChildWithTag(12934);
            CAnimatorHelper animHelper1 = SCSchemaManager.Instance.LoadAnimationForElement(item1Element, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper1.AlwaysPlay = true;
            CRenderElement item2Element = this.renderElement.ChildWithTag(12932);
            CAnimatorHelper animHelper2 = SCSchemaManager.Instance.LoadAnimationForElement(item2Element, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper2.AlwaysPlay = true;
        }

        public void HandleTouchEndEvent(CControlElement target)
        {
            CControlElement controlElement = target;
            int tagId = controlElement.renderElement.GetTag();
            switch (tagId)
            {
                case 13930:
                    {
                        // The event is sent with the reduced payout before the same values are
                        // credited.
                        SCEventManager.Instance.SendDailyChallengePartialCompletedEvent(mXpValue, mCoinValue);
						ShowCoinsAndXpCollectionAnimation();
						SCDailyChallengeGoalManager.Instance.RemoveDailyChallengeGoalDetailsForId(this.mEventId);
                        this.dialogScene.CloseDialog();
                        break;
                    }
                default:
                    break;
            }
        }

		/// <summary>
		/// Credits the stored payout, then starts the XP animation from the UI rect of the child
		/// tagged 12935 and the coins animation from the child tagged 12933.
		/// </summary>
		public void ShowCoinsAndXpCollectionAnimation()
		{
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCUserDetailsManager.Instance.AddXP(mXpValue);
			SCUserDetailsManager.Instance.AddToCoinsCount(mCoinValue, false);
			CRenderElement coinElement = this.renderElement.ChildWithTag(12935);
			CRect coinRect = SCUserInterfaceManager.Instance().GetUIRect(coinElement.GetTouchRect());
			uiScene.ShowXpCollectingAnimation(coinRect, mXpValue, false);
			CRenderElement xpElement = this.renderElement.ChildWithTag(12933);
			CRect xpRect = SCUserInterfaceManager.Instance().GetUIRect(xpElement.GetTouchRect());
			uiScene.ShowCoinsCollectingAnimation(xpRect, mCoinValue);
		}
    }
}
