/*
 * Builds and handles the dialog that invites the player to join a special goal event. Awake caches
 * the sibling render element and dialog scene, and registers SetupScene as the scene's setup
 * override. mEventId is set through setEventId and read by both SetupScene and the touch handler
 * to look up the reward decor, the duration and the start time. SetupScene styles and fills tagged
 * text children, sets event icons and looping animations, and builds the remaining-time rollover.
 * HandleTouchEndEvent records the event for the user when the tagged control is released, opens
 * the event scene and closes the dialog.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCSpecialGoalEventParticipateDialog : MonoBehaviour
    {
        /// <summary>
        /// Stays 0 until setEventId is called; 0 matches neither decor branch in SetupScene, so no
        /// decor animation loads for it.
        /// </summary>
        private int mEventId;
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        void Awake()
        {
            renderElement = this.GetComponent<CRenderElement>();
            dialogScene = this.GetComponent<SCDialogScene>();
            // From here on the dialog scene's setup goes through SetupScene below, which still
            // calls the scene's own SetupScene first.
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
        }

        public void setEventId(int inEvnetId)
        {
            mEventId = inEvnetId;
        }

        public void SetupScene() {
            // Base setup runs before any tagged child is looked up or styled.
            dialogScene.SetupScene();
            CTextImageElement textElement = null;
            textElement = renderElement.ChildWithTag<CTextImageElement>(13443);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_hdr");

            // The header key comes from the goal manager's current event, not from mEventId.
            string key = SCSpecialEventGoalManager.Instance.GetRequiredKeyForCurrentEvent("SG_PAR_DLG_HDR");
            textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(key));

            textElement = renderElement.ChildWithTag<CTextImageElement>(13444);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_desc_1");
            // The first description takes the reward decor's localized name only when the id is
            // positive and the entity exists; otherwise it keeps only the styling applied above.
            int decorId = SCSpecialEventGoalConfigManager.Instance.GetDecorRewardIdForEvent(mEventId);
            if (decorId > 0)
            {
                // The positive check above keeps this uint cast from wrapping a negative id.
                SCGameEntity decor = SCGameEntityManager.Instance.GetGameEntity((uint)decorId);
                if (decor != null)
                {
                    textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(decor.GetEntityName()));
                }
            }
            
            textElement = renderElement.ChildWithTag<CTextImageElement>(13445);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_desc_2");

            textElement = renderElement.ChildWithTag<CTextImageElement>(13447);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_ctrl");

            SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement star_glow_element = renderElement.ChildWithTag(11545);
            // The star glow animation is loaded with its final argument true and then set to keep
            // playing.
            CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(star_glow_element, userInterface.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true);
            animator.AlwaysPlay = true;

            CRenderElement se_icon = renderElement.ChildWithTag(11478);
            // The same current-event graphics index is applied to four separate icon elements, one
            // per tag.
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(se_icon);
            se_icon = renderElement.ChildWithTag(11477);
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(se_icon);
            se_icon = renderElement.ChildWithTag(11479);
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(se_icon);
            se_icon = renderElement.ChildWithTag(11468);
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(se_icon);

            CRenderElement remainingTimeRollover = renderElement.ChildWithTag(11471);
            if (remainingTimeRollover != null)
            {
                // Placeholder graphics are cleared and tinted with the clear colour before the
                // remaining-time schema is loaded into the element.
                remainingTimeRollover.ClearGraphics();
                remainingTimeRollover.SetColor(SCDefaults.SC_CLEAR_COLOR);

                userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                SCSchemaManager.Instance.LoadSceneSchemaForElement(remainingTimeRollover, userInterface.renderScene, "main_ui/event_remaining_time", true);
                // The child list is rebuilt with the dialog's touch handlers so the newly loaded
                // children take part in touch handling.
                remainingTimeRollover.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

                int eventDuration = SCSpecialEventGoalConfigManager.Instance.GetGoalDurationForEvent(mEventId);

                // The duration from config is formatted once; of the three labels below, only the
                // total-time one gets this text, the other two are only styled.
                string timeString = SCUtilities.GetShortStringForTime(eventDuration);

                textElement = remainingTimeRollover.ChildWithTag<CTextImageElement>(13575);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_evnt_tit");

                textElement = remainingTimeRollover.ChildWithTag<CTextImageElement>(13466);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_rem_tim");

                textElement = remainingTimeRollover.ChildWithTag<CTextImageElement>(13467);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "sg_par_dlg_tot_tim");
                textElement.SetText(timeString);

            }

            CRenderElement eventDecor = renderElement.ChildWithTag(11440);
            if (eventDecor != null)
            {
                // Only ids 2 and 3 load a decor animation; for them the animation loads first,
                // then the element's own graphics are cleared so only the animation shows. Any
                // other id leaves the element unchanged.
                if (mEventId == 2)
                {
                    animator = SCSchemaManager.Instance.LoadAnimationForElement(eventDecor, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "decorative/chocolate_fountain_anim", string.Empty, "assets/images/decorative/floor", true);
                    animator.AlwaysPlay = true;
                    eventDecor.ClearGraphics();
                    eventDecor.SetColor(SCDefaults.SC_CLEAR_COLOR);
                }
                else if (mEventId == 3)
                {
                    animator = SCSchemaManager.Instance.LoadAnimationForElement(eventDecor, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "decorative/cupid_statue_anim", string.Empty, "assets/images/decorative/floor", true);
                    animator.AlwaysPlay = true;
                    eventDecor.ClearGraphics();
                    eventDecor.SetColor(SCDefaults.SC_CLEAR_COLOR);                    
                }
            }
        }

        public void HandleTouchEndEvent(object target)
        {
            // The cast expects a CControlElement; any other object throws InvalidCastException.
            CControlElement control = (CControlElement)target;
            double currentTimeStamp;
            int controlTag = control.renderElement.GetTag();
            // Only tag 12440 is handled; releases on any other control do nothing.
            switch (controlTag)
            {
                case 12440:
                    {
                        // The stored timestamp is the event's configured start time, not the
                        // current clock.
                        currentTimeStamp = SCSpecialEventGoalConfigManager.Instance.GetSpecialEventStartTimeForEvent(mEventId);                        
                        SCSpecialEventGoalManager.Instance.GenerateSpecialEventGoalDetails(mEventId);
                        // Goal details are generated before the id and start time are recorded for
                        // the user.
                        SCUserDetailsManager.Instance.AddSpecialEventGoalId(mEventId, currentTimeStamp);
                        // Resets the flag so the event's close animation can be shown again.
                        SCUserDetailsManager.Instance.SetHasShownSpecialGoalEventCloseAnim(false);
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialGoalEventScene(true);
                        // The dialog closes only after the event scene has been asked to show.
                        dialogScene.CloseDialog();
                    }
                    break;
            }
        }
    }
}
