/*
 * Asks the player to confirm cancelling a catering event for a configured cash price. SetupScene
 * reads the price into mCashValue and fills the localized texts. The okay button then runs
 * CancelEvent, which either charges the price and cancels the event or opens the cash store.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCateringCancelEventDialog: MonoBehaviour
    {
        const int KCateringCancelBtnClose = 10901;
        const int KCateringCancelBtnOkay = 10902;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Price read in SetupScene; it stays 0 until then, so CancelEvent called before setup
        /// would charge 0.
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
            mCashValue = SCGameVariablesConfigManager.Instance().GetCatEvtCancelCashVal();

            CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11904);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_cacl_evt_head");
            pChildTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_CACL_EVT_HEAD"));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11905);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_cacl_evt_desc");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_CACL_EVT_DESC"));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11903);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_cacl_evt_cash");
            pChildTextImageElement.SetText (mCashValue.ToString ());
         
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11902);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_cacl_evt_dur");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_CACL_EVT_OK"));
        }

        /// <summary>
        /// Close dismisses the dialog without charging and okay attempts the cancel. Any other tag
        /// is ignored here and, unlike the booster dialog, is not passed to the base scene.
        /// </summary>
        public  void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KCateringCancelBtnClose:
                {
                    dialogScene.CloseDialog();
                }
                break;
                case KCateringCancelBtnOkay:
                {
                    CancelEvent();
                }
                break;
                default:
                {
                }
                break;
            }
        }

        /// <summary>
        /// Checks cash first. With enough, it spends the price, reports the cash sink with code 22
        /// and the amount, cancels the catering order through the UI scene and closes. Otherwise
        /// the dialog stays open and the cash in-app store is shown.
        /// </summary>
        public void CancelEvent()
        {
            // An exact match passes, so 25 cash against a price of 25 allows the cancel.
            if (SCUserDetailsManager.Instance.GetCashCount () >= mCashValue) {
                SCUserDetailsManager.Instance.SpendCash (mCashValue, true);
                SCEventManager.Instance.SendCashSinksByLevelEvent(22, mCashValue);
                SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().CancelCateringOrderEvent ();
                dialogScene.CloseDialog ();
            } else {
                SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowInAppScene (SCCurrencyType.eSCCurrencyCash);
            }
        }
    }
}
