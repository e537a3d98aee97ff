/*
 * Drives the recipe cooking screen's per-slot UI for one cooking appliance. It decides whether the
 * add-to-cart control is shown and usable, positions and fills a popup naming where an ingredient
 * comes from, and animates slots, the ingredients panel and the servings buttons in and out.
 * UpdateScene is the refresh pass: for each slot of the selected appliance it derives the
 * remaining cook time from the game clock and, guided by each slot's mCookStateNeedsUIUpdate flag,
 * switches the panel between countdown, half-cooked and completed views through
 * RecipeCookingCompleted. Lookups go through ChildWithTag, so the layout must contain the tagged
 * elements, and many branches split on IsLiteUI because the two layouts hold different tags. The
 * methods share the selected appliance, slot and recipe indices plus the per-slot cook counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;


namespace StarChef
{
    public partial class SCRecipeCookScene : MonoBehaviour, Neuron.CCoverFlowDelegate, Neuron.CListElementDelegate
    {
        /// <summary>
        /// Animation-end callback that fades the animation's receiver and detaches it from its
        /// parent. The removal is scheduled 1.0 later instead of done at once, so the fade added
        /// just before can play first.
        /// </summary>
        public void HelpRequestShared(System.Object inAnimation)
        {
            // inAnimation must be a CAnimation; any other object makes this cast throw.
            Neuron.CAnimation inParentAnimation = (Neuron.CAnimation)inAnimation;
            System.Object reciever = inParentAnimation.GetAnimationReceiver();
            // The direct cast turns a null receiver into a null element, which the check below
            // relies on; a receiver of another type would throw here.
            Neuron.CRenderElement element = (Neuron.CRenderElement)reciever;
            
            if(element != null)
            {
                Neuron.CFadeAnimation fadeOutAnimation = new Neuron.CFadeAnimation().Init(0.9f, 0.01f);
                element.AddAnimation(fadeOutAnimation);
                element.PerformSelectorAfterDelay(new Neuron.CSelector(element.RemoveFromParent), 1.0f);
                
                // Inside the element the code calls helpOverlay (tag 9495), this restores the
                // "next" state. It shows 9493 and 9507, hides 9502, and swaps which control
                // accepts input: 10521 off, 10492 on. Nothing inside helpOverlay is null-checked,
                // so all five children must exist.
                Neuron.CRenderElement helpOverlay = renderElement.ChildWithTag(9495);
                if(helpOverlay != null)
                {
                    Neuron.CRenderElement betaCornerElement = helpOverlay.ChildWithTag(9493);
                    Neuron.CRenderElement helpNextElement = helpOverlay.ChildWithTag(9507);
                    Neuron.CRenderElement helpNextChecked = helpOverlay.ChildWithTag(9502);
                    
                    betaCornerElement.SetIsVisible(true);
                    helpNextChecked.SetIsVisible(false);
                    
                    helpNextElement.SetIsVisible(true);
                    Neuron.CControlElement helpNextControlChecked = helpOverlay.ChildWithTag<Neuron.CControlElement>(10521, true);
                    helpNextControlChecked.SetIsActive(false);
                    Neuron.CControlElement helpNextControl = helpOverlay.ChildWithTag<Neuron.CControlElement>(10492, true);
                    helpNextControl.SetIsActive(true);
                }
            }
        }
        /// <summary>
        /// Returns true only when the selected slot is unlocked and not cooking, the player's level
        /// has reached the recipe's unlock level, and at least one associated ingredient is short
        /// both in stock and in the cart. The need per ingredient is mCount times the slot's cook
        /// count. With mCount 2 and 3 servings the need is 6, so stock 4 is short, and a cart
        /// request of 5 still yields true while 6 does not. Associated items that are not
        /// ingredients are skipped.
        /// </summary>
        public bool ShouldShowAddToKart()
        {
            bool shouldShowAddToCartValue = false;
            
            if(!IsCookingInSelectedSlot() && IsSelectedSlotUnlocked())
            {
                // The slot's selected cover-flow position maps to a recipe ID through
                // mRecipeCoverFlowItems; the other cart methods use the same lookup.
                int recipeSelectionID = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
                int levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe,(uint)recipeSelectionID);
                // Check for level unlock first.
                int unlockLevel = GetUnlockLevelFor(gameEntity);
                if(unlockLevel <= levelNumber)
                {
                    List<SCAssociatedItemInfo> associateItems = gameEntity.GetAssociatedItems();
                    
                    SCGameStateManager gameStateManager = SCGameStateManager.Instance;
                    foreach(SCAssociatedItemInfo itemInfo in associateItems) 
                    {
                        SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
                        if(ingredientEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                        {
                            // An ingredient missing from the available-ingredients dictionary
                            // counts as 0 owned; ContainsKey keeps the indexer from throwing
                            // KeyNotFoundException.
                            int ingredientCount = (int)(gameStateManager.GetAvailableIngredients().ContainsKey((uint)itemInfo.mItemID) ? gameStateManager.GetAvailableIngredients()[(uint)itemInfo.mItemID] : 0);
                            int recipeRequestedIngredientCount = itemInfo.mCount * mRecipeCookCount[mSelectedSlotIndex];
                            if(ingredientCount < recipeRequestedIngredientCount)
                            {
                                // Cart requests are kept per recipe, slot and item, so the same
                                // ingredient requested for another slot or recipe does not count
                                // here.
                                int shoppingCartIngredientCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(recipeSelectionID,mSelectedSlotIndex,itemInfo.mItemID);
                                if(shoppingCartIngredientCount < recipeRequestedIngredientCount)
                                {
                                    shouldShowAddToCartValue = true;
                                    
                                    break;      // No point in checking other ingredients, we have found a reason to show the cart.
                                }
                            }
                        }
                    }
                }
            }
            
            return shouldShowAddToCartValue;
        }
        
        /// <summary>
        /// Same walk as ShouldShowAddToKart, but without the slot cooking and unlock checks. It
        /// returns true as soon as any short ingredient has a cart request above zero.
        /// CheckAndShowAddToKartControl consults it only after ShouldShowAddToKart returned false,
        /// so in that use it picks out recipes that are short on stock but already have cart
        /// requests.
        /// </summary>
        bool CheckAnyIngredientAddedToKart()
        {
            bool shouldShowAddToCartValue = false;
            
            int recipeSelectionID = mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]];
            int levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe,(uint)recipeSelectionID);
            int unlockLevel = GetUnlockLevelFor(gameEntity);
            if(unlockLevel <= levelNumber)
            {
                List<SCAssociatedItemInfo> associateItems = gameEntity.GetAssociatedItems();
                
                SCGameStateManager gameStateManager = SCGameStateManager.Instance;
                foreach(SCAssociatedItemInfo itemInfo in associateItems) 
                {
                    SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
                    if(ingredientEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
                    {
                        int ingredientCount = (int)(gameStateManager.GetAvailableIngredients().ContainsKey((uint)itemInfo.mItemID) ? gameStateManager.GetAvailableIngredients()[(uint)itemInfo.mItemID] : 0);
                        int recipeRequestedIngredientCount = itemInfo.mCount * mRecipeCookCount[mSelectedSlotIndex];
                        if(ingredientCount < recipeRequestedIngredientCount)
                        {
                            int shoppingCartIngredientCount = SCGameStateManager.Instance.GetRequestedIngredientCountWithRecipeIDAndSlotID(recipeSelectionID,mSelectedSlotIndex,itemInfo.mItemID);
                            // Unlike ShouldShowAddToKart, the cart amount is only compared with
                            // zero, not with the need.
                            if(shoppingCartIngredientCount > 0)
                            {
                                shouldShowAddToCartValue = true;
                                
                                break;      // No point in checking other ingredients, we have found a reason to show the cart.
                            }
                        }
                    }
                }
            }
            
            return shouldShowAddToCartValue;
        }
    
        /// <summary>
        /// Finds the cart control and, outside the lite layout, its label. When the player level is
        /// at least 6 it sets one of three states: visible and active when ShouldShowAddToKart is
        /// true, visible but inactive when CheckAnyIngredientAddedToKart is true, hidden and
        /// inactive otherwise. Below level 6, or when no control is found, nothing changes.
        /// </summary>
        public void CheckAndShowAddToKartControl()
        {
            Neuron.CControlElement kartControl = null;
            Neuron.CRenderElement tapToShopLabel = null;
            
            if(!IsLiteUI)
            {
                Neuron.CRenderElement recipePanelBg = renderElement.ChildWithTag(4140);
                if(recipePanelBg != null)
                {
                    // Takes the label tagged 4623 and falls back to tag 10347 when that one is
                    // absent.
                    tapToShopLabel = recipePanelBg.ChildWithTag(4623);
                    if(tapToShopLabel == null)
                    {
                        tapToShopLabel = recipePanelBg.ChildWithTag(10347);
                    }
                    
                    kartControl = recipePanelBg.ChildWithTag<Neuron.CControlElement>(5623,true);
                }
            }
            else
            {
                // In the lite layout the control sits in element 4450 and no tap-to-shop label is
                // used, which is why every later use of tapToShopLabel is guarded by !IsLiteUI.
                Neuron.CRenderElement recipePanelBg = renderElement.ChildWithTag(4450);
                kartControl = recipePanelBg.ChildWithTag<Neuron.CControlElement>(10347,true);
                
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe,(uint)mRecipeCoverFlowItems[mSelectedRecipeIndex[mSelectedSlotIndex]]);
                List<SCAssociatedItemInfo> associateItems = gameEntity.GetAssociatedItems();
                // Picks the label the control is placed after, by the recipe's associated item
                // count: 1 item gives tag 4176, 2 gives 4174, 3 gives 4178 and 4 gives 4175. Any
                // other count keeps elementTag 0 and looks up 4172.
                int elementTag = 0;
                if(associateItems.Count == 1)
                {
                    elementTag = 4;
                }
                else if(associateItems.Count == 2)
                {
                    elementTag = 2;
                }
                else if(associateItems.Count == 3)
                {
                    elementTag = 6;
                }
                else if(associateItems.Count == 4)
                {
                    elementTag = 3;
                }

                Neuron.CRenderElement labelElementForKart = recipePanelBg.ChildWithTag(4172 + elementTag,false);
                
                if(labelElementForKart != null)
                {
                    Neuron.CRect labelElementForKartFrame = labelElementForKart.GetFrame();
                    Neuron.CRect kartElementFrame = kartControl.renderElement.GetFrame();
                    // Only x changes: the control's left edge moves to the label's right edge. A
                    // label at x 40 with width 120 puts the control at x 160, keeping its y and
                    // size.
                    kartElementFrame.origin.x = labelElementForKartFrame.origin.x + labelElementForKartFrame.size.width;
                    
                    kartControl.renderElement.SetFrame(kartElementFrame, false);
                }
            }
            
            uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            if(levelNumber >= 6 && kartControl != null)
            {
                if(ShouldShowAddToKart())
                {
                    if(!IsLiteUI)
                    {
                        tapToShopLabel.SetIsVisible(true);
                    }
                    kartControl.renderElement.SetIsVisible(true);
                    kartControl.SetIsActive(true);
                    
                    // The tutorial handler hears about the cart only in the active state, and is
                    // handed this scene for its update callback.
                    SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneHandleIngredientCart();
                    SCTutorialManager.Instance().GetTutorialHandler().RecipeSceneUpdateCallback(this);
                }
                else if(CheckAnyIngredientAddedToKart())
                {
                    if(!IsLiteUI)
                    {
                        tapToShopLabel.SetIsVisible(true);
                    }
                    kartControl.renderElement.SetIsVisible(true);
                    kartControl.SetIsActive(false);
                }
                else
                {
                    if(!IsLiteUI)
                    {
                        tapToShopLabel.SetIsVisible(false);
                    }
                    kartControl.renderElement.SetIsVisible(false);
                    kartControl.SetIsActive(false);
                }
            }
        }
        
        /// <summary>
        /// Press handler for an ingredient entry; the pressed control's info must be the
        /// ingredient's SCGameEntity. It shows dialog 6075 inside the recipe panel and positions it
        /// over the pressed entry. The title gets the localized place name returned for that entity
        /// and, when that element exists, the localized ingredient name.
        /// ShowWhereToFindIngredientDialogEnd hides the dialog again.
        /// </summary>
        public void ShowWhereToFindIngredientDialogBegin(System.Object inObject)
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            
            Neuron.CControlElement clickedElement = (Neuron.CControlElement)inObject;
            // With no info attached, the press does nothing beyond the sound played above.
            if(clickedElement != null && clickedElement.renderElement.GetInfo() != null)
            {
                SCGameEntity gameEntity = (SCGameEntity)clickedElement.renderElement.GetInfo();
                if(gameEntity != null)
                {
                    Neuron.CRenderElement recipePanelBg = renderElement.ChildWithTag(4140);
                    Neuron.CRenderElement   hotspotDialog = recipePanelBg.ChildWithTag(6075);
                    hotspotDialog.SetIsVisible(true);

                    Neuron.CRect hotspotFrame = hotspotDialog.GetFrame();
                    
                    Neuron.CRenderElement ingredientsPanelBg = renderElement.ChildWithTag(4450);
                    Neuron.CRect ingredientsPanelBgFrame = ingredientsPanelBg.GetFrame();
                    Neuron.CRect recipePanelBgFrame      = recipePanelBg.GetFrame();
                    
                    // The entry lives in the ingredients panel, but the dialog is positioned
                    // inside the recipe panel, so the panels' x difference converts between the
                    // two. Panels at x 40 and 10 give an offset of 30.
                    float xOffset = ingredientsPanelBgFrame.origin.x - recipePanelBgFrame.origin.x;
                    
                    Neuron.CRect labelFrame = clickedElement.renderElement.GetParentElement().GetFrame();
                    // Horizontal center of the entry's parent in recipe-panel terms: parent x 100
                    // and width 60 with offset 30 gives 160.
                    float actualXPos        = labelFrame.origin.x + (labelFrame.size.width / 2.0f) + xOffset;
                    
                    if(!IsLiteUI)
                    {
                        // Full layout: the dialog is centered on that point, so width 80 gives x
                        // 120, and its y is the recipe panel height minus the dialog height.
                        hotspotDialog.SetFrame(Neuron.CGeometry.CRectMake(actualXPos - (hotspotFrame.size.width / 2.0f),
                                                                          recipePanelBgFrame.size.height - hotspotFrame.size.height,
                                                                          hotspotFrame.size.width,
                                                                          hotspotFrame.size.height),false);
                    }
                    else
                    {
                        Neuron.CRenderElement infoIcon = ingredientsPanelBg.ChildWithTag(4176);
                        
                        float yOffset = 0.0f;
                        
                        // In the lite layout the y is the recipe panel's y, shifted by the y of
                        // element 4176 only on iPad. On other devices, or when that element is
                        // missing, the offset stays 0.
                        if(infoIcon != null && SCUtilities.IsDeviceIPad())
                        {
                            Neuron.CRect infoIconFrame = infoIcon.GetFrame();
                            yOffset = infoIconFrame.origin.y;
                        }
                        
                        // Here the dialog's right edge sits at the computed point instead of being
                        // centered: width 80 and point 160 give x 80.
                        hotspotDialog.SetFrame(Neuron.CGeometry.CRectMake(actualXPos - (hotspotFrame.size.width),
                                                                          recipePanelBgFrame.origin.y + yOffset,
                                                                          hotspotFrame.size.width,
                                                                          hotspotFrame.size.height),false);
                    }
                    
                    Neuron.CTextImageElement plotspotTitle = hotspotDialog.ChildWithTag<Neuron.CTextImageElement>(8075,true);
                    
                    // The returned string is used as a localization key, not shown directly.
                    String locationForIngredient = SCGameEntityManager.Instance.GetIngredientGenerationPlaceForEntity(gameEntity);
                    
                    plotspotTitle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(locationForIngredient));
                    
                    Neuron.CTextImageElement hotspotIngredientName = hotspotDialog.ChildWithTag<Neuron.CTextImageElement>(11247,true);
                    if(hotspotIngredientName != null)
                    {
                        hotspotIngredientName.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
                    }
                    
                    // Pushes the frame and text changes to the dialog once all of them are set.
                    Neuron.CRenderElement.UpdateElement(hotspotDialog);
                }
            }
        }
        
        /// <summary>
        /// Counterpart of the Begin handler. With the same guards on the pressed control and its
        /// entity, it hides dialog 6075 and leaves its position and text as they were.
        /// </summary>
        public void ShowWhereToFindIngredientDialogEnd(System.Object inObject)
        {
            Neuron.CControlElement clickedElement = (Neuron.CControlElement)inObject;
            if(clickedElement != null && clickedElement.renderElement.GetInfo() != null)
            {
                SCGameEntity gameEntity = (SCGameEntity)clickedElement.renderElement.GetInfo();
                if(gameEntity != null)
                {
                    Neuron.CRenderElement recipePanelBg = renderElement.ChildWithTag(4140);
                    Neuron.CRenderElement hotspotDialog = recipePanelBg.ChildWithTag(6075);
                    hotspotDialog.SetIsVisible(false);
                }
            }
        }
        
        /// <summary>
        /// Refresh pass over every slot of the selected appliance, after forwarding the value to
        /// dialogScene. A slot with mTotalCookTime above zero is cooking; its time left is the
        /// total minus the time since mCookStartTime, so total 600, start 1000 and now 1450 leave
        /// 150. mCookStateNeedsUIUpdate gates one-time redraws and is cleared once they run.
        /// Countdown text for unselected slots, and the countdown and price in the selected slot's
        /// panel, are rewritten on every pass.
        /// </summary>
        public void UpdateScene(System.Object inVal)
        {
            dialogScene.UpdateScene(inVal);

            // Cast without a check, so mSelectedApplianceObjectID must name a cooking station
            // object before this runs.
            SCCookingStationObject theObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            
            // The clock is read once, so every slot in this pass is measured against the same
            // time.
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            for(int slotIndex = 0; slotIndex < theObject.GetSlotCookInfos().Count; slotIndex++)
            {
                List<SCSlotCookInfo> slotCookInfos = theObject.GetSlotCookInfos();
                SCUtilityItem applianceEntity = (SCUtilityItem)theObject.GetGameEntityRef();
                
                SCSlotCookInfo 	slotCookInfo = slotCookInfos[slotIndex];
                string 		cookTimeLeft = string.Empty;
                if(slotCookInfo.mTotalCookTime > 0)
                {
                    Neuron.CRenderElement recipePanel = renderElement.ChildWithTag(4140);
                    Neuron.CRenderElement recipeBackgroudElement = recipePanel.ChildWithTag(4144);
                    
                    Neuron.CTextImageElement readyToCollect = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(6452,true);
        
                    Neuron.CTextImageElement fastForwardText = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(6401,true);
                    Neuron.CTextImageElement fastForwardTextFreebie = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(13149,true);
                    
                    // Slot elements use consecutive tags from 5141, so slot 2 is element 5143;
                    // ShowSlots uses the same scheme.
                    int recipeListElementTag = 5141 + slotIndex;
					
		            Neuron.CRenderElement slotElement = renderElement.ChildWithTag(recipeListElementTag);
                    Neuron.CTextImageElement slotCookTime = slotElement.ChildWithTag<Neuron.CTextImageElement>(6163,true);
                    
                    // The int cast drops fractional seconds. The value goes negative once the cook
                    // time has passed, which the <= 0 test below treats as done.
                    int timeLeft = (int)(slotCookInfo.mTotalCookTime - (currentTime - slotCookInfo.mCookStartTime));
                    cookTimeLeft = SCUtilities.GetShortStringForTime(timeLeft);
                    if(timeLeft <= 0)
                    {
                        // The completion redraw for the selected slot runs once. It rebuilds the
                        // recipe image with the current cook state, switches on the completed view
                        // through RecipeCookingCompleted(true), re-marks the slot and hides
                        // helpOverlay. For an unselected slot only its label changes to the
                        // localized READY text.
                        if(mSelectedSlotIndex == slotIndex && slotCookInfo.mCookStateNeedsUIUpdate)
                        {
                            Neuron.CRenderElement recipeImageElement = recipeBackgroudElement.ChildWithTag(4150);
                            if(recipeImageElement != null)
                            {
                                recipeImageElement.RemoveAllChilds();
                            }
                            
                            Neuron.CRenderElement recipeCookingParticle = recipeBackgroudElement.ChildWithTag(4171);
                            
                            // FillRecipeForElement's last argument is the inverse of the iPad test
                            // in the full layout and always true in the lite layout. Only the full
                            // layout hides and stops particle element 4171.
                            if(!IsLiteUI)
                            {
                                SCGameObjectManager.Instance.FillRecipeForElement(recipeImageElement,(int)slotCookInfo.mSelectedRecipeID, slotCookInfo.mCookState, !SCUtilities.IsDeviceIPad());
                                
                                recipeCookingParticle.SetIsVisible(false);
                                recipeCookingParticle.RemoveAllAnimations();
                            }
                            else
                            {
                                SCGameObjectManager.Instance.FillRecipeForElement(recipeImageElement,(int)slotCookInfo.mSelectedRecipeID, slotCookInfo.mCookState, true);
                            }
                            
                            // The text is set before the element is hidden, so it already reads
                            // READY whenever something shows it again.
                            readyToCollect.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("READY"));
                            readyToCollect.renderElement.SetIsVisible(false);
                            
                            RecipeCookingCompleted(true);
                            
                            // mSelectedSlotIndex equals slotIndex on this path, so this updates
                            // the slot being processed.
                            UpdateApplianceSlotInfo(mSelectedSlotIndex, RecipeCookStates.eSCRecipeCookStateCooking);
                            slotCookTime.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("READY"));
                            
                            Neuron.CRenderElement helpOverlay = renderElement.ChildWithTag(9495);
                            if(helpOverlay != null)
                            {
                                helpOverlay.SetIsVisible(false);
                            }
                        }
                        else if(slotCookInfo.mCookStateNeedsUIUpdate)
                        {
                            slotCookTime.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("READY"));
                        }
                        // Cleared for selected and unselected slots alike, so a finished slot is
                        // not redrawn on later passes until the flag is set again.
                        slotCookInfo.mCookStateNeedsUIUpdate = false;
                    }
                    else
                    {
                        // Fraction of the cook still remaining. 150 left of 600 gives 0.25, so the
                        // half-way test below passes; 400 of 600 gives about 0.67, and it does
                        // not.
                        float cookStateValue = timeLeft /(float)slotCookInfo.mTotalCookTime;
                        

                        if(mSelectedSlotIndex != slotIndex)
                        {
                            slotCookTime.SetText(cookTimeLeft);
                        }
                        else
                        {
                            // A set flag on the selected slot first restores the countdown view,
                            // undoing any completed view shown earlier.
                            if(slotCookInfo.mCookStateNeedsUIUpdate)
                            {
                                RecipeCookingCompleted(false);
                            }
                            
                            // Needs both less than half the time left and the flag set on the same
                            // pass. The recipe image is then rebuilt for the current cook state,
                            // and a particle animation is loaded on element 4151.
                            if(cookStateValue < 0.5 && slotCookInfo.mCookStateNeedsUIUpdate)
                            {
                                recipePanel         = renderElement.ChildWithTag(4140);
                                recipeBackgroudElement   = recipePanel.ChildWithTag(4144);
                                Neuron.CRenderElement recipeImageElement = recipeBackgroudElement.ChildWithTag(4150);
                                    
                                recipeImageElement.RemoveAllChilds();
                                
                                SCGameObjectManager.Instance.FillRecipeForElement(recipeImageElement,(int)slotCookInfo.mSelectedRecipeID, slotCookInfo.mCookState, !SCUtilities.IsDeviceIPad());
                                
                                Neuron.CRenderElement recipeCookingParticle = recipeBackgroudElement.ChildWithTag(4151);
                                if(recipeCookingParticle != null)
                                {
                                    string animPath = string.Empty;
                                    string animImagePath = string.Empty;
                                    // The particle animation depends on the appliance's production
                                    // type string. "cold" and "hot" each select a path pair; any
                                    // other value leaves animPath empty, and no animation is
                                    // loaded.
                                    if(applianceEntity.GetApplianceProdType() == "cold")
                                    {
                                        animPath        = "ui/salad_particle_anim";
                                        animImagePath   = "assets/images/particles";
                                    }
                                    else if(applianceEntity.GetApplianceProdType() == "hot")
                                    {
                                        animPath        = "ui/bowl_smoke_anim";
                                        animImagePath   = "assets/images/particles/smoke_sequence";
                                    }
                                    
                                    if(animPath.Length > 0)
                                    {
                                        // Existing animations are removed before loading, so only
                                        // the new one runs on the element.
                                        recipeCookingParticle.RemoveAllAnimations();
                                
                                        Neuron.CAnimatorHelper steamAnimation = SCSchemaManager.Instance.LoadAnimationForElement(recipeCookingParticle,dialogScene.mParentScene,animPath,string.Empty,animImagePath,true);               
                                        // The loaded helper is flagged to always play.
                                        steamAnimation.AlwaysPlay = true;
                                    }
                                }
                            }
                            
                            readyToCollect.SetText(cookTimeLeft);
                        
                            // The remaining seconds are converted to a cash price for speeding up
                            // the cook and shown as an integer. timeLeft is positive on this path,
                            // so the uint cast never sees a negative value.
                            int cashValue = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)timeLeft,SCTimeLinearType.eSCPurposeRecipeCook);
                            fastForwardText.SetText(Neuron.CUtilities.CStringWithFormat("%d",cashValue));
                            
                            // When speed-ups are free, the localized free text replaces the coin
                            // icon and price, and the button background gets a resize animation.
                            if(SCUtilities.IsSpeedUpFree())
                            {
                                fastForwardTextFreebie.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_GOODIES_FREE"));
                                fastForwardTextFreebie.renderElement.SetIsVisible(true);
                                
                                Neuron.CRenderElement buttonBgElement = recipeBackgroudElement.ChildWithTag(6030);
                                
                                Neuron.CRenderElement coinElement = buttonBgElement.ChildWithTag(4460);
                                coinElement.SetIsVisible(false);
                                fastForwardText.renderElement.SetIsVisible(false);
                                
                                // The animation is added only while the element has none, so
                                // repeated passes do not stack copies. Its anchor is the center of
                                // its frame: a 120 by 40 frame gives (60, 20).
                                if(buttonBgElement.Animations().Count == 0)
                                {
                                    Neuron.CSegmentedAnimation resizeButtonAnimation = SCSchemaManager.Instance.LoadGuideAnimationForElement(buttonBgElement,"guide/button_resize_anim",true);
                                    buttonBgElement.SetAnchorPoint(Neuron.CGeometry.CPointMake(buttonBgElement.Frame.size.width / 2.0f,buttonBgElement.Frame.size.height / 2.0f));
                                    resizeButtonAnimation.SetFrameRate(20);
                                }
                            }
                            
                            // Cleared only for the selected slot. An unselected cooking slot keeps
                            // its flag, which the completion branch above reads once its time runs
                            // out.
                            slotCookInfo.mCookStateNeedsUIUpdate = false;
                        }
                    }
                }
                else if(slotCookInfo.mCookStateNeedsUIUpdate)
                {
                    // A slot with no cook time but a pending update is reset to the empty state.
                    // If it is the selected slot, the whole panel is refilled, with the same four
                    // update calls RefreshRecipeCookScene makes, after the two Fill calls.
                    UpdateApplianceSlotInfo(slotIndex, RecipeCookStates.eSCRecipeCookStateEmpty);
                    
                    if(mSelectedSlotIndex == slotIndex)
                    {
                        FillApplianceSlotRecipeInfo(RecipeCookStates.eSCRecipeCookStateEmpty);
                        FillApplianceSlotRecipeDetails(RecipeCookStates.eSCRecipeCookStateEmpty);
                        
                        UpdateRecipeDetails();
                        UpdateIngrediantDetails();
                        UpdateRecipeAndIngredientValues();
                        UpdateButtons();
                    }
                    
                    slotCookInfo.mCookStateNeedsUIUpdate = false;
                }
                
                if(!slotCookInfo.mIsUnlocked)
                {
                    // Since this slot is locked, leave early because no other slot is unlocked.
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles the selected slot's panel between the completed view (true) and the countdown
        /// view (false), using tagged children of element 4144 inside recipe panel 4140. True hides
        /// fastForwardMainContainer 6030, element 4459 and text 6452, and shows 6498 and 5498; in
        /// the lite layout it also hides 12100 and 14100. False reverses the visibility of 6030,
        /// 4459, 6498 and 5498. The optional elements 9600 and 9793 go to alpha 0 for completed and
        /// back to 1 otherwise.
        /// </summary>
        public void RecipeCookingCompleted(bool inState)
        {
            Neuron.CRenderElement recipePanel = renderElement.ChildWithTag(4140);
            Neuron.CRenderElement recipeBackgroudElement   = recipePanel.ChildWithTag(4144);
            
            if(inState)
            {
                Neuron.CRenderElement fastForwardMainContainer = recipeBackgroudElement.ChildWithTag(6030);
                fastForwardMainContainer.SetIsVisible(false);
                
                Neuron.CRenderElement buttonBackgroundElement = recipeBackgroudElement.ChildWithTag(4459);
                buttonBackgroundElement.SetIsVisible(false);
                
                Neuron.CRenderElement readyToServeText = recipeBackgroudElement.ChildWithTag(6452);
                readyToServeText.SetIsVisible(false);
                
                Neuron.CTextImageElement recipeCompletedText = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(6498,true);
                recipeCompletedText.renderElement.SetIsVisible(true);
                
                if(IsLiteUI)
                {
                    Neuron.CRenderElement timeContainer = recipeBackgroudElement.ChildWithTag(12100);
                    timeContainer.SetIsVisible(false);
                    
                    Neuron.CTextImageElement recipeCompletedTimeText = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(14100,true);
                    recipeCompletedTimeText.renderElement.SetIsVisible(false);
                }
                
                Neuron.CRenderElement cookingCompleteHelperText = recipeBackgroudElement.ChildWithTag(5498);
                cookingCompleteHelperText.SetIsVisible(true);
                
                Neuron.CRenderElement shadowElement = recipeBackgroudElement.ChildWithTag(9600);
                if(shadowElement != null)
                {
                    shadowElement.SetAlpha(0);
                }
                
                Neuron.CRenderElement cornerIcon = recipeBackgroudElement.ChildWithTag(9793);
                if(cornerIcon != null)
                {
                    cornerIcon.SetAlpha(0);
                }
            }
            else
            {
                // Inside 6030, the countdown view shows 5401 and 4460. It shows exactly one of
                // price text 6401 and free text 13149, the free one when speed-ups are free.
                Neuron.CRenderElement fastForwardMainContainer = recipeBackgroudElement.ChildWithTag(6030);
                fastForwardMainContainer.SetIsVisible(true);
                
                Neuron.CRenderElement labelContainer = fastForwardMainContainer.ChildWithTag(5401);
                labelContainer.SetIsVisible(true);                
                
                Neuron.CRenderElement cookingFreeTime = fastForwardMainContainer.ChildWithTag(4460);
                cookingFreeTime.SetIsVisible(true);
                
                Neuron.CTextImageElement readyInTime = fastForwardMainContainer.ChildWithTag<Neuron.CTextImageElement>(6401,true);
                readyInTime.renderElement.SetIsVisible(true);
                
                Neuron.CTextImageElement freeTime = fastForwardMainContainer.ChildWithTag<Neuron.CTextImageElement>(13149,true);
                freeTime.renderElement.SetIsVisible(false);
                
                if(SCUtilities.IsSpeedUpFree())
                {
                    readyInTime.renderElement.SetIsVisible(false);
                    freeTime.renderElement.SetIsVisible(true);
                }
                
                Neuron.CRenderElement buttonBackgroundElement = recipeBackgroudElement.ChildWithTag(4459);
                buttonBackgroundElement.SetIsVisible(true);
                
                Neuron.CTextImageElement recipeCompletedText = recipeBackgroudElement.ChildWithTag<Neuron.CTextImageElement>(6498,true);
                recipeCompletedText.renderElement.SetIsVisible(false);
                
                Neuron.CRenderElement cookingCompleteHelperText = recipeBackgroudElement.ChildWithTag(5498);
                cookingCompleteHelperText.SetIsVisible(false);
                
                Neuron.CRenderElement shadowElement = recipeBackgroudElement.ChildWithTag(9600);
                if(shadowElement != null)
                {
                    shadowElement.SetAlpha(1);
                }
                
                Neuron.CRenderElement cornerIcon = recipeBackgroudElement.ChildWithTag(9793);
                if(cornerIcon != null)
                {
                    cornerIcon.SetAlpha(1);
                }
            }
        }

        /// <summary>
        /// Moves the ingredients panel (tag 4450) to a position derived from its original frame. -1
        /// hides the panel; any other value shows it. Using the original frame keeps the result
        /// independent of where earlier calls left the panel.
        /// </summary>
        public void ShowSubBgAnimation(int inMoveDirection = 1)
        {
            Neuron.CRenderElement ingredientsPanel = renderElement.ChildWithTag(4450);
            if(ingredientsPanel != null)
            {
                Neuron.CRect panelFrame = ingredientsPanel.GetOriginalFrame();
                
                // Removing running animations first keeps an earlier move from competing with the
                // one added below.
                ingredientsPanel.RemoveAllAnimations();
                
                Neuron.CMoveAnimation moveAnimation = new Neuron.CMoveAnimation();
                
                // With original y 100, height 200 and mInitialPlaceForBottomMenu 250 this gives
                // 50. So -1 targets y 50, and the default targets y 100 + (200 - 50) = 250.
                float placeForItemToBeShown = panelFrame.origin.y - (mInitialPlaceForBottomMenu - panelFrame.size.height);
                float yPosForMove;
                
                if(inMoveDirection == -1)
                {
                    yPosForMove = panelFrame.origin.y - placeForItemToBeShown;
                    
                    // Visibility changes at once, not when the move finishes.
                    ingredientsPanel.SetIsVisible(false);
                }
                else
                {
                    yPosForMove = panelFrame.origin.y + (panelFrame.size.height - placeForItemToBeShown);
                    
                    ingredientsPanel.SetIsVisible(true);
                }
                
                moveAnimation.Init(0.0f,Neuron.CGeometry.CPointMake(panelFrame.origin.x, yPosForMove));
                
                ingredientsPanel.AddAnimation(moveAnimation);
            }
        }

        /// <summary>
        /// Animates the four slot elements, tags 5141 to 5144, skipping any that are missing. In
        /// the full layout each slot moves horizontally by its own width from its current frame:
        /// left when shouldShow is true, right otherwise. In the lite layout each slot scales
        /// between 0.1 and its resting scale, which is 0.7 for the selected slot and 1 for the
        /// rest.
        /// </summary>
        public void ShowSlots(bool shouldShow)
        {
            for(int slotIndex = 0; slotIndex < 4; slotIndex++)
            {
                int recipeListElementTag            = 5141 + slotIndex;
		
	            Neuron.CRenderElement slotElement     = renderElement.ChildWithTag(recipeListElementTag);
                if(slotElement != null)
                {
                    Neuron.CRect slotElementFrame = slotElement.GetFrame();
                    
                    slotElement.RemoveAllAnimations();
                    
                    if(!IsLiteUI)
                    {
                        Neuron.CMoveAnimation slotMove = new Neuron.CMoveAnimation();
                        
                        float distanceToMove = slotElementFrame.size.width;
                        float xPos = 0.0f;
                        if(shouldShow)
                        {   
                            xPos = slotElementFrame.origin.x - distanceToMove;
                        }
                        else
                        {   
                            xPos = slotElementFrame.origin.x + distanceToMove;
                        }
                        
                        // The first argument grows with the index, giving 0.5, 0.7, 0.9 and 1.1
                        // for slots 0 to 3, so the slots do not share one timing value.
                        slotMove.Init(0.5f + slotIndex * 0.2f,Neuron.CGeometry.CPointMake(xPos,slotElementFrame.origin.y));
                        
                        slotElement.AddAnimation(slotMove);
                    }
                    else
                    {
                        Neuron.CScaleAnimation scaleSlotAnim = new Neuron.CScaleAnimation();

                        // The element scale is set to 1 before the animation is added, so the
                        // fixed values below apply to an unscaled element.
                        slotElement.SetScaleValue(new Neuron.CPoint(1,1));

                        Neuron.CPoint fromScaleValue;
                        Neuron.CPoint toScaleValue;

                        if(shouldShow)
                        {
                            if(mSelectedSlotIndex == slotIndex)
                            {
                                fromScaleValue = new Neuron.CPoint(0.7f,0.7f);
                            }
                            else
                            {
                                fromScaleValue = new Neuron.CPoint(1,1);
                            }

                            toScaleValue = new Neuron.CPoint(0.1f,0.1f);
                        }
                        else
                        {
                            if(mSelectedSlotIndex == slotIndex)
                            {
                                toScaleValue   = new Neuron.CPoint(0.7f,0.7f);
                            }
                            else
                            {
                                toScaleValue   = new Neuron.CPoint(1,1);
                            }

                            fromScaleValue = new Neuron.CPoint(0.1f,0.1f);
                        }

                        // The per-slot step here is 0.002, giving 0.5, 0.502, 0.504 and 0.506.
                        // toScaleValue is passed before fromScaleValue.
                        scaleSlotAnim.Init(0.5f + slotIndex * 0.002f,toScaleValue,fromScaleValue);
                        slotElement.AddAnimation(scaleSlotAnim);
                    }
                }
            }
        }
        /// <summary>
        /// Scale feedback for a slot. It removes the earlier animation tagged 101110 and adds a new
        /// one with that tag after a 0.1 delay. The value paired with the current scale is divided
        /// by it: at scale 0.7 a touch gives 1.0 and a release about 1.43, while at scale 1 they
        /// give 0.7 and 1.0.
        /// </summary>
        void AnimateSlotWith(Neuron.CRenderElement inElement,bool isTouch)
        {
            SCUtilities.RemoveAnimationWithTag(inElement,101110);

            Neuron.CScaleAnimation scaleAnim = new Neuron.CScaleAnimation(); 

            Neuron.CPoint scaleFrom;
            Neuron.CPoint currScale = inElement.GetScaleValue();

            if(isTouch)
            {
                scaleFrom = new Neuron.CPoint(0.7f / currScale.x,0.7f / currScale.y);
            }
            else
            {
                scaleFrom = new Neuron.CPoint(1.0f / currScale.x,1.0f / currScale.y);
            }

            scaleAnim.Init(0.25f,currScale,scaleFrom);
            scaleAnim.SetTag(101110);
            scaleAnim.SetDelay(0.1f);
            inElement.AddAnimation(scaleAnim);
        }

    
        /// <summary>
        /// Rebuilds recipe details, ingredient details, their values and the buttons, in that
        /// order; UpdateScene makes the same four calls when the selected slot becomes empty.
        /// </summary>
        public void RefreshRecipeCookScene()
        {
            UpdateRecipeDetails();
            UpdateIngrediantDetails();
            UpdateRecipeAndIngredientValues();
            UpdateButtons();
        }

        /// <summary>
        /// True only when mSelectedSlotIndex is non-negative and within the station's slot list,
        /// and that slot is unlocked and not idle. Any exception, such as a missing station object,
        /// is caught and yields false.
        /// </summary>
        public bool IsCookingInSelectedSlot()
        {
            bool isCookingInSelectedSlot = false;
            
            SCCookingStationObject theObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            try {
                if (mSelectedSlotIndex >= 0)
                {
                    isCookingInSelectedSlot = (theObject.GetSlotCookInfos().Count > mSelectedSlotIndex && theObject.GetSlotCookInfos()[mSelectedSlotIndex].mCookState != SCCookStates.eSCCookStateIdle && theObject.GetSlotCookInfos()[mSelectedSlotIndex].mIsUnlocked);
                }
            }
            catch (ArgumentOutOfRangeException) {
            }
            catch (Exception) {
            }
            return isCookingInSelectedSlot;
        }
        /// <summary>
        /// Unlike IsCookingInSelectedSlot, nothing is caught here. A negative index gives false,
        /// but otherwise the index must be below the slot count and the station object must exist,
        /// or the call throws.
        /// </summary>
        public bool IsSelectedSlotUnlocked()
        {
            bool isSlotUnlocked = false;
            
            SCCookingStationObject theObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
            if(mSelectedSlotIndex >= 0)
            {
                isSlotUnlocked = theObject.GetSlotCookInfos()[mSelectedSlotIndex].mIsUnlocked;
            }
            
            return isSlotUnlocked;
        }
        
        /// <summary>
        /// Animates the servings controls into view. In the full layout, the controls inside panel
        /// 4450 move vertically by amounts scaled from its height. In the lite layout, the two
        /// controls in panel 4140 move back to their original frame origins. Every move uses the
        /// same delay value. Only the increase text's animation calls ServingsButtonShowDidEnd when
        /// it ends, so if that element is missing the follow-up reveal never runs.
        /// </summary>
        public void ShowServingsButtons()
        {
            float delay = 0.5f;
            
            if(!IsLiteUI)
            {
                Neuron.CRenderElement ingredientBgElement = renderElement.ChildWithTag(4450);
                if(ingredientBgElement != null)
                {
                    Neuron.CTextImageElement decreaseText = ingredientBgElement.ChildWithTag<Neuron.CTextImageElement>(6155,true);
                
                    Neuron.CRenderElement subtractButtonElement = ingredientBgElement.ChildWithTag(4155);
                    Neuron.CRenderElement orText = ingredientBgElement.ChildWithTag(5151);
                    Neuron.CRenderElement plusButtonElement = ingredientBgElement.ChildWithTag(9450);
                    
                    Neuron.CTextImageElement increaseText = ingredientBgElement.ChildWithTag<Neuron.CTextImageElement>(6151,true);
                    
                    Neuron.CRect ingredientsBgFrame = ingredientBgElement.GetFrame();
                    float ingredientBgHeight = ingredientsBgFrame.size.height;
                    // Offsets scale with the panel height against a base of 230. A 230-high panel
                    // gives 30 for the subtract group and 20 for the rest; a 460-high one gives 60
                    // and 40.
                    float showMarginFromBottomForButton = ingredientBgHeight * 30.0f / 230.0f;
                    
                    if(subtractButtonElement != null)
                    {
                        Neuron.CRect subtractButtonFrame = subtractButtonElement.GetFrame();
                        // The subtract button and its text take the larger offset; the OR text,
                        // plus button and increase text below take the smaller one.
                        Neuron.CPoint movePoint = Neuron.CGeometry.CPointMake(subtractButtonFrame.origin.x, subtractButtonFrame.origin.y + showMarginFromBottomForButton);
                        
                        Neuron.CBezierCurveMoveAnimation showSubtractButtonAnimation = new Neuron.CBezierCurveMoveAnimation();
                        showSubtractButtonAnimation.Init(delay,movePoint);
                        subtractButtonElement.AddAnimation(showSubtractButtonAnimation);
                        
                        if(decreaseText != null)
                        {
                            Neuron.CRect decreaseTextFrame = decreaseText.renderElement.GetFrame();
                            movePoint = Neuron.CGeometry.CPointMake(decreaseTextFrame.origin.x, decreaseTextFrame.origin.y + showMarginFromBottomForButton);
                            
                            Neuron.CBezierCurveMoveAnimation showSubtractButtonAnimation2 = new Neuron.CBezierCurveMoveAnimation();
                            showSubtractButtonAnimation2.Init(delay,movePoint);
                            decreaseText.renderElement.AddAnimation(showSubtractButtonAnimation2);
                        }
                    }
                    
                    float showMarginFromBottomForOR = ingredientBgHeight * 20.0f / 230.0f;
                    if(orText != null)
                    {
                        Neuron.CRect orFrame = orText.GetFrame();
                        Neuron.CPoint movePoint = Neuron.CGeometry.CPointMake(orFrame.origin.x, orFrame.origin.y + showMarginFromBottomForOR);
                        
                        Neuron.CBezierCurveMoveAnimation showORTextAnimation = new Neuron.CBezierCurveMoveAnimation();
                        showORTextAnimation.Init(delay,movePoint);
                        orText.AddAnimation(showORTextAnimation);
                    }
                    
                    if(plusButtonElement != null)
                    {
                        Neuron.CRect addButtonFrame = plusButtonElement.GetFrame();
                        Neuron.CPoint movePoint = Neuron.CGeometry.CPointMake(addButtonFrame.origin.x, addButtonFrame.origin.y + showMarginFromBottomForOR);
                        
                        Neuron.CBezierCurveMoveAnimation showAddButtonAnimation = new Neuron.CBezierCurveMoveAnimation();
                        showAddButtonAnimation.Init(delay,movePoint);
                        plusButtonElement.AddAnimation(showAddButtonAnimation);
                    }
                    
                    if(increaseText != null)
                    {
                        Neuron.CRect increaseTextFrame = increaseText.renderElement.GetFrame();
                        Neuron.CPoint movePoint = Neuron.CGeometry.CPointMake(increaseTextFrame.origin.x, increaseTextFrame.origin.y + showMarginFromBottomForOR);
                        
                        Neuron.CBezierCurveMoveAnimation showAddButtonAnimation2 = new Neuron.CBezierCurveMoveAnimation();
                        showAddButtonAnimation2.Init(delay,movePoint);
                        increaseText.renderElement.AddAnimation(showAddButtonAnimation2);
                        
                        // Registering the end handler on this animation is what ties
                        // ServingsButtonShowDidEnd to the end of the show.
                        showAddButtonAnimation2.SetHandlerTarget(this);
                        showAddButtonAnimation2.SetAnimationDidEndSelector(ServingsButtonShowDidEnd);
                    }
                }
            }
            else
            {
                Neuron.CRenderElement recipePanelBg = renderElement.ChildWithTag(4140);
                Neuron.CTextImageElement increaseText = recipePanelBg.ChildWithTag<Neuron.CTextImageElement>(6151,true);
                // In the lite layout the plus button is looked up by tag 5151, the tag the full
                // layout uses for the OR text.
                Neuron.CRenderElement plusButtonElement = recipePanelBg.ChildWithTag(5151);
                if(plusButtonElement != null)
                {
                    // GetOriginalFrame rather than GetFrame, so the move returns the element to
                    // its layout position whatever offset it has now.
                    Neuron.CRect addButtonFrame = plusButtonElement.GetOriginalFrame();
                    Neuron.CPoint movePoint = addButtonFrame.origin;
                    
                    Neuron.CBezierCurveMoveAnimation showAddButtonAnimation = new Neuron.CBezierCurveMoveAnimation();
                    showAddButtonAnimation.Init(delay,movePoint);
                    plusButtonElement.AddAnimation(showAddButtonAnimation);
                }
                
                if(increaseText != null)
                {
                    Neuron.CRect increaseTextFrame = increaseText.renderElement.GetOriginalFrame();
                    Neuron.CPoint movePoint = increaseTextFrame.origin;
                    
                    Neuron.CBezierCurveMoveAnimation showAddButtonAnimation2 = new Neuron.CBezierCurveMoveAnimation();
                    showAddButtonAnimation2.Init(delay,movePoint);
                    increaseText.renderElement.AddAnimation(showAddButtonAnimation2);
                    
                    showAddButtonAnimation2.SetHandlerTarget(this);
                    showAddButtonAnimation2.SetAnimationDidEndSelector(ServingsButtonShowDidEnd);
                }
            }
        }
        
        /// <summary>
        /// Set as the end handler of the increase text's show animation in ShowServingsButtons. It
        /// reveals the remaining servings elements in panel 4450, or 4140 in the lite layout: 5162,
        /// 5161, text 6163 and 4456 are shown, and 5160 is hidden if present. Only 5160 is
        /// null-checked, so both layouts must contain the other four.
        /// </summary>
        public void ServingsButtonShowDidEnd(System.Object inObject)
        {
            Neuron.CRenderElement ingredientBgElement = null;
            
            if(!IsLiteUI)
            {
                ingredientBgElement = renderElement.ChildWithTag(4450);
            }
            else
            {
                ingredientBgElement = renderElement.ChildWithTag(4140);
            }
            
            Neuron.CRenderElement resizeSubAnimation = ingredientBgElement.ChildWithTag(5162);
            Neuron.CRenderElement resizeAddAnimation = ingredientBgElement.ChildWithTag(5161);
            Neuron.CRenderElement promoIcon          = ingredientBgElement.ChildWithTag(5160);
            Neuron.CTextImageElement promoText            = ingredientBgElement.ChildWithTag<Neuron.CTextImageElement>(6163,true);
            
            Neuron.CRenderElement numberBgElement         = ingredientBgElement.ChildWithTag(4456);
            
            resizeSubAnimation.SetIsVisible(true);
            resizeAddAnimation.SetIsVisible(true);
            
            if(promoIcon != null)
            {
                promoIcon.SetIsVisible(false);
            }
            promoText.renderElement.SetIsVisible(true);
            
            numberBgElement.SetIsVisible(true);
        }
        
        /// <summary>
        /// Shows or hides element 5140 as inState says, and does nothing else.
        /// </summary>
        public void ShowCloseButton(bool inState)
        {
            Neuron.CRenderElement ingredientBgElement = renderElement.ChildWithTag(5140);
            ingredientBgElement.SetIsVisible(inState);
        }
    }
}
