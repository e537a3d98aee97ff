/*
 * Tells the player how many of one recipe they have cooked against how many a catering container
 * needs, with a glow and a sparkle around the recipe image. The caller sets the truck and recipe
 * through SetRecipeId before setup. SetupScene reads the cooked count from SCGameStateManager and
 * the per-container count from SCCateringOrderManager, loads the animations, and draws the recipe.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;
namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCateringHelpAlertDialog: MonoBehaviour
    {
        const int KCateringHelpBtnClose = 10852;
        const string KLevelUpDialogAssetsRoot = "assets/images/ui_graphics/level_up";

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Recipe to show. Awake resets it to 0, while the truck index keeps its default; an id of
        /// 0 skips the entity lookup and leaves the recipe slot as it was.
        /// </summary>
        int mRecipeId;
        int mTruckId;
        void Awake()
        {
            renderElement = GetComponent<CRenderElement> ();
            dialogScene = GetComponent<SCDialogScene> ();
            dialogScene.m_SetupScene = SetupScene;
            mRecipeId = 0;
        }

        /// <summary>
        /// Sets both ids that SetupScene reads; call it after Awake, which resets the recipe id to
        /// 0.
        /// </summary>
        public void SetRecipeId(int inTruckId, int inRecipeId)
        {
            mTruckId = inTruckId;
            mRecipeId = inRecipeId;
        }

        public  void SetupScene()
        {
            dialogScene.SetupScene(); // Always call the base method to support the default scene behaviour
            CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11853);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_hlp_alt_desc");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_HLP_ALT_DESC"));
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11852);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_hlp_alt_ok");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_HLP_ALT_OK"));

            // Setup quantity needed and available 
            int haveQuantity = 0;
            // A recipe missing from the cooked map counts as 0, so the indexer is only used for a
            // key that is present.
            if(SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)mRecipeId))
                haveQuantity = (int)SCGameStateManager.Instance.GetCookedRecipes()[(uint)mRecipeId];
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11867);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_hlp_alt_hav");
            pChildTextImageElement.SetText (haveQuantity.ToString ());
            int needQuantity = 0;
            // Find the quantity per recipe
            needQuantity = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, mRecipeId);
            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11868);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_hlp_alt_ned");
            // The needed count gets a leading slash so the two labels read as have/need; for
            // example, have 3 and need 5 show as "3" and "/5".
            pChildTextImageElement.SetText ("/" + needQuantity.ToString ());

            // Play the active tag  
            CRenderElement pChildElement = renderElement.ChildWithTag (9853); // Main glow
            pChildElement.ClearGraphics ();

            // The glow is loaded only when the element has no animations, so a repeated setup does
            // not add a second one.
            if (pChildElement.Animations ().Count == 0)
            {
                CAnimatorHelper pAnimator = SCSchemaManager.Instance.LoadAnimationForElement (pChildElement,
                    SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().renderScene, "ui/star_glow_anim", "", KLevelUpDialogAssetsRoot, true, 1);
                pAnimator.AlwaysPlay = true; // So that it is not removed from hash
            }

            ShowSparkleAnimation(null);

            // Show the recipe 
            SCGameEntity pRecipeEntity = null;
            // An id of 0 or an unknown entity leaves slot 9854 untouched.
            if (mRecipeId != 0)
            {
                pRecipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRecipeId);
            }
            if (pRecipeEntity != null)
            {
                CRenderElement pChildRecipeElement = renderElement.ChildWithTag(9854);
                if (pChildRecipeElement != null)
                {
                    pChildRecipeElement.RemoveAllChilds(false);   // We don't want to delete child objects as they are already added to element factory
                    pChildRecipeElement.ClearGraphics();
                    pChildRecipeElement.SetIsVisible(true);
                    FillElement(pRecipeEntity, pChildRecipeElement);
                }
            }
        }

        public  void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KCateringHelpBtnClose:
                {
                    dialogScene.CloseDialog();
                }
                break;
                default:
                {
                }
                break;            
            }
        }

        /// <summary>
        /// Draws recipes in their completed state over a cleared color, and farm items as one
        /// ingredient image from the ingredients folder; other entity types are not drawn.
        /// </summary>
        public void FillElement(SCGameEntity inEntity, CRenderElement inElement)
        {
            if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCGameObjectManager.Instance.FillRecipeForElement(inElement, (int)inEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true);

            }
            else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                string pImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
                string pGraphic = pImagePath + "/" + inEntity.GetIngredientImageName();

                List<string> pGraphics = new List<string>();
                pGraphics.Add(pGraphic);

                inElement.SetGraphics(pGraphics);
            }
        }

        /// <summary>
        /// Clears element 9855 and loads the sparkle onto it. The argument is ignored, which lets
        /// this method serve as the delayed selector in SparkleAnimationEnded.
        /// </summary>
        public void ShowSparkleAnimation(object inObj)
        {
            CRenderElement pChildElement = renderElement.ChildWithTag(9855);
            if (pChildElement != null)
            {
                pChildElement.ClearGraphics();

                CAnimatorHelper pAnimator = SCSchemaManager.Instance.LoadAnimationForElement(pChildElement,
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/sparkle_anim", "", KLevelUpDialogAssetsRoot, true, 1);
                pAnimator.AlwaysPlay = true; // So that it is not removed from hash
            }
        }

        /// <summary>
        /// Restarts the sparkle only after a delay of 5.0, by scheduling ShowSparkleAnimation on
        /// this object.
        /// </summary>
        public void SparkleAnimationEnded(object inObject)
        {
            CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(ShowSparkleAnimation, this, 5.0f);
        }
    }
}
