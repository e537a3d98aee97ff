/*
 * Shows the failure dialog for a special event and handles its single button, crediting nothing to
 * the player. Awake registers SetupScene as the dialog scene's setup callback and resets the event
 * id to zero. SetEventId must therefore run after Awake but before the scene invokes setup, or the
 * event-specific art falls back to defaults. SetupScene styles four labels, points the pose
 * elements at the current event's graphics and swaps in a disabled decoration image for events 2
 * and 3. Tapping the button drops the event's goal details, may send an analytics event, and
 * closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{

    /// <summary>
    /// Dialog shown when a special event ends without success; it grants nothing.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCSpecialEventFailureDialog : MonoBehaviour
    {
        /// <summary>
        /// Stays zero until SetEventId is called; it picks the decoration art and analytics branch
        /// and is the key whose goal details are removed on close.
        /// </summary>
        private int                                 mEventId = 0;

        internal CRenderElement                     renderElement = null;
        internal SCDialogScene                      dialogScene = null;

        private void Awake()
        {
            renderElement           = GetComponent<CRenderElement>();
            dialogScene             = GetComponent<SCDialogScene>();
            // The dialog scene calls this delegate later, so the event id can be set between Awake
            // and setup.
            dialogScene.m_SetupScene = SetupScene;

            mEventId = 0;
        }

        public void SetEventId(int inEventId)
        {
            mEventId = inEventId;
        }

        public void SetupScene()
        {
            // Base dialog setup runs before any tagged child is styled.
            dialogScene.SetupScene();

            // One variable is reused for each label, so each lookup replaces the previous element.
            CTextImageElement txtImageElem = null;

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_HDR_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_fail_dlg_hdr");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_DESC_TXT_1), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_fail_dlg_desc_1");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_DESC_TXT_2), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_fail_dlg_desc_2");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_fail_dlg_ctrl");

            CRenderElement elem = null;

            // Character pose elements use the graphics of the current event, as in the credit
            // dialog.
            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_ELEM_MAMA_HURT));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_ELEM_MAMA_SITTING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_ELEM_MAMA_SMILING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_ELEM_MAMA_TALKING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);
            
            CRenderElement decorElem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_ELEM_DECOR));
            // When the layout has no decoration element, both event branches are skipped and
            // nothing else changes.
            if( decorElem != null )
            {
                // Events 2 and 3 show a disabled version of their decoration; other ids keep the
                // layout's default art.
                if( mEventId == 2 )
                {
                    // The second list entry is null, so only one graphic is given for this
                    // element.
                    decorElem.SetGraphics(new List<string>{ "assets/images/decorative/floor/chocolate_fountain_disable.png", null} );
                }
                else if( mEventId == 3 )
                {
                    decorElem.SetGraphics(new List<string>{ "assets/images/decorative/floor/valentine_cupid_statue_disable.png", null} );
                }
            }
        }

        public void HandleTouchEndEvent(object target)
        {
            // The tag of the tapped control's render element selects the action.
            CControlElement elem = (CControlElement)target;
            int elemTag = elem.renderElement.GetTag();

            // Only the dialog's button tag is handled; taps on any other control fall through and
            // leave the dialog open.
            switch( elemTag )
            {
            case (int)(SCDefaults.SCDialogButtonTag.SC_SG_FAIL_DLG_BTN):
                {
                    // Goal details are removed whether or not an analytics event is sent below.
                    SCSpecialEventGoalManager.Instance.RemoveSpecialEventGoalDetailsForId(mEventId);

                    // Only events 2 and 3 report a not-attempted analytics event; other ids close
                    // without one.
                    if( mEventId == 2 )
                    {
                        SCEventManager.Instance.SendHolidayEventNotAttemptedEvent();
                    }
                    else if( mEventId == 3 )
                    {
                        SCEventManager.Instance.SendValentineEventNotAttemptedEvent();
                    }

                    // Closing comes last, so the goal details are already removed whenever this
                    // button dismisses the dialog.
                    dialogScene.CloseDialog();
                }
                break;
            }
        }
    }

}
