/*
 * Shows the daily challenge failure dialog. On the control tagged 13926 it drops the event's goal
 * details, reports the challenge as not attempted and closes. Awake routes scene setup through
 * SetupScene, which fills four text children from config and sets the gift element's graphic.
 * mEventId comes from SetEventId and is only read on the tap, so it must be set before the tap.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyChallengeFailureDialog : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Stays 0 unless SetEventId is called, and that value is then the id whose goal details
        /// get removed.
        /// </summary>
        private int mEventId;

        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            this.mEventId = 0; 
        }

        public void SetEventId(int inEventId)
        {
            this.mEventId = inEventId;
        }

        public void SetupScene()
        {
            dialogScene.SetupScene();
            CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(14927, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_dlg_hdr");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14928, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_dlg_desc_1");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14929, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_fail_rwd_dlg_desc_1");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14926, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_fail_dlg_ctrl");
            CRenderElement giftElement = renderElement.ChildWithTag(12928);
            // The gift element is optional; when present, its graphics are replaced by a two-entry
            // list whose second entry is null.
            if (giftElement != null)
            {
                giftElement.SetGraphics(new List<string>(new string[] { "assets/images/ui_graphics/social_scene/special_mystery_box_d.png", null }));
            }
        }

        public void HandleTouchEndEvent(CControlElement target)
        {
            CControlElement controlElement = target;
            int tagId = controlElement.renderElement.GetTag();
            switch (tagId)
            {
                case 13926:
                    {
                        // Goal details are removed before the event is sent and the dialog is
                        // closed.
                        SCDailyChallengeGoalManager.Instance.RemoveDailyChallengeGoalDetailsForId(this.mEventId);
                        SCEventManager.Instance.SendDailyChallengeNotAttemptedEvent();
                        this.dialogScene.CloseDialog();
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
