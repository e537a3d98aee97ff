/*
 * Runs the dialog shown when a daily calendar event is completed. It styles its labels, loads a
 * looping mystery box unwrap animation with a rotating glow behind it, and pays out the reward
 * when the open button is tapped. Opening first shows an entity collection dialog holding three of
 * the four configured mystery box rewards, then marks the event completed, then closes this
 * dialog. SetupScene uses LoadMysteryBoxUnwrapAnimation, which also re-points coin and XP icons
 * inside the loaded animation to the gameplay graphics folder.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Neuron;
using StarChef;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalendarEventCompletedDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            this.dialogScene = GetComponent<SCDialogScene>();
            // Assignment replaces the scene's setup delegate with this dialog's SetupScene.
            this.dialogScene.m_SetupScene = SetupScene;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();

            //hiding usless tags
            renderElement.ChildWithTag((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompWithMysterBoxTag).SetIsVisible(false);

            CTextImageElement evntCompHdrEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompHdrTag,true);
            // The header text config is picked by device type: one key for iPad and the "_ip" key
            // otherwise.
            if(SCUtilities.IsDeviceIPad())    
                SCTextConfigManager.Instance().ApplyConfigToTextElement(evntCompHdrEle,"dl_cal_evnt_comp_hdr");
            else
                SCTextConfigManager.Instance().ApplyConfigToTextElement(evntCompHdrEle,"dl_cal_evnt_comp_hdr_ip");


            CTextImageElement evntCompDwnStrngEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompDwnStrng1Tag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(evntCompDwnStrngEle,"dl_cal_evnt_comp_dwnstrng1");
            evntCompDwnStrngEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompDwnStrng2Tag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(evntCompDwnStrngEle,"dl_cal_evnt_comp_dwnstrng2");
            // The config is applied first and the localized string then sets the text, so the
            // displayed words come from the localization key.
            evntCompDwnStrngEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_EVNT_COMP_DWNSTRNG2"));

            CTextImageElement clickAnywhereTextEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompClaimTxtTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(clickAnywhereTextEle,"dl_cal_evnt_comp_clt");


            //Loading Mystery Box
            CRenderElement mysteryBoxParentEle = renderElement.ChildWithTag((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompNoMysteryBoxTag);

            // Clearing the graphics and setting a clear colour leaves the element as a transparent
            // holder for the animation.
            mysteryBoxParentEle.ClearGraphics();
            mysteryBoxParentEle.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // Loading only when the element has no animations keeps a repeated SetupScene from
            // loading a second copy of the unwrap animation.
            if(mysteryBoxParentEle.Animations().Count == 0)
            {   
                LoadMysteryBoxUnwrapAnimation(mysteryBoxParentEle);
            }

            // rotating grow light
            CRenderElement rotatingGrowLight = renderElement.ChildWithTag((int)SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompRotateGrowLight);
            rotatingGrowLight.ClearGraphics();
            rotatingGrowLight.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // The glow uses the same guard, so the star glow animation is loaded once and then set
            // to play continuously.
            if(rotatingGrowLight.Animations().Count == 0)
            {   
                CAnimatorHelper starGlowAnim = SCSchemaManager.Instance.LoadAnimationForElement(rotatingGrowLight,SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,"ui/star_glow_anim",string.Empty,"assets/images/ui_graphics/level_up",true);
                starGlowAnim.AlwaysPlay = true;
            }

            
        }

        public void HandleButtonAction(int inButtonTag)
        {
            switch((SCDailyCalendarEventCompletedDialogTags)inButtonTag)
            {
            case SCDailyCalendarEventCompletedDialogTags.DlCalEvntCompOpenBtnTag:
                ShowRewardCollection();
                // Order matters: the reward dialog opens first, then the event is marked
                // completed, then this dialog closes.
                UpdateEventCompletion();
                dialogScene.CloseDialog();
                break;
            default:
                dialogScene.HandleButtonAction(inButtonTag);
                break;
            }
        }

        public void ShowRewardCollection()
        {
            // Reward amounts come from config for the current calendar event id.
            int eventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();

            int xpcount = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardXp(eventId);
            int coinCount = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardCoins(eventId);
            int cashCount = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardCash(eventId);
            int goodiesCount = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardGoodies(eventId);

            // Each pair maps a game entity id to an amount; the cash amount is paid out as
            // standard chef hats.
            List<KeyValuePair<int, int>> collectionItems = new List<KeyValuePair<int, int>>();

            collectionItems.Add(new KeyValuePair<int,int>((int)SCGameEntityId.eSCGameEntityIdCoins,coinCount));
            collectionItems.Add(new KeyValuePair<int,int>((int)SCGameEntityId.eSCGameEntityIdCollectibleXP,xpcount));
            collectionItems.Add(new KeyValuePair<int,int>((int)SCGameEntityId.eSCGameEntityIdChefHatsStandard,cashCount));
            collectionItems.Add(new KeyValuePair<int,int>((int)SCGameEntityId.eSCGameEntityIdGoodies,goodiesCount));

            // Range with int bounds excludes the upper bound, so the index is 0 to 3 and exactly
            // one reward is dropped. For example, 2 removes the chef hats entry and leaves coins,
            // XP and goodies.
            int itemToRemove = UnityEngine.Random.Range(0,4);
            collectionItems.RemoveAt(itemToRemove);

            SCEntityCollectionDialog rewardDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(collectionItems,null,(ushort)eDialogId.SC_DIALOG_ENTITY_COLLECTION,90,CGeometry.CPointMake(-1,-1));
            SCUserInterfaceScene userInterfacScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            // When the collection dialog finishes, it calls back into the user interface scene's
            // reward-collection-ended handler.
            rewardDialog.SetCollectionDidFinishSelector(userInterfacScene.DailyCalendarEventRewardCollectionEnded);
        }

        public void UpdateEventCompletion()
        {
            SCDailyCalendarEventManager.Instance.CalendarEventCompleted();
        }

        public void LoadMysteryBoxUnwrapAnimation(CRenderElement inEle)
        {

            CAnimatorHelper animatorHelper = null;

            // A null element gets no animation, and the method returns without doing anything.
            if(inEle != null)
            {

                animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
                    "ui/daily_calendar_mystery_box_open_anim", string.Empty, "assets/images/ui_graphics/calendar_scene", false);
                // AlwaysPlay keeps the unwrap animation running.
                animatorHelper.AlwaysPlay = true;


                List<CRenderElement> animElesList = inEle.GetSubElements();

                // setting image from calendar graphics to gameplay graphics.

                for (int i = 0; i < animElesList.Count; i++)
                {
                    CRenderElement ele = animElesList[i];

                    // Only the first graphic of each sub element is checked, and elements with no
                    // graphics are skipped.
                    if (ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].Contains("coin_icon"))
                    {
                        string coinGraphicsPath = ele.GetGraphics()[0];
                        int pos = coinGraphicsPath.LastIndexOf('/');
                        // Keeps only the file name after the last slash. For
                        // "calendar/coin_icon.png", pos is 8 and the result is "coin_icon.png".
                        // With no slash, pos is -1 and the whole string is kept.
                        coinGraphicsPath = coinGraphicsPath.Substring(pos + 1, coinGraphicsPath.Length - pos - 1);
                        coinGraphicsPath = "assets/images/ui_graphics/gameplay_scene/" + coinGraphicsPath;

                        // The graphics are replaced with a one-item list, so any further graphics
                        // the element had are dropped.
                        ele.SetGraphics(new List<string> { coinGraphicsPath });
                    }
                    else if (ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].Contains("xp_icon"))
                    {
                        // XP icons get the same file-name rewrite into the gameplay folder as coin
                        // icons.
                        string coinGraphicsPath = ele.GetGraphics()[0];
                        int pos = coinGraphicsPath.LastIndexOf('/');
                        coinGraphicsPath = coinGraphicsPath.Substring(pos + 1, coinGraphicsPath.Length - pos - 1);
                        coinGraphicsPath = "assets/images/ui_graphics/gameplay_scene/" + coinGraphicsPath;

                        ele.SetGraphics(new List<string> { coinGraphicsPath });
                    }
                }
            }
        }



    }
}
