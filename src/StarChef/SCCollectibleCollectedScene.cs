/*
 * Shows a popup for an item the player has just collected, with its image, a "+count" label and a
 * star-glow animation. InitializeCollectibleCollectedScene adds a clear full-size overlay whose
 * touch calls HideDialog. ShowCollectibleCollectedDialog stores the item id and count and picks
 * the image by entity type. It can also schedule HideDialog to run on its own. HideDialog cancels
 * any pending call and credits the item to game state, or plays the collectible animation, based
 * on entity type. It then closes the dialog. Show must run before HideDialog, since HideDialog
 * reads the stored id and count.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCollectibleCollectedScene : MonoBehaviour 
    {
        /// <summary>
        /// Written by ShowCollectibleCollectedDialog and read by HideDialog, which credits this
        /// item and count to game state.
        /// </summary>
        protected uint  mCollectedItemId;
        protected int   mCollectedCount;

        internal CRenderElement 		renderElement;
        internal SCDialogScene 			dialogScene;

        private void Awake()
        {
            renderElement                        =      this.GetComponent<CRenderElement>();
            dialogScene                          =      this.GetComponent<SCDialogScene>();

            mCollectedItemId                     =      0;
            mCollectedCount                      =      0;
        }

        public void InitializeCollectibleCollectedScene()
        {
            CTextImageElement levelCountTextImageElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kCompleted_ItemCountText, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(levelCountTextImageElement, "collected_item_count");
            renderElement.ChildWithTag((uint)SCDefines.Tags.kCompleted_ItemContainer).ClearGraphics();

            // A clear control the same size as the dialog, at z 1.0, catches a touch anywhere in
            // the popup and hides it.
            CControlElement bgElement			= new GameObject().AddComponent<CControlElement>();
            CRect newRect                       = renderElement.GetFrame();
            bgElement.renderElement.SetFrame(newRect, false);
            bgElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            bgElement.renderElement.SetTag((uint)SCDefines.Tags.kCompleted_ItemPopup_BG);
            bgElement.renderElement.SetZOrder(1.0f);
            bgElement.SetIsActive(true);
            bgElement.AddTarget(this.HideDialog, CTouchEventType.CTouchEnd);
            renderElement.AddChild(bgElement.renderElement, false);
            bgElement.renderElement.Release();
            dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
        }

        public void ShowCollectibleCollectedDialog(uint inCollectedItemId, int inCollecedCount, bool mShouldHideAutomatically = false, float inAutoHideDuration = 3f)
        {
            mCollectedItemId                            =       inCollectedItemId;
            mCollectedCount                             =       inCollecedCount;

            SCGameEntity gameEntity =   SCGameEntityManager.Instance.GetGameEntity(mCollectedItemId);

            CRenderElement itemContainer                =       renderElement.ChildWithTag((uint) SCDefines.Tags.kCompleted_ItemContainer);
            itemContainer.RemoveAllChilds(false);
            itemContainer.ClearGraphics();

            // Recipes are drawn by FillItemForElement. Farm items use the ingredient image folder
            // with subtype 0 and the entity's ingredient image name. Any other type uses the
            // folder for its own type and subtype with image 0, joined as folder + "/" + name.
            if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) 
            {
                itemContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                SCGameObjectManager.Instance.FillItemForElement(itemContainer, SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)gameEntity.GetEntityID(), true, true);
            }
            else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                string rszImageFolderName                       =       SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
                string rszFile                                  =       rszImageFolderName + "/" + gameEntity.GetIngredientImageName();
                
                List<string>    graphics                        =       new List<string>();
                graphics.Add(rszFile);
                itemContainer.SetGraphics(graphics);
            }
            else
            {
                string rszImageFolderName                       =       SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                
                List<string>    graphics                        =       new List<string>();
                graphics.Add(rszImageFolderName + "/" + gameEntity.GetImageName(0));
                itemContainer.SetGraphics(graphics);
            }

            CTextImageElement rCollectedCountText               =       renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kCompleted_ItemCountText, true);
            // For example, a count of 5 shows as "+5".
            rCollectedCountText.SetText(CUtilities.CStringWithFormat("+%d", mCollectedCount));

            CRenderElement flair                                =       renderElement.ChildWithTag((uint)SCDefines.Tags.kCompleted_ItemPopup_Flair);
            CAnimatorHelper anim            =   SCSchemaManager.Instance.LoadAnimationForElement(flair, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
            // The glow animation on the flair is set to keep playing.
            anim.AlwaysPlay                 =   true;

            // When enabled, HideDialog runs on its own after inAutoHideDuration seconds (3 by
            // default). A touch before then still hides the popup at once.
            if(mShouldHideAutomatically == true)
            {
                renderElement.PerformSelectorAfterDelay(new CSelectorWithParam(HideDialog), inAutoHideDuration);
            }
        }

        protected void HideDialog(System.Object inObject)
        {
            SCUserInterfaceScene userInterfaceScene                         =       SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            SCGameEntity gameEntity                                         =       SCGameEntityManager.Instance.GetGameEntity(mCollectedItemId);
            // Cancels the pending auto-hide, so a touch followed by the timer does not run
            // HideDialog a second time.
            renderElement.RemoveAllSelectors();
            
            CRect itemTouchRect                                             =       renderElement.ChildWithTag((uint) SCDefines.Tags.kCompleted_ItemContainer).GetFrame();
            
            if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) 
            {
                // The storage UI starts from the centre of the item container. For example, origin
                // (100, 200) with size (80, 60) gives (140, 230).
                CPoint tapLocation                                          =       CGeometry.CPointMake(itemTouchRect.origin.x + itemTouchRect.size.width / 2, itemTouchRect.origin.y + itemTouchRect.size.height / 2);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(gameEntity, tapLocation, mCollectedCount);
                // Recipes are added to cooked recipes, and the order wheel is refreshed. Farm
                // items and ingredients are both added as available ingredients.
                SCGameStateManager.Instance.AddCookedRecipe(gameEntity.GetEntityID(), mCollectedCount);
                SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
            }
            else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                CPoint tapLocation                                          =       CGeometry.CPointMake(itemTouchRect.origin.x + itemTouchRect.size.width / 2, itemTouchRect.origin.y + itemTouchRect.size.height / 2);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(gameEntity, tapLocation, mCollectedCount);
                SCGameStateManager.Instance.AddAvailableIngredient(gameEntity.GetEntityID(), mCollectedCount);
            }
            else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
            {
                CPoint tapLocation                                          =       CGeometry.CPointMake(itemTouchRect.origin.x + itemTouchRect.size.width / 2, itemTouchRect.origin.y + itemTouchRect.size.height / 2);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(gameEntity, tapLocation, mCollectedCount);
                SCGameStateManager.Instance.AddAvailableIngredient(gameEntity.GetEntityID(), mCollectedCount);
            }
            else
            {
                // Any other type uses the container's touch rect converted to UI space, plays the
                // collectible animation and updates the wine counter if it is present.
                CRect touchRectFrame                                        =       SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((uint) SCDefines.Tags.kCompleted_ItemContainer).GetTouchRect());
                userInterfaceScene.ShowCollectiblesCollectingAnimation(touchRectFrame, mCollectedItemId, mCollectedCount);
                
                SCWineCounterUIScene wineCounterUIScene                     =       userInterfaceScene.renderElement.ChildWithTag<SCWineCounterUIScene>((uint) SCDefines.Tags.kScreenCounterWineCounterUIScene_Tag, false);
                if(wineCounterUIScene != null)
                {
                    wineCounterUIScene.UpdateUiForCollectionEnd();
                }
            }
            
            
            // The dialog closes for every entity type once the item has been handled.
            dialogScene.CloseDialog();
        }

    }
}
