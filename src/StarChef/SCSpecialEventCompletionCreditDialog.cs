/*
 * Shows the reward dialog for completing a special event and pays out when its button is pressed.
 * It displays the coin and XP amounts, character graphics, looping star glows and an
 * event-specific decoration animation. SetEventId must run first, since SetupScene and the touch
 * handler both work from the stored id. SetupScene fills the text elements and loads the
 * animations. HandleTouchEndEvent credits XP and coins through ShowCoinsAndXpCollectionAnimation,
 * grants and places the decoration, removes the event's goal details and closes the dialog. The
 * goal manager is asked for the coin and XP amounts once for display and again at payout.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCSpecialEventCompletionCreditDialog : MonoBehaviour
    {
        private int                                 mEventId = 0;

        internal CRenderElement                     renderElement = null;
        internal SCDialogScene                      dialogScene = null;

        private void Awake()
        {
            renderElement           = GetComponent<CRenderElement>();
            dialogScene             = GetComponent<SCDialogScene>();
            // Hooks SetupScene into the dialog scene, so setup of the scene fills this dialog's
            // content.
            dialogScene.m_SetupScene = SetupScene;

            mEventId = 0;
        }

        public void SetEventId(int inEventId)
        {
            mEventId = inEventId;
        }

        public void SetupScene()
        {
            // Base scene setup runs before any child lookup or styling.
            dialogScene.SetupScene();

            CTextImageElement txtImageElem = null;

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_HDR_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_hdr");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_DESC_TXT_1), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_desc_1");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_DESC_TXT_2), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_desc_2");

            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_TXT), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_ctrl");

            // The coin and XP values are computed from the event id here only for display; nothing
            // is credited during setup.
            int coinsValue = SCSpecialEventGoalManager.Instance.CalculateCoinValue(mEventId);
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_TXT_COINS_VALUE), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_coin");
            txtImageElem.SetText(coinsValue.ToString());

            int xpValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);
            txtImageElem = renderElement.ChildWithTag<CTextImageElement>((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_TXT_XP_VALUE), true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(txtImageElem, "sg_cred_dlg_xp");
            txtImageElem.SetText(xpValue.ToString());
            
            CRenderElement elem = null;

            // Each of the four character elements is passed to the goal manager, which sets its
            // graphics index; this call takes no event id from this dialog.
            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_MAMA_SITTING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_MAMA_SPEAKING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_MAMA_SMILING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            elem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_MAMA_TALKING));
            SCSpecialEventGoalManager.Instance.SetGraphicsIndexOfElementForCurrentEvent(elem);

            // The interface scene's render scene is where the star glow animations are loaded.
            SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            CRenderElement startGlow1allback = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_STAR_1));
            // Each star glow element is optional; when it is present it gets the same star glow
            // animation, set to always play.
            if (startGlow1allback != null)
            {
                CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(startGlow1allback, scene.renderScene, 
                    "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
                animator.AlwaysPlay = true;
            }
            
            CRenderElement starGlow2 = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_STAR_2));
            if (starGlow2 != null)
            {
                CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow2, scene.renderScene, 
                    "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
                animator.AlwaysPlay = true;
            }
            
            CRenderElement starGlow3 = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_STAR_3));
            if (starGlow3 != null)
            {
                CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow3, scene.renderScene, 
                    "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
                animator.AlwaysPlay = true;
            }
            
            // Only event ids 2 and 3 get a decoration animation, each with its own animation path;
            // for any other id the decoration element is left as it is.
            CRenderElement decorElem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_DECOR));
            if (decorElem != null)
            {
                if( mEventId == 2 )
                {
                    CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(decorElem, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
                        "decorative/chocolate_fountain_anim", string.Empty, "assets/images/decorative/floor");
                    animator.AlwaysPlay = true;
                    // Only the event-2 branch refreshes the element's child list with the dialog's
                    // touch handlers, after the animation is loaded.
                    decorElem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                    // After the animation is attached, the element's own graphics are cleared and
                    // its color is set to clear; the event-3 branch repeats these two steps.
                    decorElem.ClearGraphics();
                    decorElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
                }
                else if( mEventId == 3 )
                {
                    CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(decorElem, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
                        "decorative/cupid_statue_anim", string.Empty, "assets/images/decorative/floor");
                    animator.AlwaysPlay = true;
                    decorElem.ClearGraphics();
                    decorElem.SetColor(SCDefaults.SC_CLEAR_COLOR);
                }
            }
        }

        /// <summary>
        /// Any tag other than the credit button is ignored.
        /// </summary>
        public void HandleTouchEndEvent(object target)
        {
            CControlElement elem = (CControlElement)target;
            int elemTag = elem.renderElement.GetTag();

            switch( elemTag )
            {
            case (int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_BTN):
                {
                    // XP and coins are credited first, then the decoration is granted and placed,
                    // and only after that are the event's goal details removed and the dialog
                    // closed.
                    ShowCoinsAndXpCollectionAnimation();

                    // The decor id is recorded for the player as returned; only the null check on
                    // the entity lookup decides whether a game object is placed.
                    int decorId = SCSpecialEventGoalManager.Instance.GetDecorIdForEventId(mEventId);
                    SCUserDetailsManager.Instance.AddSpecialEventDecorId(decorId);
                    
                    SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)decorId);
                    if( gameEntity != null )
                    {
                        SCUserInterfaceManager.Instance().AddNewGameObject(gameEntity.GetEntityType(), gameEntity.GetEntityID(), true);
                    }

                    SCSpecialEventGoalManager.Instance.RemoveSpecialEventGoalDetailsForId(mEventId);
                    dialogScene.CloseDialog();
                }
                break;
            }
        }

        /// <summary>
        /// Credits XP and coins to the player, then starts collection animations from the on-screen
        /// XP and coin icons with the same amounts. Each icon's touch rect is converted by
        /// GetUIRect before it goes to the interface scene's animation method.
        /// </summary>
        public void ShowCoinsAndXpCollectionAnimation()
        {
            SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            int xpValue = SCSpecialEventGoalManager.Instance.CalculateXpValue(mEventId);
            // XP is added before coins, and both are added before either animation starts.
            SCUserDetailsManager.Instance.AddXP(xpValue);

            int coinsValue = SCSpecialEventGoalManager.Instance.CalculateCoinValue(mEventId);
            SCUserDetailsManager.Instance.AddToCoinsCount(coinsValue, false);

            CRenderElement xpElem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_XP_ICON));
            CRect xpRect = xpElem.GetTouchRect();
            scene.ShowXpCollectingAnimation(SCUserInterfaceManager.Instance().GetUIRect(xpRect), xpValue);

            CRenderElement coinsElem = renderElement.ChildWithTag((int)(SCDefaults.SCDialogButtonTag.SC_SG_CRED_DLG_ELEM_COINS_ICON));
            CRect coinsRect = coinsElem.GetTouchRect();
            scene.ShowCoinsCollectingAnimation(SCUserInterfaceManager.Instance().GetUIRect(coinsRect), coinsValue);
        }
    }
}
