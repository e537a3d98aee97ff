/*
 * Runs the dialog shown when a daily calendar event ends in failure. Awake installs SetupScene as
 * the setup delegate and adds DialogShowComplete to the show-complete event, so once this dialog
 * is shown, the daily calendar main scenes are closed behind it. SetupScene darkens the
 * background, styles the five labels and may switch the social card icon's graphic. Both exit
 * buttons record the event as completed and send the not-attempted event before closing, and the
 * talk-to-us button also opens a support channel first.
 */
using UnityEngine;
using Neuron;
using StarChef;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalendarEventFailureDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        
        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            this.dialogScene = GetComponent<SCDialogScene>();
            // += adds to any show-complete handlers the scene already has, while the setup
            // delegate below is replaced.
            this.dialogScene.m_DialogShowComplete += this.DialogShowComplete;
            this.dialogScene.m_SetupScene = SetupScene;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();

            dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

            CTextImageElement labelEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventFailure.DlCalFailUpstrngTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelEle,"dl_cal_fail_upstrng");

            labelEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventFailure.DlCalFailDwnStrng1Tag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelEle,"dl_cal_fail_dwnstrng1");

            labelEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventFailure.DlCalFailDwnStrng2Tag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelEle,"dl_cal_fail_dwnstrng2");

            labelEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventFailure.DlCalFailDwnStrng3Tag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelEle,"dl_cal_fail_dwnstrng3");

            labelEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarEventFailure.DlCalFailDwnStrng4Tag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(labelEle,"dl_cal_fail_dwnstrng4");

            CRenderElement socialCardIcon = renderElement.ChildWithTag((int)SCDailyCalendarEventFailure.DlCalFailSocialCradIconTag);

            int rewardCount = SCDailyCalendarEventConfigManager.Instance.GetDecorOrMystryRewardCount(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId());
            // A reward count of exactly 4 switches the icon to graphic index 0; any other count
            // leaves its current graphic.
            if(rewardCount == 4){
                socialCardIcon.SetCurrentGraphicsIndex(0);
            }
        }

        public void DialogShowComplete(object inObject)
        {
            SCUserInterfaceManager.Instance ().GetUserInterfaceScene().CloseAllDailyCalendarMainScenes();
        }

        
        public void HandleButtonAction(int inButtonTag)
        {
            switch((SCDailyCalendarEventFailure)inButtonTag)
            {
            case SCDailyCalendarEventFailure.DlCalFailTalkToUsTag:
                // The support channel is opened before the event is marked completed and the
                // dialog closes.
                ShowTalkToUsPage();
                UpdateEventCompletion();
                dialogScene.CloseDialog();
                break;
            case SCDailyCalendarEventFailure.DlCalFailBackToWorldtag:
                UpdateEventCompletion();
                dialogScene.CloseDialog();
                break;
            default:
                dialogScene.HandleButtonAction(inButtonTag);
                break;
            }
        }

        public void UpdateEventCompletion()
        {
            SCDailyCalendarEventManager.Instance.CalendarEventCompleted();
            // The event is marked completed first, and the not-attempted event is sent after it.
            SCEventManager.Instance.SendDailyCalendarEventNotAttemptedEvent();
        }

        public void ShowTalkToUsPage()
        {

            // Without a network connection only an alert is shown; the caller still completes the
            // event and closes the dialog.
            if (SCNetworkInterface.Instance().IsConnectedToNetwork ())
            {
                // A game variable chooses between the support screen and the in-app mail window.
                if(SCGameVariablesConfigManager.Instance().ShouldShowFreshDeskSupportPage())
                {
                    SCAudioManager.SC_STOP_MUSIC();
                    // Before the support screen opens, the music stops, the listener's counter is
                    // reset to 0 and custom game data is sent for analysis.
                    FreshDeskEventListener._instance._fdCount = 0;
                    SCStarChefDelegate.Instance ().sendCustomGameDataforAnalysis ();
                    FreshdeskSupport.Instance.showSupportScreen();
                }
                else
                {
                    CInAppMailManager mailManager = CInAppMailManager.Instance;
                    mailManager.DisplayTalkToUsMailWindow();
                }

            } 
            else 
            {
                SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE","NO_INTERNET_DESC");   
            }

            
        }

        public void CloseDialog()
        {
            dialogScene.CloseDialog();
        }
    }
}
