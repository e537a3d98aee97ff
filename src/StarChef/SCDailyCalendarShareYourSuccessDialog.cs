/*
 * Runs the dialog that offers to share a completed daily calendar event on Facebook. canShareOnFB
 * mirrors the share toggle: SetupScene turns both on only when a Facebook session is open and the
 * toggle exists, and the toggle button flips them together. The main button may start a Facebook
 * login, and it posts a feed share and sends a share event when canShareOnFB is true. In every
 * case it then sends the completion gift to friends and closes the dialog half a second later.
 * "Not now" closes at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalendarShareYourSuccessDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Starts false and becomes true only through SetupScene finding an open session or the
        /// toggle being switched on.
        /// </summary>
        bool canShareOnFB;
        
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            this.dialogScene = GetComponent<SCDialogScene>();
            this.dialogScene.m_SetupScene = SetupScene;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();

            dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

            CTextImageElement upstrng_txt = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaUpstrng1Tag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(upstrng_txt,"dl_cal_succ_dia_upstrng1");

            upstrng_txt = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaUpstrng2Tag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(upstrng_txt,"dl_cal_succ_dia_upstrng2");

            CTextImageElement shareTextEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaShareTxtTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(shareTextEle,"dl_cal_succ_dia_share_txt");

            CTextImageElement collectTextEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaCollectTxtTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(collectTextEle,"dl_cal_succ_dia_collect_txt");

            // Without an open session, the toggle keeps the state the schema gave it and
            // canShareOnFB stays false.
            if(CFacebookHandler.SharedManager().IsSessionOpen())
            {
                COnOffControl shareOnFbToggleBtn = renderElement.ChildWithTag<COnOffControl>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaShareOnFbToggleBtnTag,true);
                if(shareOnFbToggleBtn != null)
                {
                    shareOnFbToggleBtn.SetState(true);
                    canShareOnFB = true;
                }
            }
        }

        /// <summary>
        /// Flips the toggle and sets canShareOnFB to the new state, so the two stay equal.
        /// </summary>
        private void UpdateButtonStatus()
        {
            COnOffControl shareOnFbToggleBtn = renderElement.ChildWithTag<COnOffControl>((int)SCDailyCalendarShareDialogTags.DlCalSuccDiaShareOnFbToggleBtnTag,true);
            
            if(shareOnFbToggleBtn.GetState())
            {
                shareOnFbToggleBtn.SetState(false);
                canShareOnFB = false;
            }else
            {
                shareOnFbToggleBtn.SetState(true);
                canShareOnFB = true;
            }
        }

        public void HandleButtonAction(int inButtonTag)
        {
            switch((SCDailyCalendarShareDialogTags)inButtonTag)
            {
            case SCDailyCalendarShareDialogTags.DlCalSuccDiaShareOnFbToggleBtnTag:
                UpdateButtonStatus();
                break;
            case SCDailyCalendarShareDialogTags.DLCalSuccDiaLoginTxtTag:
                // This tag starts a login without changing canShareOnFB here.
                SCFacebookFriend.Instance.LoginToFacebook();
                break;
            case SCDailyCalendarShareDialogTags.DlCalSuccDiaTxtBtnTag:
                // When sharing is off, a login is started first.
                if(!canShareOnFB)
                {
                    SCFacebookFriend.Instance.LoginToFacebook();
                }

                // The field is read again, so the share and its event run only if canShareOnFB is
                // true at this point.
                if(canShareOnFB)
                {
                    ShareSuccessOnFacebook();
                    SCEventManager.Instance.SendDailyCalendarFBShareEvent();
                }
                
                // The gift to friends is sent whether or not anything was shared.
                SCDailyCalendarEventManager.Instance.SendCalendarEventCompletionGiftToFriends();
                // Closing is scheduled 0.5 seconds later through the render element rather than
                // done at once.
                renderElement.PerformSelectorAfterDelay(new CSelector(dialogScene.CloseDialog), 0.5f);
                break;
            case SCDailyCalendarShareDialogTags.DlCalSuccDiaNotNowBtnTag:
                dialogScene.CloseDialog();
                break;
            default:
                dialogScene.HandleButtonAction(inButtonTag);
                break;
            }
        }

        /// <summary>
        /// Builds the feed dialog data from the localized header and description, an empty caption,
        /// the configured share link and a fixed image address. It then hands that data to the
        /// handler along with this component and two null arguments.
        /// </summary>
        private void ShareSuccessOnFacebook()
        {
            string name = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_FB_SHARE_HDR");
            string caption = string.Empty;
            string message = CLocalizationManager.Instance().GetLocalizedStringForKey ("DL_CAL_FB_SHARE_DESC_MYST_BOX");
            
            string imageUrl = "http://www.game-share.example/share_images/mystery_box.jpg";
            
            Dictionary <string, object> photoDataDictionary = new Dictionary <string, object> ();
            // Each entry is keyed by a CFacebookHandler constant.
            photoDataDictionary. Add (CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
            photoDataDictionary. Add (CFacebookHandler.kFBShareName, name);
            photoDataDictionary. Add (CFacebookHandler.kFBShareCaption, caption);
            photoDataDictionary. Add (CFacebookHandler.kFBShareDescription, message);
            photoDataDictionary. Add (CFacebookHandler.kFBShareImageURL, imageUrl);
            
            CFacebookHandler.SharedManager ().ShareUsingFeedDialog (photoDataDictionary, this, null, null);
        }
    }
}
