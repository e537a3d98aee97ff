/*
 * Shows a "coming soon" dialog with a countdown to the next daily calendar event, driving the
 * SCDialogScene that must sit on the same object. Awake caches the render element and the dialog
 * scene and installs SetupScene as the scene's setup delegate. SetupScene styles the fixed labels,
 * and UpdateScene rewrites the countdown text each time it is called. Button taps either close the
 * dialog or fall back to the scene's own handling.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyCalendarComingSoonDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        private void Awake()
        {
            renderElement = GetComponent< CRenderElement>();
            this.dialogScene = GetComponent<SCDialogScene>();
            // Plain assignment replaces any setup delegate already on the scene rather than adding
            // to it.
            this.dialogScene.m_SetupScene = SetupScene;
        }

        public void SetupScene()
        {
            // The base scene setup runs before the tagged children are looked up and styled.
            dialogScene.SetupScene();
            CTextImageElement commingSoonHeaderEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonHeaderTag,true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(commingSoonHeaderEle,"dly_cal_cmng_soon_hdr");

            CTextImageElement commingSoonDescEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonDescTag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(commingSoonDescEle, "dly_cal_cmng_soon_desc");

            CTextImageElement commingSoonOkEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonOkTextTag, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(commingSoonOkEle, "dly_cal_cmng_soon_ok");

            CTextImageElement csTimeEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonTimeStrTag, true);
            // Only the countdown's colour is set here; UpdateScene fills in its text.
            csTimeEle.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
        }

        public void HandleButtonAction(int inButtonTag)
        {
            switch((SCDailyCalendarComingSoonDialogTags)inButtonTag)
            {
            case SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonOkButtonTag:
                CloseDialog();
                break;
            default:
                // Tags other than the OK button are left to the shared dialog scene.
                dialogScene.HandleButtonAction(inButtonTag);
                break;
            }
        }

        public void UpdateScene(object inObject)
        {
            dialogScene.UpdateScene(inObject);

            double ctime = SCGameTimeManager.Instance().GetCurrentTime();
            double cstime = SCUtilities.GetLocalTime(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventStartDate(SCDailyCalendarEventConfigManager.Instance.GetEventIdForEventAfterComingSoon()));
            // Seconds left is the event start, converted to local time, minus the current game
            // time. A start 3725 seconds ahead gives 3725, and the value turns negative once the
            // start has passed.
            double coomingSoonSecsLeft = cstime - ctime;
            CTextImageElement csTimeEle = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarComingSoonDialogTags.DhrilCommingSoonTimeStrTag,true);
            // The cast to int drops any fraction of a second before the value is formatted.
            csTimeEle.SetText(SCUtilities.GetTimeStringWithHHMMSSFormat((int)coomingSoonSecsLeft,false));
        }

        public void CloseDialog()
        {
            dialogScene.CloseDialog();
        }

        public void DialogShowComplete(object inObject)
        {
            dialogScene.DialogShowComplete(inObject);
        }
    }
}
