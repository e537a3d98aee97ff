/*
 * Offers the player extra catering event time for a cash price. SetupScene converts the configured
 * extension from hours to seconds, prices those seconds, and shows the duration and the price. The
 * okay button runs ExtendTime, which either charges the price and extends the event or opens the
 * cash store.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCateringExtendTimeDialog: MonoBehaviour
    {
        const int KCateringExtendBtnClose = 10900;
        const int KCateringExtendBtnOkay = 10898;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Price computed in SetupScene and charged by ExtendTime; it is 0 before setup.
        /// </summary>
        int mCashValue;

        void Awake()
        {
            renderElement = GetComponent<CRenderElement> ();
            dialogScene = GetComponent<SCDialogScene> ();
            dialogScene.m_SetupScene = SetupScene;
            mCashValue = 0;
        }

        public  void SetupScene()
        {
            dialogScene.SetupScene(); // Always call the base method to support the default scene behaviour
            // get duration from catering variables config
            double timeExtVal = SCGameVariablesConfigManager.Instance().GetCatTimeExtensionVal();
            // returns in seconds 
            double durationInSecs = SCGameTimeManager.Instance ().GetHoursInSeconds (timeExtVal);
            // Get cost for the added time  
            mCashValue = (int)SCGameVariablesConfigManager.Instance ().GetEquivalentCashForTime ((uint)durationInSecs, SCTimeLinearType.eSCPurposeGeneral);

            CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11900);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_ext_tim_head");
            pChildTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_EXT_TIM_HEAD"));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11898);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_ext_tim_desc");
            string pFormattedHours = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_EXT_TIM_DESC");
            string shortStrForTime = SCUtilities.GetShortStringForTime(durationInSecs);
            // The localized description is a format string, and the short time text is inserted
            // into it.
            pChildTextImageElement.SetText(Neuron.CUtilities.CStringWithFormat(pFormattedHours, shortStrForTime));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11899);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_ext_tim_cash");
            pChildTextImageElement.SetText (mCashValue.ToString ());

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11901);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_ext_tim_time");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_EXT_TIM_OK"));
        }

        /// <summary>
        /// Close dismisses the dialog and okay attempts the purchase; other tags are ignored.
        /// </summary>
        public  void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KCateringExtendBtnClose:
                {
                    dialogScene.CloseDialog();
                }
                break;
                case KCateringExtendBtnOkay:
                {
                    ExtendTime();
                }
                break;
                default:
                {
                }
                break;
            }
        }
        /// <summary>
        /// Spends the price only when the player has at least that much cash, reports the cash sink
        /// with code 21, extends the event through the UI scene and closes. With too little cash it
        /// opens the cash store and keeps the dialog open.
        /// </summary>
        public void ExtendTime()
        {
            if (SCUserDetailsManager.Instance.GetCashCount () >= mCashValue) {
                SCUserDetailsManager.Instance.SpendCash (mCashValue, true);
                SCEventManager.Instance.SendCashSinksByLevelEvent(21, mCashValue);
                SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ExtendCateringEventTime ();
                dialogScene.CloseDialog ();
            } else {
                SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowInAppScene (SCCurrencyType.eSCCurrencyCash);
            }
        }
    }
}
