/*
 * Slides transient panels in and out of view on this scene's renderElement and opens several modal
 * dialogs. The panels are a storage collection panel that item images fly into, a storage
 * deduction panel, a notification drop-down, and achievement and helper-info pop-ups. Each panel
 * is found by its tag among the children of renderElement or loaded from a prefab, parked just
 * above y = 0, and slid to a line derived from the stats container (child tag 1001). The PopedIn
 * handlers schedule the matching PopOut 2 seconds later through
 * PerformSelectorWithObjectAfterDelay, and the PopedOut handlers hide and detach the panel. The
 * storage panel keeps a count of pending flying items and slides out once its count reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        /// <summary>
        /// Loads the storage panel on first use or reuses it, registers one more pending item with
        /// AddToCollectionCallCount, and slides the panel down after a 0.5 s delay. It then starts
        /// the item flight toward the panel's resting position. Passing CPointZero (the default)
        /// for inInitialPosition makes the flight start from the screen centre.
        /// </summary>
        public void ShowStorageCollectionUI(SCGameEntity inGameEntity, CPoint inInitialPosition , int inCollectedCount = 0)
        {
            CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
            // An existing panel is found only if its tag equals this enum value. The creation
            // branch tags the panel 28004, and PopOutStorageCollectionUI and
            // StorageCollectionUIPopedOut switch on 28004.
            SCStorageCollectionScene storageColloectionScene = renderElement.ChildWithTag<SCStorageCollectionScene>((int)UserInterfaceSceneTags.eStorageCollectionDialog);

            if (storageColloectionScene == null)
            {
                CRenderElement renderElem = SCSchemaManager.Instance.LoadScenePrefab("main_ui/food_collection", "StoreScenes", null, HandleTouchEndEvent);
                storageColloectionScene = renderElem.gameObject.AddComponent<SCStorageCollectionScene>();
                renderElement.AddChild(storageColloectionScene.renderElement);
                storageColloectionScene.renderElement.ClearGraphics();
                storageColloectionScene.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect storageCollectionFrame = storageColloectionScene.renderElement.GetFrame();
                // Centres the panel horizontally, for example screen width 1024 and panel width
                // 400 give x = 312. An origin y of minus its own height parks the panel fully on
                // the negative side of y = 0, ready to slide in.
                storageCollectionFrame.origin.x =  uiScreenSize.width / 2 - storageCollectionFrame.size.width / 2;
                storageCollectionFrame.origin.y =  -storageCollectionFrame.size.height;
                storageColloectionScene.renderElement.SetFrame(storageCollectionFrame);
                // Z order 120 keeps the panel below the flying item clone, which
                // MoveItemToStorageAnimation sets to 130.
                storageColloectionScene.renderElement.SetZOrder(120);
                storageColloectionScene.renderElement.SetTag(28004);
                storageColloectionScene.SetupScene(inGameEntity);
                // Each call adds one pending item, and StorageMoveAnimationDidComplete removes one
                // per finished flight, so the panel stays while any item is still in flight.
                storageColloectionScene.AddToCollectionCallCount();
                storageColloectionScene.renderElement.UpdateSortingLayer("CollectionAnimTop");
                // The panel is now held by renderElement as a child, so the load reference is
                // released here.
                storageColloectionScene.renderElement.Release(); //Match with Alloc and Init
            }
            else
            {
                // On reuse, any slide still running is stopped and the delayed
                // PopOutStorageCollectionUI is cancelled. This way a panel that was about to leave
                // is brought back down instead of being removed under the new item.
                storageColloectionScene.renderElement.RemoveAllAnimations();
                renderElement.RemoveSelector(new CSelectorWithParam(PopOutStorageCollectionUI));
                storageColloectionScene.SetupScene(inGameEntity);
                storageColloectionScene.AddToCollectionCallCount();
            }

            // Move Storage collection UI out 
            CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
            // The resting y is the bottom edge of the stats container scaled by 80/84. For
            // example, origin y 10 and height 74 give (10 + 74) * 80 / 84 = 80.
            float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;

            CRect storageCollectionFrame2 = storageColloectionScene.renderElement.GetFrame();
            // The x matches the centred x used at creation, so the panel moves only vertically.
            CPoint moveOutPosition = CGeometry.CPointMake(uiScreenSize.width / 2 - storageCollectionFrame2.size.width / 2, statsContainerBottomY);
            CMoveAnimation showStorageAnimation = new CMoveAnimation();
            // Slides for 0.5 s after a 0.5 s delay. The non-burst item flight uses the same 0.5 s
            // delay.
            showStorageAnimation.Init(0.5f, moveOutPosition);
            showStorageAnimation.SetDelay(0.5f);
            storageColloectionScene.renderElement.AddAnimation(showStorageAnimation);

            // The flight targets moveOutPosition, the panel's resting origin, rather than where
            // the panel currently is.
            MoveItemToStorageAnimation(inGameEntity, moveOutPosition ,inInitialPosition , inCollectedCount);
        }
        
        /// <summary>
        /// Builds a temporary clone showing the item, sizes and places it by entity type and
        /// device, and optionally labels it with "+count". It flies the clone along an eased Bezier
        /// move to inMoveToPosition. The finishing animation calls StorageMoveAnimationDidComplete,
        /// which removes the clone and updates the storage panel.
        /// </summary>
        public void MoveItemToStorageAnimation(SCGameEntity inEntity,  CPoint inMoveToPosition , CPoint inInitialPosition , int inCollectedCount )
        {
            // Check for the place where the item is being dispensed from
            CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
            CPoint moveItemFrom = inInitialPosition;
            // CPointZero acts as "no start point": the flight then begins at the screen centre,
            // for example (512, 384) on a 1024x768 UI.
            if(CGeometry.CPointEqualToPoint(moveItemFrom,CGeometry.CPointZero))
            {
                moveItemFrom = CGeometry.CPointMake(uiScreenSize.width / 2, uiScreenSize.height /2);
            }
            
            // Create a clone element of the item
            CRenderElement itemImageElem = SCUnityAnimationController.Instance().GetClonedRenderElement();
            itemImageElem.SetIsVisible(true);
            // Z order 130 draws the flying item above the storage panel (120) but below the
            // deduction panel (140).
            itemImageElem.SetZOrder(130);
            renderElement.AddChild(itemImageElem);
            
            bool bBurstAnimation = false;

            float x1 = moveItemFrom.x;
            float y1 = moveItemFrom.y;

            // Default size is a third of the entity image. For example, a 120x120 image gives
            // 40x40.
            CRect clonedItemFrame = CGeometry.CRectMake(x1, y1, inEntity.GetImageSize().width/3, inEntity.GetImageSize().height/3);
            if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients)
            {
                // Ingredients on non-iPad devices use a quarter instead, so 120x120 gives 30x30.
                // Unlike the recipe and farm branches, the ingredient frame is not recentred, and
                // its origin stays on the start point.
                if(!SCUtilities.IsDeviceIPad())
                {
                    float x = moveItemFrom.x;
                    float y = moveItemFrom.y;
                    float width = inEntity.GetImageSize().width/4;
                    float height = inEntity.GetImageSize().height/4;
                    clonedItemFrame =  CGeometry.CRectMake(x, y, width, height);
                }
                
                itemImageElem.SetFrame(clonedItemFrame);

                // set image element as food image
                string categoryPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
                string imageName = categoryPath + "/" + inEntity.GetIngredientImageName();
                
                List<string> imagesList = new List<string>();
                imagesList.Add(imageName);
                // A single-image list replaces the clone's graphics with the ingredient image.
                itemImageElem.SetGraphics(imagesList);
                

            }
            else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                float x = moveItemFrom.x;
                float y = moveItemFrom.y;
                float width = (float)(inEntity.GetImageSize().width/3);
                float height = (float)(inEntity.GetImageSize().height/3);

                clonedItemFrame = CGeometry.CRectMake(x, y, width, height);

                // Recipes use a third of the image size on iPad and a fifth elsewhere, for example
                // 150x150 gives 50x50 or 30x30.
                if(!SCUtilities.IsDeviceIPad())
                {
                    float x1_temp = moveItemFrom.x;
                    float y1_temp = moveItemFrom.y;
                    float width1_temp = (float)(inEntity.GetImageSize().width/5);
                    float height1_temp = (float)(inEntity.GetImageSize().height/5);

                    clonedItemFrame = CGeometry.CRectMake(x1_temp, y1_temp, width1_temp, height1_temp);
                }

                // Compensate to shift over the recipe to actual context
                clonedItemFrame.origin.x -= clonedItemFrame.size.width * 0.5f;
                // Subtracting half the width and 0.7 of the height puts the start point near the
                // clone's bottom centre. For example, a 60x60 frame moves its origin by (-30,
                // -42).
                clonedItemFrame.origin.y -= clonedItemFrame.size.height * 0.7f;
                itemImageElem.SetFrame(clonedItemFrame);
                // The clone's own colour is cleared so that only the content added by
                // FillItemForElement shows.
                itemImageElem.SetColor(SCDefaults.SC_CLEAR_COLOR);

                // Logic to create Recipe thumbnail
                SCGameObjectManager.Instance.FillItemForElement(itemImageElem, SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)inEntity.GetEntityID() , true ,true);           

            }
            else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                 // set image element as food image
                CSize ingredientImageSize = inEntity.GetIngredientImageSize();
                // Farm items are sized from the ingredient image size, at 0.35 on iPad and 0.2
                // elsewhere. For example, 100x100 becomes 35x35 or 20x20.
                clonedItemFrame = CGeometry.CRectMake(moveItemFrom.x, moveItemFrom.y,  ingredientImageSize.width* 0.35f, ingredientImageSize.height * 0.35f);

                if(!SCUtilities.IsDeviceIPad())
                {
                    clonedItemFrame = CGeometry.CRectMake(moveItemFrom.x, moveItemFrom.y, ingredientImageSize.width * 0.2f, ingredientImageSize.height * 0.2f);
                }

                // Compensate to shift over the recipe to actual context
                clonedItemFrame.origin.x -= clonedItemFrame.size.width * 0.5f;
                clonedItemFrame.origin.y -= clonedItemFrame.size.height * 0.7f;
                itemImageElem.SetFrame(clonedItemFrame);

                // Farm items draw with the ingredient image path and image name, the same as the
                // ingredients branch.
                string categoryPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
                string imageName = categoryPath + "/" + inEntity.GetIngredientImageName();
                
                List<string> imagesList = new List<string>();
                imagesList.Add(imageName);
                itemImageElem.SetGraphics(imagesList);
                
                // Only farm items take the burst sequence: scale up, fly, scale down.
                bBurstAnimation = true;

            }

            // Add label of how much collected
            CTextImageElement text = null;
            // The "+count" label is added only for a positive count, so the default of 0 shows no
            // label.
            if(inCollectedCount > 0)
            {
                text = new GameObject().AddComponent<CTextImageElement>();
                // The label frame is relative to the clone: at x 0, y 20% of its height, and half
                // its size. For example, a 60x60 clone gives (0, 12, 30, 30).
                CRect textFrame1 = CGeometry.CRectMake(0.0f, clonedItemFrame.size.height * 0.2f, clonedItemFrame.size.width/ 2, clonedItemFrame.size.height/ 2);
                // When the clone has no graphics of its own, as when a recipe thumbnail was filled
                // in instead of SetGraphics, the label moves to (50%, 80%) of the clone. For
                // example, a 60x60 clone puts it at (30, 48).
                if(itemImageElem.GetGraphics().Count == 0)
                {
                    textFrame1.origin = CGeometry.CPointMake(clonedItemFrame.size.width * 0.5f, clonedItemFrame.size.height * 0.8f);
                }
                text.renderElement.SetFrame(textFrame1);
                // The text config is applied first, so the font change below builds on the
                // configured size.
                SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "storage_dialog_storage_capacity");     

                // Change font and its size
                text.SetFontWithSize("Helvetica-Bold", text.GetFontSize() + 2);

                // Formats the count with a leading plus, for example 5 becomes "+5".
                text.SetText(string.Format("+{0}", inCollectedCount));
                text.renderElement.SetIsVisible(true);
                text.renderElement.SetZOrder(20);
                itemImageElem.AddChild(text.renderElement);
                text.renderElement.BringToFront();
                // The clone now holds the label as a child, so the local reference is released.
                text.renderElement.Release();
            }
            
            // Add movement animation
            // Bezier Animation to enable smooth curvature fling
            CPoint controlPoint1 = CGeometry.CPointMake(inMoveToPosition.x + clonedItemFrame.size.width * 2, inMoveToPosition.y + clonedItemFrame.size.height * 2);
            float distance = CGeometry.CDistanceBetweenPoints(controlPoint1, clonedItemFrame.origin);

            // Evaluated as (distance / GetCollectAnimDuration()) * 2, so the result grows with
            // distance. For example, distance 300 and a value of 600 give 1.0 s.
            float animTime = distance/ GetCollectAnimDuration() * 2;

            CBezierCurveMoveAnimation moveAnimation = new CBezierCurveMoveAnimation();
            moveAnimation.Init(animTime, inMoveToPosition);
            CEaseCubicInOut ease = new CEaseCubicInOut();
            moveAnimation.SetEase(ease);

            // In the burst case the move keeps a 1.1 s delay of its own and sits between two scale
            // steps. The end handler goes on the whole sequence, so the clone is removed only
            // after the final scale-down.
            if(bBurstAnimation)
            {
                moveAnimation.SetDelay(1.1f);

                // A zero anchor point makes the scale steps grow and shrink from the clone's
                // origin corner rather than its centre.
                itemImageElem.SetAnchorPoint(CGeometry.CPointZero);

                // Scales from 0.3 to full size in 0.2 s, and after the move shrinks back to 0.3 in
                // 0.3 s.
                CScaleAnimation scaleAniamtion1 = new CScaleAnimation().Init(0.2f ,CGeometry.CPointMake(0.3f,0.3f) , CGeometry.CPointMake(1.0f,1.0f));
                scaleAniamtion1.SetEase(new CEaseCubicIn());

                CScaleAnimation scaleAniamtion2 = new CScaleAnimation().Init(0.3f ,CGeometry.CPointMake(1.0f,1.0f) , CGeometry.CPointMake(0.3f,0.3f));
                scaleAniamtion2.SetEase(new CEaseCubicOut());

                CAnimationSequence aniSequence = new CAnimationSequence();
                aniSequence.Init(new List<CAnimation>{scaleAniamtion1, moveAnimation , scaleAniamtion2});
                aniSequence.SetHandlerTarget(this);
                // StorageMoveAnimationDidComplete reads the receiver from this sequence, which is
                // the clone.
                aniSequence.SetAnimationDidEndSelector(StorageMoveAnimationDidComplete);
                itemImageElem.AddAnimation(aniSequence);

                // The label dims to 0.2 and then returns to 1.0 after a further 1.0 s delay. The
                // 0.4 s delay on the sequence holds the dimming until the scale-up is underway.
                if(text != null)
                {
                    CFadeAnimation fadeAni1 = new CFadeAnimation().Init(0.2f , 0.2f);
                    fadeAni1.SetEase(new CEaseCubicOut());

                    CFadeAnimation fadeAni2 = new CFadeAnimation().Init(0.2f ,1.0f);
                    fadeAni2.SetDelay(1.0f);
                    fadeAni2.SetEase(new CEaseCubicOut());

                    CAnimationSequence aniSequence2 = new CAnimationSequence();
                    aniSequence2.Init(new List<CAnimation>{fadeAni1, fadeAni2});
                    aniSequence2.SetDelay(0.4f);
                    text.renderElement.AddAnimation(aniSequence2);
                }
            }
            else
            {
                // Without the burst, the plain move starts after the same 0.5 s delay as the panel
                // slide and reports its own completion.
                moveAnimation.SetDelay(0.5f);
                moveAnimation.SetHandlerTarget(this);
                moveAnimation.SetAnimationDidEndSelector(StorageMoveAnimationDidComplete);
                itemImageElem.AddAnimation(moveAnimation);
            }
            // Uses the same sorting layer as the storage panel, so z order 130 versus 120 decides
            // which draws on top.
            itemImageElem.UpdateSortingLayer("CollectionAnimTop");
            itemImageElem.Release();
        }

 

        /// <summary>
        /// Runs when a flying item's move or burst sequence ends and detaches the clone that the
        /// animation moved. If the storage panel still exists, it plays the burst, refreshes
        /// capacity, and drops one pending item. It slides the panel out when none remain. For
        /// example, two quick collections take the count to 2: the first landing leaves 1 and the
        /// panel stays, and the second leaves 0 and pops it out.
        /// </summary>
        public void StorageMoveAnimationDidComplete(object inElement)
        {
            CRenderElement itemElement = ((CAnimation)inElement).GetAnimationReceiver();
            itemElement.RemoveFromParent();
            
            // Remove from call count of Storage collection
            SCStorageCollectionScene storageColloectionScene = renderElement.ChildWithTag<SCStorageCollectionScene>((int)UserInterfaceSceneTags.eStorageCollectionDialog);
            if(storageColloectionScene != null)
            {
                // Updated values
                storageColloectionScene.ShowParticleBurstAnimation();
                storageColloectionScene.UpdateCapacityValues();
                
                int leftCollectionCount = storageColloectionScene.RemoveFormCollectionCallCount();
                if(leftCollectionCount <= 0)
                {
                    PopOutStorageCollectionUI(storageColloectionScene.renderElement);
                }
            }
        }

        // Will Be Called By UI Scene only
        public void PopOutStorageCollectionUI(object inObject)
        {
            // Takes object so that it can also be scheduled as a CSelectorWithParam, which is how
            // the PopedIn handler calls it.
            CRenderElement renderElem = (CRenderElement)inObject;
            CRect storageCollectionFrame = renderElem.GetFrame();
            // Tag 28004 (collection) and tag 28016 (deduction) share the same slide-out, and other
            // tags are ignored.
            switch(renderElem.GetTag())
            {
                case 28004:
                case 28016:
                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                // The target y sits below the parked start line by the stats line distance. For
                // example, panel height 100 and a stats bottom of 80 give -180.
                CPoint moveInPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - storageCollectionFrame.size.width / 2, (-storageCollectionFrame.size.height - statsContainerBottomY));

                CMoveAnimation hideStorageAnimation = new CMoveAnimation();
                hideStorageAnimation.Init(1.0f, moveInPosition);
                renderElem.AddAnimation(hideStorageAnimation);
            
                hideStorageAnimation.SetHandlerTarget(this);
                // StorageCollectionUIPopedOut hides and detaches the panel once the 1.0 s slide
                // ends.
                hideStorageAnimation.SetAnimationDidEndSelector(StorageCollectionUIPopedOut);
                break;

                default:
                break;
            }
        }
        
        // Animation Completion
        public void StorageCollectionUIPopedIn(CAnimation inElement)
        {
            // Fires when a panel's slide-in ends. It schedules the panel's slide-out 2 s later on
            // this scene's renderElement, which the Show methods can cancel with RemoveSelector on
            // reuse.
            CRenderElement renderElem = inElement.GetAnimationReceiver();
           
            switch(renderElem.GetTag())
            {
                case 28004:
                    this.renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(PopOutStorageCollectionUI), renderElem, 2.0f);
                    // Show Burst
                    SCStorageCollectionScene sceneCom = renderElem.gameObject.GetComponent<SCStorageCollectionScene>();
                    // The collection panel plays its particle burst on arrival.
                    sceneCom.ShowParticleBurstAnimation();
                break;

                case 28016:
                    this.renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(PopOutStorageCollectionUI), renderElem, 2.0f);
                    // Deduction Animation
                    SCStorageCollectionScene deductionSceneCom = renderElem.gameObject.GetComponent<SCStorageCollectionScene>();
                    // The deduction panel plays its deduction animation on arrival.
                    // ShowStorageDeductionUI sets the count before the slide-in.
                    deductionSceneCom.PlayDeductionAnimation();
                break;

                default:
                break;
            }
        }

        // Animation Completion
        public void StorageCollectionUIPopedOut(CAnimation inElement)
        {
            CRenderElement renderElem = inElement.GetAnimationReceiver();
           
            switch(renderElem.GetTag())
            {
                case 28004:
                case 28016:
                // The panel is hidden before it is detached. A later Show call finds no child with
                // the tag and loads a fresh panel.
                renderElem.SetIsVisible(false);
                renderElem.RemoveFromParent();
                break;

                default:
                break;
            }
        }

        // Deduction Animation
        public void ShowStorageDeductionUI(SCGameEntity inGameEntity , int inDeductionCount)
        {
            // Shows the deduction panel at its normal height below the stats container.
            ShowStorageDeductionUI(inGameEntity , inDeductionCount , false);
        }

        /// <summary>
        /// A second storage panel (tag 28016, z order 140, layer "AnimationElement") that slides in
        /// over 0.5 s with no delay and shows a deduction count. On arrival,
        /// StorageCollectionUIPopedIn plays the deduction animation and schedules its slide-out.
        /// </summary>
        public void ShowStorageDeductionUI(SCGameEntity inGameEntity , int inDeductionCount , bool showAtTop)
        {
            CSize uiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
            SCStorageCollectionScene deductionStorageUI = renderElement.ChildWithTag<SCStorageCollectionScene>(28016);

            if (deductionStorageUI == null)
            {
                CRenderElement renderElem = SCSchemaManager.Instance.LoadScenePrefab("main_ui/food_collection", "StoreScenes" , null, HandleTouchEndEvent);
                deductionStorageUI = renderElem.gameObject.AddComponent<SCStorageCollectionScene>();
                renderElement.AddChild(deductionStorageUI.renderElement);
                deductionStorageUI.renderElement.ClearGraphics();
                deductionStorageUI.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect storageCollectionFrame = deductionStorageUI.renderElement.GetFrame();
                storageCollectionFrame.origin.x =  uiScreenSize.width / 2 - storageCollectionFrame.size.width / 2;
                storageCollectionFrame.origin.y =  -storageCollectionFrame.size.height;
                deductionStorageUI.renderElement.SetFrame(storageCollectionFrame);
                deductionStorageUI.renderElement.SetZOrder(140);
                deductionStorageUI.renderElement.SetTag(28016);
                deductionStorageUI.SetupScene(inGameEntity);
                deductionStorageUI.SetDeductionCount(inDeductionCount);
                deductionStorageUI.renderElement.UpdateSortingLayer("AnimationElement");
                deductionStorageUI.renderElement.Release(); //Match with Alloc and Init
            }
            else
            {
                deductionStorageUI.renderElement.RemoveAllAnimations();
                // On reuse, any slide in progress and any scheduled pop-out are cancelled, so the
                // new arrival starts a fresh 2 s wait.
                renderElement.RemoveSelector(new CSelectorWithParam(PopOutStorageCollectionUI));
                deductionStorageUI.SetupScene(inGameEntity);
                deductionStorageUI.SetDeductionCount(inDeductionCount);
            }
            
            // Move Storage collection UI out 
            CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
            // This resting y uses only the stats container height, not origin plus height. For
            // example, height 84 gives 80.
            float statsContainerBottomY = statsContainerBG.size.height * 80f / 84f;// Shift over a bit
            if(showAtTop)
            {
                // showAtTop replaces the resting y with a fixed 5.0.
                statsContainerBottomY = 5.0f;
            }

            CRect storageFrame = deductionStorageUI.renderElement.GetFrame();
            CPoint moveOutPosition = CGeometry.CPointMake(uiScreenSize.width / 2 - storageFrame.size.width / 2, statsContainerBottomY);
            CMoveAnimation showStorageAnimation = new CMoveAnimation();
            showStorageAnimation.Init(0.5f, moveOutPosition);
            deductionStorageUI.renderElement.AddAnimation(showStorageAnimation);

            // StorageCollectionUIPopedIn takes a CAnimation, which matches this selector form.
            showStorageAnimation.SetAnimationDidEndSelector(StorageCollectionUIPopedIn);
        }

        // Pop Out Notification Messages
        public void ShowNotificationPopupUI(string inDesc , uint inPosition = 0 , float inDelay = 0.0f)
        {
            SCNotificationDropDownScene notificationDropDown = renderElement.ChildWithTag<SCNotificationDropDownScene>(28003);
            if (notificationDropDown == null)
            {
                CRenderElement renderElem = SCSchemaManager.Instance.LoadScenePrefab("main_ui/notification_pop_up", "StoreScenes" , null, HandleTouchEndEvent);
                notificationDropDown = renderElem.gameObject.AddComponent<SCNotificationDropDownScene>();
                renderElement.AddChild(notificationDropDown.renderElement);
                notificationDropDown.renderElement.ClearGraphics();
                notificationDropDown.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect notificationFrame = notificationDropDown.renderElement.GetFrame();
                // x is the screen middle without subtracting half the panel width, and the same x
                // is used for the slide targets.
                notificationFrame.origin.x =  SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2;
                notificationFrame.origin.y =  -notificationFrame.size.height;
                notificationDropDown.renderElement.SetFrame(notificationFrame, true);
                // The z order is set relative to the UI manager's dialog base z order, 90 above
                // it.
                notificationDropDown.renderElement.SetZOrder(90.0f + SCUserInterfaceManager.Instance().GetUIDialogBaseZOrder());
                notificationDropDown.renderElement.SetTag(28003);
                notificationDropDown.SetupScene(inDesc);
                notificationDropDown.renderElement.UpdateSortingLayer("CollectionUI");

                // The resting y is computed the same way as for the storage panel: the stats
                // container bottom scaled by 80/84.
                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                CPoint moveOutPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2, statsContainerBottomY);
                CMoveAnimation animation = new CMoveAnimation();
                animation.Init(1.0f, moveOutPosition);
                notificationDropDown.renderElement.AddAnimation(animation);

                animation.SetHandlerTarget(this);
                animation.SetAnimationDidEndSelector(NotificationPopedIn);

                animation.Release();

                // The panel is held by renderElement as a child, so the load reference is
                // released.
                notificationDropDown.renderElement.Release();
            }
        }

        public void PopOutNotification(object inObject)
        {
            // Takes object so that it can be scheduled as a CSelectorWithParam from
            // NotificationPopedIn.
            CRenderElement renderElem = (CRenderElement)inObject;
            CRect notificationFrame = renderElem.GetFrame();
            switch(renderElem.GetTag())
            {
                case 28003:
                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                // Slides below the parked line by the stats line distance, keeping the same x as
                // the slide-in.
                CPoint moveInPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2, (-notificationFrame.size.height - statsContainerBottomY));

                CMoveAnimation hideStorageAnimation = new CMoveAnimation();
                hideStorageAnimation.Init(2.0f, moveInPosition);
                renderElem.AddAnimation(hideStorageAnimation);
            
                hideStorageAnimation.SetHandlerTarget(this);
                hideStorageAnimation.SetAnimationDidEndSelector(NotificationPopedOut);
                break;

                default:
                break;
            }
        }
        
        // Animation Completion
        public void NotificationPopedIn(CAnimation inElement)
        {
            // Only the notification tag schedules the 2 s delayed pop-out, and other receivers are
            // left where they are.
            CRenderElement renderElem = inElement.GetAnimationReceiver();
           
            switch(renderElem.GetTag())
            {
                case 28003:
                this.renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(PopOutNotification), renderElem, 2.0f);
                break;

                default:
                break;
            }
        }

        // Animation Completion
        public void NotificationPopedOut(object inElement)
        {
            CRenderElement renderElem = ((CAnimation)inElement).GetAnimationReceiver();
           
            switch(renderElem.GetTag())
            {
                case 28003:
                // The notification is hidden and detached, so the next ShowNotificationPopupUI
                // call loads a new one.
                renderElem.SetIsVisible(false);
                renderElem.RemoveFromParent();
                break;

                default:
                break;
            }
        }

        public void ShowFBLoginErrorDialog(object inObject)
        {
        }
        
        /// <summary>
        /// Shows the like dialog only if no child is tagged 30002, which is the tag the dialog
        /// manager assigns below. Each real showing sends one impression event and adds one to the
        /// stored show count.
        /// </summary>
        public void ShowFBLikeDialog()
        {
            if (renderElement.ChildWithTag(30002) == null)
            {
                SCFBLikeDialog facebookSignInScene = SCDialogManager.Instance.LoadDialogFor<SCFBLikeDialog>("main_ui/fb_like_dialog", 30, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(facebookSignInScene.dialogScene, renderScene, renderElement, 30002u, 30u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 4);
                facebookSignInScene.renderElement.Release();

                //Add impression
                SCEventManager.Instance.SendLikeUsImpressions(SCEventNames.SHARE_MEDIA_FACEBOOK);

                //Increment the show count
                SCUserDetailsManager.Instance.SetFBLikeDialogShowCount(SCUserDetailsManager.Instance.GetFBLikeDialogShowCount() + 1);
            }
        }

        /// <summary>
        /// Returns true whenever the level, share-cash and enabled checks pass and
        /// ShowFBLeveUpShareDialog is called. It returns true even if that call found the dialog
        /// already open and showed nothing new.
        /// </summary>
        public bool CheckAndShowFBLeveUpShareDialog()
        {
            bool bShown = false;
            int levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            // All three checks must pass: the level is at least the configured share level, the
            // level has a share cash value above 0, and the feature is enabled in game state.
            if(levelNumber >= SCGameVariablesConfigManager.Instance().GetFBLevelUpShareLevel()
            && SCShareConfigManager.Instance.GetLevelUpShareCash(levelNumber) > 0 &&  SCGameStateManager.Instance.IsFacebookEnabled())
            {
                ShowFBLeveUpShareDialog();
                bShown = true;
            }
            return bShown;
        }

        public void ShowFBLeveUpShareDialog()
        {
            // Reuse is keyed on this enum tag. The dialog is shown with tag 30003.
            SCFBLevelUpShareDialog facebookShareScene = renderElement.ChildWithTag<SCFBLevelUpShareDialog>((int)UserInterfaceSceneTags.eFBLevelUpShareDialog);
            if (facebookShareScene == null)
            {
                facebookShareScene = SCDialogManager.Instance.LoadDialogFor<SCFBLevelUpShareDialog>("main_ui/fb_share_dialog", 30, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(facebookShareScene.dialogScene, renderScene, renderElement, 30003u, 30u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 4);
                facebookShareScene.renderElement.Release();
            }
        }

        public void CheckAndShowFBStarUpShareDialog()
        {
            // The star rating is truncated to int before it is used to look up the share cash.
            int star_rating = (int)SCUserDetailsManager.Instance.GetStarRating();
            if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetFBStarUpShareLevel()
            && SCShareConfigManager.Instance.GetStarUpShareCash(star_rating) > 0 &&  SCGameStateManager.Instance.IsFacebookEnabled())
            {
                ShowFBStarUpShareDialog();
            }
        }

        public void ShowFBStarUpShareDialog()
        {
            SCFBStarUpShareDialog facebookShareScene = renderElement.ChildWithTag<SCFBStarUpShareDialog>((int)UserInterfaceSceneTags.eFBStarUpShareDialog);
            if (facebookShareScene == null)
            {
                facebookShareScene = SCDialogManager.Instance.LoadDialogFor<SCFBStarUpShareDialog>("main_ui/fb_share_dialog", 30, null, HandleTouchEndEvent);
                // This call uses the dialog manager's overload with only a tag, without the z
                // order, position and trailing arguments passed for the level-up dialog.
                SCDialogManager.Instance.SetupAndShowDialog(facebookShareScene.dialogScene, renderScene, renderElement, 30004u);
                facebookShareScene.renderElement.Release();
            }
        }
        
        public void ShowRestaurantLikeDialog()
        {
            SCRestaurantLikeDialog facebookShareScene = renderElement.ChildWithTag<SCRestaurantLikeDialog>((int)UserInterfaceSceneTags.eRestaurantLikeDialog);
            if (facebookShareScene == null)
            {
                facebookShareScene = SCDialogManager.Instance.LoadDialogFor<SCRestaurantLikeDialog>("main_ui/like_dialog", 30, null, HandleTouchEndEvent);
                // Shown with tag 30006, and reuse is keyed on the eRestaurantLikeDialog enum tag.
                SCDialogManager.Instance.SetupAndShowDialog(facebookShareScene.dialogScene, renderScene, renderElement, 30006u);
                facebookShareScene.renderElement.Release();
            }
        }

        /// <summary>
        /// Opens the achievement dialog centred on the screen position of the game object
        /// inObjectID, unless one is already open. The object's entity is cast to SCTiledGameEntity
        /// to read its tile dimensions.
        /// </summary>
        public void ShowAchievementDialog(int inObjectID)
        {
            SCAchievementDialog achievementScene = renderElement.ChildWithTag<SCAchievementDialog>((int)UserInterfaceSceneTags.eAchievementDialog);
            if (achievementScene == null)
            {
                SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
                SCGameEntity entity = gameObject.GetGameEntityRef();
                CPoint objectPosition = gameObject.GetTilePosition();
                CSize gameDimensions = ((SCTiledGameEntity)entity).GetDimension();

                objectPosition.x -= gameDimensions.width/2;
                // Steps back half the footprint from the object's tile position. For example, tile
                // (10, 12) with dimension 2x4 becomes (9, 10).
                objectPosition.y -= gameDimensions.height/2;

                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                // The tile coordinate is converted to a map position and then to a screen point,
                // which becomes the dialog centre.
                CPoint position = tileMapScene.GetTileMapInfo().PositionForTileCoord(objectPosition);

                // Adopt new screen center
                CPoint screenCenter = tileMapScene.GetScreenPoint(position);

                achievementScene = SCDialogManager.Instance.LoadDialogFor<SCAchievementDialog>("main_ui/achievement_scene", 30, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(achievementScene.dialogScene, renderScene, renderElement, 28009u, 30u , screenCenter);
                achievementScene.renderElement.Release();
            }
        }
        #region Game Center Acheivements UI

        /// <summary>
        /// Shows the achievement pop-up only when neither it (tag 28008) nor the helper-info pop-up
        /// (tag 30021) is present. These two share one slot, and a call made while either is
        /// showing does nothing.
        /// </summary>
        public void ShowGameCenterAchievementUI(string inAchievementId)
        {
            SCGCAcheivementPopupScene gCAchievementPopupScene = renderElement.ChildWithTag<SCGCAcheivementPopupScene>(28008);
            SCHelperInfoPopupScene helperInfoPopupScene = renderElement.ChildWithTag<SCHelperInfoPopupScene>(30021);
            
            if (gCAchievementPopupScene == null && helperInfoPopupScene == null)
            {
                CRenderElement renderElem = SCSchemaManager.Instance.LoadScenePrefab("main_ui/achievement_pop_up", "StoreScenes" , null, HandleTouchEndEvent);
                gCAchievementPopupScene = renderElem.gameObject.AddComponent<SCGCAcheivementPopupScene>();
                renderElement.AddChild(gCAchievementPopupScene.renderElement);
                gCAchievementPopupScene.renderElement.ClearGraphics();
                gCAchievementPopupScene.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect notificationFrame = gCAchievementPopupScene.renderElement.GetFrame();
                notificationFrame.origin.x =  SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - notificationFrame.size.width / 2;
                notificationFrame.origin.y =  -notificationFrame.size.height;
                // The frame is centred like the storage panel and parked at minus its height, with
                // false as SetFrame's second argument, where the notification passes true.
                gCAchievementPopupScene.renderElement.SetFrame(notificationFrame, false);
                gCAchievementPopupScene.renderElement.SetZOrder(180); // Check in position
                gCAchievementPopupScene.renderElement.SetTag(28008);
                gCAchievementPopupScene.SetupAcheivementPopupScene(inAchievementId);
                
                gCAchievementPopupScene.renderElement.UpdateSortingLayer("AboutScene");

                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                CPoint moveOutPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - notificationFrame.size.width / 2, statsContainerBottomY);
                CMoveAnimation animation = new CMoveAnimation();
                animation.Init(1.0f, moveOutPosition);
                gCAchievementPopupScene.renderElement.AddAnimation(animation);

                animation.SetHandlerTarget(this);
                // Both this pop-up and the helper-info pop-up use GameCenterAchievementUIPopedIn,
                // which schedules PopOutGameCenterAchievementUI 2 s later.
                animation.SetAnimationDidEndSelector(GameCenterAchievementUIPopedIn);
                gCAchievementPopupScene.renderElement.Release();
            }
        }
        
        /// <summary>
        /// The mirror of ShowGameCenterAchievementUI, using the help prefab, tag 30021 and the same
        /// z order, layer, slide and completion chain. It is blocked by the same pair of tags.
        /// </summary>
        public void ShowHelperInfoUI(string inHelperInfo)
        {
            SCHelperInfoPopupScene helperInfoPopupScene = renderElement.ChildWithTag<SCHelperInfoPopupScene>(30021);
            SCGCAcheivementPopupScene gCAchievementPopupScene = renderElement.ChildWithTag<SCGCAcheivementPopupScene>(28008);
            if (helperInfoPopupScene == null && gCAchievementPopupScene == null)
            {
                CRenderElement renderElem = SCSchemaManager.Instance.LoadScenePrefab("main_ui/help_pop_up", "StoreScenes" , null, HandleTouchEndEvent);
                helperInfoPopupScene = renderElem.gameObject.AddComponent<SCHelperInfoPopupScene>();
                renderElement.AddChild(helperInfoPopupScene.renderElement);
                helperInfoPopupScene.renderElement.ClearGraphics();
                helperInfoPopupScene.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                CRect notificationFrame = helperInfoPopupScene.renderElement.GetFrame();
                notificationFrame.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - notificationFrame.size.width / 2;
                notificationFrame.origin.y = -notificationFrame.size.height;
                helperInfoPopupScene.renderElement.SetFrame(notificationFrame, false);
                helperInfoPopupScene.renderElement.SetZOrder(180); // Check in position
                helperInfoPopupScene.renderElement.SetTag(30021);
                helperInfoPopupScene.SetupHelperInfoPopupScene(inHelperInfo);
                
                helperInfoPopupScene.renderElement.UpdateSortingLayer("AboutScene");

                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                CPoint moveOutPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - notificationFrame.size.width / 2, statsContainerBottomY);
                CMoveAnimation animation = new CMoveAnimation();
                animation.Init(1.0f, moveOutPosition);
                helperInfoPopupScene.renderElement.AddAnimation(animation);

                animation.SetHandlerTarget(this);
                animation.SetAnimationDidEndSelector(GameCenterAchievementUIPopedIn);
                helperInfoPopupScene.renderElement.Release();
            }
        }

        /// <summary>
        /// Slides either pop-up (tag 28008 or 30021) below the parked line over 2.0 s. For example,
        /// height 100 and a stats bottom of 80 give y = -180.
        /// </summary>
        public void PopOutGameCenterAchievementUI(object inObject)
        {
            CRenderElement renderElem = (CRenderElement)inObject;
            CRect notificationFrame = renderElem.GetFrame();
            switch(renderElem.GetTag())
            {
                case 28008:
                case 30021:
                CRect statsContainerBG = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(1001).GetTouchRect());
                float statsContainerBottomY = (statsContainerBG.origin.y + statsContainerBG.size.height) * 80f / 84f;
                CPoint moveInPosition = CGeometry.CPointMake(SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2 - notificationFrame.size.width / 2, (-notificationFrame.size.height - statsContainerBottomY));

                CMoveAnimation hideStorageAnimation = new CMoveAnimation();
                hideStorageAnimation.Init(2.0f, moveInPosition);
                renderElem.AddAnimation(hideStorageAnimation);
            
                hideStorageAnimation.SetHandlerTarget(this);
                hideStorageAnimation.SetAnimationDidEndSelector(GameCenterAchievementUIPopedOut);
                break;

                default:
                break;
            }
        }
        
        // Animation Completion
        public void GameCenterAchievementUIPopedIn(object inElement)
        {
            // The argument is cast to CAnimation to read the element that finished sliding in.
            CRenderElement renderElem = ((CAnimation)inElement).GetAnimationReceiver();
           
            switch(renderElem.GetTag())
            {
                case 28008:
                case 30021:
                // Schedules the slide-out 2 s after arrival on this scene's renderElement, so the
                // pop-up stays in view for that long.
                this.renderElement.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(PopOutGameCenterAchievementUI), renderElem, 2.0f);
                break;

                default:
                break;
            }
        }

        #endregion
    }
}
