/*
 * Runs a dialog that lists the current day's calendar-event goals and lets the player contribute
 * stored recipes or ingredients toward them. For each goal it picks a quantity with a plus/minus
 * counter and then plays reward feedback. Awake hooks into the required SCDialogScene, whose setup
 * callback runs SetupScene; that loads schemas for the container, reward panel, list and date
 * block, and the list builds its rows back through the CListElementDelegate methods. Row taps go
 * to AddItem, IncreaseItemCount and DecreaseItemCount, which share each row's chosen count in
 * mGoalItemCountList. A successful contribution blocks closing until the reward dialog's finish
 * callback clears mCanClose and mSelectedIndex. Tutorial hooks act only on row 0.
 */
namespace StarChef {
    using Neuron;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Awake reads SCDialogScene with GetComponent and subscribes to it at once, so this attribute
    /// is what keeps that lookup from failing when the component is added.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalenderGoalScene : MonoBehaviour, CListElementDelegate
    {
        /// <summary>
        /// Integer tags passed to ChildWithTag to find elements inside the loaded schemas; changing
        /// a value changes which child every lookup below finds.
        /// </summary>
        private const int eDailyCalendarGoalTitleTextTag = 14207;
        private const int eDailyCalendarGoalContainer = 12917;
        private const int eDailyCalendarGoalBannerTag = 12213;
        private const int eDailyCalendarGoalHeaderCloseButtonTag = 12567;
        private const int eDailyCalendarGoalTimeRemainingTextTag = 21002;
        private const int eDailyCalendarGoalTimePanelTag = 12378;
        private const int eDailyCalendarGoalDateBlockTag = 12241;
        private const int eDailyCalendarGoalDateBlockTextTag = 14437;
        private const int eDailyCalendarToDayBlockBgTag = 12436;
        private const int eDailyCalendarToDayBlockOutlineTag = 12435;
        private const int eDailyCalendarGoalRewardPanelTag = 12232;
        private const int eDailyCalendarGoalRewardPanelGlowTag = 12231;
        private const int eDailyCalendarGoalRewardPanelRewardTextTag = 14213;
        private const int eDailyCalendarGoalRewardPanelRewardCountTextTag = 14214;
        private const int eDailyCalendarGoalRewardPanelHatImageTag = 12230;
        private const int eDailyCalendarGoalListTag = 12920;
        private const int eDailyCalendarGoalCloseButtonTag = 13209;
        private const int eDailyCalendarSceneTag = 15089;
        private const int eDailyCalendarGoalItemDetailContainerTag = 14187;
        private const int eDailyCalendarGoalItemContributeHighlightTag = 12226;
        private const int eDailyCalendarGoalItemCounterContainerTag = 12223;
        private const int eDailyCalendarGoalItemAddButtonTag = 13205;
        private const int eDailyCalendarGoalItemCounterMinusButtonTag = 13207;
        private const int eDailyCalendarGoalItemCounterPlusButtonTag = 13206;
        private const int eTutorialHighLightImageTag = 19009;
        private const int eDailyCalendarGoalItemRequiredCountTextTag = 21009;
        private const int eDailyCalendarGoalItemCounterTextTag = 14208;
        private const int eDailyCalendarGoalItemNameTextTag = 21008;
        private const int eDailyCalendarGoalItemAddButtonTextTag = 14206;
        private const int eDailyCalendarGoalItemContributeCountTextTag = 14209;
        private const int eDailyCalendarGoalItemDetailButtonTag = 13225;
        private const int eDailyCalendarGoalItemIngredientImageTag = 12224;
        private const int eDailyCalendarGoalItemDetailStationNameTextTag = 16184;
        private const int eDailyCalendarGoalItemDetailCookingTimeTextTag = 16186;
        private const int eCollectionStarTag = 6026;
        private const int eCollectionRewardTag = 8026;
        private const int eCoinsImageTag = 12008;
        private const int eXPImageTag = 12010;
        private const int eEntityCollectionSceneTag = 30008;

        /// <summary>
        /// Gates the close button in HandleTouchEndEvent. A successful AddItem sets it false, and
        /// it is set true again only by RewardDidFinishEvent or BlastAnimEnded, so the dialog stays
        /// open until the reward sequence ends.
        /// </summary>
        bool mCanClose = true;
        /// <summary>
        /// Event id read once in Awake and used for every config lookup (header text, banner image,
        /// hat type), so later changes in the event manager are not seen by an open dialog.
        /// </summary>
        int mEventId;
        /// <summary>
        /// Row waiting for the instant-purchase dialog to be confirmed; -1 means none. AddItem sets
        /// it before showing that dialog and DoInstantContribution consumes and resets it.
        /// </summary>
        int mInstantContributionIndex = -1;
        /// <summary>
        /// Row of the contribution whose reward sequence is running; -1 when idle. Outside the
        /// tutorial ItemAddTapEnded refuses new contributions while it is set. The reward and
        /// fill-text methods read it, and RewardDidFinishEvent or BlastAnimEnded set it back to -1.
        /// </summary>
        int mSelectedIndex = -1;
        /// <summary>
        /// Deferred request set by RemoveContributeButtonAnimation; it is acted on only after the
        /// reward dialog finishes, so the time highlight does not play under the reward popup.
        /// </summary>
        bool mHighlightTimeRemainingText = false;
        /// <summary>
        /// Quantity from the last successful AddItem; ShowXpCoinsReceivedAnimation passes it with
        /// mSelectedIndex to compute the XP and coin amounts shown.
        /// </summary>
        int mSelectedItemAddedCount = 0;
        /// <summary>
        /// Touch point captured when the recipe detail callout opens; HideRecipeDetailsOnTouchMove
        /// compares later drag points against it so the callout hides only once the finger actually
        /// moves.
        /// </summary>
        CPoint mSlotTouchPoint;

        /// <summary>
        /// Maps row index to the quantity chosen on that row. GetItemAtIndex, AddItem,
        /// IncreaseItemCount and DecreaseItemCount write it through AddToDictionary, and rows with
        /// no entry read as 0.
        /// </summary>
        Dictionary<int, int> mGoalItemCountList = null;
        #region Internal Member Variables

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        #endregion

        /// <summary>
        /// Returns the event id captured in Awake, not a fresh lookup from the event manager.
        /// </summary>
        private int GetEventID() {
            return mEventId;
        }
        /// <summary>
        /// Caches both components before anything else uses them. DialogShowComplete is added with
        /// += while SetupScene replaces m_SetupScene outright, so only this class's setup runs. The
        /// HUD buttons and top menu are hidden here and restored in OnDestroy, and both calls are
        /// skipped when no user-interface scene exists.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;

            mGoalItemCountList = new Dictionary<int, int>();
            mEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null) {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(false);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false);
            }
        }

        /// <summary>
        /// Mirrors the hiding done in Awake, so the main HUD comes back however the dialog is
        /// destroyed; the null check lets destruction proceed when the UI scene is already gone.
        /// </summary>
        public void OnDestroy() {
            if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null) {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIButtonsVisibility(true);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true);
            }
        }

        /// <summary>
        /// Called by the dialog through m_SetupScene. It runs the base dialog setup first, then
        /// fills the header and board, and finally runs the four panel setups. SetupList must run
        /// after the container schema is loaded, because the list element it looks up by tag comes
        /// from that board schema or its children.
        /// </summary>
        public void SetupScene()
        {
            dialogScene.SetupScene();
            CRenderElement closeButton = null;
            CTextImageElement eventGoalTextElement = null;
            eventGoalTextElement = renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalTitleTextTag, true);
            // The header text style is chosen by device: iPad takes the "dly_cal_scne_hdr" config
            // and every other device takes the "_ip" variant.
            if(SCUtilities.IsDeviceIPad())
                SCTextConfigManager.Instance().ApplyConfigToTextElement(eventGoalTextElement, "dly_cal_scne_hdr");
            else 
                SCTextConfigManager.Instance().ApplyConfigToTextElement(eventGoalTextElement, "dly_cal_scne_hdr_ip");

            SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            eventGoalTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventGoalHeaderText(mEventId)));
            // The container is cleared and made transparent so only the loaded board schema draws.
            // UpdateChildList then attaches the dialog's touch begin and end handlers to the newly
            // created children, so loaded buttons receive touches.
            CRenderElement mContainer = renderElement.ChildWithTag((uint)eDailyCalendarGoalContainer);
            if (mContainer != null) {
                mContainer.ClearGraphics();
                mContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(mContainer, UIScene.renderScene, "main_ui/daily_calendar_goal_scene_board", true);
                mContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            }
            
            // The banner image comes from the event config for mEventId, so each calendar event
            // can show its own artwork in the same slot.
            CRenderElement eventGoalImageElement = renderElement.ChildWithTag((uint)eDailyCalendarGoalBannerTag);
            eventGoalImageElement.ClearGraphics();
            //Event Image Name
            eventGoalImageElement.SetGraphics(new List<string>{
                SCDailyCalendarEventConfigManager.Instance.GetCalendarEventImagePath(mEventId)
            });
            
            // The header's own close button is hidden; closing goes through the button tagged
            // eDailyCalendarGoalCloseButtonTag, handled in HandleTouchEndEvent.
            closeButton = renderElement.ChildWithTag(eDailyCalendarGoalHeaderCloseButtonTag);
            if (closeButton) {
                closeButton.SetIsVisible(false);
            }
            SetUpTimePanel();
            SetupRewardPanel();
            SetupList();
            SetupDateBlock();
        }

        /// <summary>
        /// Only styles the remaining-time text; the text itself is written on every UpdateScene
        /// call.
        /// </summary>
        public void SetUpTimePanel()
        {
            CTextImageElement timeRemaining = renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalTimeRemainingTextTag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(timeRemaining, "dly_chl_scne_rem_tim");
        }

        /// <summary>
        /// Rebuilds the date block for today. Before the schema is loaded, the block and the time
        /// panel are both shifted by the same device-dependent amount so they stay aligned with
        /// each other. iPhone 4 moves only y by 10, iPad moves x and y by 25, and every other
        /// device moves x and y by 20.
        /// </summary>
        public void SetupDateBlock()
        {
            /* Get Scene Card
             * Get current day's card
             * Configure Current day Scene Card
             * Fill the scene card elements with proper string and Proper text configuration
             */
            // Step 1
            CRenderElement dateBlock = renderElement.ChildWithTag(eDailyCalendarGoalDateBlockTag);
            if (dateBlock != null) {
                //Custom Element, Clear all the unecessary graphics and fill it with schema data.
                dateBlock.ClearGraphics();
                dateBlock.SetColor(SCDefaults.SC_CLEAR_COLOR);
                // Each branch reads, edits and writes back a copy of the frame, because changing
                // the CRect returned by GetFrame is applied only once it is passed to SetFrame.
                if (SCUtilities.IsDeviceIPhone4()) {
                    CRect tempFrame = dateBlock.GetFrame();
                    tempFrame.origin.y -= 10;
                    dateBlock.SetFrame(tempFrame);

                    tempFrame = renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).GetFrame();
                    tempFrame.origin.y -= 10;
                    renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).SetFrame(tempFrame);
                }else if(SCUtilities.IsDeviceIPad()) {
                    CRect tempFrame = dateBlock.GetFrame();
                    tempFrame.origin.x -= 25;
                    tempFrame.origin.y -= 25;
                    dateBlock.SetFrame(tempFrame);

                    tempFrame = renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).GetFrame();
                    tempFrame.origin.x -= 25;
                    tempFrame.origin.y -= 25;
                    renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).SetFrame(tempFrame);
                }
                else {
                    CRect tempFrame = dateBlock.GetFrame();
                    tempFrame.origin.x -= 20;
                    tempFrame.origin.y -= 20;
                    dateBlock.SetFrame(tempFrame);

                    tempFrame = renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).GetFrame();
                    tempFrame.origin.x -= 20;
                    tempFrame.origin.y -= 20;
                    renderElement.ChildWithTag(eDailyCalendarGoalTimePanelTag).SetFrame(tempFrame);
                }
                
                SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                // The block's schema is loaded after the frame shift, and UpdateChildList wires
                // the dialog's touch handlers into the new children, as with the board container.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(dateBlock, UIScene.renderScene, "main_ui/daily_calendar_date_block_goal", true);
                dateBlock.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                //Step 2
                CTextImageElement dayNumberText = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(dateBlock, (uint)eDailyCalendarGoalDateBlockTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(dayNumberText, "dly_chl_dt_blk_txt");
                // The day number from the event manager is shown as a plain integer, for example
                // day 3 shows "3".
                int dayNumber = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
                dayNumberText.SetText(dayNumber.ToString());


                //Step 3
                dayNumberText.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
    
                // The background gets the normal-active colour and the outline its own colour;
                // both are found by tag inside the date block just loaded.
                CRenderElement backGroundImage = dateBlock.ChildWithTag((uint)eDailyCalendarToDayBlockBgTag);
                backGroundImage.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE);
    
                //Step 4
                CRenderElement dayImage =dateBlock.ChildWithTag((uint)eDailyCalendarToDayBlockOutlineTag);
                dayImage.SetColor(SCDefaults.SC_DAILY_CALENDAR_DATEBLOCK_OULINE);
            }
        }
        
        /// <summary>
        /// Loads the reward panel schema and fills it with today's chef-hat reward. The count comes
        /// from the event manager for the current day number and is shown with a leading plus, so 5
        /// shows "+5".
        /// </summary>
        public void SetupRewardPanel() {
            CRenderElement rewardPanel = renderElement.ChildWithTag(eDailyCalendarGoalRewardPanelTag);
            if (rewardPanel != null) {
                rewardPanel.ClearGraphics();
                rewardPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);

                SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCSchemaManager.Instance.LoadSceneSchemaForElement(rewardPanel, UIScene.renderScene, "main_ui/daily_calendar_reward_panel", true);
                rewardPanel.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                // The star glow image path is fixed, not taken from the event config.
                CRenderElement starGlow = rewardPanel.ChildWithTag(eDailyCalendarGoalRewardPanelGlowTag);
                starGlow.SetGraphics(new List<string> { "assets/images/ui_graphics/level_up/star_glow.png" });

                CTextImageElement rewardText = rewardPanel.ChildWithTag<CTextImageElement>(eDailyCalendarGoalRewardPanelRewardTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(rewardText, "dly_chl_btm_rwd");

                CTextImageElement rewardCountText = rewardPanel.ChildWithTag<CTextImageElement>(eDailyCalendarGoalRewardPanelRewardCountTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(rewardCountText, "dly_chl_btm_rwd_cnt");

                int rewardCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarChefHatRewardCountForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
                rewardCountText.SetText("+" + rewardCount.ToString());

                // Hat type 1 selects the standard hat icon; every other value, including 0 or
                // unknown types, selects the premium icon.
                int hatType = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(mEventId);
                CRenderElement chefHatImage = rewardPanel.ChildWithTag(eDailyCalendarGoalRewardPanelHatImageTag);
                chefHatImage.ClearGraphics();
                var chefHatGraphicsPaths = new List<string>();
                if (hatType == 1) {
                    chefHatGraphicsPaths.Add("assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png");
                } else {
                    chefHatGraphicsPaths.Add("assets/images/ui_graphics/gameplay_scene/chef_hat_premium_icon.png");
                }
                chefHatImage.SetGraphics(chefHatGraphicsPaths);
            }
        }

        /// <summary>
        /// Configures the goal list and loads its rows. Horizontal padding of 10 is reused as the
        /// border padding, vertical padding is 0, and this object becomes the delegate that builds
        /// the rows. Scrolling is turned off here, but ListElementItemOrder turns it back on when
        /// there are more than two goals. Auto-load is off, so the rows appear only through the
        /// explicit ReloadData call.
        /// </summary>
        public void SetupList() {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            goalTable.renderElement.ClearGraphics();
            goalTable.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            goalTable.SetHorizontalPadding(10);
            goalTable.SetHorizontalBorderPadding(goalTable.GetHorizontalPadding());
            goalTable.SetVerticalPadding(0);
            goalTable.SetDelegate(this);
            goalTable.SetCanScroll(false);
            goalTable.SetAutoLoad(false);
            
            goalTable.ReloadData(false, 500f, false, 0.3f);
            int dayNumber = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
            // On the first showing for a day number the list is offset by 100 here;
            // DialogShowComplete then pans it back to 0 and records the day, so this offset is
            // applied once per day.
            if (!SCDailyCalendarEventManager.Instance.HasShownDailyCalendarGoalItemScrollForDay(dayNumber)) {
                goalTable.PanContentsBy(100);
            }
        }

        /// <summary>
        /// Only the close button tag is handled; any other tag falls through to default and does
        /// nothing. While mCanClose is false the tap is ignored and the dialog stays open.
        /// </summary>
        public void HandleTouchEndEvent(CControlElement target) {
            CControlElement control = target;
            int controlTag = control.renderElement.GetTag();
            switch (controlTag) {
                case (eDailyCalendarGoalCloseButtonTag):
                    if (mCanClose) {
                        bool isDraggingEnabled = false;
                        // The button's Info holds a bool that
                        // DailyCalenderGoalSceneTutorialComplete sets to true. It is read when
                        // present, and a null Info counts as false.
                        if (control.renderElement.GetInfo() != null) {
                            isDraggingEnabled = (bool)control.renderElement.GetInfo();
                        }
                        if (!isDraggingEnabled) {
                            AnimateCalendarScene(1);
                        }
                        else {
                            // The flag is cleared before use, so scene type 2 is passed only on
                            // the first close after the tutorial; later closes pass type 1.
                            control.renderElement.SetInfo(false);
                            AnimateCalendarScene(2);
                        }
                        dialogScene.CloseDialog();
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Looks up the calendar scene under the UI scene by tag and asks it to animate with the
        /// given scene type. Nothing happens when that scene is missing or hidden.
        /// </summary>
        public void AnimateCalendarScene(int sceneType) {
            SCDailyCalendarScene dailyCalendarScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalendarScene>((uint)eDailyCalendarSceneTag, false);
            if (dailyCalendarScene != null && dailyCalendarScene.renderElement.IsVisible()) {
                dailyCalendarScene.AnimateToShowScene(false, sceneType);
            }
        }

        /// <summary>
        /// Forwards the update to the dialog, then refreshes the countdown. The remaining time is
        /// the goal duration minus the time elapsed since today's goal day started. For example,
        /// with a duration of 86400, a start of 1000 and a current time of 4600, it shows 86400 -
        /// 3600 = 82800 through GetShortStringForTime.
        /// </summary>
        public void UpdateScene(object inVal)
        { 
            dialogScene.UpdateScene(inVal);

            double cTime = SCGameTimeManager.Instance().GetCurrentTime();
            double eTime = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalDayStartTimeForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
            int duration = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalDuration();
            
            double timeRemaining = duration - (cTime - eTime);
            CTextImageElement timeText = renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalTimeRemainingTextTag, true);
            if (timeText) {

                timeText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PP_TME_REM") + " " + SCUtilities.GetShortStringForTime(timeRemaining));
            }
        }
        
        /// <summary>
        /// Runs once the dialog's show animation ends. Goals are checked first, so a fully
        /// completed day closes the dialog at once. SetAnimateShowHide(true) is set only now, after
        /// the first show.
        /// </summary>
        public void DialogShowComplete(object inObject)
        {
            CheckAllGoalsAcheived();
            dialogScene.SetAnimateShowHide(true);
            int dayNumber = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
            if (!SCDailyCalendarEventManager.Instance.HasShownDailyCalendarGoalItemScrollForDay(dayNumber)) {
                // Pan the content to indicate the user that there are items which they missed..
                CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
                // Pans back from the offset of 100 applied in SetupList, then stores the day
                // number so neither step repeats for that day.
                goalTable.PanContentsBy(0f, true);
                SCDailyCalendarEventManager.Instance.SetDailyCalendarGoalItemScrollShownForDay(dayNumber);
            }

            // While tutorial step 314 is unfinished, the close button and reward panel stay hidden
            // until DailyCalenderGoalSceneTutorialComplete shows them again, so the player cannot
            // close the dialog during that step.
            if (!SCTutorialManager.Instance().IsTutorialStepCompleted(314)) {
                SCTutorialManager.Instance().ShowTutorialStep(314);
                renderElement.ChildWithTag(eDailyCalendarGoalCloseButtonTag).SetIsVisible(false);
                renderElement.ChildWithTag(eDailyCalendarGoalRewardPanelTag).SetIsVisible(false);
            }
        }

        /// <summary>
        /// Restores what DialogShowComplete hid for the tutorial. Setting the close button's Info
        /// to true makes the next close pass scene type 2 to the calendar scene.
        /// </summary>
        public void DailyCalenderGoalSceneTutorialComplete() {
            CRenderElement closeButton = renderElement.ChildWithTag(eDailyCalendarGoalCloseButtonTag);
            closeButton.SetIsVisible(true);
            closeButton.SetInfo(true);

            renderElement.ChildWithTag(eDailyCalendarGoalRewardPanelTag).SetIsVisible(true);
        }

        /// <summary>
        /// Handler for a row's contribute button. The row is the list's current index taken as x +
        /// y, the same sum GetItemAtIndex uses to build row inX + inY.
        /// </summary>
        public void ItemAddTapEnded(object inObject) {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CPoint orderIndex = goalTable.GetCurrentIndex();
            int index = (int)(orderIndex.x + orderIndex.y);
            // While a tutorial is active, only tutorial step 316 acting on row 0 contributes. That
            // path also finishes the tutorial UI, notifies the tutorial handler and stops the
            // button bounce. Any other tap during a tutorial is ignored.
            if (SCTutorialManager.Instance().GetIsTutorialActive()) {
                if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316 && index == 0) {
                    AddItem(index);
                    DailyCalenderGoalSceneTutorialComplete();
                    SCTutorialManager.Instance().GetTutorialHandler().DailyCalendarGoalSceneCallback();
                    RemoveContributeButtonAnimation();
                }
            }
            else {
                // Outside the tutorial a tap is ignored while mSelectedIndex is set, so a second
                // contribution cannot start during the previous one's reward sequence.
                if (index >= 0 && mSelectedIndex == -1) {
                    AddItem(index);
                }
            }
        }

        /// <summary>
        /// Decrements the chosen count for the current row; unlike the contribute tap, it has no
        /// busy check.
        /// </summary>
        public void ItemDecreaseTapEnded(object inObject) {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CPoint orderIndex = goalTable.GetCurrentIndex();
            int index = (int)(orderIndex.x + orderIndex.y);
            if (index >= 0) {
                DecreaseItemCount(index);
            }
        }

        /// <summary>
        /// Increments the chosen count for the current row; like the decrement handler, it only
        /// needs a non-negative index.
        /// </summary>
        public void ItemIncreaseTapEnded(object inObject) {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CPoint orderIndex = goalTable.GetCurrentIndex();
            int index = (int)(orderIndex.x + orderIndex.y);
            if (index >= 0) {
                IncreaseItemCount(index);
            }
        }

        /// <summary>
        /// Returns the cash price of producing inRequiredCount units of an item the player lacks;
        /// AddItem shows it in the instant dialog. For a recipe it adds the goodies of every
        /// associated item, converts that total to cash, then adds cash for cook time. Farm items
        /// cost their goodies times the count converted to cash. Any other entity type, or a recipe
        /// count of 0 or less, returns 0.
        /// </summary>
        private int GetBypassCashCount(int inItemId, int inRequiredCount) {
            int bypassCashCount = 0;
            SCGameEntity itemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);

            if (itemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
                if (itemEntity != null && inRequiredCount > 0) {
                    List<SCAssociatedItemInfo> associatedItems = itemEntity.GetAssociatedItems();
                    int totalGoodiesRequired = 0;
                    int totalCashRequired = 0;
                    int intermediateCashRequired = 0;
                    // For each associated item, countRequired is its per-unit count times the
                    // units missing. For example, 2 per unit with 4 missing gives 8.
                    foreach (SCAssociatedItemInfo itemInfo in associatedItems) {
                        SCGameEntity associatedItem = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
                        int countRequired = itemInfo.mCount * inRequiredCount;
                        // An associated item that is itself a recipe adds its own ingredients'
                        // goodies and the cash for its cook time times countRequired. Recursion
                        // stops here: the sub-recipe's associated items are priced by their
                        // goodies only.
                        if (associatedItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
                            int associatedItemGoodiesRequired = 0;
                            SCGameEntity itemEntityOfAssociatedItem = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
                            List<SCAssociatedItemInfo> associatedItemsofRecipes = itemEntityOfAssociatedItem.GetAssociatedItems();
                            foreach (SCAssociatedItemInfo associatedItemInfo in associatedItemsofRecipes) {
                                SCGameEntity associatedItemOfAssociatedItem = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItemInfo.mItemID);
                                associatedItemGoodiesRequired += associatedItemOfAssociatedItem.GetGoodiesRequired() * associatedItemInfo.mCount;
                            }
                            totalGoodiesRequired += associatedItemGoodiesRequired * countRequired;
                            // intermediateCashRequired is overwritten for each sub-recipe but
                            // added to the total on the next line, so no earlier value is lost.
                            intermediateCashRequired = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(itemEntityOfAssociatedItem.GetBuildTime() * countRequired), SCTimeLinearType.eSCPurposeRecipeCook);
                            totalCashRequired += intermediateCashRequired;
                        }else {
                            totalGoodiesRequired += associatedItem.GetGoodiesRequired() * countRequired;
                        }
                    }
                    
                    // The goodies are converted to cash once, on the grand total, and not per
                    // item. The top recipe's own cook time, build time times inRequiredCount, is
                    // then priced and added.
                    totalCashRequired += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesRequired);
                    intermediateCashRequired = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(itemEntity.GetBuildTime() * inRequiredCount), SCTimeLinearType.eSCPurposeRecipeCook);
                    totalCashRequired += intermediateCashRequired;
                    bypassCashCount += totalCashRequired;
                }
            }else if(itemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
                int totalGoodiesRequired = 0;
                totalGoodiesRequired += itemEntity.GetGoodiesRequired() * inRequiredCount;
                bypassCashCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesRequired);
            }


            return bypassCashCount;
        }

        /// <summary>
        /// Builds one list row as a CCounterElement and returns its render element. The list calls
        /// it through ListElementItemAtIndex. The row is filled only when the index is below the
        /// goal count. The goal info is stored as the row's Info, so the callout and colour
        /// callbacks can read the goal type and id back from the row.
        /// </summary>
        public CRenderElement GetItemAtIndex(int inX, int inY) {
            
            int itemIndex = inX + inY;
            CCounterElement counter = null;
            CRenderElement itemCalloutContainer = null;
            SCDailyCalendarEventGoalInfo goalInfo = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventGoalInfoAtIndex(itemIndex);

            int eventGoalCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalCount(); 
            int goalTypeOfItem = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(itemIndex);
            int goalIdOfItem = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(itemIndex);
            int goalItemRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(itemIndex);
            int goalItemAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(itemIndex);

            int itemInStoreCount = 0;
            itemInStoreCount = GetItemInStoreCount(goalIdOfItem, goalTypeOfItem);
            if (itemIndex < eventGoalCount) {
                counter = new GameObject().AddComponent<CCounterElement>();
                SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                // The row schema is loaded and the touch handlers attached before SetInfo and the
                // tag lookups below, since the children they search for exist only after loading.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(counter.renderElement, UIScene.renderScene, "main_ui/daily_calendar_goal_list", false);
                counter.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                counter.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                // Every change of the counter's count calls UpdateGoalItemCountList, which
                // recolours the count text against the current store count.
                counter.SetCountDidChangeSelector(UpdateGoalItemCountList);

                counter.renderElement.SetInfo(goalInfo);
                counter.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                itemCalloutContainer = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemDetailContainerTag);

                // The recipe detail callout schema is loaded into its container once per row and
                // kept hidden until ShowRecipeDetails shows it.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(itemCalloutContainer, UIScene.renderScene, "main_ui/daily_calendar_goal_list_callout", true);
                CRenderElement addItemButtonHighlight = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemContributeHighlightTag);
                if (addItemButtonHighlight != null) {
                    addItemButtonHighlight.SetIsVisible(false);
                }

                CRenderElement counterContainer = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemCounterContainerTag);
                CControlElement addButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemAddButtonTag, true);
                // Only the contribute button gets an explicit target here. The plus and minus
                // buttons are handed to the counter by tag through SetPlusButtonTag and
                // SetMinusButtonTag.
                addButton.AddTarget(ItemAddTapEnded, CTouchEventType.CTouchEnd);

                CControlElement plusButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterPlusButtonTag, true);
                CControlElement minusButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterMinusButtonTag, true);

                CRenderElement tutorialHightLight = counter.renderElement.ChildWithTag((uint)eTutorialHighLightImageTag);
                tutorialHightLight.SetIsVisible(false);

                CTextImageElement goalRequiredCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemRequiredCountTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(goalRequiredCountText, "dly_chl_scne_goal_cnt");
                goalRequiredCountText.SetText(string.Format("{0}", goalItemRequiredCount));
                goalRequiredCountText.renderElement.SetIsVisible(false);
                itemCalloutContainer.SetIsVisible(false);

                counter.SetPlusButtonTag(eDailyCalendarGoalItemCounterPlusButtonTag);
                counter.SetMinusButtonTag(eDailyCalendarGoalItemCounterMinusButtonTag);
                counter.SetCountTextTag(eDailyCalendarGoalItemCounterTextTag);
                // The counter ranges from 1 up to the amount still missing. For example, with 10
                // required and 4 added the maximum is 6.
                counter.SetMaxCount(goalItemRequiredCount - goalItemAddedCount);
                counter.SetMinCount(1);
                counter.SetUp();
                
                CTextImageElement itemName = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemNameTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(itemName, "dly_chl_scne_goal_desc");

                CTextImageElement counterCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(counterCountText, "dly_cal_scne_lst_cnt");
                // Sets the starting count from the store. An empty store shows 1 in red, to flag
                // that the player lacks the item. A store above the remaining amount is capped at
                // the remaining amount. Otherwise the full store count is used. For example, with
                // 6 remaining: a store of 9 shows 6, a store of 3 shows 3, and a store of 0 shows
                // 1 in red.
                if (itemInStoreCount == 0) {
                    itemInStoreCount = 1;
                    counter.SetCount(itemInStoreCount);
                    counterCountText.SetText("" + itemInStoreCount);
                    counterCountText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                }
                else if (itemInStoreCount > goalItemRequiredCount - goalItemAddedCount) {
                    counter.SetCount(goalItemRequiredCount - goalItemAddedCount);
                    counterCountText.SetText("" + (goalItemRequiredCount - goalItemAddedCount));
                    counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                }
                else {
                    counter.SetCount(itemInStoreCount);
                    counterCountText.SetText("" + itemInStoreCount);
                    counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                }
                // Records the store count, which is already replaced by 1 when the store was
                // empty. When that exceeds the remaining amount, the write at the plus-button
                // check overwrites it with the remaining amount, so a store of 9 with 6 remaining
                // ends as 6.
                AddToDictionary(mGoalItemCountList, itemIndex, itemInStoreCount);
                // Minus is disabled at a count of 1 or less because the counter minimum is 1. Plus
                // is disabled once the count reaches the remaining amount.
                if (itemInStoreCount <= 1) {
                    minusButton.SetIsActive(false);
                   
                }
                if (itemInStoreCount >= goalItemRequiredCount - goalItemAddedCount) {
                    plusButton.SetIsActive(false);
                    AddToDictionary(mGoalItemCountList, itemIndex, goalItemRequiredCount - goalItemAddedCount);
                }

                CTextImageElement addButtonText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemAddButtonTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(addButtonText, "dly_cal_scne_lst_add");
                addButtonText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CONTRIBUTE"));

                CTextImageElement fillInfoText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemContributeCountTextTag, true);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(fillInfoText, "dly_cal_scne_lst_fil");
                // The fill text shows added over required, for example "4/10"; after a
                // contribution DoItemAddingAnimation rewrites it.
                fillInfoText.SetText("" + goalItemAddedCount + "/" + goalItemRequiredCount + "");

                // The detail button starts hidden and empty and is shown only for recipe goals.
                // Touch begin opens the callout, a drag hides it once the finger moves, and touch
                // end or cancel hides it.
                CControlElement showDetailButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemDetailButtonTag, true);
                showDetailButton.renderElement.SetIsVisible(false);
                showDetailButton.renderElement.ClearGraphics();
                showDetailButton.AddTarget(ShowRecipeDetails, CTouchEventType.CTouchBegin);
                showDetailButton.AddTarget(HideRecipeDetailsOnTouchMove, CTouchEventType.CTouchDrag);
                showDetailButton.AddTarget(HideRecipeDetailsOnTouchEnded, CTouchEventType.CTouchEnd);
                showDetailButton.AddTarget(HideRecipeDetailsOnTouchEnded, CTouchEventType.CTouchCancelled);

                CRenderElement ingredientImage = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemIngredientImageTag);
                ingredientImage.SetIsVisible(false);
                ingredientImage.ClearGraphics();

                // Goal type 1 is treated as a recipe and type 2 as an ingredient, the same split
                // GetItemInStoreCount uses to read cooked recipes or available ingredients. A
                // recipe row draws the completed dish into the detail button at 1.5 scale.
                if (goalTypeOfItem == 1) {
                    SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalIdOfItem);
                    if (recipeEntity != null) {
                        showDetailButton.renderElement.SetIsVisible(true);
                        showDetailButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                        SCGameObjectManager.Instance.FillRecipeForElement(showDetailButton.renderElement, goalIdOfItem, SCCookStates.eSCCookStateComplete, true);
                        showDetailButton.renderElement.SetScaleValue(CGeometry.CPointMake(1.5f, 1.5f));
                    }
                    string itemName1 = CLocalizationManager.Instance().GetLocalizedStringForKey(recipeEntity.GetEntityName());
                    itemName.SetText(itemName1);
                }else if (goalTypeOfItem == 2) {
                    SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalIdOfItem);
                    if (ingredientEntity != null) {
                        ingredientImage.SetIsVisible(true);
                        // The ingredient image path is the ingredient image folder from the entity
                        // manager, a slash, then the entity's image name.
                        string ingredientsFolder = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
                        string ingredientImageName = ingredientsFolder + "/" + ingredientEntity.GetIngredientImageName();
                        List<string> GraphicPaths = new List<string>();
                        GraphicPaths.Add(ingredientImageName);

                        ingredientImage.SetGraphics(GraphicPaths);
                    }
                    string itemName2 = CLocalizationManager.Instance().GetLocalizedStringForKey(ingredientEntity.GetEntityName());
                    itemName.SetText(itemName2);
                }
                
                // A goal already filled shows the highlight, the tutorial highlight image and the
                // required-count text, and hides every counter and contribute control. The row
                // then no longer accepts contributions.
                if (goalItemAddedCount >= goalItemRequiredCount) {
                    addItemButtonHighlight.SetIsVisible(true);
                    tutorialHightLight.SetIsVisible(true);
                    goalRequiredCountText.renderElement.SetIsVisible(true);
                    addButtonText.renderElement.SetIsVisible(false);
                    fillInfoText.renderElement.SetIsVisible(false);
                    minusButton.renderElement.SetIsVisible(false);
                    plusButton.renderElement.SetIsVisible(false);
                    addButton.renderElement.SetIsVisible(false);
                    addButtonText.renderElement.SetIsVisible(false);
                    counterCountText.renderElement.SetIsVisible(false);
                    counterContainer.SetIsVisible(false);
                }
            }
            return counter.renderElement;
        }

        /// <summary>
        /// Touch-begin target of a row's detail button. The row's counter is found on the button's
        /// parent, and the goal id comes from the counter's Info. The recipe's first station, if
        /// any, gives the station name; it stays empty when the recipe has no stations.
        /// </summary>
        private void ShowRecipeDetails(object inObject) {

            CControlElement control = (CControlElement)inObject;
            CCounterElement counter = control.renderElement.GetParentElement().gameObject.GetComponent<CCounterElement>();
            SCDailyCalendarEventGoalInfo info = (SCDailyCalendarEventGoalInfo)counter.renderElement.GetInfo();
            CRenderElement calloutContainer = null;
            // Stores where the touch began so the drag handler can tell whether the finger has
            // moved.
            mSlotTouchPoint = CEventManager.Instance().GetTouchPoint();
            
            int recipeId = info.mGoalId;
            SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)recipeId);
            SCGameEntity station = null;
            if (entity != null && entity.GetStations().Count > 0) {
                station = SCGameEntityManager.Instance.GetGameEntity((uint)entity.GetStations()[0]);
            }
            string stationName = string.Empty;
            if (station != null) {
                stationName = station.GetEntityName();
            }
            if (counter != null) {
                calloutContainer = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemDetailContainerTag);
            }
            if (calloutContainer != null) {
                calloutContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect touchFrame = control.renderElement.GetFrame();
                CRect calloutFrame = calloutContainer.GetFrame();
                CRect tempFrame = CGeometry.CRectMake(touchFrame.origin.x + calloutFrame.size.width / 4, touchFrame.origin.y + (touchFrame.size.height - calloutFrame.size.height) / 2, calloutFrame.size.width, calloutFrame.size.height);
                calloutContainer.SetIsVisible(true);
                CTextImageElement stationNameTextElement =  calloutContainer.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemDetailStationNameTextTag, true);
                CTextImageElement cookingTimeTextElement = calloutContainer.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemDetailCookingTimeTextTag, true);

                if (stationNameTextElement != null) {
                    // Both callout texts reuse the order scene's cook-station and cook-time
                    // configs. On iPad the time text is re-fonted at size 16 with that config's
                    // font name.
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(stationNameTextElement, "or_scene_cook_app");
                    stationNameTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(stationName));

                }
                if (cookingTimeTextElement != null) {
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(cookingTimeTextElement, "or_scene_cook_time");
                    SCTextDetails textDetails = SCTextConfigManager.Instance().GetTextDetails("or_scene_cook_time");
                    if (SCUtilities.IsDeviceIPad()) {
                        cookingTimeTextElement.SetFontWithSize(textDetails.mFontName, 16, true);
                    }
                    // The cook time shown is the recipe's build time formatted by
                    // GetShortStringForTime.
                    cookingTimeTextElement.SetText(SCUtilities.GetShortStringForTime(entity.GetBuildTime()));
                }
            }
        }

        /// <summary>
        /// Hides the callout only when the drag point differs from the point recorded in
        /// ShowRecipeDetails, so a drag event without movement leaves it open. The tag check
        /// ignores any other control that routes here.
        /// </summary>
        private void HideRecipeDetailsOnTouchMove(object inObject) {

            CPoint TouchPoints = CEventManager.Instance().GetTouchPoint();
            CControlElement control = (CControlElement)inObject;
            if (control.renderElement.GetTag() == eDailyCalendarGoalItemDetailButtonTag) {
                if (!(CGeometry.CPointEqualToPoint(TouchPoints, mSlotTouchPoint))) {
                    CCounterElement counter = control.renderElement.GetParentElement().gameObject.GetComponent<CCounterElement>();
                    if (counter != null) {
                        CRenderElement calloutContainer = counter.renderElement.ChildWithTag((uint)(eDailyCalendarGoalItemDetailContainerTag));
                        calloutContainer.SetIsVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// End and cancel always hide the callout, whatever the finger did; the tag check restricts
        /// this to the detail button.
        /// </summary>
        private void HideRecipeDetailsOnTouchEnded(object inObject) {
            CControlElement control = (CControlElement)inObject;
            if (control.renderElement.GetTag() == eDailyCalendarGoalItemDetailButtonTag) {
                CCounterElement counter = control.renderElement.GetParentElement().GetComponent<CCounterElement>();
                if (counter != null) {
                    CRenderElement calloutContainer = counter.renderElement.ChildWithTag((uint)(eDailyCalendarGoalItemDetailContainerTag));
                    calloutContainer.SetIsVisible(false);
                }
            }
        }

        /// <summary>
        /// Count-change callback set in GetItemAtIndex. It recolours the count text white when the
        /// store covers the chosen count and red when it does not. During tutorial steps 315 and
        /// 316 the text stays white even when short. It does not write mGoalItemCountList; AddItem
        /// reads the counter's own count when contributing.
        /// </summary>
        public void UpdateGoalItemCountList(object inObject) {
            if (inObject != null) {
                CCounterElement counter = (CCounterElement)inObject;
                SCDailyCalendarEventGoalInfo goalInfo = (SCDailyCalendarEventGoalInfo)counter.renderElement.GetInfo();
                if (goalInfo != null) {
                    int goalType = goalInfo.mGoalType;
                    int goalId = goalInfo.mGoalId;
                    int itemInStoreCount = 0;

                    //Get the count of the item currently in store.
                    itemInStoreCount = GetItemInStoreCount(goalId, goalType);
                    int currentCount = counter.GetCount();
                    CTextImageElement counterCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
                    if (itemInStoreCount >= currentCount) {
                        counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                    }
                    else {
                        if (SCTutorialManager.Instance().GetIsTutorialActive()) {
                            if ((SCTutorialManager.Instance().GetCurrentTutorialNumber() == 315) || (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316)) {
                                counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                                return;
                            }
                        }
                        counterCountText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                    }
                }
            }
        }

        /// <summary>
        /// Lays rows out as one column by goal-count rows. Scrolling is enabled for more than two
        /// goals, which overrides the SetCanScroll(false) set in SetupList. For example, 3 goals
        /// return (1, 3) and scroll, while 2 goals return (1, 2) and do not.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement) {
            CPoint coordinates = CGeometry.CPointZero;
            int eventGoalCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalCount();
            coordinates = CGeometry.CPointMake(1, eventGoalCount);

            if (coordinates.y > 2) {
                inListElement.SetCanScroll(true);
            }else {
                inListElement.SetCanScroll(false);
            }

            return coordinates;
        }

        /// <summary>
        /// The list asks for each row through here; the whole build happens in GetItemAtIndex.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY) {
            CRenderElement item = null;

            item = GetItemAtIndex(inX, inY); 
            return item;
        }

        /// <summary>
        /// Every row takes the size of the row schema, so all rows are the same size.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement) {
            CSize itemSize = CGeometry.CSizeZero;
            itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/daily_calendar_goal_list");
            return itemSize;
        }

        /// <summary>
        /// Confirm callback of the instant dialog shown by AddItem. It repeats the contribution for
        /// the stored row with the store check bypassed, then clears the pending row.
        /// </summary>
        public void DoInstantContribution(object inObject) {
            AddItem(mInstantContributionIndex, true);
            mInstantContributionIndex = -1;
        }
        /// <summary>
        /// Contributes the row's chosen count to its goal. The amount is the counter's current
        /// count, capped at what is still missing. For example, with 10 required, 4 added and a
        /// counter at 8, it adds 6. When the store holds enough, or the call is instant, the goal
        /// is updated and the items are taken from the store. When the store is short, the call
        /// instead offers an instant purchase for the shortfall.
        /// </summary>
        public void AddItem(int inIndex, bool inInstantContribute = false) {
            
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CCounterElement counter = goalTable.GetObjectAtIndex(inIndex, 0).GetComponent<CCounterElement>();
            if (counter != null) {
                int goalCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(inIndex);
                int goalAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(inIndex);
                int proposedCont = goalCount - goalAddedCount;

                // The counter element's own count is copied into the dictionary first, so changes
                // made through the counter's plus and minus buttons are the ones contributed.
                AddToDictionary(mGoalItemCountList, inIndex, counter.GetCount());
                int countForAdd = mGoalItemCountList.ContainsKey(inIndex) ? mGoalItemCountList[inIndex] : 0;
                if (countForAdd > proposedCont) {
                    countForAdd = proposedCont;
                }
                int goalTypeOfItem = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(inIndex);
                int goalIdOfItem = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(inIndex);
                int itemInStoreCount = 0;

                //Get the count of the item currently in store.
                itemInStoreCount = GetItemInStoreCount(goalIdOfItem, goalTypeOfItem);
                // Tutorial step 316 always takes the instant path, so the tutorial contribution
                // succeeds even when the store is short.
                if (SCTutorialManager.Instance().GetIsTutorialActive() && SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316) {
                    inInstantContribute = true;
                }
                if (itemInStoreCount >= countForAdd || inInstantContribute) {
                    // Order matters: the selected row and quantity are stored before the delayed
                    // reward animation reads them, and the goal's added count is updated before
                    // being re-read below.
                    mSelectedIndex = inIndex;
                    SCDailyCalendarEventManager.Instance.AddToDailyCalendarGoalItemAddedCntAtIndex(inIndex, countForAdd);
                    mSelectedItemAddedCount = countForAdd;
                    // Type 1 consumes cooked recipes and type 2 consumes ingredients; any other
                    // type updates the goal without consuming anything.
                    if (goalTypeOfItem == 1) {
                        SCGameStateManager.Instance.UseRecipe((uint)goalIdOfItem, countForAdd);
                    }else if (goalTypeOfItem == 2) {
                        SCGameStateManager.Instance.UseIngredient((uint)goalIdOfItem, countForAdd);
                    }

                    CControlElement addButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemAddButtonTag, true);
                    CControlElement plusButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterPlusButtonTag, true);
                    CControlElement minusButton = counter.renderElement.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterMinusButtonTag, true);

                    goalCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(inIndex);
                    goalAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(inIndex);
                    CTextImageElement counterCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
                    itemInStoreCount = GetItemInStoreCount(goalIdOfItem, goalTypeOfItem);

                    // The counter is reset with the same three-way rule as in GetItemAtIndex,
                    // using the store and remaining amounts after this contribution.
                    if (itemInStoreCount == 0) {
                        itemInStoreCount = 1;
                        counter.SetCount(itemInStoreCount);
                        counterCountText.SetText("" + itemInStoreCount);
                        counterCountText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                    } else if (itemInStoreCount > goalCount - goalAddedCount) {
                        counter.SetCount(goalCount - goalAddedCount);
                        counterCountText.SetText("" + (goalCount - goalAddedCount));
                        counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                    } else {
                        counter.SetCount(itemInStoreCount);
                        counterCountText.SetText("" + itemInStoreCount);
                        counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                    }
                    AddToDictionary(mGoalItemCountList, inIndex, itemInStoreCount);
                    // Minus is off at exactly 1 and on above that. Plus is also turned off when
                    // the new count equals the remaining amount.
                    if (itemInStoreCount == 1) {
                        minusButton.SetIsActive(false);
                    } else if (itemInStoreCount > 0) {
                        minusButton.SetIsActive(true);
                    }else {
                        minusButton.SetIsActive(false);
                        plusButton.SetIsActive(false);
                    }
                    if (itemInStoreCount == goalCount - goalAddedCount) {
                        plusButton.SetIsActive(false);
                    }
                    // A goal that is now full gets the completed-row layout and fires the
                    // completion analytics event with the entity name and required count.
                    // Otherwise the counter maximum shrinks to the new remaining amount, for
                    // example from 6 to 3 after adding 3 of 10 with 4 already added.
                    if (goalAddedCount >= goalCount) {
                        CRenderElement addItemButtonHighlight = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemContributeHighlightTag);
                        CRenderElement counterContainer = counter.renderElement.ChildWithTag((uint)eDailyCalendarGoalItemCounterContainerTag);
                        CTextImageElement addButtonText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemAddButtonTextTag, true);
                        CTextImageElement fillInfoText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemContributeCountTextTag, true);
                        CRenderElement tutorialHightLight = counter.renderElement.ChildWithTag((uint)eTutorialHighLightImageTag);
                        CTextImageElement goalRequiredCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemRequiredCountTextTag, true);
                        
                        addItemButtonHighlight.SetIsVisible(true);
                        tutorialHightLight.SetIsVisible(true);
                        goalRequiredCountText.renderElement.SetIsVisible(true);
                        fillInfoText.renderElement.SetIsVisible(false);
                        plusButton.renderElement.SetIsVisible(false);
                        minusButton.renderElement.SetIsVisible(false);
                        addButton.renderElement.SetIsVisible(false);
                        addButtonText.renderElement.SetIsVisible(false);
                        counterCountText.renderElement.SetIsVisible(false);
                        counterContainer.SetIsVisible(false);

                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)goalIdOfItem);
                        if (entity != null) {
                            SCEventManager.Instance.SendDailyCalendarEventGoalCompletedEvent(entity.GetEntityName(), goalCount);
                        }
                    }else {
                        counter.SetMaxCount(goalCount - goalAddedCount);
                    }
                    // User progress is sent at most once per calendar day number, guarded by the
                    // sent flag for that day.
                    if (!SCDailyCalendarEventManager.Instance.IsUserProgressSent(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber())) {
                        SCDailyCalendarEventManager.Instance.SetCalendarEventUserProgress();
                        SCDailyCalendarEventManager.Instance.SetUserProgressSentForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
                    }
                    SCGameEntity contributeItemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalIdOfItem);
                    // The storage deduction popup shows the full contributed quantity, including
                    // on the instant path.
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageDeductionUI(contributeItemEntity, countForAdd, true);

                    // Show item added animation
                    renderElement.PerformSelectorAfterDelay(ShowAddingItemCoinsXpAnimation, 2);

                    // The dialog can be closed only after the animation completes
                    mCanClose = false;
                    // Sets the daily-calendar custom dimension to true, only after a successful
                    // contribution.
                    SCEventManager.Instance.SetDailyCalendarCustomDimension(true);
                }else {
                    // Prices only the shortfall. For example, a count of 6 with 2 in store prices
                    // 4 units through GetBypassCashCount. The row is remembered so
                    // DoInstantContribution can finish the contribution if the player confirms.
                    int instantContriCost = GetBypassCashCount(goalIdOfItem, countForAdd - itemInStoreCount);
                    List<int> items = new List<int>();
                    items.Add(goalIdOfItem);
                    mInstantContributionIndex = inIndex;                    
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)instantContriCost, items, DoInstantContribution, null, null);
                }
            }
        }

        /// <summary>
        /// Lowers the row's chosen count by one in mGoalItemCountList and the displayed text; the
        /// counter element's own count is not changed here. At 1 or below, minus turns off and plus
        /// stays on only while more than 1 is missing. Above 1, plus turns back on while below the
        /// remaining amount. The text turns red when the count exceeds the store count.
        /// </summary>
        public void DecreaseItemCount(int inIndex) {
            int goalType = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(inIndex);
            int goalId = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(inIndex);
            int goalItemRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(inIndex);
            int goalItemAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(inIndex);
            int proposedCont = goalItemRequiredCount - goalItemAddedCount;
            int itemInStoreCount = 0;

            //Get the count of the item currently in store.
            itemInStoreCount = GetItemInStoreCount(goalId, goalType);
            
            CListElement goalTable= renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CRenderElement counter = goalTable.GetObjectAtIndex(inIndex, 0);
            if (counter != null) {
                int currentCount = mGoalItemCountList.ContainsKey(inIndex) ? mGoalItemCountList[inIndex] : 0;
                currentCount--;
                CTextImageElement counterCountText = counter.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
                counterCountText.SetText(currentCount.ToString());
                AddToDictionary(mGoalItemCountList, inIndex, currentCount);

                CControlElement minusButton = counter.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterMinusButtonTag, true);
                CControlElement plusButton = counter.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterPlusButtonTag, true);
                if (currentCount <= 1) {
                    minusButton.SetIsActive(false);
                    plusButton.SetIsActive(false);
                    if (proposedCont > 1) {
                        plusButton.SetIsActive(true);
                    }
                } else if (currentCount < proposedCont) {
                    plusButton.SetIsActive(true);
                }
                if (currentCount > itemInStoreCount) {
                    counterCountText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                }else {
                    counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                }
            }
        }

        /// <summary>
        /// Raises the row's chosen count by one in mGoalItemCountList and the text, without
        /// touching the counter element's count. Reaching the remaining amount turns plus off, and
        /// minus stays on for any positive count. For example, with 6 missing, going from 5 to 6
        /// disables plus. The text is red when the count exceeds the store count.
        /// </summary>
        public void IncreaseItemCount(int inIndex) {
            int goalType = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(inIndex);
            int goalId = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(inIndex);
            int goalItemRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(inIndex);
            int goalItemAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(inIndex);
            int proposedCont = goalItemRequiredCount - goalItemAddedCount;
            int itemInStoreCount = 0;

            //Get the count of the item currently in store.
            itemInStoreCount = GetItemInStoreCount(goalId, goalType);

            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CRenderElement counter = goalTable.GetObjectAtIndex(inIndex, 0);
            if (counter != null) {
                int currentCount = mGoalItemCountList.ContainsKey(inIndex) ? mGoalItemCountList[inIndex] : 0;
                currentCount++;
                CTextImageElement counterCountText = counter.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
                counterCountText.SetText(currentCount.ToString());
                AddToDictionary(mGoalItemCountList, inIndex, currentCount);

                CControlElement minusButton = counter.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterMinusButtonTag, true);
                CControlElement plusButton = counter.ChildWithTag<CControlElement>((uint)eDailyCalendarGoalItemCounterPlusButtonTag, true);
                if (currentCount >= proposedCont) {
                    plusButton.SetIsActive(false);
                    minusButton.SetIsActive(true);
                } else if (currentCount > 0) {
                    minusButton.SetIsActive(true);
                }
                if (currentCount > itemInStoreCount) {
                    counterCountText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
                } else {
                    counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                }
            }
        }
        
        /// <summary>
        /// Reads the player's stock for a goal item: cooked recipes for type 1 and available
        /// ingredients for type 2. An id absent from the store, or any other goal type, gives 0.
        /// </summary>
        private int GetItemInStoreCount(int inGoalItemId, int inGoalType) {
            int itemInStoreCount = 0;
            if (inGoalType == 1) {
                Dictionary<uint, uint> itemList = SCGameStateManager.Instance.GetCookedRecipes();
                itemInStoreCount = (int)(itemList.ContainsKey((uint)inGoalItemId) ? itemList[(uint)inGoalItemId] : 0);
            }else if (inGoalType == 2) {
                Dictionary<uint, uint> itemList = SCGameStateManager.Instance.GetAvailableIngredients();
                itemInStoreCount = (int)(itemList.ContainsKey((uint)inGoalItemId) ? itemList[(uint)inGoalItemId] : 0);
            }
            return itemInStoreCount;
        }


        /// <summary>
        /// Runs 2 delay units after a successful AddItem. It refreshes the row's fill text, then
        /// opens the reward dialog.
        /// </summary>
        public void ShowAddingItemCoinsXpAnimation() {
            DoItemAddingAnimation();
            DoXpCoinsAddingAnimation();
        }
        /// <summary>
        /// Rewrites the selected row's "added/required" text from the manager after the
        /// contribution, for example "7/10". It does nothing once mSelectedIndex has been reset to
        /// -1.
        /// </summary>
        public void DoItemAddingAnimation() {
            if (mSelectedIndex >= 0) {
                int goalRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(mSelectedIndex);
                int goalAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(mSelectedIndex);
                
                CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
                CRenderElement counter = goalTable.GetObjectAtIndex(mSelectedIndex, 0);
                if (counter != null) {
                    CTextImageElement fillInfoText = counter.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemContributeCountTextTag, true);
                    fillInfoText.SetText(goalAddedCount.ToString() + "/" + goalRequiredCount.ToString());
                }
            }
        }

        /// <summary>
        /// Forwards straight to the reward dialog; nothing is animated in this method itself.
        /// </summary>
        public void DoXpCoinsAddingAnimation() {
            ShowXpCoinsReceivedAnimation();
        }

        /// <summary>
        /// Builds a floating reward label from the attribute schema and positions it so the star's
        /// touch rect is centred on inRect. For example, an inRect at x 100 with width 40 has its
        /// centre at 120; with a touch rect at x 10 of width 20, the container x is 120 - 10 - 10 =
        /// 100. The element is released after AddChild, leaving it held by its parent.
        /// </summary>
        public void ShowCollectionAnimation(string inIconPath, string inText, CRect inRect, int inZOrder) {
            
            CRenderElement collectionCellContainer = new GameObject().AddComponent<CRenderElement>();
            SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(collectionCellContainer, UIScene.renderScene, "main_ui/attribute_consumed");
            collectionCellContainer.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            CRenderElement starGlow = collectionCellContainer.ChildWithTag(eCollectionStarTag, false);
            CRect containerFrame = collectionCellContainer.GetFrame();
            CRect touchRect = starGlow.GetTouchRect();
            collectionCellContainer.SetIsVisible(true);
            collectionCellContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
            collectionCellContainer.ClearGraphics();
            collectionCellContainer.SetZOrder(inZOrder);
            
            containerFrame.origin.x = inRect.origin.x + inRect.size.width / 2 - touchRect.origin.x - touchRect.size.width / 2;
            containerFrame.origin.y = inRect.origin.y + inRect.size.height / 2 - touchRect.origin.y - touchRect.size.height / 2;
            collectionCellContainer.SetFrame(containerFrame);
            renderElement.AddChild(collectionCellContainer);
            collectionCellContainer.Release();
            starGlow.ClearGraphics();
            // An empty icon path leaves the star transparent, so only the "+" text shows.
            if (inIconPath.Length > 0) {
                starGlow.SetGraphics(new List<string> { inIconPath });
            }
            else {
                starGlow.SetColor(SCDefaults.SC_CLEAR_COLOR);
            }

            CTextImageElement rewardText = collectionCellContainer.ChildWithTag<CTextImageElement>(eCollectionRewardTag, false);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(rewardText, "sge_colet_txt");

            rewardText.SetText("+" + inText);
            rewardText.SetIsNeedToUpdate();
            // The star pulses through two scale steps in sequence, lasting 0.22 and 0.23.
            // Meanwhile the container moves toward a y lower by GetUIScaledY(120) over 1.6 after
            // 0.44, and fades to 0 over 0.8 after 1.2. The fade's end callback removes the
            // container.
            CScaleAnimation starScaleInAnimation = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1f, 1f), CGeometry.CPointMake(1.33f, 1.33f));
            starScaleInAnimation.SetEase(new CEaseCubicIn());
            CScaleAnimation starScaleOutAnimation = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1f, 1f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
            starScaleOutAnimation.SetEase(new CEaseQuadOut());

            CAnimationSequence starScaleInOutSequenceAnimation = new CAnimationSequence();
            starScaleInOutSequenceAnimation.Init(new List<CAnimation> { starScaleInAnimation, starScaleOutAnimation });
            starGlow.AddAnimation(starScaleInOutSequenceAnimation);
            starScaleInOutSequenceAnimation.Release();
            starScaleInAnimation.Release();
            starScaleOutAnimation.Release();

            CMoveAnimation collectionMoveAnimation = new CMoveAnimation();
            collectionMoveAnimation.Init(1.6f, CGeometry.CPointMake(collectionCellContainer.GetFrame().origin.x, collectionCellContainer.GetFrame().origin.y - SCUtilities.GetUIScaledY(120)));
            collectionMoveAnimation.SetDelay(0.44f);
            collectionMoveAnimation.SetEase(new CEaseCubicOut());
            collectionCellContainer.AddAnimation(collectionMoveAnimation);
            collectionMoveAnimation.Release();
            CFadeAnimation collectionFadeOutAnimation = new CFadeAnimation();
            collectionFadeOutAnimation.Init(0.8f, 0);
            collectionFadeOutAnimation.SetDelay(1.2f);
            collectionFadeOutAnimation.SetEase(new CEaseCubicIn());
            collectionFadeOutAnimation.SetHandlerTarget(this);
            collectionFadeOutAnimation.SetAnimationDidEndSelector(CollectionAnimationEnded);
            collectionCellContainer.AddAnimation(collectionFadeOutAnimation);
            collectionFadeOutAnimation.Release();
        }

        /// <summary>
        /// Removes the element that ran the finished animation from its parent; used as the fade
        /// end callback of the floating label.
        /// </summary>
        public void CollectionAnimationEnded(object inEle) {
            CAnimation animation = (CAnimation)inEle;
            CRenderElement animatedElement = animation.GetAnimationReceiver();
            if (animatedElement != null) { 
                animatedElement.RemoveFromParent();
            }
        }

        /// <summary>
        /// Pops an XP/coin icon centred horizontally on inFrame, with its y at the frame origin
        /// minus half its height. The icon is 60×60 on iPad and 40×40 elsewhere, at z-order 130.
        /// When the bounce ends, XpCoinBounceAnimationEnded flies it away.
        /// </summary>
        public void PopXpAndCoins(CRect inFrame) {
            CRenderElement xpCoinIndicator = new GameObject().AddComponent<CRenderElement>();
            List<string> xpCoinIndicatorGraphicsPaths = new List<string>();
            xpCoinIndicatorGraphicsPaths.Add("assets/images/ui_graphics/gameplay_scene/xp_coin_icon.png");
            xpCoinIndicator.SetGraphics(xpCoinIndicatorGraphicsPaths);

            CRect xpCoinIndicatorTargetFrame = CGeometry.CRectMake(inFrame.origin.x + inFrame.size.width / 2 - 30, inFrame.origin.y - inFrame.size.height / 2, 60, 60);
            if (!SCUtilities.IsDeviceIPad()) {
                xpCoinIndicatorTargetFrame = CGeometry.CRectMake(inFrame.origin.x + inFrame.size.width / 2 - 20, inFrame.origin.y - inFrame.size.height / 2, 40, 40);
            }
            xpCoinIndicator.SetFrame(xpCoinIndicatorTargetFrame);
            xpCoinIndicator.SetZOrder(130);
            renderElement.AddChild(xpCoinIndicator);
            SCSchemaManager.Instance.LoadGuideAnimationForElement(xpCoinIndicator, "guide/attribute_bounce", false, XpCoinBounceAnimationEnded);
            xpCoinIndicator.Release();
        }

        /// <summary>
        /// Moves the bounced icon along a bezier curve to (0, 0) over 1.5 with an ease-in; when the
        /// move ends the icon is removed.
        /// </summary>
        public void XpCoinBounceAnimationEnded(object inElement) {
            CRenderElement xpCoinIndicator = ((CAnimation)inElement).GetAnimationReceiver();

            CPoint target = CGeometry.CPointMake(0, 0);
            CBezierCurveMoveAnimation bezierMoveAnimation = new CBezierCurveMoveAnimation();
            bezierMoveAnimation.Init(1.5f, target);
            CEaseBase ease = new CEaseQuadIn();
            bezierMoveAnimation.SetEase(ease);
            bezierMoveAnimation.SetAnimationDidEndSelector(XpCoinsMoveAnimationDidComplete);
            xpCoinIndicator.AddAnimation(bezierMoveAnimation);
            bezierMoveAnimation.Release();
        }

        /// <summary>
        /// Removes the flown icon and then opens the reward dialog.
        /// </summary>
        public void XpCoinsMoveAnimationDidComplete(object inElement) {
            CRenderElement xpCoinIndicator = ((CAnimation)inElement).GetAnimationReceiver();
            xpCoinIndicator.RemoveFromParent();
            ShowXpCoinsReceivedAnimation();
        }

        /// <summary>
        /// Opens the entity collection dialog with coins first and XP second, keyed by their image
        /// tags. The amounts come from the event manager for the selected row and quantity. The
        /// dialog's finish callback, RewardDidFinishEvent, is what unlocks closing.
        /// </summary>
        public void ShowXpCoinsReceivedAnimation() {
            int xpToDisplay = SCDailyCalendarEventManager.Instance.CalculateXpValueForEventWithIndexAndCount(mSelectedIndex, mSelectedItemAddedCount);
            int coinsToDisplay = SCDailyCalendarEventManager.Instance.CalculateCoinValueForEventWithIndexAndCount(mSelectedIndex, mSelectedItemAddedCount);
            
            List<KeyValuePair<int, int>> rewardDetails = new List<KeyValuePair<int, int>>();
            rewardDetails.Add(new KeyValuePair<int, int>(eCoinsImageTag, coinsToDisplay));
            rewardDetails.Add(new KeyValuePair<int, int>(eXPImageTag, xpToDisplay));
            int zorder = renderElement.ChildWithTag(eDailyCalendarGoalCloseButtonTag, false).GetZorder() - 1;
            if (!SCUtilities.IsDeviceIPad()) {
                zorder -= (int)SCUserInterfaceManager.Instance().GetUITopMenuZOrder();
            }
            SCEntityCollectionDialog collectionScene = SCDialogManager.Instance.ShowEntityCollectionDialog(rewardDetails, null, eEntityCollectionSceneTag, 80);
            
            if (collectionScene != null) {
                collectionScene.renderElement.BringToFront();
                SCAudioManager.SC_PLAY_SFX("smooth_flourish_02_48k");
                collectionScene.SetCollectionDidFinishSelector(RewardDidFinishEvent);
                collectionScene.dialogScene.SetBGColor(CGeometry.CRectMake(0, 0, 0, 0.55f));
                collectionScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.2f, 0.2f));
                collectionScene.SetCheckLimit(true);
            }
        }

        /// <summary>
        /// Ends a contribution's reward sequence by allowing close and clearing the selected row.
        /// It then checks for day completion and plays the time-remaining highlight if one was
        /// requested.
        /// </summary>
        public void RewardDidFinishEvent(object inObject){

            mCanClose = true;
            mSelectedIndex = -1;
            CheckAllGoalsAcheived();
            if (mHighlightTimeRemainingText) {
                HighlightTimeRemainingText();
            }
        }

        /// <summary>
        /// Animation end callback that hides the animated image and unlocks closing and selection,
        /// the same reset as RewardDidFinishEvent but without the follow-up checks.
        /// </summary>
        public void BlastAnimEnded(object inElement) {

            CRenderElement blastImage = ((CAnimation)inElement).GetAnimationReceiver();
            if (blastImage != null) {
                blastImage.SetIsVisible(false);
            }
            mCanClose = true;
            mSelectedIndex = -1;
        }

        /// <summary>
        /// When every goal is done, closes the calendar scene at once, shows the goal-completed
        /// scene after a delay of 1, and closes this dialog after 1.0. It runs on show and after
        /// each reward.
        /// </summary>
        public void CheckAllGoalsAcheived() {
            bool allGoalsCompleted = SCDailyCalendarEventManager.Instance.CheckAllGoalsCompleted();
            if (allGoalsCompleted) {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseDailyCalendarScene();
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarGoalCompletedScene,SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 1);
                renderElement.PerformSelectorAfterDelay(dialogScene.CloseDialog, 1.0f);
            }
        }

        /// <summary>
        /// Inserts the key or overwrites its value, so repeated writes for the same row never throw
        /// on a duplicate key.
        /// </summary>
        private void AddToDictionary(Dictionary<int, int> dictionary, int key, int value) {

            if (dictionary.ContainsKey(key)) {
                dictionary[key] = value;
            }else {
                dictionary.Add(key, value);
            }
        }

        /// <summary>
        /// Tutorial hook for row 0: starts the bounce guide animation on its contribute button and
        /// label, then credits the tutorial contribution.
        /// </summary>
        public void HighlightContributebutton() {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CCounterElement counter = goalTable.GetObjectAtIndex(0, 0).GetComponent<CCounterElement>();
            if (counter) {
                CControlElement addButton = counter.renderElement.ChildWithTag<CControlElement>(eDailyCalendarGoalItemAddButtonTag, true);
                CTextImageElement addButtonText = counter.renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalItemAddButtonTextTag, true);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(addButton.renderElement, "guide/charity_buttom_bounce_anim", true, null);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(addButtonText.renderElement, "guide/charity_buttom_bounce_anim", true, null);

                CreditAndShowFreeContributionAndAnimation();
            }
        }
        
        /// <summary>
        /// For the tutorial, raises row 0's counter to the full remaining amount when the store
        /// holds less, and shows it in white. For example, with 5 required, 0 added and 2 in store,
        /// the counter becomes 5. AddItem's step-316 instant path then contributes all of it. The
        /// count text bounces in every case.
        /// </summary>
        public void CreditAndShowFreeContributionAndAnimation() {

            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CCounterElement counter = goalTable.GetObjectAtIndex(0, 0).GetComponent<CCounterElement>();
            if (counter != null) {

                int goalType = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(0);
                int goalId = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(0);
                int goalRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(0);
                int goalAddedCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(0);
                int proposedCont = goalRequiredCount - goalAddedCount;
                int itemInStoreCount = 0;
                itemInStoreCount = GetItemInStoreCount(goalId, goalType);
                CTextImageElement counterCountText = counter.renderElement.ChildWithTag<CTextImageElement>((uint)eDailyCalendarGoalItemCounterTextTag, true);
            
                if (itemInStoreCount < proposedCont) {
                    counterCountText.SetText(string.Format("{0}",proposedCont));
                    counterCountText.SetFgColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
                    counter.SetCount(proposedCont);
                }
                SCSchemaManager.Instance.LoadGuideAnimationForElement(counterCountText.renderElement, "guide/attribute_bounce", false, null);               
            }
        }

        
        /// <summary>
        /// Stops the row 0 bounce animations started by HighlightContributebutton and requests the
        /// time-remaining highlight, which RewardDidFinishEvent plays later.
        /// </summary>
        public void RemoveContributeButtonAnimation() {
            CListElement goalTable = renderElement.ChildWithTag<CListElement>(eDailyCalendarGoalListTag, true);
            CCounterElement counter = goalTable.GetObjectAtIndex(0, 0).GetComponent<CCounterElement>();
            if (counter) {
                CControlElement addButton = counter.renderElement.ChildWithTag<CControlElement>(eDailyCalendarGoalItemAddButtonTag, true);
                CTextImageElement addButtonText = counter.renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalItemAddButtonTextTag, true);
                addButton.renderElement.RemoveAllAnimations();
                addButtonText.renderElement.RemoveAllAnimations();
                SetHighlightTimeRemainingText();
            }
        }

        public void SetHighlightTimeRemainingText() {
            mHighlightTimeRemainingText = true;
        }

        /// <summary>
        /// Plays the bounce guide animation on the countdown text, if it exists, and clears the
        /// request flag so it plays once per request.
        /// </summary>
        public void HighlightTimeRemainingText() {

            CTextImageElement timeRemainingText = renderElement.ChildWithTag<CTextImageElement>(eDailyCalendarGoalTimeRemainingTextTag, true);
            if (timeRemainingText != null) {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(timeRemainingText.renderElement, "guide/charity_buttom_bounce_anim", false, null);
            }
            mHighlightTimeRemainingText = false;

        }

        /// <summary>
        /// Waits 1 delay unit and then picks the next tutorial step from row 0's stock.
        /// </summary>
        public void CheckForNextTutorialAfterDelay() {
            renderElement.PerformSelectorAfterDelay(CheckAndShowFreeItemOrContributeTutorial, 1);
        }

        /// <summary>
        /// Compares row 0's store with its full required count, not the remaining amount. Less
        /// stock shows tutorial step 315 and enough stock shows step 316, each only if not already
        /// completed.
        /// </summary>
        public void CheckAndShowFreeItemOrContributeTutorial() {
            int goalType = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(0);
            int goalId = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(0);
            int goalRequiredCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(0);
            int itemInStoreCount = GetItemInStoreCount(goalId, goalType);

            if (itemInStoreCount < goalRequiredCount) {
                // Show Balance Dough Tutorial
                if (!SCTutorialManager.Instance().IsTutorialStepCompleted(315)) {
                    SCTutorialManager.Instance().ShowTutorialStep(315);
                }
            } else {
                // Show Contribute Tutorial
                if (!SCTutorialManager.Instance().IsTutorialStepCompleted(316)) {
                    SCTutorialManager.Instance().ShowTutorialStep(316);
                }
            }
        }
    }
}
