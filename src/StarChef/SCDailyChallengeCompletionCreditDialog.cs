/*
 * Shows the credit dialog for a finished daily challenge and its coin and XP reward. On the
 * collect tap it credits that reward and plays a mystery-gift unwrap before closing. Awake routes
 * the dialog scene's setup through SetupScene, which reads mEventId, so SetEventId has to run
 * before setup for the shown values to match the event. A touch on the control tagged 13906
 * credits coins and XP, calls GiftRandom, and removes the goal details. GiftRandom rolls a mystery
 * reward through CheckAndGenerateMysteryReward and the user details manager's shared mystery
 * slots. Each unwrap callback and the no-unwrap path end in GiftBought, which sets mIsCollecting,
 * marks the bonus credited and schedules the close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyChallengeCompletionCreditDialog : MonoBehaviour
    {
        /// <summary>
        /// Root render element of the dialog; every tagged child below is looked up through it.
        /// </summary>
        internal CRenderElement renderElement; 
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Id of the daily challenge event. It is 0 until SetEventId runs, and it is read by
        /// SetupScene, by the reward credit and by the goal removal.
        /// </summary>
        private int mEventId;
        /// <summary>
        /// Becomes true only in GiftBought and is never cleared in this class, so once the dialog
        /// starts closing, further taps on 13906 do nothing.
        /// </summary>
        private bool mIsCollecting;

        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            // Replacing the scene's setup delegate makes the dialog framework call this class's
            // SetupScene, which in turn runs the base dialogScene.SetupScene first.
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            this.mEventId = 0;
            this.mIsCollecting = false;
        }

        public void SetEventId(int inEventId)
        {
            this.mEventId = inEventId;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();
            CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(14907, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_cred_dlg_hdr");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14908, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_cred_dlg_desc_1");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14909, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_cred_dlg_desc_2");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14906, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_cred_dlg_ctrl");
            // These are the same manager calls that ShowCoinsAndXpCollectionAnimation repeats on
            // collect, so the shown and credited numbers both depend on the current mEventId.
            int coinValue = SCDailyChallengeGoalManager.Instance.CalculateCoinValue(this.mEventId);
            int xpValue = SCDailyChallengeGoalManager.Instance.CalculateXpValue(this.mEventId);
            textElement = renderElement.ChildWithTag<CTextImageElement>(14911, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_cred_dlg_coin");
            // SetText runs after the config is applied, so the coin count replaces whatever text
            // the config put there; the XP element below works the same way.
            textElement.SetText(coinValue.ToString());
            textElement = renderElement.ChildWithTag<CTextImageElement>(14910, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_cred_dlg_xp");
            textElement.SetText(xpValue.ToString());
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement item1Element = this.renderElement.ChildWithTag(12908);
            // Each of the elements tagged 12908, 12910 and 12912 gets its own star glow animation
            // helper with AlwaysPlay turned on.
            CAnimatorHelper animHelper1 = SCSchemaManager.Instance.LoadAnimationForElement(item1Element, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper1.AlwaysPlay = true;
            CRenderElement item2Element = this.renderElement.ChildWithTag(12910);
            CAnimatorHelper animHelper2 = SCSchemaManager.Instance.LoadAnimationForElement(item2Element, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper2.AlwaysPlay = true;
            CRenderElement item3Element = this.renderElement.ChildWithTag(12912);
            CAnimatorHelper animHelper3 = SCSchemaManager.Instance.LoadAnimationForElement(item3Element, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper3.AlwaysPlay = true;
            CRenderElement giftElement = renderElement.ChildWithTag(12909);
            CRenderElement unwrapElement = this.renderElement.ChildWithTag(12950);
            // The unwrap element is blanked, tinted clear and hidden here; GiftRandom makes it
            // visible again only when it loads an unwrap animation into it.
            unwrapElement.ClearGraphics();
            unwrapElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            unwrapElement.SetIsVisible(false);
        }

        /// <summary>
        /// mIsCollecting is set only in GiftBought, which runs after an unwrap animation ends or
        /// when no gift is unwrapped, so taps before that can credit the reward again.
        /// </summary>
        public void HandleTouchEndEvent(CControlElement target)
        {
            CControlElement controlElement = target;
            int tagId = controlElement.renderElement.GetTag();
            switch (tagId)
            {
            case 13906:
                if (!this.mIsCollecting)
                {
                    // Order matters here: coins and XP are credited before GiftRandom rolls the
                    // mystery reward.
                    this.ShowCoinsAndXpCollectionAnimation();
                    this.GiftRandom();
					// Removal runs as soon as GiftRandom returns, which is before any unwrap
					// animation has finished.
					SCDailyChallengeGoalManager.Instance.RemoveDailyChallengeGoalDetailsForId(this.mEventId);
                }
                break;
             default:
                break;
            }
        }

		/// <summary>
		/// Credits XP and coins to the user first, then starts the XP and coins collecting
		/// animations from the UI-space rects of the children tagged 12913 and 12911.
		/// </summary>
		public void ShowCoinsAndXpCollectionAnimation()
		{
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			int xpValue = SCDailyChallengeGoalManager.Instance.CalculateXpValue(mEventId);
			SCUserDetailsManager.Instance.AddXP(xpValue);

			int coinsValue = SCDailyChallengeGoalManager.Instance.CalculateCoinValue(mEventId);
			SCUserDetailsManager.Instance.AddToCoinsCount(coinsValue, false);

			CRenderElement coinElement = this.renderElement.ChildWithTag(12913);
			CRect coinRect = SCUserInterfaceManager.Instance().GetUIRect(coinElement.GetTouchRect());
			uiScene.ShowXpCollectingAnimation(coinRect, xpValue, false);

			CRenderElement xpElement = this.renderElement.ChildWithTag(12911);
			CRect xpRect = SCUserInterfaceManager.Instance().GetUIRect(xpElement.GetTouchRect());
			uiScene.ShowCoinsCollectingAnimation(xpRect, coinsValue );
		}

        /// <summary>
        /// Chooses the mystery reward type and stores it with SetMysteryRewardType. It also loads
        /// the matching booster pack or reward item into the user details manager's shared mystery
        /// slots, which GiftRandom and the unwrap callbacks read later. A type of 0 means nothing
        /// has been chosen yet, and 0 is what gets stored if every path fails.
        /// </summary>
        public void CheckAndGenerateMysteryReward()
        {
			int mysteryRewardType = 0;
            int playerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

            List<SCMysteryRewardInfo> mysteryRewardInfos = SCDailyLoginConfigManager.Instance.GetMysteryRewardInfos();
            // Uniform pick: Random.Range with int bounds excludes the upper bound, so with 4
            // entries the index is 0 to 3; the list needs at least one entry.
            SCMysteryRewardInfo mysteryRewardInfo = mysteryRewardInfos[UnityEngine.Random.Range(0, mysteryRewardInfos.Count)];

            if (mysteryRewardInfo != null)
            {
                SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                // The booster path is only tried when no booster is currently displayable or
                // active; otherwise the type stays 0 and the level fallback below decides.
                if (!boosterInfo.CanDisplay() && !boosterInfo.IsActive())
                {
                    int boosterPackId = -1;
                    if (mysteryRewardInfo.GetBoosterPackIDs().Count > 0)
                    {
                        if (boosterPackId == -1)
                        {
                            // Picks a booster pack id from the chosen info in the same uniform way
                            // as the info itself.
                            boosterPackId = mysteryRewardInfo.GetBoosterPackIDs()[UnityEngine.Random.Range(0, mysteryRewardInfo.GetBoosterPackIDs().Count)];
                        }
                        SCBoosterPackInfo boosterPackInfo = SCDailyLoginConfigManager.Instance.GetMysteryBoosterPackInfoWithID(boosterPackId);

                        SCRewardProbabilityInfo hatRewardProbabilityInfo = mysteryRewardInfo.GetChefHatsRewardProbabilityInfoForLevel(playerLevel);
                        SCProbabilityDistributionInfo rewardItemProbabilityInfo = SCProbabilityConfigManager.Instance.GetProbabilityDistributionInfoWithId(mysteryRewardInfo.GetRewardItemsProbabilityDistributionIdForLevel(playerLevel));

                        // Four cases. With both a booster pack and a hat probability, the reward
                        // item distribution decides the type. With only one of them, that one is
                        // taken and its count in the distribution group is bumped. With neither,
                        // the type stays 0.
                        if (boosterPackInfo != null && hatRewardProbabilityInfo != null)
                        {
                            mysteryRewardType = SCUserDetailsManager.Instance.GetRewardItemId(rewardItemProbabilityInfo);
                            // A -1 from GetRewardItemId means no item was drawn and becomes the
                            // None type.
                            if (mysteryRewardType == -1)
                            {
                                mysteryRewardType = (int)SCMysteryRewardType.eSCMysteryRewardTypeNone;
                            }
                        }
                        else if (boosterPackInfo != null)
                        {
                            mysteryRewardType = (int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack;
                            if (rewardItemProbabilityInfo != null)
                            {
                                SCDistributionInfo distributionInfo = SCUserDetailsManager.Instance.GetDistributionInfoWithGroupId(rewardItemProbabilityInfo.GetGroupId());
                                distributionInfo.IncrementItemCount((int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack);
                            }
                        }
                        else if (hatRewardProbabilityInfo != null)
                        {
                            mysteryRewardType = (int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats;

                            if (rewardItemProbabilityInfo != null)
                            {
                                SCDistributionInfo distributionInfo = SCUserDetailsManager.Instance.GetDistributionInfoWithGroupId(rewardItemProbabilityInfo.GetGroupId());
                                distributionInfo.IncrementItemCount((int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats);
                            }
                        }

                        // Fills the shared mystery slot for the chosen type; a chef hat roll that
                        // yields no reward item is reset to 0 so the fallback below runs.
                        switch (mysteryRewardType)
                        {
                            case (int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack:
                                {
                                    SCUserBoosterPackInfo mysteryBoosterPackInfo = SCUserDetailsManager.Instance.GetMysteryBoosterPackInfo();
                                    mysteryBoosterPackInfo.LoadFromInfo(boosterPackInfo);
                                    break;
                                }
                            case (int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats:
                                {
                                    SCRewardItemInfo chefhatRewardItemInfo = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo(hatRewardProbabilityInfo);
                                    if (chefhatRewardItemInfo != null)
                                    {
                                        SCRewardItemInfo mysteryChefHatInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
                                        mysteryChefHatInfo.LoadFromInfo(chefhatRewardItemInfo);
                                    }
                                    else
                                    {
                                        mysteryRewardType = 0;
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }

                // Fallback for every case still at 0: the level's mystery reward item is copied
                // into the shared slot and its own reward type is used; if that item is null, the
                // type stays 0.
                if (mysteryRewardType == 0)
                {
                    SCRewardItemInfo rewardItemInfo = mysteryRewardInfo.GetMysteryRewardItemInfoForLevel(playerLevel);
                    if (rewardItemInfo != null)
                    {
                        SCRewardItemInfo mysteryItemInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
                        mysteryItemInfo.LoadFromInfo(rewardItemInfo);
                        mysteryRewardType = mysteryItemInfo.GetRewardType();
                    }
                }
            }

            // Runs even when the chosen info is null, storing 0 in that case.
            SCUserDetailsManager.Instance.SetMysteryRewardType(mysteryRewardType);
        }

		
		/// <summary>
		/// A booster kit won while another booster is shown or active turns into coins. Only the
		/// three handled types start an unwrap animation and post the achievements; any other type
		/// goes straight to GiftBought with no unwrap.
		/// </summary>
		public void GiftRandom()
        {
            // Must run first, because it writes the type and the shared reward slots that the rest
            // of this method and the unwrap callbacks read.
            CheckAndGenerateMysteryReward();

			bool userTracked = false;
			int giftType = SCUserDetailsManager.Instance.GetMysteryRewardType();
			SCUserBoosterPackInfo boosterInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			if (giftType == (int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack)
			{
				if (boosterInfo.CanDisplay() || boosterInfo.IsActive())
				{
					giftType = (int)SCMysteryRewardType.eSCMysteryRewardTypeCoins;
				}
			}

			switch (giftType)
			{
			case ( int ) SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack :
			{
					// Every direct sub-element except the one tagged 101909 is hidden before the
					// unwrap element is shown; the three cases differ only in the callback handed
					// to the animation.
					List<CRenderElement> children1 = this.renderElement.GetSubElements();
					for (int j = 0; j < children1.Count; j++)
					{
						if (children1[j].GetTag() != 101909)
						{
							children1[j].SetIsVisible(false);
						}
					}
				
				CRenderElement unwrapElement = this.renderElement.ChildWithTag(12950);
				unwrapElement.SetIsVisible(true);
				// The callback runs when the unwrap ends, finishes the reward and calls
				// GiftBought.
				SCAnimationManager.Instance.LoadMysteryBoxUnwrapAnimation(unwrapElement, BoosterUnWrapAnimationDidEnd);
				userTracked = true;
				break;
			}
			case ( int ) SCMysteryRewardType.eSCMysteryRewardTypeCoins :
			{
					List<CRenderElement> children2 = this.renderElement.GetSubElements();
					for (int k = 0; k < children2.Count; k++)
					{
						if (children2[k].GetTag() != 101909)
						{
							children2[k].SetIsVisible(false);
						}
					}
				
				CRenderElement unwrapElement = this.renderElement.ChildWithTag(12950);
				unwrapElement.SetIsVisible(true);
				SCAnimationManager.Instance.LoadMysteryBoxUnwrapAnimation(unwrapElement, CoinsUnWrapAnimationDidEnd);
				userTracked = true;
				break;
			}
			case ( int ) SCMysteryRewardType.eSCMysteryRewardTypeChefHats :
			{
					List<CRenderElement> children3 = this.renderElement.GetSubElements();
					for (int l = 0; l < children3.Count; l++)
					{
						if (children3[l].GetTag() != 101909)
						{
							children3[l].SetIsVisible(false);
						}
					}
				
				CRenderElement unwrapElement = this.renderElement.ChildWithTag(12950);
				unwrapElement.SetIsVisible(true);
				SCAnimationManager.Instance.LoadMysteryBoxUnwrapAnimation(unwrapElement, ChefHatUnWrapAnimationDidEnd);
				userTracked = true;
				break;
			}

			default :
				// No animation is loaded here, so the close is scheduled at once through
				// GiftBought.
				GiftBought();
				break;
			}

			if (userTracked)
			{
				// Posted as soon as an unwrap starts, not when it ends; the same increment of 1
				// goes to all three achievement ids.
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_I, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_II, 1);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_III, 1);
			} 
		}

		/// <summary>
		/// Ends a booster unwrap. It enables the booster pack that CheckAndGenerateMysteryReward
		/// loaded into the mystery booster slot and shows the booster collect dialog. It then
		/// closes through GiftBought and saves the user state, so the save runs after the
		/// bonus-credited flag is set.
		/// </summary>
		public void BoosterUnWrapAnimationDidEnd(object inObject)
        {
            SCUserBoosterPackInfo mysteryBoosterPackInfo = SCUserDetailsManager.Instance.GetMysteryBoosterPackInfo();
            SCOfferManager.Instance.EnableBoosterPack(mysteryBoosterPackInfo);
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBoosterPackCollectDialog();
            GiftBought();
            SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
        }

        /// <summary>
        /// Coins equal the amount times the whole tens of the level, capped at 15. For example,
        /// amount 3 at level 27 gives 3*2=6, and below level 10 it gives 0. With 0 coins, no
        /// coins are given but GiftBought still closes the dialog.
        /// </summary>
        public void CoinsUnWrapAnimationDidEnd(object inObject)
        {
            SCRewardItemInfo mysteryRewardInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
            int playerLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int coinAmount = mysteryRewardInfo.GetAmount() * (playerLevel / 10);
            if (coinAmount > 15)
            {
                coinAmount = 15;
            }

            if (coinAmount > 0)
            {
                // The tapped flag and the cash-source event are only sent when some coins are
                // given.
                SCUserDetailsManager.Instance.SetIsDailyBonusRandomGiftTapped(true);
                SCEventManager.Instance.SendCashSourcesByLevel((int)SCEventCashSourcesByLevel.eSCEventCashSourcesByLevelAttributeSourceGiftbox, coinAmount);
                SCUserInterfaceScene renderScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                List<SCGameEntity> coinGameEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCCollectibleSubTypes.eSCCollectibleTypeCoin);
                // Only the first coin collectible entity is used; if there is none, no collect
                // dialog appears, but the flow still ends in GiftBought.
                if (coinGameEntities.Count > 0)
                {
                    SCGameEntity coinEntity = coinGameEntities[0];
                    if (coinEntity != null)
                    {
                        renderScene.ShowDailyLoginRewardCollectDialog(coinEntity.GetEntityID(), coinAmount);
                    }
                }
            }
            GiftBought();
        }

        /// <summary>
        /// Ends a chef hat unwrap: reports the hat amount, shows a collect dialog for the hat's
        /// collectible entity and closes through GiftBought.
        /// </summary>
        public void ChefHatUnWrapAnimationDidEnd(object inObject)
        {
            SCRewardItemInfo mysteryRewardInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
            int refund = mysteryRewardInfo.GetAmount();
            // A zero amount is replaced with 2 before reporting; other amounts, such as 5, pass
            // through unchanged.
            if (refund == 0)
            {
                refund = 2;
            }
            SCEventManager.Instance.SendChefHatSourceEvent((int)SCGamePlayEvents.GiftDailyBonus, refund, 1);
            // The reward item's id is looked up as a chef hats config id, and that config's
            // collectible entity id is cast to uint for the entity lookup; with no entity found,
            // the dialog is skipped but GiftBought still runs.
            SCGameEntity hatCollectibleEntity = SCGameEntityManager.Instance.GetGameEntity((uint)SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mysteryRewardInfo.GetID()).GetCollectibleEntityId());
            if (hatCollectibleEntity != null)
            {
                SCUserInterfaceScene renderScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                renderScene.ShowDailyLoginRewardCollectDialog(hatCollectibleEntity.GetEntityID(), refund);
            }
            GiftBought();
        }

		/// <summary>
		/// Final step of every collect path. It blocks further collect taps, marks the daily bonus
		/// credited, and removes the first game object of entity id 10103 if there is one. It then
		/// closes the dialog after a 0.3 second delay.
		/// </summary>
		public void GiftBought()
		{
            this.mIsCollecting = true;
			SCUserDetailsManager.Instance.SetDailyBonusCredited(true);

			List<SCGameObject> inGameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10103u);
			if (inGameObjectList.Count > 0)
			{
				SCGameObject inGameObject = inGameObjectList[0];
				SCGameObjectManager.Instance.TerminateGameObject(inGameObject);
			}
            // Because the close is delayed, code that runs after GiftBought returns, such as the
            // save in BoosterUnWrapAnimationDidEnd, still runs while the dialog is open.
            renderElement.PerformSelectorAfterDelay(new CSelector(dialogScene.CloseDialog), 0.3f);

        }

    }
}
