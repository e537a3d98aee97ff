/*
 * Shows the dialog that lets the player join a daily challenge, then starts it on confirm.
 * SetupScene, installed in Awake as the scene's setup delegate, fills the texts and shows the
 * decor reward name and the goal duration for mEventId. It also builds a timer sub-layout inside
 * the element tagged 12901. A tap on the control tagged 13900 closes the dialog, generates the
 * goal details, records the goal with the event's start time and shows the goal scene. mEventId
 * stays 0 until setEventId runs, and both setup and the tap read it.
 */
using UnityEngine;
using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCDailyChallengeGoalParticipateDialog : MonoBehaviour
    {
        internal CRenderElement renderElement; 
        internal SCDialogScene dialogScene;

        private int mEventId;

        private void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            this.dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
        }

        public void setEventId(int inEvnetId) 
        {
            this.mEventId = inEvnetId;
        }

        public void SetupScene()
        {
            dialogScene.SetupScene();
            CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(14901, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_par_dlg_hdr");
            string localisationKey = SCDailyChallengeGoalManager.Instance.GetRequiredKeyForCurrentEvent("DC_PAR_DLG_HDR");
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(localisationKey)); 
            textElement = renderElement.ChildWithTag<CTextImageElement>(14903, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_par_dlg_desc_1");
            int decorRewardId = SCDailyChallengeGoalConfigManager.Instance.GetDecorRewardIdForEvent(mEventId);
            // Only a positive decor reward id with a known game entity replaces the description
            // text with the entity's localized name; otherwise the config text stays.
            if (decorRewardId > 0) {
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)decorRewardId);
                if (gameEntity != null) {
                    textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
                }
            }
            textElement = renderElement.ChildWithTag<CTextImageElement>(14902, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dc_par_dlg_desc_2");
            textElement = renderElement.ChildWithTag<CTextImageElement>(14900, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_ctrl");
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement giftElement = this.renderElement.ChildWithTag(12904);
            CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(giftElement, uiScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            animHelper.AlwaysPlay = true;
			CRenderElement specialEventtimeElement = renderElement.ChildWithTag(12901);
			if (specialEventtimeElement != null)
			{
				specialEventtimeElement.ClearGraphics();
				specialEventtimeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// The element is blanked and a sub-schema is loaded into it; UpdateChildList then
				// hooks the dialog's touch begin and end handlers onto the new children before
				// they are filled in.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(specialEventtimeElement, uiScene.renderScene, "main_ui/challenge_event_remaining_time", true);
                specialEventtimeElement.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
				int durationInSeconds = SCDailyChallengeGoalConfigManager.Instance.GetGoalDurationForEvent(mEventId);
				// The duration in seconds from config becomes a short time string, shown only in
				// the child tagged 14912; the other two children get config text only.
				string durationValue = SCUtilities.GetShortStringForTime(durationInSeconds);
				textElement = specialEventtimeElement.ChildWithTag<CTextImageElement>(14910, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_evnt_tit");
				textElement = specialEventtimeElement.ChildWithTag<CTextImageElement>(14911, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_rem_tim");
				textElement = specialEventtimeElement.ChildWithTag<CTextImageElement>(14912, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_tot_tim");
				textElement.SetText(durationValue);
			}	
			CRenderElement tickElement = renderElement.ChildWithTag(12905);
        }

        public void HandleTouchEndEvent(CControlElement target)
        {
            CControlElement controlElement = target;
            int tagId = controlElement.renderElement.GetTag();
            switch (tagId)
            {
                case 13900:
                    {
                        this.dialogScene.CloseDialog();
                        // The start time is read before the goal details are generated, then
                        // stored with the goal id; the close-anim flag is reset to false before
                        // the goal scene is shown with true.
                        double eventStartTime = SCDailyChallengeGoalConfigManager.Instance.GetDailyChallengeStartTimeForEvent(mEventId);
                        SCDailyChallengeGoalManager.Instance.GenerateDailyChallengeGoalDetails(mEventId);
                        SCUserDetailsManager.Instance.AddDailyChallengeGoalId(mEventId, eventStartTime);
						SCUserDetailsManager.Instance.SetHasShownDailyChallengeGoalCloseAnim(false);
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyChallengeGoalScene(true);
						SCEventManager.Instance.SetSpecialEventCustomDimension(false);
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
