/*
 * Runs the daily-calendar redeem dialog, where the player spends chef hats to unlock reward blocks
 * that open locks on a mystery box. SetupScene reads the event's block count, reward days and
 * collect flag, then builds each block from schemas, hidden. Once the dialog has shown, the blocks
 * slide in and the mystery-box locks start their animations. A successful spend marks the block
 * unlocked, saves user state and flies a copy of the reward key to its lock. When that animation
 * ends and every reward is unlocked, this dialog and the calendar scene close in favour of a
 * completion dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// SCDialogScene must sit on the same GameObject because Awake fetches it and hands it the
    /// setup, show-complete and close callbacks.
    /// </summary>
    [RequireComponent (typeof (SCDialogScene))]
    public class SCDailyCalendarRedeemRewardScene : MonoBehaviour
    {
        //Calendar Redeem Block variable
        private int mNoOfBlocks; 
        /// <summary>
        /// Event id read in SetupScene; later config lookups for chef hat type and reward assets
        /// use it.
        /// </summary>
        private int mEventId; 
        /// <summary>
        /// Reward day per block index. The locked-block text reads it, with 0 shown when the index
        /// is past the end.
        /// </summary>
        private List<int> mRewardDayList;
        /// <summary>
        /// Taken from the event manager in SetupScene. It picks an animated glow or a static image
        /// for the collect button.
        /// </summary>
        private bool mCanCollect = false;

        /// <summary>
        /// The dialog's own render element; every block, lock and text is looked up from it by tag.
        /// </summary>
        internal Neuron.CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Duration of the elastic slide-in. DialogShowComplete also uses it as the delay before
        /// the tutorial move, so that move starts once the slide-in has had time to finish.
        /// </summary>
        private float SC_RDM_RWRD_MOVE_CENTER_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 1.3f : 1.3f;
        /// <summary>
        /// Duration of the tutorial slide that moves the third and fourth blocks onto the first two
        /// blocks' positions.
        /// </summary>
        private float SC_RDM_RWRD_MOVE_FOR_TUTORIAL = SCUtilities.IsDeviceIPad() ? 0.30f : 0.37f;
        /// <summary>
        /// Duration of the slide-out started by the OK button. The dialog closes when that slide
        /// ends.
        /// </summary>
        private float SC_RDM_RWRD_MOVE_OUT_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.4f : 0.45f;
        /// <summary>
        /// Horizontal offset a block starts from before sliding back to its laid-out position.
        /// </summary>
        private int POINT_TO_MOVE_FROM = 250;
        /// <summary>
        /// Horizontal distance a block travels when sliding out, left for the first loop in
        /// AnimateRedeemAttribute and right for the second.
        /// </summary>
        private int POINT_TO_MOVE_TO = 400;

        #region Unity Methods
        /// <summary>
        /// Wires this component into the dialog: DialogShowComplete is added to the show-complete
        /// event, while setup and close are assigned outright and replace any earlier handler.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent<Neuron.CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CloseDialog = CloseDialog;
        }

        ~SCDailyCalendarRedeemRewardScene()
        {
        }
        #endregion

        #region Common/Dialog Scene Methods
        // method(s) ----------------------------------------
        public void SetupScene()
        {
            // The base dialog setup runs first, so that the child elements looked up by tag below
            // exist.
            dialogScene.SetupScene();
            // The event id must be read before the config calls that follow, because each of them
            // is keyed by it.
            mEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();

            mNoOfBlocks = SCDailyCalendarEventConfigManager.Instance.GetDecorOrMystryRewardCount(mEventId);
            mRewardDayList = SCDailyCalendarEventConfigManager.Instance.GetRewardDayList(mEventId);
            mCanCollect = SCDailyCalendarEventManager.Instance.IsKeyAvailableToCollect();

            // Builds every block from its schema. Alignment below then changes only the y position
            // of the blocks already built.
            SetRedeemBlockSchema();
            // Only layouts of one or two blocks are centred vertically; three or four keep their
            // schema positions.
            if (mNoOfBlocks < 3)
            {
                SetRedeemBlockAlignMent();
            }
            // Hides all four block slots so that nothing shows before AnimateRedeemAttribute makes
            // the used blocks visible at their offset start positions.
            ShowRedeemBlock(false);
            SetUpTextInfo();
        }

        /// <summary>
        /// Called when the dialog has finished appearing. It starts the lock animations, slides the
        /// blocks in and, if tutorial step 312 is not done yet, shows it. With 4 blocks the
        /// tutorial first waits one slide-in duration and then moves blocks; any other count shows
        /// the step at once.
        /// </summary>
        public void DialogShowComplete(System.Object inObject)
        {
            SetUpMysteryBox();
            AnimateRedeemAttribute(true);
            if (!SCTutorialManager.Instance().IsTutorialStepCompleted(312))
            {
                if(mNoOfBlocks == 4)
                {
                    renderElement.PerformSelectorAfterDelay(new CSelector(MoveAttributeBlocksForTutorial), SC_RDM_RWRD_MOVE_CENTER_ANIM_DUR);
                }
                else
                {
                    ShowTutorialDialog(null);
                }
            }
        }

        /// <summary>
        /// Slides the blocks tagged first+2 and first+3 onto the frame origins of first and
        /// first+1. For example, a block at x=600 moves to the x=100 of the block two tags below
        /// it. Both animations call ShowTutorialDialog when they end.
        /// </summary>
        public void MoveAttributeBlocksForTutorial()
        {
            CRenderElement element = null;
            CRenderElement de = null;

            for (int tag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 2; tag <= SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 3; tag++)
            {
                element = renderElement.ChildWithTag(tag);
                de = renderElement.ChildWithTag(tag - 2);

                CMoveAnimation moveAnim = null;
                // Tag 80001 marks the move animation of a block, so an earlier one can be found
                // and replaced before a new one is added.
                moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(element.Animations(), 80001);
                if (moveAnim != null)
                {
                    renderElement.RemoveAnimation(moveAnim);
                    moveAnim = null;
                }

                CRect fromFrame = de.GetFrame();

                moveAnim = new CMoveAnimation();
                // The point passed to Init is where the element ends up, here the origin of the
                // block two tags lower.
                moveAnim.Init(SC_RDM_RWRD_MOVE_FOR_TUTORIAL, fromFrame.origin);
                moveAnim.SetEase(new CEaseQuadIn());
                moveAnim.SetTag(80001);
                moveAnim.SetHandlerTarget(this);
                moveAnim.SetAnimationDidEndSelector(ShowTutorialDialog);

                element.AddAnimation(moveAnim);

                // The element holds the animation after AddAnimation, so this method releases its
                // own reference.
                moveAnim.Release();
            }
        }

        /// <summary>
        /// Shows tutorial step 312 and hides the OK button, so the player cannot leave through it
        /// while that step is on screen.
        /// </summary>
        public void ShowTutorialDialog(System.Object inObject)
        {
            SCTutorialManager.Instance().ShowTutorialStep(312);
            renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_OK_BTN_TAG).SetIsVisible(false);
        }

        /// <summary>
        /// Brings up the calendar scene before closing, so CloseDialog finds the calendar scene
        /// present when it checks for it.
        /// </summary>
        public void RedeemSceneOkButtonTapped()
        {
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarScene();
            CloseDialog();
        }

        /// <summary>
        /// Loads the mystery-box schema and sets up its four locks. With 2 blocks, only the middle
        /// two locks get animations, matching GetLockTag. A lock whose block state is 2 is shown at
        /// its end state, paused and not looping. Every other lock plays from start into its loop.
        /// The collect button gets an animated glow when a key can be collected, or a static glow
        /// image otherwise.
        /// </summary>
        public void SetUpMysteryBox()
        {
            CRenderElement mysteryBox = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_TAG);
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            if (mysteryBox != null)
            {
                SCSchemaManager.Instance.LoadSceneSchemaForElement(mysteryBox, uiScene.renderScene, SCUIConstants.SC_DAILY_CALENDAR_REDEEM_SCENE_SCHEMA_MYSTERY_BOX, true);
                mysteryBox.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                mysteryBox.ClearGraphics();
                mysteryBox.SetColor(SCDefaults.SC_CLEAR_COLOR);
                string startState;
                string endState;

                for (int tag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG; tag <= SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG+3; tag++)
                {
                    CRenderElement lockRE = mysteryBox.ChildWithTag(tag);
                    // Each lock is cleared before the skip check, so the unused outer locks in a
                    // 2-block layout stay blank.
                    lockRE.ClearGraphics();
                    lockRE.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    if (mNoOfBlocks == 2 && (tag == SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG || tag == SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG+3))
                    {
                        continue;
                    }
                    // DailyCalendarLockOpenAnimEnded is the end callback, so every lock-open
                    // animation that finishes checks whether all rewards are now unlocked.
                    CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockRE, uiScene.renderScene, "ui/daily_calendar_lock_open_anim", string.Empty,
                       "assets/images/ui_graphics/calendar_scene", false, 1,
                                                                              DailyCalendarLockOpenAnimEnded);
                    animHelper.AlwaysPlay = true;
                    
                    GameObject mysteryGO = lockRE.m_Container.gameObject;
                    Animator animator = mysteryGO.GetComponent<Animator>();
                    // A lock with a Unity Animator is enabled but frozen at speed 0.
                    // PlayMysteryBoxUnlockAnimation, scheduled 0.25 s later for each such lock,
                    // sets the speed to 1 and picks the state.
                    if (animator != null)
                    {
                        CRenderElement re = mysteryGO.GetComponent<CRenderElement>();
                        animator.enabled = true;
                        animator.speed = 0f;
                        renderElement.PerformSelectorAfterDelay(new CSelector(PlayMysteryBoxUnlockAnimation), 0.25f);
                    }
                    List<CAnimation> anims = lockRE.Animations();
                    for (int index = 0; index < anims.Count; index++)
                    {
                        CSegmentedAnimation seqAnim = anims[index] as CSegmentedAnimation;
                        if (seqAnim != null)
                        {
                            seqAnim.UpdateToNextFrame();
                            // GetRedeemAttrTag turns the lock tag into its block tag, and
                            // subtracting the first block tag gives the block index. For example,
                            // with 2 blocks, lock first+1 maps to block first, so index 0.
                            int lockState = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(GetRedeemAttrTag(tag) - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG);
                            if (lockState == 2)
                            {
                                startState = "end";
                                endState = "stop";
                                seqAnim.SetLoop(false);
                                seqAnim.SetIsPaused(true);
                            }
                            else
                            {
                                startState = "start";
                                endState = "loop";
                                seqAnim.SetIsPaused(false);
                            }
                            // For a finished lock this plays from "end" to "stop" while paused.
                            // Otherwise it plays from "start" to "loop".
                            seqAnim.PlayAnimation(startState, endState, true);
                            seqAnim.StartNamedAniamtion();
                        }

                    }
                }
            }

            CRenderElement collectButton = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_COLLECT_BTN_TAG);
            if (collectButton != null)
            {
                // The collect flag was read in SetupScene. It is not re-read here, so it reflects
                // the state when the dialog was set up.
                if (mCanCollect)
                {
                    CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(collectButton, uiScene.renderScene, "ui/star_glow_anim", string.Empty,
                       "assets/images/ui_graphics/level_up", true, 1, null);
                    animHelper.AlwaysPlay = true;
                }
                else
                {
                    collectButton.SetGraphics(new List<string>(){"assets/images/ui_graphics/level_up/star_glow.png"});
                }
                
            }
        }

        /// <summary>
        /// Unfreezes the Animator on each used lock. A lock whose block state is 2 jumps into the
        /// "&lt;controller name&gt;_end" state at a fixed normalized time. Any other lock plays
        /// "&lt;controller name&gt;_start" from its beginning. With 2 blocks the outer locks are
        /// skipped, as in SetUpMysteryBox.
        /// </summary>
        public void PlayMysteryBoxUnlockAnimation ()
        {
            CRenderElement mysteryBox = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_TAG);
            for (int tag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG; tag <= SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 3; tag++)
            {
                if (mNoOfBlocks == 2 && (tag == SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG || tag == SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 3))
                {
                    continue;
                }
                CRenderElement lockRE = mysteryBox.ChildWithTag(tag);
                GameObject mysteryGO = lockRE.m_Container.gameObject;
                Animator animator = mysteryGO.GetComponent<Animator>();
                if (animator != null)
                {
                    CRenderElement re = mysteryGO.GetComponent<CRenderElement>();
                    animator.enabled = true;
                    animator.speed = 1f;
                    int openState = 0;
                    int lockState = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(GetRedeemAttrTag(tag) - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG);
                    if (lockState == 2)
                    {
                        // The state name is built from the Animator controller's name, so every
                        // lock controller needs states with these suffixes; StringToHash of a name
                        // that does not exist gives a hash Play cannot find.
                        openState = Animator.StringToHash(re.BaseController.name + "_end");
                        animator.Play(openState, 0, 0.971831f);
                    }
                    else
                    {
                        openState = Animator.StringToHash(re.BaseController.name + "_start");
                        animator.Play(openState, 0);
                    }
                    
                }
            }
        }
        /// <summary>
        /// Fills the title, the subtitle and the key-collection heading, plus the "collected /
        /// required" counter. The title uses the iPad or phone text config depending on the device.
        /// </summary>
        public void SetUpTextInfo()
        {
            CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_RWRD_TITLE_TXT_TAG, true);
            if (SCUtilities.IsDeviceIPad())
            {
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_TITLE_TXT_CONFIG);
            }
            else
            {
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_TITLE_TXT_CONFIG_IPH);
            }
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCUIConstants.SC_CAL_RDM_RWRD_TITLE_TXT_KEY));

            textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_RWRD_UP_STR_TXT_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_UPSTRING_TXT_CONFIG);
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCUIConstants.SC_CAL_RDM_RWRD_UP_STR_TXT_KEY));

            textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_COL_TITLE_TXT_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_KEYCOL_TXT_CONFIG);
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CAL_RDM_KEYCOL_TXT"));

            // Both counts come from the event manager. For example, 3 collected of 5 shows "3" in
            // red, followed by "/5".
            int blockToCollect = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
            int blockCollected = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockCollectedCount();
            
            textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_COL_TXT_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_CLTD_TXT_CONFIG);
            textElement.SetText(blockCollected.ToString());
            // The count turns red only while it is below the required number. Otherwise it keeps
            // the colour set by its text config.
            if (blockCollected < blockToCollect)
            {
                textElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
            }

            textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_MAX_TOKEN_COL_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_COL_TXT_CONFIG);
            textElement.SetText("/" + blockToCollect.ToString());
        }

        /// <summary>
        /// Refreshes the counter after a purchase without applying the text configs again, because
        /// SetUpTextInfo has already done that.
        /// </summary>
        public void UpdateBlockCollectionText()
        {
            int blockToCollect = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
            int blockCollected = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockCollectedCount();
            CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_COL_TXT_TAG, true);
            textElement.SetText(blockCollected.ToString());
            // Red is only set, never cleared here. A count that reaches the target keeps whatever
            // colour it had before.
            if (blockCollected < blockToCollect)
            {
                textElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
            }
           
            textElement = renderElement.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_MAX_TOKEN_COL_TAG, true);
            textElement.SetText("/" + blockToCollect.ToString());
        }
        
        /// <summary>
        /// Centres each used block vertically in the dialog. For example, a 600-high dialog and a
        /// 200-high block give y = 300 - 100 = 200. Blocks missing from the hierarchy are skipped.
        /// </summary>
        public void SetRedeemBlockAlignMent()
        {
            for (int tag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG; tag <= SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + mNoOfBlocks - 1; tag++)
            {
                CRenderElement element = renderElement.ChildWithTag(tag);
                if (element != null)
                {
                    CRect elementFrame = element.GetFrame();
                    CRect parentFrame = renderElement.GetFrame();
                    elementFrame.origin.y = parentFrame.size.height / 2 - elementFrame.size.height / 2;
                    element.SetFrame(elementFrame);
                }
            }
        }

        /// <summary>
        /// For each used block, tags first to first+mNoOfBlocks-1, this loads the attribute schema
        /// and then the board schema. It then applies, in order, the cost button, the caption, the
        /// button and lock visibility, and the reward key image. All four read the block's state at
        /// the block's index.
        /// </summary>
        public void SetRedeemBlockSchema()
        {
            CRenderElement element;
            CRenderElement statusRE; 
            int blockStatus;

            for (int tag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG; tag <= SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + mNoOfBlocks - 1; tag++)
            {
                element = renderElement.ChildWithTag(tag);
                // A block's index is its tag minus the first block tag, so tags first..first+3 map
                // to indices 0..3 in the event manager.
                blockStatus = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(tag - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG);
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                if (element != null)
                {
                    element.ClearGraphics();
                    element.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    // The block's children come from these schemas, and the setters below find
                    // them by tag, so loading has to happen first.
                    SCSchemaManager.Instance.LoadSceneSchemaForElement(element, uiScene.renderScene, SCUIConstants.SC_DAILY_CALENDAR_REDEEM_SCENE_SCHEMA_ATTRIBUTE, true);
                    element.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);


                    statusRE = element.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_BOARD_TAG);
                    statusRE.ClearGraphics();
                    statusRE.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    SCSchemaManager.Instance.LoadSceneSchemaForElement(statusRE, uiScene.renderScene, SCUIConstants.SC_DAILY_CALENDAR_REDEEM_SCENE_SCHEMA_ATTRIBUTE_BOARD, true);
                    statusRE.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                    
                    // These setters look up children directly, so they assume that the schemas
                    // provide the cost text, the icons, the lock and the key.
                    SetRedeemBlockButton(blockStatus, element);
                    SetRedeemBlockText(blockStatus, element);
                    SetRedeemBlockButtonState(blockStatus, element);
                    SetRedeemBlockKey(blockStatus, element);
                }
            }
        }

        /// <summary>
        /// Shows the chef-hat cost of the block, or "?" on a grey backing when the block is locked.
        /// It then sets the hat icon to the standard or premium image, based on the event's chef
        /// hat type.
        /// </summary>
        public void SetRedeemBlockButton(int blockState, CRenderElement redeemBlock)
        {
            int blockIndex = redeemBlock.GetTag();
            CTextImageElement textElement = redeemBlock.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_ATTR_CLICK_TXT_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dl_cal_rdm_attr_count_pls_txt");
            textElement.SetText(SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG).ToString());

            // The cost text is set first and then overwritten for locked blocks, so locked blocks
            // never show their price.
            if (blockState == SCUIConstants.SC_RDM_ATTR_BLCK_STATE_LOCKED)
            {
                textElement.SetText("?");
                textElement.renderElement.SetColor(CGeometry.CRectMake(0.5f, 0.5f, 0.5f, 1));
            }

            int chefHatType = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(mEventId);
            CRenderElement se = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_CHEF_ICN_TAG);
            se.ClearGraphics();
            var paths1 = new List<string>();
            // Any hat type other than the standard id gets the premium icon.
            if (chefHatType == (int)SCChefHatsType.eSCChefHatsStandardId)
            {
                paths1.Add(SCDailyCalendarRenderSceneConstants.SC_DC_GAMEPLAY_UI_ASSET_PATH + SCDailyCalendarRenderSceneConstants.SC_DC_STANDARD_CHEF_HATS_ICON);
            }
            else
            {
                paths1.Add(SCDailyCalendarRenderSceneConstants.SC_DC_GAMEPLAY_UI_ASSET_PATH + SCDailyCalendarRenderSceneConstants.SC_DC_PREMIUM_CHEF_HATS_ICON);
            }
            se.SetGraphics(paths1);
        }

        /// <summary>
        /// Sets the block caption. A locked block shows the unlock text formatted with its reward
        /// day from mRewardDayList, or 0 if the list is too short. Any other state shows the
        /// collect text formatted with the 1-based block number, so block tag first+2 gives 3.
        /// </summary>
        public void SetRedeemBlockText(int blockState, CRenderElement redeemBlock)
        {
            CTextImageElement textElement = redeemBlock.ChildWithTag<CTextImageElement>(SCUIConstants.SC_CAL_RDM_ATTR_KEY_CLT_TXT_TAG, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, SCUIConstants.SC_DL_CAL_RDM_ATTR_KEY_COL_TXT_CONFIG);
            int blockIndex = redeemBlock.GetTag();
            string textKey;
            string fullText;
            if (blockState == SCUIConstants.SC_RDM_ATTR_BLCK_STATE_LOCKED)
            {
                textKey = CLocalizationManager.Instance().GetLocalizedStringForKey(SCUIConstants.SC_CAL_RDM_ATTR_UNLOCK_KEY);
                fullText = CUtilities.CStringWithFormat(textKey, new object[] { mRewardDayList.Count > blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG ? mRewardDayList[blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG] : 0});
                textElement.SetText(fullText);
            }
            else
            {
                textKey = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_RDM_ATTR_KEY_COL_TXT");
                fullText = CUtilities.CStringWithFormat(textKey, new object[] {blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 1});
                textElement.SetText(fullText);
            }
        }

        /// <summary>
        /// Puts the reward key above the pulse in sort order, then sets the key by state. Done
        /// hides it. Spendable shows the reward asset for the block's index. Locked shows that
        /// asset grey and also greys the chef-hat icon.
        /// </summary>
        public void SetRedeemBlockKey(int blockState, CRenderElement redeemBlock)
        {
            CRenderElement rewardKeyRE = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_REWARD_KEY_TAG);
            rewardKeyRE.UpdateSortingOrder(2, true);
            CRenderElement pulseRE = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_SELCT_PULSE_TAG);
            pulseRE.UpdateSortingOrder(1, true);

            int blockIndex = redeemBlock.GetTag();
            switch (blockState)
            {
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_DONE:
                    rewardKeyRE.SetIsVisible(false);
                    break;
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_SPENDABLE:
                    string imageName;
                    List<string> rewardAssetList = SCDailyCalendarEventConfigManager.Instance.GetRewardAssetList(mEventId);
                    // When the asset list is shorter than the block index, the key keeps whatever
                    // graphics its schema gave it.
                    if (blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG < rewardAssetList.Count)
                    {
                        imageName = rewardAssetList[blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG];
                        rewardKeyRE.SetGraphics(new List<string>() { imageName});
                    }
                    break;
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_LOCKED:
                    rewardAssetList = SCDailyCalendarEventConfigManager.Instance.GetRewardAssetList(mEventId);
                    if (blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG < rewardAssetList.Count)
                    {
                        imageName = rewardAssetList[blockIndex - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG];
                        rewardKeyRE.SetGraphics(new List<string>() { imageName});
                        rewardKeyRE.SetGrayScale(true);
                    }
                    CRenderElement chefHatRE = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_CHEF_ICN_TAG);
                    chefHatRE.SetGrayScale(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the element's children and loads the texture from inFileName. If that fails, it
        /// renders the element into a texture under that name through a temporary parent, then
        /// restores the original parent and frame. Either texture then goes onto a new child sized
        /// to the element and brought to the front.
        /// </summary>
        public void SetGrayScaleForElement(CRenderElement inElement, string inFileName)
        {
            inElement.RemoveAllChilds(false);

            CRect currentRect = inElement.GetFrame();
            Texture2D inTexture = CTextureManager.Instance().LoadTextureWithFile(inFileName, TextureAlpha.TextureAlphaHigh);

            if (!inTexture)
            {
                CRenderElement parentRE = inElement.GetParentElement();
                // The element is detached and placed at the origin inside the temporary parent, so
                // the render captures it at its own size.
                inElement.SetParentElement(null);

                CRenderElement se = new GameObject().AddComponent<CRenderElement>();
                se.SetFrame(CGeometry.CRectMake(0, 0, currentRect.size.width, currentRect.size.height), false);

                inElement.SetFrame(CGeometry.CRectMake(0, 0, currentRect.size.width, currentRect.size.height), false);

                se.AddChild(inElement, false);
                se.SetAnchorPoint(CGeometry.CPointZero);
                se.SetColor(SCDefaults.SC_CLEAR_COLOR);


                CRect texCoordsRect = CGeometry.CRectMake(0, 0, 1, 1);
                float borderWidth = 0.0f;

                // The name is recorded on the dialog, tying the generated texture to the dialog's
                // list of loaded textures.
                dialogScene.mLoadedTextureNames.Add(inFileName);

                inTexture = CRenderElement.GetTextureForRenderElement(se, texCoordsRect, inFileName, borderWidth, true);

                se.SetAnchorPoint(CGeometry.CPointZero);
                se.SetColor(SCDefaults.SC_WHITE_COLOR);
                se.RemoveAllChilds(false);
                se.Release();

                // Restores the parent and the frame saved before detaching, so the element returns
                // to its original place.
                inElement.SetParentElement(parentRE);
                inElement.SetFrame(currentRect, false);
            }

            CRenderElement re = new GameObject().AddComponent<CRenderElement>();
            re.SetFrame(CGeometry.CRectMake(0, 0, currentRect.size.width, currentRect.size.height), false);
            re.SetTextureSizeToTex(false);
            re.UseTexture(inTexture);
            inElement.AddChild(re, false);
            re.BringToFront();
            re.Release();
        }

        /// <summary>
        /// Sets which parts of a block are visible for its state. The multiplier is always hidden.
        /// Locked shows the spend button inactive. Spendable shows it active and wires touch-end to
        /// HandleTouchEndEvent. Done shows the lock visuals and hides the button, its text, the hat
        /// icon and the child tagged 12500. Unknown states change nothing beyond hiding the
        /// multiplier.
        /// </summary>
        public void SetRedeemBlockButtonState(int buttonState, CRenderElement redeemBlock)
        {
            CRenderElement be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_BTN_MULTIPLIER_TAG);
            be.SetIsVisible(false);

            switch (buttonState)
            {
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_LOCKED:
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_TAG);
                    be.SetIsVisible(false);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_BK_TAG);
                    be.SetIsVisible(false);
                    CControlElement buttonElement = redeemBlock.ChildWithTag<CControlElement>(SCUIConstants.SC_CAL_RDM_ATTR_SPEND_CHF_BTN_TAG, true);
                    buttonElement.renderElement.SetIsVisible(true);
                    buttonElement.SetIsActive(false);

                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_CLICK_TXT_TAG);
                    be.SetIsVisible(true);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_CHEF_ICN_TAG);
                    be.SetIsVisible(true);
                    break;
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_SPENDABLE:
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_TAG);
                    be.SetIsVisible(false);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_BK_TAG);
                    be.SetIsVisible(false);
                    buttonElement = redeemBlock.ChildWithTag<CControlElement>(SCUIConstants.SC_CAL_RDM_ATTR_SPEND_CHF_BTN_TAG, true);
                    // Only spendable blocks get the touch target; locked blocks show the same
                    // button but cannot be pressed.
                    buttonElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
                    buttonElement.renderElement.SetIsVisible(true);

                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_CLICK_TXT_TAG);
                    be.SetIsVisible(true);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_CHEF_ICN_TAG);
                    be.SetIsVisible(true);
                    break;
                case SCUIConstants.SC_RDM_ATTR_BLCK_STATE_DONE:
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_TAG);
                    be.SetIsVisible(true);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_LOCK_BK_TAG);
                    be.SetIsVisible(true);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_SPEND_CHF_BTN_TAG);
                    be.SetIsVisible(false);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_ATTR_CLICK_TXT_TAG);
                    be.SetIsVisible(false);
                    be = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_CHEF_ICN_TAG);
                    be.SetIsVisible(false);
                    be = redeemBlock.ChildWithTag(12500);
                    be.SetIsVisible(false);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Goes through all four block tags whatever mNoOfBlocks is, so the schema must always
        /// provide four block children, since each lookup is used without a null check.
        /// </summary>
        public void ShowRedeemBlock(bool shouldShow)
        {
            for (int tag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG; tag <= SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 3; tag++)
            {
                CRenderElement element = renderElement.ChildWithTag(tag);
                element.SetIsVisible(shouldShow);
            }
        }

        /// <summary>
        /// Slides the used blocks in or out. The first loop takes tags first and first+2 with step
        /// 2 and offsets them to the left. The second loop does the same for second and second+2 to
        /// the right. Blocks at or above first+mNoOfBlocks are skipped in both loops. Only the
        /// block tagged second gets an end callback.
        /// </summary>
        public void AnimateRedeemAttribute(bool shouldMoveIn)
        {
            CRenderElement element = null;

            for (int tag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG; tag <= SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 2; tag += 2)
            {
                element = renderElement.ChildWithTag(tag);

                CMoveAnimation moveAnim = null;

                // Skips block tags that this event does not use. For example, with 2 blocks,
                // first+2 is beyond first+1 and is left out.
                if ( tag > SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + mNoOfBlocks-1)
                {
                    continue;
                }
                moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(element.Animations(), 80001);
                if (moveAnim != null)
                {
                    renderElement.RemoveAnimation(moveAnim);
                    moveAnim = null;
                }

                CRect fromFrame = element.GetFrame();
                CRect toFrame = fromFrame;
                if (shouldMoveIn)
                {
                    // Moving in, a block at x=100 is first placed at x=-150 and made visible, then
                    // eases elastically back to x=100.
                    toFrame.origin.x = toFrame.origin.x - POINT_TO_MOVE_FROM;
                    element.SetFrame(toFrame);
                    element.SetIsVisible(true);
                    moveAnim = new CMoveAnimation().Init(SC_RDM_RWRD_MOVE_CENTER_ANIM_DUR, fromFrame.origin);
                    moveAnim.SetEase(new CEaseElasticOut());
                }
                else
                {
                    // Moving out, a block at x=100 eases to x=-300.
                    toFrame.origin.x = toFrame.origin.x - POINT_TO_MOVE_TO;
                    moveAnim = new CMoveAnimation().Init(SC_RDM_RWRD_MOVE_OUT_ANIM_DUR, toFrame.origin);
                    moveAnim.SetEase(new CEaseQuintIn());
                }
                moveAnim.SetTag(80001);
                moveAnim.SetHandlerTarget(this);

                element.AddAnimation(moveAnim);

                moveAnim.Release();
            }
            for (int tag = SCUIConstants.SC_RWRD_BLCK_SECOND_TAG; tag <= SCUIConstants.SC_RWRD_BLCK_SECOND_TAG + 2; tag += 2)
            {
                element = renderElement.ChildWithTag(tag);

                CMoveAnimation moveAnim = null;

                if (tag > SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + mNoOfBlocks-1)
                {
                    continue;
                }
                moveAnim = (CMoveAnimation)SCUtilities.AnimationWithTag(element.Animations(), 80001);
                if (moveAnim != null)
                {
                    renderElement.RemoveAnimation(moveAnim);
                    moveAnim = null;
                }

                CRect fromFrame = element.GetFrame();
                CRect toFrame = fromFrame;
                if (shouldMoveIn)
                {
                    // The mirror of the first loop: a block at x=600 starts at x=850 and eases
                    // back to x=600.
                    toFrame.origin.x = toFrame.origin.x + POINT_TO_MOVE_FROM;
                    element.SetFrame(toFrame);
                    element.SetIsVisible(true);
                    moveAnim = new CMoveAnimation().Init(SC_RDM_RWRD_MOVE_CENTER_ANIM_DUR, fromFrame.origin);
                    if(tag == SCUIConstants.SC_RWRD_BLCK_SECOND_TAG)
                    {
                        // The block tagged second carries the in-callback, which currently does
                        // nothing.
                        moveAnim.SetAnimationDidEndSelector(AnimateRedeemAttributeInDidEnd);
                    }
                    moveAnim.SetEase(new CEaseElasticOut());
                }
                else
                {
                    // A block at x=600 moving out ends at x=1000.
                    toFrame.origin.x = toFrame.origin.x + POINT_TO_MOVE_TO;
                    moveAnim = new CMoveAnimation().Init(SC_RDM_RWRD_MOVE_OUT_ANIM_DUR, toFrame.origin);
                    if (tag == SCUIConstants.SC_RWRD_BLCK_SECOND_TAG)
                    {
                        // Closing the dialog is tied to the end of this block's slide-out, which
                        // is how the OK button finally closes the dialog.
                        moveAnim.SetAnimationDidEndSelector(AnimateRedeemAttributeOutDidEnd);
                    }
                    moveAnim.SetEase(new CEaseQuintIn());
                }
                moveAnim.SetTag(80001);
                moveAnim.SetHandlerTarget(this);

                element.AddAnimation(moveAnim);

                moveAnim.Release();
            }
        }

        public void AnimateRedeemAttributeInDidEnd(System.Object inObject)
        {

        }
        /// <summary>
        /// End of the slide-out started by the OK button.
        /// </summary>
        public void AnimateRedeemAttributeOutDidEnd(System.Object inObject)
        {
            CloseDialog();
        }
        /// <summary>
        /// Touch-end handler for a block's spend button, ignored while any tutorial is active. The
        /// button's parent is the block, and tag minus the first block tag is its index. The
        /// collected event is sent whether or not the spend worked. Only a successful spend marks
        /// the block unlocked, updates the UI, flies the key and saves.
        /// </summary>
        public void HandleTouchEndEvent(System.Object target)
        {
            if (!SCTutorialManager.Instance().GetIsTutorialActive())
            {
                CControlElement controlElement = (CControlElement)target;

                int tag = controlElement.renderElement.GetTag();
                // Only the spend button is handled. Any other control routed here is ignored.
                if (tag == SCUIConstants.SC_CAL_RDM_ATTR_SPEND_CHF_BTN_TAG)
                {
                    CRenderElement redeemBlock = controlElement.renderElement.GetParentElement();
                    if (redeemBlock != null)
                    {
                        CRenderElement key = redeemBlock.ChildWithTag(SCUIConstants.SC_CAL_RDM_REWARD_KEY_TAG);
                        if (key != null)
                        {
                            bool spendCurrencyResult;
                            // SpendCurrency either deducts the hats or opens the chef-hat store
                            // and returns false.
                            spendCurrencyResult = SpendCurrency(redeemBlock.GetTag() - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG);
                            SCEventManager.Instance.SendDailyCalendarDecorOrKeyCollectedEvent(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
                            if (spendCurrencyResult)
                            {
                                // The count is raised and the state set to Unlocked before the UI
                                // calls below, so the counter text and the calendar refresh read
                                // the new values.
                                SCDailyCalendarEventManager.Instance.AddToDailyCalendarBlockCollectedCount(1);
                                SCDailyCalendarEventManager.Instance.UpdateDailyCalendarDecorOrMystryRewardState(redeemBlock.GetTag() - SCUIConstants.SC_RWRD_BLCK_FIRST_TAG, (int)SCDailyCalendarEventManager.RewardState.Unlocked);                                
                                SetRedeemBlockButtonState(SCUIConstants.SC_RDM_ATTR_BLCK_STATE_DONE, redeemBlock);
                                UpdateBlockCollectionText();
                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().RefreshDailyCalendarScene();
                                // Runs before the save, but the save does not wait for the flight;
                                // the stored state is already final when it is written.
                                MoveKeyToLockAnimation(key, redeemBlock.GetTag());
                                SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
                            }
                        }
                    }
                }
            }
            else
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Reads the block's cost and the player's balance for the event's hat type. If the cost is
        /// no more than the balance, it spends and reports a sink event. Otherwise it opens the
        /// chef-hat store. For example, a cost of 5 with 5 held succeeds and leaves 0; a cost of 5
        /// with 4 held opens the store and returns false.
        /// </summary>
        bool SpendCurrency(int blockIndex)
        {
            bool canSpendCurrency = false;
            int chefHatType = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(mEventId);
            int currencyValue = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(blockIndex);
            int currentGold = SCUserDetailsManager.Instance.GetChefHats(chefHatType);
            if (currencyValue <= currentGold)
            {
                canSpendCurrency = true;
                SCUserDetailsManager.Instance.SpendChefHats(chefHatType,currencyValue);
                SCEventManager.Instance.SendChefHatSinkEvent((int)SCChefHatSource.eDailyCalendar, currencyValue,chefHatType,0,"");
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
            }
            return canSpendCurrency;
        }

        /// <summary>
        /// Flies a copy of the reward key from the block to its mystery-box lock, then unlocks the
        /// lock. The lock comes from GetLockTag. When no lock maps to the block, which gives 0,
        /// nothing flies. The original key is hidden in every case.
        /// </summary>
        public void MoveKeyToLockAnimation(CRenderElement key, int parentNumber)
        {
            int lockTag = GetLockTag(parentNumber);
            if (lockTag != 0)
            {
                CRenderElement mysteryRE = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_TAG);
                
                // Moving Key
                CRenderElement keyAnimRe = new GameObject().AddComponent<CRenderElement>();
                keyAnimRe.SetZOrder(120); //On top of everything
                // The copy takes the key's graphics and its on-screen rect converted to UI
                // coordinates, so it starts exactly over the key.
                keyAnimRe.SetGraphics(key.GetGraphics());
                keyAnimRe.SetFrame(SCUserInterfaceManager.Instance().GetUIRect(key.GetTouchRect()), false);
                keyAnimRe.UpdateSortingOrder(2, true);
                renderElement.AddChild(keyAnimRe, false);
                keyAnimRe.Release();

                CRenderElement lockRe = mysteryRE.ChildWithTag(lockTag);
                CRect endFrame = SCUserInterfaceManager.Instance().GetUIRect(lockRe.GetTouchRect());
                CRect originalFrame = SCUserInterfaceManager.Instance().GetUIRect(key.GetTouchRect());
                // Despite its name, this is the destination passed to Init: the key copy centred
                // on the lock. For example, a 100x100 lock at (500,300) and a 60x60 key give
                // (520,320).
                CPoint startPoint = CGeometry.CPointMake(endFrame.origin.x + endFrame.size.width / 2 - originalFrame.size.width / 2,
                                                         endFrame.origin.y + endFrame.size.height / 2 - originalFrame.size.height / 2);
                CPoint endPoint = CGeometry.CPointMake(originalFrame.origin.x, originalFrame.origin.y);
                // Duration is the straight distance between the two points divided by the scene's
                // collect value. For example, a distance of 400 with a value of 800 gives 0.5.
                float flyingDuration = CGeometry.CDistanceBetweenPoints(startPoint, endPoint) / SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration();
                CBezierCurveMoveAnimation moveAnim = new CBezierCurveMoveAnimation();
                moveAnim.Init(flyingDuration, startPoint);
                CEaseBase ease = new CEaseQuadIn();
                moveAnim.SetEase(ease);

                CScaleAnimation scaleInAnim = new CScaleAnimation().Init(
                    SCUIConstants.SC_RDM_RWRD_KEY_SCALE_IN_PROG, CGeometry.CPointMake(1, 1), CGeometry.CPointMake(1.33f, 1.33f));
                scaleInAnim.SetEase(new CEaseCubicIn());
                CScaleAnimation scaleOutAnim = new CScaleAnimation().Init(
                    SCUIConstants.SC_RDM_RWRD_KEY_SCALE_OUT_PROG, CGeometry.CPointMake(1, 1), CGeometry.CPointMake(0.7518797f, 0.7518797f));
                scaleOutAnim.SetEase(new CEaseQuadOut());
                CScaleAnimation scaleOutTwoAnim = new CScaleAnimation().Init(
                    SCUIConstants.SC_RDM_RWRD_KEY_SCALE_OT_PROG, CGeometry.CPointMake(1, 1), CGeometry.CPointMake(0.5f, 0.5f));
                scaleOutTwoAnim.SetEase(new CEaseQuadOut());
                CFadeAnimation alphaAnim = new CFadeAnimation().Init(SCUIConstants.SC_RDM_RWRD_KEY_ALPHA_PROG, 0.1f);
                alphaAnim.SetEase(new CEaseQuadOut());
                CAnimationSequence seqAnim = new CAnimationSequence();
                List<CAnimation> animList = new List<CAnimation>();
                animList.Add(scaleInAnim);
                animList.Add(scaleOutAnim);
                animList.Add(scaleOutTwoAnim);
                animList.Add(moveAnim);
                animList.Add(alphaAnim);
                seqAnim.Init(animList);

                seqAnim.SetHandlerTarget(this);
                // The lock travels as the sequence's info, so PlayUnlockAnimation knows which lock
                // to open when the sequence ends.
                seqAnim.SetInfo(lockRe);
                seqAnim.SetAnimationDidEndSelector(PlayUnlockAnimation);
                keyAnimRe.AddAnimation(seqAnim);
                // The key copy now holds the sequence, so this method releases its own references
                // to the sequence and each part.
                seqAnim.Release();
                scaleInAnim.Release();
                scaleOutAnim.Release();
                scaleOutTwoAnim.Release();
                alphaAnim.Release();
                moveAnim.Release();

            }
            key.SetIsVisible(false);
        }

        /// <summary>
        /// End of the key flight. It removes the flying copy and plays the lock's "&lt;controller
        /// name&gt;_stop" Animator state if there is one. It then runs each segmented animation
        /// from "loop" to "end" once, with UnlockAnimationEnded as the end callback.
        /// </summary>
        public void PlayUnlockAnimation(System.Object inObject)
        {
            CAnimation animObject = (CAnimation)inObject;
            CRenderElement lockRE = animObject.GetInfo();
            // The receiver is the key copy the sequence was added to, not the original key.
            CRenderElement keyRE = animObject.GetAnimationReceiver();
            if (keyRE != null)
            {
                keyRE.RemoveFromParent();
            }

            GameObject mysteryGO = lockRE.m_Container.gameObject;
            Animator animator = mysteryGO.GetComponent<Animator>();
            if (animator != null)
            {
                CRenderElement re = mysteryGO.GetComponent<CRenderElement>();
                animator.enabled = true;
                animator.speed = 1f;
                int unlockState = Animator.StringToHash(re.BaseController.name + "_stop");
                animator.Play(unlockState, 0);
            }


            List<CAnimation> anims = lockRE.Animations();
            for (int index = 0; index < anims.Count; index++)
            {
                CSegmentedAnimation seqAnim = anims[index] as CSegmentedAnimation;
                if (seqAnim != null)
                {
                    seqAnim.UpdateToNextFrame();
                    seqAnim.PlayAnimation("loop", "end", true);
                    seqAnim.EndNamedAniamtion();
                    seqAnim.SetLoop(false);
                    seqAnim.SetIsPaused(false);
                    seqAnim.SetHandlerTarget(this);
                    seqAnim.SetAnimationDidEndSelector(UnlockAnimationEnded);
                }

            }
        }

        /// <summary>
        /// End callback for every lock-open animation loaded in SetUpMysteryBox. Once all rewards
        /// are unlocked, it shows the completion dialog and closes both the calendar and this
        /// dialog.
        /// </summary>
        public void DailyCalendarLockOpenAnimEnded(System.Object inObj)
        {
            if (SCDailyCalendarEventManager.Instance.CheckAllDecorOrMystryRewardUnlocked())
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarEventCompletedDialog();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseDailyCalendarScene();
                CloseDialog();
            }
        }

        /// <summary>
        /// Same completion check as DailyCalendarLockOpenAnimEnded, run when a lock finishes its
        /// unlock animation after a key flight.
        /// </summary>
        public void UnlockAnimationEnded(System.Object inAnimation)
        {
            if (SCDailyCalendarEventManager.Instance.CheckAllDecorOrMystryRewardUnlocked())
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarEventCompletedDialog();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseDailyCalendarScene();
                CloseDialog();
            }
        }

        /// <summary>
        /// Maps a block tag to its mystery-box lock tag. With 2 blocks, the blocks use the middle
        /// two locks, first+1 and first+2. With 4 blocks, the mapping is one to one. Any other
        /// count or tag gives 0, which callers treat as no lock.
        /// </summary>
        int  GetLockTag (int parentTag)
        {
            int lockTag = 0;
            if (mNoOfBlocks == 2)
            {
                switch (parentTag)
                {
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 1;
                        break;
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 1:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 2;
                        break;
                    default:
                        break;
                }
            }
            else if (mNoOfBlocks == 4)
            {
                switch (parentTag)
                {
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG;
                        break;
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 1:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 1;
                        break;
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 2:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 2;
                        break;
                    case SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 3:
                        lockTag = SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 3;
                        break;
                    default:
                        break;
                }
            }
            return lockTag;
        }

        /// <summary>
        /// Inverse of GetLockTag: a lock tag back to its block tag, with 0 for unmapped locks or
        /// counts other than 2 and 4. The outer locks in a 2-block layout are never passed in,
        /// because both lock loops skip them.
        /// </summary>
        int  GetRedeemAttrTag (int lockTag)
        {
            int redeemAttrTag = 0;
            if (mNoOfBlocks == 2)
            {
                switch (lockTag)
                {
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 1:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG;
                        break;
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 2:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 1;
                        break;
                    default:
                        break;
                }
            }
            else if (mNoOfBlocks == 4)
            {
                switch (lockTag)
                {
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG;
                        break;
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 1:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 1;
                        break;
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 2:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 2;
                        break;
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_LOCK_FIRST_TAG + 3:
                        redeemAttrTag = SCUIConstants.SC_RWRD_BLCK_FIRST_TAG + 3;
                        break;
                    default:
                        break;
                }
            }
            return redeemAttrTag;
        }

        /// <summary>
        /// Handles dialog buttons when no tutorial is active. OK starts the slide-out, which closes
        /// the dialog when it ends. A tap on the board or the mystery box shows the locked-item
        /// hint when reward index 0 is locked.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            if (!SCTutorialManager.Instance().GetIsTutorialActive())
            {
                switch (inButtonTag)
                {
                    case SCUIConstants.SC_CAL_RDM_OK_BTN_TAG:
                        AnimateRedeemAttribute(false);
                        break;
                    case SCUIConstants.SC_CAL_RDM_ATTR_BOARD_TAG:
                    case SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_TAG:
                        // Only the first reward's state is checked, whichever board or box was
                        // tapped.
                        if (SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(0) == (int)SCDailyCalendarEventManager.RewardState.Locked)
                        {
                            ShowFlyingTextForLockedItem();
                        }                        
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Before closing, refreshes the calendar scene's mystery box and runs its show animation,
        /// but only if that scene exists and is visible. This lets it reflect any unlocks made
        /// here.
        /// </summary>
        public void CloseDialog()
        {
            SCDailyCalendarScene dailyCalendarScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalendarScene>(SCDailyCalendarRenderSceneConstants.SC_DAILY_CALENDAR_SCENE_TAG, false);
            if (dailyCalendarScene != null)
            {
                if (dailyCalendarScene.renderElement.IsVisible())
                {
                    dailyCalendarScene.SetUpMysteryBox();
                    dailyCalendarScene.AnimateToShowScene(false, 0);
                }
            }

            dialogScene.CloseDialog();
        }

        /// <summary>
        /// Shows a hint that fades in below the collected counter. The hint has its own tag, so a
        /// second call is ignored while one is on screen.
        /// </summary>
        public void ShowFlyingTextForLockedItem()
        {
            if (renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_FLY_LCK_ITEM_TXT_TAG) == null)
            {
                CTextImageElement textImageElement = new GameObject().AddComponent<CTextImageElement>();
                CRenderElement mysteryRE = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_MYSTRY_BOX_TAG);
                CRect textRect = mysteryRE.GetFrame();

                CRenderElement parentElement = renderElement.ChildWithTag(SCUIConstants.SC_CAL_RDM_COL_TXT_TAG);
                // The gap below the counter is 80 on iPad with 4 blocks and 20 otherwise.
                if (SCUtilities.IsDeviceIPad() && mNoOfBlocks == 4)
                {
                    textRect.origin.y = parentElement.GetFrame().origin.y + parentElement.GetFrame().size.height + 80f;
                }
                else
                {
                    textRect.origin.y = parentElement.GetFrame().origin.y + parentElement.GetFrame().size.height + 20f;
                }
                
                // The hint is 50 narrower than the dialog and centred in it. For example, a width
                // of 1000 gives 950 at x=25. Its height matches the counter's.
                textRect.size.width = renderElement.GetFrame().size.width - 50f;
                textRect.origin.x = renderElement.GetFrame().size.width / 2 - textRect.size.width / 2;
                textRect.size.height = parentElement.GetFrame().size.height;
                
                textImageElement.renderElement.SetFrame(textRect, false);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, SCUIConstants.SC_DL_CAL_RDM_LOCKED_INFO_CONFIG_KEY);
                string infoText = CLocalizationManager.Instance().GetLocalizedStringForKey(SCUIConstants.SC_CAL_RDM_LOCKED_INFO_KEY);
                renderElement.AddChild(textImageElement.renderElement, false);
                textImageElement.SetText(infoText);
                // The text starts at alpha 0.1, and the fade animation raises it to 1.
                textImageElement.renderElement.SetAlpha(0.1f);
                textImageElement.renderElement.SetTag(SCUIConstants.SC_CAL_RDM_FLY_LCK_ITEM_TXT_TAG);
                
                CFadeAnimation alphaAnim = new CFadeAnimation().Init(SCUIConstants.SC_RDM_RWRD_LCK_INFO_FLY_INFO_ALPHA_DUR, 1f);
                textImageElement.renderElement.AddAnimation(alphaAnim);
                alphaAnim.SetHandlerTarget(this);
                alphaAnim.SetAnimationDidEndSelector(ShowFlyingTextForLockedItemEnded);
                alphaAnim.Release();
                // Ownership passes to the dialog through AddChild, so the local reference is
                // released.
                textImageElement.renderElement.Release();
            }
        }

        /// <summary>
        /// End of the fade-in. It removes the hint after a wait, which frees its tag so the next
        /// tap can show the hint again.
        /// </summary>
        public void ShowFlyingTextForLockedItemEnded(CAnimation inAnimation)
        {
            CAnimation animObject = inAnimation;
            System.Object infoObject = animObject.GetAnimationReceiver();
            CRenderElement textImageElement = (CRenderElement)infoObject;
            if (textImageElement != null)
            {
                textImageElement.PerformSelectorAfterDelay(new CSelector(textImageElement.RemoveFromParent), SCUIConstants.SC_RDM_RWRD_LCK_INFO_FLY_WAIT_DUR);
            }
        }
        #endregion
    }
}
