/*
 * Shows a confirmation dialog for upgrading the servings of one cooking slot, and carries out the
 * purchase. A caller stores the slot, price, servings count and reduction percent with
 * SetUpgradeCashForServingsCount. The dialog scene then calls SetupScene through the delegate
 * hooked up in Awake, and SetupScene writes those stored values into tagged text elements. The OK
 * button goes through HandleButtonAction to UpgradeServings. If the player has enough cash, it
 * spends the cash and upgrades the slot in the visible recipe cook scene; otherwise it opens the
 * cash in-app scene. The values must be set before SetupScene runs, because SetupScene only reads
 * the stored fields.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCServingsUpgradeDialog : MonoBehaviour
    {
        /// <summary>
        /// Slot number handed to the recipe cook scene when the upgrade goes through; it stays zero
        /// until a caller sets it.
        /// </summary>
        private int                                 mSlotId = 0;
        private int                                 mServingsCount = 0;
        /// <summary>
        /// Price in cash: it is shown in the dialog, checked against the player's cash count and
        /// then spent.
        /// </summary>
        private int                                 mUpgradeCash = 0;
        /// <summary>
        /// Only displayed; it fills the specifier of the second description string.
        /// </summary>
        private int                                 mReductionPercent = 0;
        
        internal CRenderElement                     renderElement                   = null;
        internal SCDialogScene                      dialogScene                     = null;
        
        private void Awake()
        {
            renderElement           = GetComponent<CRenderElement>();
            dialogScene             = GetComponent<SCDialogScene>();
            // Gives the dialog scene this class's SetupScene as its setup callback, so the scene's
            // setup path fills in this dialog's texts.
            dialogScene.m_SetupScene = SetupScene;
            
            mSlotId = 0;
            mUpgradeCash = 0;
            mServingsCount = 0;
            mReductionPercent = 0;
        }
        
        /// <summary>
        /// Must be called before the dialog is set up; it only stores the values and does not
        /// refresh texts already on screen.
        /// </summary>
        public void SetUpgradeCashForServingsCount(int inSlotId, int inCash, int inServingsCount, int inReductionPercent)
        {
            mSlotId = inSlotId;
            mUpgradeCash = inCash;
            mServingsCount = inServingsCount;
            mReductionPercent = inReductionPercent;
        }
        
        public void SetupScene()
        {
            // Base scene setup runs first; after that, each tagged text element gets its text
            // configuration and then its content.
            dialogScene.SetupScene();
            
            string messageStr = string.Empty;

            CTextImageElement txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_MSG_TXT), true);
			
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_hdr_txt");
            txtImageElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SERV_UPGRADE_HDR"));

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_CTRL_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_btn_txt");
            txtImageElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SERV_UPGRADE_BTN"));
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_CASH_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_cash_txt");
            // CStringWithFormat takes printf-style specifiers, so a price of 250 shows as "250"
            // and, below, 3 servings shows as "x3".
            txtImageElem.SetText(CUtilities.CStringWithFormat("%d", new System.Object[] { mUpgradeCash }));

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_SERV_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_serv_txt");
            txtImageElem.SetText(CUtilities.CStringWithFormat("x%d", new System.Object[] { mServingsCount }));
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_DESC_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_desc_txt");
            messageStr = CLocalizationManager.Instance().GetLocalizedStringForKey("SERV_UPGRADE_DESC");
            // The localized description is itself the format string, and its specifier receives
            // the servings count.
            txtImageElem.SetText(CUtilities.CStringWithFormat(messageStr, new System.Object[] { mServingsCount }));

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SERV_UPGRADE_DESC1_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "serv_upgrade_desc1_txt");
            messageStr = CLocalizationManager.Instance().GetLocalizedStringForKey("SERV_UPGRADE_DESC1");
            txtImageElem.SetText(CUtilities.CStringWithFormat(messageStr, new System.Object[] { mReductionPercent }));
        }
        
        public void UpgradeServings()
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            
            // The cash count is cast to uint before it is compared with the price.
            uint hardCurr = (uint)SCUserDetailsManager.Instance.GetCashCount();
            
            if (hardCurr >= mUpgradeCash ) 
            {
                SCRecipeCookScene   recipeCookScene     = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCRecipeCookScene>((int)(SCDefaults.SCDialogButtonTag.SC_REC_COOK_SCENE), true);
                // Nothing is spent unless the recipe cook scene is found and visible; otherwise
                // the dialog stays open and the cash is untouched.
                if (recipeCookScene    != null &&
                    recipeCookScene.renderElement.IsVisible())
                {
                    // Cash is spent before the slot is upgraded, and the same amount is reported
                    // as a buy-items cash sink event before the dialog closes.
                    SCUserDetailsManager.Instance.SpendCash(mUpgradeCash);
                    recipeCookScene.UpgradeServingsForSlot(mSlotId);
                    SCEventManager.Instance.SendCashSinksByLevelEvent((int)(SCDefaults.SCCashSinksByLevelEvents.SCCashSinksByLevel_BuyItems), mUpgradeCash);
                    dialogScene.CloseDialog();
                }
            }
            else
            {
                // With too little cash, no upgrade happens: the player is sent to the cash in-app
                // scene and this dialog closes.
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                dialogScene.CloseDialog();
            }
        }
        
        /// <summary>
        /// Cancel closes without spending, OK attempts the upgrade, and any other tag is ignored.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch( inButtonTag )
            {
                case (int)(SCDefaults.SCDialogButtonTag.SC_DIALOG_CANCEL_BTN_TAG):
                    dialogScene.CloseDialog();
                    break;
                case (int)(SCDefaults.SCDialogButtonTag.SC_DIALOG_OK_BTN_TAG):
                    UpgradeServings();
                    break;
            }
        }
    }

}
