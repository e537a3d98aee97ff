/*
 * Shows the congratulations dialog for finishing a special event and awards its decoration when
 * the button is pressed. SetEventId stores the event id before the dialog scene calls SetupScene.
 * SetupScene styles the texts and, when the event maps to a decoration entity, draws that item and
 * its localized name. When the button's touch ends, the decoration is granted to the player and
 * placed as a new game object. The event's goal details are then removed and the dialog closes.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCSpecialEventCompletionCongratsDialog : MonoBehaviour
    {
        private int                                 mEventId = 0;
        
        internal CRenderElement                     renderElement = null;
        internal SCDialogScene                      dialogScene = null;
        
        private void Awake()
        {
            renderElement           = GetComponent<CRenderElement>();
            dialogScene             = GetComponent<SCDialogScene>();
            // Registers SetupScene as the dialog scene's setup callback, so the scene's own setup
            // path reaches this class.
            dialogScene.m_SetupScene = SetupScene;

            mEventId = 0;
        }
        
        /// <summary>
        /// Must be called before setup and before the button is pressed, because both read the
        /// stored id.
        /// </summary>
        public void SetEventId(int inEventId)
        {
            mEventId = inEventId;
        }
        
        public void SetupScene()
        {
            dialogScene.SetupScene();
            
            CTextImageElement txtImageElem = null;
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_HDR_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cong_dlg_hdr");
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_DESC_TXT_1), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cong_dlg_desc_1");
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_DESC_TXT_2), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cong_dlg_desc_2");
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cong_dlg_ctrl");
            
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_TXT_DECOR_NAME), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cong_dlg_deco");
            // The decoration name starts empty and is filled only when a decoration entity is
            // found; txtImageElem still points at this element when the name is set below.
            txtImageElem.SetText(string.Empty);
            
            CRenderElement decorElem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_ELEM_DECOR), false);
            // The decoration element is made clear first, so it shows nothing when the decor id is
            // not above zero or no matching entity exists.
            decorElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
            int decorId = SCSpecialEventGoalManager.Instance.GetDecorIdForEventId(mEventId);
            if( decorId > 0 )
            {
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)decorId);
                if( gameEntity != null )
                {
                    // Fills the element from the entity's type and id, casting the id back to int
                    // for this call.
                    SCGameObjectManager.Instance.FillItemForElement(decorElem, gameEntity.GetEntityType(), (int)gameEntity.GetEntityID());
                    txtImageElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
                }
            }
        }
        
        public void HandleTouchEndEvent(object target)
        {
            // Casts the touch target to CControlElement and dispatches on its render element's
            // tag; any tag other than the button is ignored.
            CControlElement elem = (CControlElement)target;
            int elemTag = elem.renderElement.GetTag();
            
            switch( elemTag )
            {
                case (int)(SCDefaults.SCDialogButtonTag.SC_SG_CONG_DLG_BTN):
                {
                    // The decor id lookup, the grant to the player and the placement all run
                    // before the event's goal details are removed.
                    int decorId = SCSpecialEventGoalManager.Instance.GetDecorIdForEventId(mEventId);
                    SCUserDetailsManager.Instance.AddSpecialEventDecorId(decorId);
                    
                    SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)decorId);
                    if( gameEntity != null )
                    {
                        SCUserInterfaceManager.Instance().AddNewGameObject(gameEntity.GetEntityType(), gameEntity.GetEntityID(), true);
                    }
                    
                    SCSpecialEventGoalManager.Instance.RemoveSpecialEventGoalDetailsForId(mEventId);
                    dialogScene.CloseDialog();
                } break;
            }
        }
    }

}
