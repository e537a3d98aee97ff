/*
 * Shows the introduction dialog for a daily challenge and hands off to the participate dialog.
 * SetupScene, installed in Awake as the scene's setup delegate, applies text config to five tagged
 * children. For four of them, it then replaces the text with a localized string whose key comes
 * from the special event goal manager for the current event. A tap on the control tagged 13919
 * opens the participate dialog with the same event id, set through setEventId, and closes this
 * one.
 */
using UnityEngine;
using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyChallengeGoalIntroDialog : MonoBehaviour
    {
        internal CRenderElement renderElement; 
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Not read by SetupScene; it is only passed on to the participate dialog, so setEventId
        /// just has to run before the tap.
        /// </summary>
        private int mEventId;

        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            this.mEventId = 0;
        }

        public void setEventId(int inEvnetId) 
        {
            this.mEventId = inEvnetId;
        }

        public void SetupScene()
        {
            dialogScene.SetupScene();
			CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(14921, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_intro_dlg_hdr");
            // The config is applied first and the localized text is set after it, so the localized
            // string replaces any text the config supplied; the control tagged 14925 keeps its
            // config text.
            string localisationKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_HDR");
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(localisationKey));
            textElement = renderElement.ChildWithTag<CTextImageElement>(14923, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_intro_dlg_desc_1");
            localisationKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_DESC_1");
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(localisationKey));
            textElement = renderElement.ChildWithTag<CTextImageElement>(14924, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_intro_dlg_desc_2");
            localisationKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_INTR_DLG_DESC_2");
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(localisationKey));
            textElement = renderElement.ChildWithTag<CTextImageElement>(14925, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_intro_dlg_ctrl");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14922, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_intro_dlg_info");
			localisationKey = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("DC_INTR_DLG_INFO");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(localisationKey));
            CRenderElement giftBox = renderElement.ChildWithTag(13918);
            giftBox.SetIsVisible(false);
            
        }

        public void HandleTouchEndEvent(CControlElement target)
        {
            CControlElement controlElement = target;
            int tagId = controlElement.renderElement.GetTag();
            switch (tagId)
            {
                case 13919:
                    {
                        // The participate dialog is requested before this one closes.
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyChallengeGoalParticipateDialog(mEventId);
                        dialogScene.CloseDialog();
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
