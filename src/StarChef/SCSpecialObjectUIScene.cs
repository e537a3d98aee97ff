/*
 * Drives a dialog that shows one special object: a singer stage, a wine counter or a parking lot.
 * The dialog has a non-scrolling list with one row per slot, a progress bar and text for collected
 * earnings, a collect button, and an add-supply marker that moves beside the current slot's row.
 * Awake wires this component into its SCDialogScene. SetupScene resets the shared elements, and
 * LoadObjectDetailsFor then stores the selected object id that nearly every other method uses to
 * look the object up again. The list builds its rows through the ListElement delegate methods at
 * the end. UpdateUIValuesForCurrentState redraws everything from the object's state and runs after
 * each purchase, collection, animation end and progress change that UpdateScene detects. AddSupply
 * buys the next stage and starts chains of animation callbacks that finish by fading the marker
 * back in, and the marker's alpha of 0 blocks new purchases while a chain runs.
 */
namespace StarChef
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using System;
    using System.Collections.Generic;
    using Neuron;

    /// <summary>
    /// The attribute makes Unity add an SCDialogScene alongside this component, so the GetComponent
    /// call for it in Awake finds one.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCSpecialObjectUIScene : MonoBehaviour, CListElementDelegate
    {
        /// <summary>
        /// The constructor is empty. Wiring happens in Awake, and element state is set in
        /// SetupScene and LoadObjectDetailsFor.
        /// </summary>
        public SCSpecialObjectUIScene()
        {
        }

        /// <summary>
        /// The id of the object the dialog shows, set only in LoadObjectDetailsFor. Handlers do not
        /// keep a reference to the object and look it up again from this id each time. Until
        /// LoadObjectDetailsFor runs, the field keeps its default of 0.
        /// </summary>
        uint mSelectedSpecialObjectID;
        /// <summary>
        /// This flag records whether the marker has been rebuilt from the flipped schema. The
        /// marker x-position math reads it to choose between a negative offset (flipped) and a
        /// positive offset (unflipped), so the flag and the loaded schema must stay in step.
        /// </summary>
        bool mIsAddFillElementFlipped = false;

        /// <summary>
        /// Both references are cached in Awake, and every child lookup in this class starts from
        /// renderElement.
        /// </summary>
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        /// <summary>
        /// Hooks this scene into the dialog's show, setup, close and background-tap callbacks.
        /// Outside taps and background taps close the dialog through CloseDialog so the tutorial
        /// check still runs.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            // DialogShowComplete is added to the event with +=, while the setup, close and
            // background-tap handlers are assigned with =, which replaces any delegate stored
            // there before.
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CloseDialog = CloseDialog;

            // With mParentScene null, every schema and animation load below that passes
            // dialogScene.mParentScene passes null. List rows and the looping note and parking
            // animations pass the user interface scene's renderScene instead.
            dialogScene.mParentScene = null;

            // The top menu is hidden on phones only. OnDestroy restores it on the same condition.
            if(!SCUtilities.IsDeviceIPad())
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(false);
            }
            dialogScene.CanCloseDialogForOutsideTap = true;

            // The field is reset to false so the marker starts from the unflipped schema that
            // SetupScene loads, and UpdateAddSupplyUI can flip it once for this dialog.
            mIsAddFillElementFlipped = false;
            dialogScene.m_BGTapHandle = CloseDialog;
        }

        /// <summary>
        /// Refreshes the terrain UI of the object shown, then restores the top menu hidden in
        /// Awake.
        /// </summary>
        public void OnDestroy()
        {
            // If no object resolves, the cast result is null and the check below skips the terrain
            // update. The top menu is still restored afterward.
            SCSpecialObject obj = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            
            if(obj != null)
            {
                obj.UpdateTheTerrainUI(true);
            }

            if(!SCUtilities.IsDeviceIPad())
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(true);
            }
        }

        /// <summary>
        /// Resets all shared elements to a neutral state: every base is hidden and the add-supply
        /// marker is rebuilt from its schema. LoadObjectDetailsFor then shows the parts for one
        /// object type.
        /// </summary>
        public void SetupScene()
        {
            // The dialog's own setup runs before any child lookups or changes in this method.
            dialogScene.SetupScene();

            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
            // With its graphics cleared and its color set to SC_CLEAR_COLOR, the list element
            // itself draws nothing, and only its rows are visible.
            statusListElement.renderElement.ClearGraphics();
            statusListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // Negative padding makes list rows overlap. The border padding is kept equal to it,
            // and the marker position math relies on the same value.
            statusListElement.SetHorizontalPadding(SCUtilities.IsDeviceIPad() ? -15 : -8);
            statusListElement.SetHorizontalBorderPadding(statusListElement.GetHorizontalPadding());

            // The rows form a single column laid out along x. Vertical padding is zero and the
            // vertical border padding matches it, just as on the horizontal axis.
            statusListElement.SetVerticalPadding(0);
            statusListElement.SetVerticalBorderPadding(statusListElement.GetVerticalPadding());

            statusListElement.SetDelegate(this);
            // The list is driven by this class as its delegate and does not scroll, so row x
            // positions can be computed from the list origin.
            statusListElement.SetCanScroll(false);
            // The list stays hidden until LoadObjectDetailsFor shows it for one of the three known
            // subtypes. For any other subtype it stays hidden.
            statusListElement.renderElement.SetIsVisible(false);

            CProgressElement progressElement = renderElement.ChildWithTag<CProgressElement>(4690, true);
            progressElement.renderElement.SetIsVisible(true);
            // The value and rotation are placeholders here. The first
            // UpdateUIValuesForCurrentState writes the real percent on the same 0 to 100 scale.
            progressElement.SetValue(10);
            progressElement.renderElement.SetRotationAngle(0);

            CTextImageElement titleElement = renderElement.ChildWithTag<CTextImageElement>(6687, true);

            // Only the title lookup is null-checked. The text is emptied here and gets the
            // entity's localized name in LoadObjectDetailsFor.
            if(titleElement != null)
            {
                titleElement.SetText(string.Empty);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(titleElement, "spcl_dlg_head");
            }

            CTextImageElement collectTextElement = renderElement.ChildWithTag<CTextImageElement>(6686, true);
            // The label text is set once here. UpdateUIValuesForCurrentState only changes its
            // color, brown when there is something to collect and grey otherwise.
            collectTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BTN_COLLECT"));
            SCTextConfigManager.Instance().ApplyConfigToTextElement(collectTextElement, "spcl_dlg_clt_btn");

            CTextImageElement progressTextElement = renderElement.ChildWithTag<CTextImageElement>(6695, true);
            // The progress text is cleared until a refresh writes it as collected/max, for example
            // "30/120".
            progressTextElement.SetText(string.Empty);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(progressTextElement, "spcl_dlg_prg");

            // All four bases are hidden so LoadObjectDetailsFor can show just the one for the
            // loaded type, because that method only sets visibility to true. Tag 9200 is also the
            // element that PopAnimDidEnd later shows for its glow burst.
            CRenderElement wine_base = renderElement.ChildWithTag(9146);
            wine_base.SetIsVisible(false);

            CRenderElement parking_base = renderElement.ChildWithTag(9214);
            parking_base.SetIsVisible(false);

            CRenderElement parking_lot_base = renderElement.ChildWithTag(9200);
            parking_lot_base.SetIsVisible(false);

            CRenderElement singer_base = renderElement.ChildWithTag(4699);
            singer_base.SetIsVisible(false);

            CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);

            if(addSupplyElement != null)
            {
                // The marker is loaded as a child schema and drawn on the dialog's sorting layer
                // at order 3, keeping it above the list rows.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(addSupplyElement, dialogScene.mParentScene, "main_ui/add_supply", true);
                addSupplyElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                addSupplyElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                addSupplyElement.ClearGraphics();
                addSupplyElement.UpdateSortingLayer(renderElement.SortingLayer, true);
                addSupplyElement.UpdateSortingOrder(3, true);
                
                // The marker's children start out with the empty art showing and all three fills
                // hidden. LoadObjectDetailsFor then shows the fill for the loaded type: 4696 and
                // 4697 for the stage and the parking lot, and 4712 for the wine counter.
                CRenderElement wine_noStar_empty = addSupplyElement.ChildWithTag(4694);
                wine_noStar_empty.SetIsVisible(true);

                CRenderElement wine_noStar_fill = addSupplyElement.ChildWithTag(4696);
                wine_noStar_fill.SetIsVisible(false);

                CRenderElement parking_fill = addSupplyElement.ChildWithTag(4697);
                parking_fill.SetIsVisible(false);

                CRenderElement barrel_noStar_fill = addSupplyElement.ChildWithTag(4712);
                barrel_noStar_fill.SetIsVisible(false);
                
                // A touch end on the marker's button runs AddSupply, which is the same path as a
                // tap on the current list row. UpdateAddSupplyUI registers the same target again
                // on the marker after rebuilding it from the flipped schema.
                CControlElement addButtonControl = addSupplyElement.ChildWithTag<CControlElement>(5694, true);
                addButtonControl.renderElement.SetIsVisible(true);
                addButtonControl.AddTarget(AddSupply, CTouchEventType.CTouchEnd);

                CTextImageElement textElement1 = addSupplyElement.ChildWithTag<CTextImageElement>(6697, true);
                // The "HAVE" and "/NEED" labels are placeholders. On the first refresh they are
                // replaced with "/owned" in 6697 and the unlock cost in 6696.
                textElement1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HAVE"));
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement1, "spcl_dlg_aply_have");

                CTextImageElement textElement2 = addSupplyElement.ChildWithTag<CTextImageElement>(6696, true);
                textElement2.SetText("/" + CLocalizationManager.Instance().GetLocalizedStringForKey("NEED"));
                SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement2, "spcl_dlg_aply_need");
            }
        }

        /// <summary>
        /// Selects the object whose id other handlers read. It assumes the id resolves to a special
        /// object. It shows that type's base and fill art, loads the list, refreshes and then
        /// notifies the tutorial.
        /// </summary>
        public void LoadObjectDetailsFor(uint inStageObjectID)
        {
            // The id is stored before anything else, because the refresh, the list delegate
            // methods called during ReloadData, and the tutorial callback all resolve the object
            // through it.
            mSelectedSpecialObjectID = inStageObjectID;

            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(inStageObjectID);
            SCGameEntity gameEntity = specialObject.GetGameEntityRef();

            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
            CTextImageElement titleElement = renderElement.ChildWithTag<CTextImageElement>(6687, true);
            if(titleElement != null)
            {
                // The entity name is used as a localization key, and the localized string becomes
                // the title.
                titleElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
            }

            CRenderElement wine_base = renderElement.ChildWithTag(9146);
            CRenderElement singer_base = renderElement.ChildWithTag(4699);
            CRenderElement parking_base = renderElement.ChildWithTag(9214);

            CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);

            if(addSupplyElement != null)
            {
                CRenderElement wine_noStar_fill = addSupplyElement.ChildWithTag(4696);
                CRenderElement parking_fill = addSupplyElement.ChildWithTag(4697);
                CRenderElement barrel_noStar_fill = addSupplyElement.ChildWithTag(4712);

                // These branches only turn fills on. They depend on SetupScene, or on the flipped
                // rebuild, having hidden all three fills first. The singer stage and the parking
                // lot show the same pair of fills.
                if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                {
                    wine_noStar_fill.SetIsVisible(true);
                    parking_fill.SetIsVisible(true);
                }
                else if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                {
                    barrel_noStar_fill.SetIsVisible(true);
                }
                else if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                {
                    wine_noStar_fill.SetIsVisible(true);
                    parking_fill.SetIsVisible(true);
                }
            }
            
            // Each known subtype shows its own base and the list, then reloads the list now that
            // the id is stored, so the rows are built for this object. An unknown subtype shows no
            // base and no list but still gets the refresh and the tutorial call below.
            if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
            {                
                singer_base.SetIsVisible(true);
                statusListElement.renderElement.SetIsVisible(true);
                statusListElement.ReloadData(false, 500f, false, 0.3f);
            }
            else if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
            {
                wine_base.SetIsVisible(true);
                statusListElement.renderElement.SetIsVisible(true);
                statusListElement.ReloadData(false, 500f, false, 0.3f);

                CRenderElement singerBase = renderElement.ChildWithTag(4699);
                // The wine counter reuses tag 4699 with barrel art. It is not made visible here;
                // UpdateScene animates it.
                singerBase.SetGraphics(new List<string>() {"assets/images/ui_graphics/collection_scene/wine_barrel.png"});
            }
            else if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
            {
                statusListElement.renderElement.SetIsVisible(true);
                statusListElement.ReloadData(false, 500f, false, 0.3f);
                parking_base.SetIsVisible(true);   
            }
            // The first refresh passes inIsInitialLoad true so checkmarks, lights and benefit
            // texts are set directly. It passes inCanAnimate false so alphas are assigned instead
            // of faded, and the marker is not hidden after its first move.
            UpdateUIValuesForCurrentState(true, false);
            // The tutorial is told last, after the dialog shows the object's full state, and it
            // receives this scene.
            SCTutorialManager.Instance().GetTutorialHandler().SpecialObjectUICallback(this);
        }

        /// <summary>
        /// Loads the list if it has no rows yet, then stops further automatic loads so later
        /// refreshes keep the row objects that animations refer to.
        /// </summary>
        public void DialogShowComplete(object inObject)
        {
            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
            if(statusListElement != null)
            {
                // ListElementItemOrder returns an x of 1 whenever it finds an object. An x of 0
                // here means the list has no rows yet, so it loads them now.
                if(statusListElement.GetItemOrder().x == 0)
                {
                    statusListElement.ReloadData(false, 500f, false, 0.3f);
                }
                statusListElement.SetAutoLoad(false);
            }           

            // The final refresh on show runs as a first load, so finished rows get their
            // checkmarks directly once the rows exist.
            UpdateAfetrAnim();
        }

        /// <summary>
        /// Collection flies toward the parking base for parking lots and toward the wine base for
        /// the other types. With nothing collected it only refreshes.
        /// </summary>
        public void CollectButtonTapped()
        {
            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            // With no object or nothing collected, the method skips collection and only runs the
            // animated refresh at the end.
            if(specialObject != null && specialObject.GetCollectedValueCount() > 0)
            {
                SCGameEntity gameEntity = specialObject.GetGameEntityRef();
                if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                {
                    SCTutorialManager.Instance().GetTutorialHandler().SingerStageCollectTapped();
                }

                CRect thisFrame = CGeometry.CRectZero;

                // The target frame depends on the subtype: the parking base for parking lots, and
                // the wine base (tag 9146) for singer stages and wine counters. CollectValues
                // receives that frame and 0.
                if(gameEntity.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                {
                    thisFrame = renderElement.ChildWithTag(9214).GetFrame();
                }
                else
                {
                    thisFrame = renderElement.ChildWithTag(9146).GetFrame();
                }
                
                specialObject.CollectValues(thisFrame, 0);
            }

            // The refresh runs in every case, so after a collection the collect button goes grey
            // and inactive when the count drops to 0.
            UpdateUIValuesForCurrentState(false, true);
        }

        /// <summary>
        /// Closes this dialog.
        /// </summary>
        public void CloseThisDialog(object inObj)
        {
            // This wrapper has the object parameter that callbacks need, and AddSupply passes it
            // to the instant dialog. That path therefore also runs the tutorial and level-up
            // checks in CloseDialog.
            CloseDialog();
        }

        /// <summary>
        /// The tutorial gets the close tap first. If it handles it, the dialog stays open.
        /// </summary>
        public void CloseDialog()
        {
            // The close tap is first offered to the tutorial under the close button's tag, 5687.
            // If the tutorial handles it, nothing below runs and the dialog stays open.
            bool buttonHandled = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(5687);
            
            if(!buttonHandled)
            {
                SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
                if(specialObject != null)
                {
                    SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();

                    // The level check applies only to singer stages. The other subtypes close
                    // without it.
                    if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                    {
                        uint playerCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                        SCGameLevel playerLevelDetails = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(playerCurrentLevelNumber);
                        int playerXPCount = SCUserDetailsManager.Instance.GetXpCount();
                        uint goalXP = playerLevelDetails.GetGoalXP();

                        // Closing the stage dialog can finish a level, because collected earnings
                        // may have pushed XP past the goal while the dialog was open.
                        if(playerXPCount >= goalXP)
                        {
                            SCUserDetailsManager.Instance.CheckForLevelUp();
                        }
                    }
                }

                // The dialog closes only after the tutorial has declined the tap and the optional
                // level-up check has run.
                dialogScene.CloseDialog();
            }
        }

        /// <summary>
        /// Handles taps routed from the dialog. After any local action, the tap is still passed on
        /// to the dialog scene.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch(inButtonTag)
            {
                // The close and collect taps play the tap sound before their handlers run. List
                // taps play no sound here.
                case 5687: // close
                    SCAudioManager.SC_PLAY_SFX("tap");
                    CloseDialog();
                    break;

                case 5686: // collect
                    SCAudioManager.SC_PLAY_SFX("tap");
                    CollectButtonTapped();
                    break;

                // A tap on the list only buys when it lands on the row of the current slot.
                // Tapping finished or locked rows does nothing.
                case 4706: // statusListElement

                    SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
                    SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();

                    if(specialObject != null)
                    {
                        // For singer stages and wine counters, row indexes equal slot levels, so
                        // with slot level 2 only a tap on row 2 buys a stage.
                        if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                        {
                            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
                            int cCurrentSlotLevel = specialObject.GetCurrentSlotLevel();
                            CPoint tapIndex = statusListElement.GetCurrentIndex();
                            
                            if(tapIndex.y == cCurrentSlotLevel)
                            {
                                AddSupply(null);
                            }
                        }
                        else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                        {
                            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
                            int cCurrentSlotLevel = specialObject.GetCurrentSlotLevel();
                            CPoint tapIndex = statusListElement.GetCurrentIndex();
                            
                            if(tapIndex.y == cCurrentSlotLevel)
                            {
                                AddSupply(null);
                            }
                        }
                        else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                        {
                            CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
                            int cCurrentSlotLevel = specialObject.GetCurrentSlotLevel();
                            CPoint tapIndex = statusListElement.GetCurrentIndex();
                            
                            // Parking rows are shifted by the default slot count. With 2 defaults
                            // and slot level 3, only row 1 buys.
                            if(tapIndex.y == cCurrentSlotLevel - utilityItem.GetDefaultSlotInfos().Count)
                            {
                                AddSupply(null);
                            }
                        }
                    }
                    break;
            }

            // Every tag is forwarded, including close and collect after their local handling, so
            // the dialog scene sees each tap too.
            dialogScene.HandleButtonAction(inButtonTag);
        }

        /// <summary>
        /// Buys the next stage of the current slot. For wine the cost is the associated ingredient;
        /// parking and the stage cost coins. When the player is short, it opens an instant-buy or
        /// out-of-coins dialog instead. The tutorial may take the tap first.
        /// </summary>
        public void AddSupply(object element)
        {
            // The tutorial is asked under tag 5694, the tag of the marker's add button, whether
            // the tap came from the button or from a list row.
            bool buttonHandled = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(5694);

            if(!buttonHandled)
            {
                CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
                // A marker at alpha 0 has just been moved and is still hidden. Taps in that state
                // do nothing, which also stops double purchases during the animation.
                if(addSupplyElement.GetAlpha() > 0)
                {
                    SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
                    if(specialObject != null)
                    {
                        SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                        // The slot and stage levels are read once, before any UpgradeStage call.
                        // The costs, row lookups and the auto-collect check at the end all use
                        // these captured values.
                        List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
                        int currentSlotLevel = specialObject.GetCurrentSlotLevel();
                        int currentStageLevel = specialObject.GetCurrentStageLevel();
                        string entityName = utilityItem.GetEntityName();

                        bool upgradeHappened = false;

                        // The upgrade only happens while a slot is left. When currentSlotLevel
                        // equals the slot count, everything is bought.
                        if(slotInfos.Count != 0 && currentSlotLevel < slotInfos.Count)
                        {
                            switch(utilityItem.GetEntitySubType())
                            {
                                case (uint)SCUtilityItemType.eSCWineCounter:
                                {
                                    List<SCAssociatedItemInfo> associateItem = utilityItem.GetAssociatedItems();
                                    
                                    // If the counter has no associated items, the ingredient id
                                    // stays 0 and the available count stays 0, so any nonzero cost
                                    // opens the instant dialog unless the purchase is already
                                    // paid.
                                    int czAvailableIngredientCount = 0;
                                    int szIngredientId = 0;
                                    bool usePools = false;
                                    
                                    // The element is non-null only when called from
                                    // DoInstantSupply, which stores info on it. In that case the
                                    // ingredient check is bypassed and the purchase goes through.
                                    if(element != null)
                                    {
                                        CRenderElement elementInfo = (CRenderElement)element;
                                        if(elementInfo != null && elementInfo.GetInfo() != null)
                                        {
                                            usePools = (elementInfo.GetInfo() != null) ? true : false;
                                    
                                        }
                                    }
                                    
                                    // Only the first associated item is counted, and the instant
                                    // dialog offers only that one, even though GetBypassCashCount
                                    // prices every associated item.
                                    if(associateItem.Count > 0)
                                    {
                                        szIngredientId = associateItem[0].mItemID;
                                        czAvailableIngredientCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient((uint)szIngredientId);
                                    }
                                    
                                    // For the wine counter, mUnlockCash is the needed ingredient
                                    // count rather than coins.
                                    if(czAvailableIngredientCount >= slotInfos[currentSlotLevel].mUnlockCash  || usePools)
                                    {
                                        //UPGRADE
                                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                                        // Wine rows are not shifted, so the row for the slot being
                                        // bought is at index currentSlotLevel.
                                        CRenderElement statusObject = statusElement.GetObjectAtIndex(0, currentSlotLevel);
                                        if(statusObject != null)
                                        {
                                            // The lock 4718, the glow 4709 and the bottle 4706 of
                                            // the row are set to alpha 0 while the lid toss plays.
                                            // LidTossAnimDidEnd sets the lock back to 1 and fades
                                            // 4709 in on rows before the current slot.
                                            // WineBottlesFadeInAnimDidEnd then sets the bottle
                                            // back to 1.
                                            CRenderElement lockElement = statusObject.ChildWithTag(4718);
                                            if(lockElement.GetAlpha() != 0)
                                            {
                                                lockElement.SetAlpha(0);
                                            }
                                            
                                            CRenderElement starNoFillElement = statusObject.ChildWithTag(4709);
                                            if(starNoFillElement.GetAlpha() != 0)
                                            {
                                                starNoFillElement.SetAlpha(0);
                                            }
                                            
                                            CRenderElement starFillElement = statusObject.ChildWithTag(4706);
                                            if(starFillElement.GetAlpha() != 0)
                                            {
                                                starFillElement.SetAlpha(0);
                                            }
                                            
                                            CRenderElement lidTossElement = statusObject.ChildWithTag(4708);
                                            if(lidTossElement != null)
                                            {
                                                lidTossElement.SetIsVisible(true);
                                                // The lid toss animation is loaded once, not looped,
                                                // and picks its variant with 0 on iPad and 1
                                                // otherwise. When it ends, LidTossAnimDidEnd runs.
                                                // AlwaysPlay is set to true on the helper it
                                                // returns.
                                                CAnimatorHelper lidTossAnimation = SCSchemaManager.Instance.LoadAnimationForElement(
                                                    lidTossElement,
                                                    dialogScene.mParentScene,
                                                    "ui/add_supply_lid_toss_anim",
                                                    string.Empty,
                                                    "assets/images/ui_graphics/collection_scene",
                                                    false,
                                                    SCUtilities.IsDeviceIPad() ? 0 : 1,
                                                    LidTossAnimDidEnd);

                                                lidTossAnimation.AlwaysPlay = true;
                                            }

                                            addSupplyElement = renderElement.ChildWithTag(4695);
                                            if(addSupplyElement != null)
                                            {
                                                CRenderElement noStarEmpty = addSupplyElement.ChildWithTag(4694);
                                                // The marker's empty art is hidden during the toss.
                                                // LidTossAnimDidEnd shows it again and fades it in
                                                // from 0.
                                                noStarEmpty.SetIsVisible(false);
                                            }
                                        }
                                        
                                        // The purchase events go out before the ingredients are
                                        // used and the stage is upgraded. Both report
                                        // slotInfos[currentSlotLevel].mUnlockCash as the amount.
                                        SCEventManager.Instance.SendVirtualItemPurchaseEvent(entityName, SCEventNames.VIRTUAL_CURRENCY_COINS, (int)slotInfos[currentSlotLevel].mUnlockCash, 1);
                                        SCEventManager.Instance.SendSimplePurchaseEvent(14, entityName, -1);
                                        // After an instant purchase, everything the player holds
                                        // is consumed instead of the unlock amount, since the
                                        // shortfall was paid for in the instant dialog.
                                        SCGameStateManager.Instance.UseIngredient((uint)szIngredientId, usePools ? czAvailableIngredientCount : (int)slotInfos[currentSlotLevel].mUnlockCash);
                                        // The index currentSlotLevel was read before UpgradeStage,
                                        // so the cost lookups around this call always refer to the
                                        // slot being paid for.
                                        specialObject.UpgradeStage();
                                        upgradeHappened = true;
                                    }
                                    else
                                    {
                                        // The event manager gets the counter's name and a value of
                                        // 6 before the instant dialog opens. The parking and
                                        // singer branches make the same call with their own names.
                                        SCEventManager.Instance.SetBypassGlobalVariables("Wine Counter", 6);
                                        //SHOW INSTANT DIALOG FOR UPGRADE
                                        List<int> instantIngredientList = new List<int>();
                        
                                        // Assumes at least one associated item. Only the first one
                                        // is offered for instant purchase, matching the count
                                        // check above.
                                        instantIngredientList.Add(associateItem[0].mItemID);
                                        // The instant price comes from GetBypassCashCount. The
                                        // dialog gets DoInstantSupply as its purchase callback,
                                        // which re-enters AddSupply with info set on the element
                                        // so the purchase goes through.
                                        int bypassCash = GetBypassCashCount();
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(
                                            SCInstantType.eSCInstantCounterItem,
                                            (uint)bypassCash,                                            
                                            instantIngredientList,
                                            DoInstantSupply,
                                            CloseThisDialog,
                                            null);
                                        
                                    }
                                }
                                break;

                                case (uint)SCUtilityItemType.eSCParkingLot:
                                {
                                    int ownedCoinsCount = SCUserDetailsManager.Instance.GetCoinsCount();

                                    // The parking lot pays in coins. If the player owns at least
                                    // the unlock cost of the current slot, the stage is bought at
                                    // once, and otherwise the out-of-coins dialog opens.
                                    if(ownedCoinsCount >= slotInfos[currentSlotLevel].mUnlockCash)
                                    {
                                        // Upgrade Happens
                                        SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");

                                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                                        // Parking list rows are shifted by the default slot count.
                                        // The slotInfos indexes beside it are not shifted.
                                        CRenderElement statusObject = statusElement.GetObjectAtIndex(0, currentSlotLevel - utilityItem.GetDefaultSlotInfos().Count);
                                        if(statusObject != null)
                                        {
                                            // Tag 9156 is the row's backing element, whose
                                            // graphics ListElementItemAtIndex cleared. The
                                            // particle burst plays on it, and ParticleBurstDidEnd
                                            // hides it again and refreshes the dialog.
                                            CRenderElement ribbonElement = statusObject.ChildWithTag(9156);
                                            if(ribbonElement != null)
                                            {
                                                ribbonElement.SetIsVisible(true);
                                                CAnimatorHelper rib_anim = SCSchemaManager.Instance.LoadAnimationForElement(
                                                                                    ribbonElement,
                                                                                    dialogScene.mParentScene,
                                                                                    "ui/particle_burst_anim",
                                                                                    string.Empty, 
                                                                                    "assets/images/ui_graphics/gameplay_scene",
                                                                                    false,
                                                                                    SCUtilities.IsDeviceIPad() ? 0 : 1,
                                                                                    ParticleBurstDidEnd);

                                                rib_anim.AlwaysPlay = true;
                                            }
                                            
                                            // Reaching stage 4 completes the parking slot. The
                                            // fill art is hidden and a ribbon fades in, and its
                                            // end callback continues with the checkmark.
                                            if(specialObject.GetCurrentStageLevel() + 1 == 4)
                                            {
                                                CRenderElement parking_element_fill = statusObject.ChildWithTag(9157);
                                                if(parking_element_fill.GetAlpha() != 0)
                                                {
                                                    parking_element_fill.SetAlpha(0);
                                                }
                                                
                                                // The no-star fill is set to alpha 0 without a
                                                // check. RibbonBlastFadeInAnimDidEnd sets it back to
                                                // 1 when it shows the parking checkmark.
                                                CRenderElement parking_element_noStar_fill = statusObject.ChildWithTag(9213);
                                                parking_element_noStar_fill.SetAlpha(0);
                                                CRenderElement ribbonBlast = statusObject.ChildWithTag(9159);
                                                CFadeAnimation ribbonBlastFadeAnimation = new CFadeAnimation().Init(0.3f, 1);
                                                
                                                ribbonBlastFadeAnimation.SetHandlerTarget(this);
                                                ribbonBlastFadeAnimation.SetAnimationDidEndSelector(RibbonBlastFadeInAnimDidEnd);
                                                ribbonBlast.AddAnimation(ribbonBlastFadeAnimation);                                                                              
                                            }
                                        }

                                        SCEventManager.Instance.SendVirtualItemPurchaseEvent(entityName, SCEventNames.VIRTUAL_CURRENCY_COINS, (int)slotInfos[currentSlotLevel].mUnlockCash, 1);
                                        SCEventManager.Instance.SendSimplePurchaseEvent(14, entityName, -1);

                                        specialObject.UpgradeStage();
                                        upgradeHappened = true;

                                        // Coins are deducted after UpgradeStage. The amount uses
                                        // the captured slot index, so it is the price just shown.
                                        SCUserDetailsManager.Instance.SpendCoins((int)slotInfos[currentSlotLevel].mUnlockCash);
                                        SCEventManager.Instance.SendCoinSinksByLevelEvent((int)SCEventCoinSinksByLevel.eSCEventCoinSinksByLevelAttributeSinkParkingLotUpgrade, (int)slotInfos[currentSlotLevel].mUnlockCash);
                                    }
                                    else
                                    {
                                        // Unlike the singer branch, this one leaves the list
                                        // enabled. BuyButtonTapped and CloseButtonTapped still
                                        // call SetListEnable(true), which has no effect when the
                                        // list was never disabled.
                                        SCEventManager.Instance.SetBypassGlobalVariables("Parking Lot", 6);
                                        // Open Coins Dialog
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, slotInfos[currentSlotLevel].mUnlockCash, BuyButtonTapped, CloseButtonTapped);   
                                    }
                                }
                                break;
                               
                                case (uint)SCUtilityItemType.eSCSingerStage:
                                {
                                    int ownedCoinsCount = SCUserDetailsManager.Instance.GetCoinsCount();
                                    // The singer stage pays in coins, just like the parking lot,
                                    // but its rows are not shifted.
                                    if(ownedCoinsCount >= slotInfos[currentSlotLevel].mUnlockCash)
                                    {
                                        // Upgrade Happens
                                        SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");

                                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                                        CRenderElement statusObject = statusElement.GetObjectAtIndex(0, currentSlotLevel);
                                        if(statusObject != null)
                                        {
                                            // Stars for the stage are child tags 4705 plus the
                                            // stage level, so stage 0 bursts tag 4705.
                                            CRenderElement starElement = statusObject.ChildWithTag(4705 + currentStageLevel);
                                            if(starElement != null)
                                            {
                                                starElement.SetIsVisible(true);
                                                CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(
                                                                            starElement,
                                                                            dialogScene.mParentScene,
                                                                            "ui/particle_burst_anim",
                                                                            string.Empty,
                                                                            "assets/images/ui_graphics/gameplay_scene",
                                                                            false,
                                                                            SCUtilities.IsDeviceIPad() ? 0 : 1,
                                                                            ParticleBurstDidEnd);

                                                anim.AlwaysPlay = true;
                                            }

                                            // The stage just bought is the last of this slot's
                                            // capacity. With capacity 4 that is stage 3, and the
                                            // ribbon marks the slot as complete.
                                            if(currentSlotLevel < slotInfos.Count && currentStageLevel == slotInfos[currentSlotLevel].mInitialCapacity - 1)
                                            {
                                                // Tag 9147 was hidden with its graphics cleared when
                                                // the row was built. The fade to alpha 1 is only the
                                                // first step: RibbonBlastFadeInAnimDidEnd then makes
                                                // it visible, plays the ribbon blast and bounces the
                                                // row's checkmark.
                                                CRenderElement ribbonElement = statusObject.ChildWithTag(9147);
                                                CFadeAnimation ribbonBlastFadeAnimation = new CFadeAnimation().Init(0.3f, 1);
                                                ribbonBlastFadeAnimation.SetHandlerTarget(this);
                                                ribbonBlastFadeAnimation.SetAnimationDidEndSelector(RibbonBlastFadeInAnimDidEnd);
                                                ribbonElement.AddAnimation(ribbonBlastFadeAnimation);                                                                              
                                            }
                                        }
                                        
                                        SCEventManager.Instance.SendVirtualItemPurchaseEvent(entityName, SCEventNames.VIRTUAL_CURRENCY_COINS, (int)slotInfos[currentSlotLevel].mUnlockCash, 1);
                                        SCEventManager.Instance.SendSimplePurchaseEvent(14, entityName, -1);

                                        specialObject.UpgradeStage();
                                        upgradeHappened = true;

                                        SCUserDetailsManager.Instance.SpendCoins((int)slotInfos[currentSlotLevel].mUnlockCash);
                                        SCEventManager.Instance.SendCoinSinksByLevelEvent((int)SCEventCoinSinksByLevel.eSCEventCoinSinksByLevelAttributeSinkSingerStageUpgrade, (int)slotInfos[currentSlotLevel].mUnlockCash);
                                    }
                                    else
                                    {
                                        SCEventManager.Instance.SetBypassGlobalVariables("Singer Stage", 6);
                                        // Open Coins Dialog
                                        
                                        CListElement element1 = renderElement.ChildWithTag<CListElement>(4706, true);
                                        if(element1 != null)
                                        {
                                            // The list is disabled while the coin dialog is up.
                                            // BuyButtonTapped and CloseButtonTapped turn it back
                                            // on.
                                            element1.SetListEnable(false);
                                        }
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, slotInfos[currentSlotLevel].mUnlockCash, BuyButtonTapped, CloseButtonTapped);
                                    }
                                }
                                // The list delegate below builds one row per slot. Parking skips
                                // the default slots.
                                break;
                            }
                        }   
                                       
                        // Refresh first, then collect automatically when the slot was just
                        // completed. This uses the stage level read before the upgrade.
                        if(upgradeHappened)
                        {
                            UpdateUIValuesForCurrentState(false, true);

                            // Example: with slot capacity 4 and a captured stage of 3, the
                            // purchase filled the slot, so CollectButtonTapped runs at once after
                            // the refresh.
                            if(currentSlotLevel < slotInfos.Count && currentStageLevel == slotInfos[currentSlotLevel].mInitialCapacity - 1)
                            {
                                CollectButtonTapped();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fades inElement to inAlpha over inDuration with a sine-in ease and this component as the
        /// handler target. Either selector may be null. A null element does nothing.
        /// </summary>
        public void Fade(CRenderElement inElement, float inDuration, float inAlpha, AniamtionHandler inWillStartSel, AniamtionHandler inDidEndSel)
        {
            if(inElement != null)
            {
                CFadeAnimation fadeAnimation = new CFadeAnimation().Init(inDuration, inAlpha);
                CEaseBase fadeEase = new CEaseSineIn();
                fadeAnimation.SetEase(fadeEase);
                fadeAnimation.SetHandlerTarget(this);
                fadeAnimation.SetAnimationWillStartSelector(inWillStartSel);
                fadeAnimation.SetAnimationDidEndSelector(inDidEndSel);
                inElement.AddAnimation(fadeAnimation);
            }
        }

        /// <summary>
        /// Grows from 1.8 back to 1 with a bounce over 0.85 seconds. CompleteTickAnimDidEnd
        /// follows.
        /// </summary>
        public void AnimateCompleteTick(CRenderElement inElement)
        {
            if(inElement != null)
            {
                // The scale is set to 1 first so the element's resting scale is 1. The animation
                // then starts it at 1.8 and settles it back at 1.
                inElement.SetScaleValue(CGeometry.CPointMake(1,1));
                CScaleAnimation scaleAnimation = new CScaleAnimation().Init(0.85f, CGeometry.CPointMake(1.8f, 1.8f), CGeometry.CPointMake(1, 1));
                CEaseBase scaleEase = new CEaseBounceOut();
                scaleAnimation.SetEase(scaleEase);
                scaleAnimation.SetHandlerTarget(this);
                scaleAnimation.SetAnimationDidEndSelector(CompleteTickAnimDidEnd);
                inElement.AddAnimation(scaleAnimation);
            }
        }

        /// <summary>
        /// Burst done: hide the burst and refresh so the new stage shows.
        /// </summary>
        public void ParticleBurstDidEnd(object inObj)
        {
            // The callback object is the element the burst played on. This handler serves the
            // parking ribbon burst and the singer star burst, and it refreshes with animation so
            // the bought stage appears.
            CRenderElement particleElement = (CRenderElement)inObj;
            if(particleElement != null)
            {
                particleElement.SetIsVisible(false);
            }
            
            UpdateUIValuesForCurrentState(false, true);
        }

        /// <summary>
        /// Ribbon fade done: plays the blast, shrinks it for the device, and then shows and bounces
        /// the row's checkmark. Parking uses its own checkmark tags.
        /// </summary>
        public void RibbonBlastFadeInAnimDidEnd(object inObj)
        {
            if(inObj != null)
            {
                // Here the callback object is the fade animation itself, so the element is read
                // from its receiver. It is set fully visible before the blast animation loads onto
                // it.
                CAnimation obj = (CAnimation)inObj;
                CRenderElement ribbonElement = obj.GetAnimationReceiver();
                ribbonElement.SetIsVisible(true);
                ribbonElement.SetAlpha(1);

                CAnimatorHelper rib_anim = SCSchemaManager.Instance.LoadAnimationForElement(
                                    ribbonElement,
                                    dialogScene.mParentScene,
                                    "terrain/ribbon_blast_anim",
                                    string.Empty, 
                                    string.Empty,
                                    false,
                                    SCUtilities.IsDeviceIPad() ? 0 : 1,
                                    RibbonBlastAnimDidEnd);

                rib_anim.AlwaysPlay = true;
                // The blast element is scaled down after the load: to 0.25 on iPad and to 0.17
                // otherwise.
                ribbonElement.SetScaleValue(SCUtilities.IsDeviceIPad() ? CGeometry.CPointMake(0.25f, 0.25f) : CGeometry.CPointMake(0.17f, 0.17f));

                if(ribbonElement.GetParentElement() != null)
                {
                    CRenderElement checkMarkElement = null;
                    SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
                    SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                    // Parking rows use checkmark tag 9157 and set 9213 back to alpha 1, the two
                    // elements AddSupply set to 0 when the slot completed. Stage rows use
                    // checkmark tag 4693. Both are looked up under the ribbon's parent row.
                    if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                    {
                        checkMarkElement = ribbonElement.GetParentElement().ChildWithTag(9157);
                        CRenderElement checkMarkElement_noStar = ribbonElement.GetParentElement().ChildWithTag(9213);
                        checkMarkElement_noStar.SetAlpha(1);
                    }
                    else
                    {
                        checkMarkElement = ribbonElement.GetParentElement().ChildWithTag(4693);
                    }

                    if(checkMarkElement != null)
                    {
                        checkMarkElement.SetIsVisible(true);
                        checkMarkElement.SetAlpha(1);
                        // The checkmark bounce calls CompleteTickAnimDidEnd when it ends, which
                        // fades the marker back in if the marker was hidden by a move.
                        AnimateCompleteTick(checkMarkElement);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the element passed back by the animation helper. It serves the ribbon blast and
        /// the glow burst in PopAnimDidEnd.
        /// </summary>
        public void RibbonBlastAnimDidEnd(object inObj)
        {
            if(inObj != null)
            {
                CRenderElement ribbonElement = (CRenderElement)inObj;
                if(ribbonElement != null)
                {
                    ribbonElement.SetIsVisible(false);
                }       
            }
        }

        /// <summary>
        /// Runs after a checkmark bounce. The marker is restored only when it was hidden by a move.
        /// It fades in, pops the progress text, and for wine reveals the stars and benefit text of
        /// the new slot.
        /// </summary>
        public void CompleteTickAnimDidEnd(object inObj)
        {
            CRenderElement iconElement = renderElement.ChildWithTag(4695);
            
            // If the marker is not at alpha 0, it did not move since the last purchase, and
            // nothing below runs, so the refresh, the marker fade and the wine reveals are all
            // skipped.
            if(iconElement.GetAlpha() == 0)
            {
                SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
                SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                
                UpdateUIValuesForCurrentState(false, true);
                // The same opacity formula as the refresh, but it reads the stage level after the
                // upgrade. Example: stage 1 gives 0.8 + 0.2 × 0.25 = 0.85.
                float opacity = 0.8f + 0.2f * (specialObject.GetCurrentStageLevel() / 4f);
                
                // Any pending animations on the marker are removed, then it fades from 0 to 1 over
                // 0.6 seconds with a quad-in ease. That brings AddSupply back into play, since
                // AddSupply checks for alpha above 0.
                iconElement.RemoveAllAnimations();
                CFadeAnimation inFadeAnimation = new CFadeAnimation().Init(0.6f, 1);
                CEaseBase inFadeEase = new CEaseQuadIn();
                inFadeAnimation.SetEase(inFadeEase);
                iconElement.AddAnimation(inFadeAnimation);
                
                CTextImageElement clickableText = renderElement.ChildWithTag<CTextImageElement>(6695, true);
                // The pop guide on the progress text starts only when the text is idle, so
                // repeated ticks do not stack it. When it ends, PopAnimDidEnd plays the glow
                // burst.
                if(clickableText.renderElement.Animations().Count == 0)
                {
                    SCSchemaManager.Instance.LoadGuideAnimationForElement(clickableText.renderElement, "guide/attribute_pop", false, PopAnimDidEnd);
                }
                
                if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                {
                    CListElement statusListElement = renderElement.ChildWithTag<CListElement>(4706, true);
                    // The loop includes the current slot, so its row gets its stars as well.
                    for(int i = 0; i <= specialObject.GetCurrentSlotLevel(); i ++)
                    {
                        CRenderElement statusObject = statusListElement.GetObjectAtIndex(0, i);
                        if(statusObject != null)
                        {
                            CRenderElement lockElement = statusObject.ChildWithTag(4719);
                            // For each wine row up to and including the current slot, the lights
                            // (4719) are hidden and the two star elements (4707, 4718) are shown
                            // if 4707 is still hidden.
                            if(lockElement.IsVisible())
                            {
                                lockElement.SetIsVisible(false);
                            }
                            
                            CRenderElement starNoFillElement = statusObject.ChildWithTag(4707);
                            CRenderElement starFillElement = statusObject.ChildWithTag(4718);
                            if(!starNoFillElement.IsVisible())
                            {
                                starNoFillElement.SetIsVisible(true);
                                starFillElement.SetIsVisible(true);

                                // The alpha is compared exactly with the computed opacity. Any
                                // difference restarts the fade to that opacity over 0.32 seconds.
                                if(starNoFillElement.GetAlpha() != opacity)
                                {
                                    starNoFillElement.RemoveAllAnimations();
                                    Fade(starNoFillElement, 0.32f, opacity, null, null);
                                }                                
                            }
                            
                            CTextImageElement benefitTextElement = statusObject.ChildWithTag<CTextImageElement>(11170, true);
                            // Only the current slot's benefit text is revealed, and only if it is
                            // hidden. It starts at alpha 0 and fades to 1 over 0.7 seconds.
                            if(i == specialObject.GetCurrentSlotLevel() && !benefitTextElement.renderElement.IsVisible())
                            {
                                benefitTextElement.renderElement.SetIsVisible(true);
                                benefitTextElement.renderElement.SetAlpha(0);
                                Fade(benefitTextElement.renderElement, 0.7f, 1, null, null);
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// The callback object is the fade animation, and its receiver is hidden once it reaches
        /// alpha 0. The benefit-text fade-outs in UpdateUIValuesForCurrentState use this handler.
        /// </summary>
        public void FadeOutAnimDidEnd(object inObj)
        {
            if(inObj != null)
            {
                CRenderElement element = ((CAnimation)inObj).GetAnimationReceiver();
                element.SetIsVisible(false);
            }
        }

        /// <summary>
        /// Hides the element passed to it. It works like ParticleBurstDidEnd but does not refresh.
        /// </summary>
        public void MusicNoteAnimDidEnd(object inObj)
        {
            CRenderElement element = (CRenderElement)inObj;
            if(element != null)
            {
                element.SetIsVisible(false);
            }
        }

        /// <summary>
        /// Once the lid toss finishes, the locks are shown again and stars fade in on finished rows
        /// that are still at alpha 0. The marker checkmark fades back in.
        /// </summary>
        public void LidTossAnimDidEnd(object inObj)
        {
            CRenderElement lidTossElement = (CRenderElement)inObj;
            if(lidTossElement != null)
            {
                lidTossElement.SetIsVisible(false);
            }

            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            int currentSlotLevel = specialObject.GetCurrentSlotLevel();
            CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
            // Locks are restored on every row up to and including the current slot. The glow
            // fade-in applies only to rows before it, which are the finished slots.
            for(int i = 0; i <= currentSlotLevel; i ++)
            {
                CRenderElement statusObject = statusElement.GetObjectAtIndex(0, i);
                if(statusObject != null)
                {
                    CRenderElement lockElement = statusObject.ChildWithTag(4718);
                    if(lockElement.GetAlpha() != 1)
                    {
                        lockElement.SetAlpha(1);
                    }
                    
                    if(i < currentSlotLevel)
                    {
                        CRenderElement starNoFillElement = statusObject.ChildWithTag(4709);
                        // Only rows that are invisible and idle start the fade, so rows already
                        // animating are not restarted.
                        if(starNoFillElement.Animations().Count == 0
                        && starNoFillElement.GetAlpha() == 0)
                        {
                            starNoFillElement.SetIsVisible(true);
                            
                            // Each idle, transparent glow fades to 1 over 0.3 seconds with a
                            // sine-in ease. WineBottlesFadeInAnimDidEnd then restores that row's
                            // bottle and bounces it.
                            CFadeAnimation starFillFadeInAnimation = new CFadeAnimation().Init(0.3f, 1);
                            CEaseBase starFillEase = new CEaseSineIn();
                            
                            starFillFadeInAnimation.SetEase(starFillEase);
                            
                            starFillFadeInAnimation.SetHandlerTarget(this);
                            starFillFadeInAnimation.SetAnimationDidEndSelector(WineBottlesFadeInAnimDidEnd);
                            starNoFillElement.AddAnimation(starFillFadeInAnimation);
                        }
                    }
                }
            }

            CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
            if(addSupplyElement != null)
            {
                // The marker's empty art (4694), hidden at the start of the toss, is reset to
                // alpha 0 with its animations removed and then fades back to 1 over 0.32 seconds.
                CRenderElement checkMarkElement = addSupplyElement.ChildWithTag(4694);
                checkMarkElement.SetIsVisible(true);
                checkMarkElement.RemoveAllAnimations();
                checkMarkElement.SetAlpha(0);
                Fade(checkMarkElement, 0.32f, 1, null, null);
            }
            
            // The animated refresh fills finished wine rows and moves the marker to the new slot.
            // A move sets the marker's alpha to 0 until a later checkmark bounce reaches
            // CompleteTickAnimDidEnd.
            UpdateUIValuesForCurrentState(false, true);
        }

        /// <summary>
        /// The receiver is a child of the row, so its parent is used to find the row's fill.
        /// </summary>
        public void WineBottlesFadeInAnimDidEnd(object inObj)
        {
            if(inObj != null)
            {
                // The glow that faded in is a child of the row, so its parent is the row. In a
                // wine row, tag 4706 is the bottle that AddSupply set to alpha 0.
                CRenderElement element = ((CAnimation)inObj).GetAnimationReceiver().GetParentElement();
                if(element != null)
                {
                    CRenderElement fillElement = element.ChildWithTag(4706);
                    fillElement.SetAlpha(1);
                    // The bottle is set back to alpha 1 and bounces. The bounce ends in
                    // CompleteTickAnimDidEnd, which finishes the wine purchase chain by fading the
                    // marker in.
                    AnimateCompleteTick(fillElement);
                }
            }
        }

        /// <summary>
        /// The coin purchase is done, so the list is enabled again and the upgrade is retried.
        /// </summary>
        public void BuyButtonTapped(object inObj)
        {
            CListElement element = renderElement.ChildWithTag<CListElement>(4706, true);
            if(element != null)
            {
                element.SetListEnable(true);
            }

            // The purchase is retried with a null element, so it is paid in coins again. If the
            // player is still short, the out-of-coins dialog opens again.
            AddSupply(null);
        }

        /// <summary>
        /// Only re-enables the list that the singer branch of AddSupply disabled before it opened
        /// the out-of-coins dialog. No purchase is attempted.
        /// </summary>
        public void CloseButtonTapped()
        {
            CListElement element = renderElement.ChildWithTag<CListElement>(4706, true);
            if(element != null)
            {
                element.SetListEnable(true);
            }
        }
        
        /// <summary>
        /// Switches the marker to its flipped schema once, at the fourth visible slot. The flag
        /// keeps it from being rebuilt on later refreshes and is reset only in Awake.
        /// </summary>
        public void UpdateAddSupplyUI()
        {
            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            // The slot level is used only to decide whether to flip. For singer stages and wine
            // counters it is the row index itself.
            int currentSlotLevel = specialObject.GetCurrentSlotLevel();
            SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
            if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
            {
                // Parking counts its visible rows, so the flip check is made on the shifted index.
                currentSlotLevel -= utilityItem.GetDefaultSlotInfos().Count;
            }

            CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
                
            if(addSupplyElement != null)
            {
                // The flip happens on the first refresh where the row index is 3. Example: a
                // parking lot at slot 5 with 2 default slots gives row 3, so the flip happens
                // there.
                if(currentSlotLevel == 3 && !mIsAddFillElementFlipped)
                {
                    // Because for last stage it'll need ribbon for cards
                    // so need to make this flip so that 
                    // the ribbon is not on top of it
                    mIsAddFillElementFlipped = true;
                    // The rebuild matches the marker setup in SetupScene, but it uses the flipped
                    // schema. It then shows the fills for the subtype directly, because
                    // LoadObjectDetailsFor will not run again for this marker.
                    SCSchemaManager.Instance.LoadSceneSchemaForElement(addSupplyElement, dialogScene.mParentScene, "main_ui/add_supply_flip", true);
                    addSupplyElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                    addSupplyElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    addSupplyElement.ClearGraphics();
                    addSupplyElement.UpdateSortingLayer(renderElement.SortingLayer, true);
                    addSupplyElement.UpdateSortingOrder(3, true);
                    
                    CRenderElement wine_noStar_empty = addSupplyElement.ChildWithTag(4694);
                    wine_noStar_empty.SetIsVisible(true);
                    
                    CRenderElement wine_noStar_fill = addSupplyElement.ChildWithTag(4696);
                    wine_noStar_fill.SetIsVisible(false);
                    
                    CRenderElement parking_fill = addSupplyElement.ChildWithTag(4697);
                    parking_fill.SetIsVisible(false);
                    
                    CRenderElement barrel_noStar_fill = addSupplyElement.ChildWithTag(4712);
                    barrel_noStar_fill.SetIsVisible(false);
                    
                    CControlElement addButtonControl = addSupplyElement.ChildWithTag<CControlElement>(5694, true);
                    addButtonControl.renderElement.SetIsVisible(true);
                    addButtonControl.AddTarget(AddSupply, CTouchEventType.CTouchEnd);
                    
                    CTextImageElement textElement1 = addSupplyElement.ChildWithTag<CTextImageElement>(6697, true);
                    textElement1.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HAVE"));
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement1, "spcl_dlg_aply_have");
                    
                    CTextImageElement textElement2 = addSupplyElement.ChildWithTag<CTextImageElement>(6696, true);
                    textElement2.SetText("/" + CLocalizationManager.Instance().GetLocalizedStringForKey("NEED"));
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement2, "spcl_dlg_aply_need");
                    
                    if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                    {
                        wine_noStar_fill.SetIsVisible(true);
                        parking_fill.SetIsVisible(true);
                    }
                    else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                    {
                        barrel_noStar_fill.SetIsVisible(true);
                    }
                    else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                    {
                        wine_noStar_fill.SetIsVisible(true);
                        parking_fill.SetIsVisible(true);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the dialog from the selected object's state. inIsInitialLoad shows elements that
        /// later refreshes leave alone. inCanAnimate picks fades over direct alpha sets. Each
        /// branch does three things: it fills finished rows, styles the current row, and moves the
        /// add-supply marker beside that row.
        /// </summary>
        public void UpdateUIValuesForCurrentState(bool inIsInitialLoad, bool inCanAnimate)
        {
            // UpdateAddSupplyUI runs first, so when the marker flips during this refresh, the
            // position math below already uses the flipped offsets.
            UpdateAddSupplyUI();
            
            CTextImageElement progressStatusElement = renderElement.ChildWithTag<CTextImageElement>(6695, true);
            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            
            if(specialObject != null)
            {
                SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
                
                // Icon opacity grows with the stage inside the current slot. Stage 0 gives 0.8,
                // stage 2 gives 0.9 and stage 4 gives 1.0.
                float opacity = 0.8f + 0.2f * (specialObject.GetCurrentStageLevel() / 4f);
                // This is a fraction, not a percent. With 30 collected of a 120 maximum it is
                // 0.25, and the progress bars below multiply it by 100 to get 25.
                float progressValue = specialObject.GetCollectedValueCount() / (float)specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel());
                
                CTextImageElement collectTextElement = renderElement.ChildWithTag<CTextImageElement>(6686, true);
                CControlElement collectButtonElement = renderElement.ChildWithTag<CControlElement>(5686, true);
                
                // The collect button is active only when something has been collected. Otherwise
                // both the button and its text are shown disabled.
                if(specialObject.GetCollectedValueCount() > 0)
                {
                    collectTextElement.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
                    collectButtonElement.SetIsActive(true);
                }
                else
                {
                    collectTextElement.SetFgColor(SCDefaults.SC_UI_GREY_TEXT_FONT_COLOR);
                    collectButtonElement.SetIsActive(false);
                }
                
                // Once earnings reach the slot's cap, the looping music-note animations on
                // finished rows are removed instead of started.
                bool areValuesMaxedOut = (specialObject.GetCollectedValueCount() >= specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel()));
                switch(utilityItem.GetEntitySubType())
                {
                    case (uint)SCUtilityItemType.eSCSingerStage:
                    {
                        // The progress text is printf-style: with 30 collected of 120 it reads
                        // "30/120". All three subtypes write it the same way.
                        progressStatusElement.SetText(CUtilities.CStringWithFormat("%d/%d", new object[]{specialObject.GetCollectedValueCount(), specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel())}));
                                               
                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                        // Rows before the current slot level are finished. With slot level 2, rows
                        // 0 and 1 get the full completed look.
                        for(int i = 0; i < specialObject.GetCurrentSlotLevel(); i ++)
                        {
                            CRenderElement statusObject = statusElement.GetObjectAtIndex(0, i);
                            if(statusObject != null)
                            {
                                // Any animation on the row element itself is removed and it is set
                                // fully opaque, so a finished row never stays partly faded.
                                statusObject.RemoveAllAnimations();
                                statusObject.SetAlpha(1);
                                
                                // Finished rows show all four of tags 4681 to 4684. The current
                                // row lights only as many of these as it has completed stages.
                                CRenderElement barrelElement = statusObject.ChildWithTag(4681);
                                barrelElement.SetIsVisible(true);
                                
                                CRenderElement barrelElementNostar = statusObject.ChildWithTag(4682);
                                barrelElementNostar.SetIsVisible(true);
                                
                                CRenderElement barrelElementFill = statusObject.ChildWithTag(4683);
                                barrelElementFill.SetIsVisible(true);
                                
                                CRenderElement barrelElementNostarFill = statusObject.ChildWithTag(4684);
                                barrelElementNostarFill.SetIsVisible(true);
                                
                                CRenderElement checkMarkElement = statusObject.ChildWithTag(4693);
                                // Checkmarks on finished rows appear without animation only on the
                                // first load. Later they appear through the ribbon and tick
                                // animations.
                                if(!checkMarkElement.IsVisible() && inIsInitialLoad)
                                {
                                    checkMarkElement.SetIsVisible(true);
                                }
                                
                                // The ribbon 9148 is kept hidden on finished rows and on the
                                // current row alike.
                                CRenderElement ribbonElement = statusObject.ChildWithTag(9148);
                                ribbonElement.SetIsVisible(false);
                                
                                CRenderElement completedElement = statusObject.ChildWithTag(4685);
                                completedElement.SetIsVisible(true);
                                
                                CRenderElement completedElementNostar = statusObject.ChildWithTag(4680);
                                completedElementNostar.SetIsVisible(true);
                                
                                // Only rows whose note element is not already showing are touched,
                                // so a running note loop is not restarted on each refresh.
                                CRenderElement completeStar = statusObject.ChildWithTag(4692);
                                if(!completeStar.IsVisible())
                                {
                                    if(areValuesMaxedOut)
                                    {
                                        completeStar.SetIsVisible(false);
                                        completeStar.RemoveAllAnimations();
                                        completeStar.RemoveAllChilds(false);
                                    }
                                    else
                                    {
                                        completeStar.SetIsVisible(true);
                                        if(completeStar.Animations().Count == 0)
                                        {
                                            CAnimatorHelper musicNoteAnimator = SCSchemaManager.Instance.LoadAnimationForElement(
                                                completeStar,
                                                userInterfaceScene.renderScene,
                                                "ui/music_note_anim",
                                                string.Empty, 
                                                "assets/images/ui_graphics/collection_scene",
                                                true,
                                                SCUtilities.IsDeviceIPad() ? 0 : 1,
                                                null);

                                            musicNoteAnimator.AlwaysPlay = true;
                                        }
                                    }
                                }
                                
                                // The extension method is called in static form. On finished rows,
                                // the benefit text describes a slot that is already earned, so it
                                // is removed.
                                CTextImageElement barrelBenefitText_Fade = CRenderElement_Ext.ChildWithTag<CTextImageElement>(statusObject, 11146, true);
                                // Benefit texts of finished rows fade out when animating and are
                                // hidden at once otherwise. The fade is skipped if one is already
                                // running.
                                if(barrelBenefitText_Fade.renderElement.IsVisible())
                                {
                                    if(inCanAnimate)
                                    {
                                        if(barrelBenefitText_Fade.renderElement.Animations().Count == 0)
                                        {
                                            Fade(barrelBenefitText_Fade.renderElement, 0.42f, 0f, null, FadeOutAnimDidEnd);
                                        }
                                    }
                                    else
                                    {
                                        barrelBenefitText_Fade.renderElement.SetIsVisible(false);
                                    }
                                }
                            }
                        }
                        
                        // The current row shows its status art at the stage opacity, fading over
                        // 0.32 seconds when animating and set directly otherwise.
                        CRenderElement currentStatusObject = statusElement.GetObjectAtIndex(0, specialObject.GetCurrentSlotLevel());
                        if(currentStatusObject != null)
                        {
                            CRenderElement barrelElement = currentStatusObject.ChildWithTag(4685);
                            CRenderElement barrelElementNostar = currentStatusObject.ChildWithTag(4680);
                            barrelElement.SetIsVisible(true);
                            barrelElementNostar.SetIsVisible(true);
                            if(inCanAnimate)
                            {
                                barrelElement.RemoveAllAnimations();
                                Fade(barrelElement, 0.32f, opacity, null, null);
                                barrelElementNostar.RemoveAllAnimations();
                                Fade(barrelElementNostar, 0.32f, opacity, null, null);
                            }
                            else
                            {
                                barrelElement.SetAlpha(opacity);
                                barrelElementNostar.SetAlpha(opacity);
                            }
                            
                            // Lights one star per completed stage, using child tags 4681 upward.
                            // Stage 3 shows tags 4681, 4682 and 4683.
                            for(int i = 0; i < specialObject.GetCurrentStageLevel(); i ++)
                            {
                                CRenderElement star = currentStatusObject.ChildWithTag(4681 + i);
                                if(star != null)
                                {
                                    star.SetIsVisible(true);
                                    if(inCanAnimate)
                                    {
                                        star.RemoveAllAnimations();
                                        Fade(star, 0.32f, opacity, null, null);
                                    }
                                    else
                                    {
                                        star.SetAlpha(opacity);
                                    }
                                }
                            }
                            
                            CRenderElement ribbonElement = currentStatusObject.ChildWithTag(9148);
                            ribbonElement.SetIsVisible(false);
                            
                            CTextImageElement barrelBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(currentStatusObject, 11146, true);
                            // The current row's benefit text fades in from 0 over 0.7 seconds only
                            // the first time it becomes visible.
                            if(!barrelBenefitText.renderElement.IsVisible())
                            {
                                barrelBenefitText.renderElement.SetIsVisible(true);
                                if(inCanAnimate && barrelBenefitText.renderElement.Animations().Count == 0)
                                {
                                    barrelBenefitText.renderElement.SetAlpha(0);
                                    CFadeAnimation starFillFadeInAnimation = new CFadeAnimation().Init(0.7f, 1);
                                    barrelBenefitText.renderElement.AddAnimation(starFillFadeInAnimation);
                                }
                            }
                        }
                        
                        CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
                        
                        if(addSupplyElement != null)
                        {
                            // The marker moves only while a slot is left. At or past the last slot
                            // it is hidden, and its texts are still written below.
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                CRect listElementFrame = statusElement.renderElement.GetFrame();
                                
                                CRect setFillElementFrame = addSupplyElement.GetFrame();
                                
                                // The cd_fill size is the same size that ListElementItemSize
                                // reports for singer rows, so the computed x matches where the
                                // list places the rows.
                                CSize fillSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/cd_fill");
                                
                                if(mIsAddFillElementFlipped)
                                {
                                    // Same layout rule for the stage rows, with offsets of -0.3
                                    // flipped and +0.21 unflipped. With width 100, padding -15 and
                                    // slot 2: listX + 170 - 30, or listX + 170 + 21.
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + fillSize.width * specialObject.GetCurrentSlotLevel() + statusElement.GetHorizontalPadding() * specialObject.GetCurrentSlotLevel() - fillSize.width * (0.3f);        
                                }   
                                else
                                {
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + fillSize.width * specialObject.GetCurrentSlotLevel() + statusElement.GetHorizontalPadding() * specialObject.GetCurrentSlotLevel() + fillSize.width * (0.21f);    
                                }
                                
                                CRect addSupplyElementFrame = addSupplyElement.GetFrame();

                                // The marker only moves when the target differs. When animating it
                                // is hidden at alpha 0. AddSupply ignores taps while alpha is 0,
                                // and CompleteTickAnimDidEnd fades it back in.
                                if(!CGeometry.CPointEqualToPoint(addSupplyElementFrame.origin, setFillElementFrame.origin))
                                {
                                    // Only x is recomputed. The rest of the frame is copied from
                                    // the marker's current frame, so y and size stay as they are.
                                    addSupplyElement.SetFrame(setFillElementFrame, false);
                                    if(inCanAnimate)
                                    {
                                        addSupplyElement.SetAlpha(0);
                                    }
                                }
                            }
                            else
                            {
                                // No slots remain, so the marker is hidden. Its texts are still
                                // written below and show a need of 0.
                                addSupplyElement.SetIsVisible(false);
                            }
                            
                            CTextImageElement ownedCashText = addSupplyElement.ChildWithTag<CTextImageElement>(6697, true);
                            CTextImageElement unlockCashText = addSupplyElement.ChildWithTag<CTextImageElement>(6696, true);
                            // The singer stage shows the player's coins as the owned amount.
                            int ownedCashCount = SCUserDetailsManager.Instance.GetCoinsCount();
                            
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                SCSlotInfo slotInfo = slotInfos[specialObject.GetCurrentSlotLevel()];
                                // The 6697 element shows the owned count with a leading slash, and
                                // 6696 shows the unlock cost.
                                ownedCashText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{ownedCashCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{slotInfo.mUnlockCash}));
                            }
                            else
                            {
                                ownedCashText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{ownedCashCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{0}));
                            }
                        }
                        
                        CProgressElement progressElement1 = renderElement.ChildWithTag<CProgressElement>(4690, true);
                        // The progress fraction is turned into a percent for the bar. Example:
                        // 0.25 becomes 25.
                        progressElement1.SetValue(progressValue * 100);
                        break;
                    }
                    
                    case (uint)SCUtilityItemType.eSCWineCounter:
                    {
                        progressStatusElement.SetText(CUtilities.CStringWithFormat("%d/%d", new object[]{specialObject.GetCollectedValueCount(), specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel())}));
                                       
                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                        // Finished wine rows show the bottle, the fill at 100, both star layers
                        // and the normal star. Their lights are hidden, and their benefit texts
                        // are removed.
                        for(int i = 0; i < specialObject.GetCurrentSlotLevel(); i ++)
                        {
                            CRenderElement statusObject = statusElement.GetObjectAtIndex(0, i);
                            if(statusObject != null)
                            {
                                CRenderElement wineElement = statusObject.ChildWithTag(4706);
                                if(!wineElement.IsVisible())
                                {
                                    wineElement.SetIsVisible(true);
                                }
                                
                                CProgressElement wineElementFill = statusObject.ChildWithTag<CProgressElement>(4711, true);
                                if(!wineElementFill.renderElement.IsVisible())
                                {
                                    wineElementFill.renderElement.SetIsVisible(true);
                                }
                                wineElementFill.SetValue(100f);
                                
                                CRenderElement wineElementNostar = statusObject.ChildWithTag(4709);
                                if(!wineElementNostar.IsVisible())
                                {
                                    wineElementNostar.SetIsVisible(true);
                                }
                                
                                CRenderElement wineElementNostarFill = statusObject.ChildWithTag(4718);
                                if(!wineElementNostarFill.IsVisible())
                                {
                                    wineElementNostarFill.SetIsVisible(true);
                                }
                                
                                CTextImageElement wineBenefitText_Fade = CRenderElement_Ext.ChildWithTag<CTextImageElement>(statusObject, 11170, true);
                                if(wineBenefitText_Fade.renderElement.IsVisible())
                                {
                                    if(inCanAnimate)
                                    {
                                        if(wineBenefitText_Fade.renderElement.Animations().Count == 0)
                                        {
                                            Fade(wineBenefitText_Fade.renderElement, 0.42f, 0, null, FadeOutAnimDidEnd);
                                        }
                                    }
                                    else
                                    {
                                        wineBenefitText_Fade.renderElement.SetIsVisible(false);
                                    }
                                }
                                
                                CRenderElement lights = statusObject.ChildWithTag(4719);
                                if(lights.IsVisible())
                                {
                                    lights.SetIsVisible(false);
                                }

                                CRenderElement star = statusObject.ChildWithTag(4707);
                                if(!star.IsVisible())
                                {
                                    star.SetIsVisible(true);
                                }
                                
                                // The star is set to alpha 1 only when no animation is running, so
                                // fades started by CompleteTickAnimDidEnd are not cut short.
                                if(star.GetAlpha() != 1 && star.Animations().Count == 0)
                                {
                                    star.SetAlpha(1);
                                }
                            }
                        }
                        
                        CRenderElement currentStatusObject = statusElement.GetObjectAtIndex(0, specialObject.GetCurrentSlotLevel());
                        if(currentStatusObject != null)
                        {
                            CProgressElement wineElementFill = currentStatusObject.ChildWithTag<CProgressElement>(4711, true);
                            wineElementFill.renderElement.SetIsVisible(true);
                            
                            SCSlotInfo slotInfo = slotInfos[specialObject.GetCurrentSlotLevel()];
                            // Bottle fill percent for the current wine slot, from stage over
                            // capacity. Stage 1 of capacity 4 gives 25.
                            float objectValue = specialObject.GetCurrentStageLevel() / (float)slotInfo.mInitialCapacity * 100f;
                            wineElementFill.SetValue(objectValue);
                            
                            CRenderElement lights = currentStatusObject.ChildWithTag(4719);
                            // The lights and both star layers of the current row are set only on
                            // the first load. Later refreshes leave their visibility to the
                            // purchase animations.
                            if(inIsInitialLoad)
                            {
                                lights.SetIsVisible(false);
                            }
                            
                            CRenderElement star = currentStatusObject.ChildWithTag(4707);
                            CRenderElement starFill = currentStatusObject.ChildWithTag(4718);
                            if(inIsInitialLoad)
                            {
                                star.SetIsVisible(true);
                                starFill.SetIsVisible(true);
                            }
                            // When not animating, the alpha is assigned directly, even if that
                            // lowers it.
                            if(inCanAnimate)
                            {
                                // Only fades upward, so a star already at or above the target
                                // opacity is not reset mid-animation.
                                if(star.GetAlpha() < opacity)
                                {
                                    star.RemoveAllAnimations();
                                    Fade(star, 0.32f, opacity, null, null);
                                }
                            }
                            else
                            {
                                star.SetAlpha(opacity);
                            }
                            
                            CTextImageElement wineBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(currentStatusObject, 11170, true);
                            // On first load the current slot's benefit text is shown directly.
                            // Later ones are revealed by CompleteTickAnimDidEnd with a fade.
                            if(inIsInitialLoad && !wineBenefitText.renderElement.IsVisible())
                            {
                                wineBenefitText.renderElement.SetIsVisible(true);
                            }
                        }
                        
                        CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
                        if(addSupplyElement != null)
                        {                    
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                CRect listElementFrame = statusElement.renderElement.GetFrame();
                                
                                CRect setFillElementFrame = addSupplyElement.GetFrame();
                                
                                // Example for the wine layout: width 80, padding -8 and slot 1
                                // give listX + 72. Flipped it is listX + 72 - 20, and unflipped
                                // listX + 72 + 24.
                                CSize fillSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/wine_fill");
                                
                                if(mIsAddFillElementFlipped)
                                {
                                    // Wine rows use offsets of -0.25 flipped and +0.3 unflipped
                                    // against the wine_fill width.
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + fillSize.width * specialObject.GetCurrentSlotLevel() + statusElement.GetHorizontalPadding() * specialObject.GetCurrentSlotLevel() - fillSize.width * (0.25f);                      
                                } 
                                else
                                {
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + fillSize.width * specialObject.GetCurrentSlotLevel() + statusElement.GetHorizontalPadding() * specialObject.GetCurrentSlotLevel() + fillSize.width * (0.3f);   
                                }
                                
                                // As for the other subtypes, the marker is moved only when the x
                                // changes. When animating it is then hidden at alpha 0 until
                                // CompleteTickAnimDidEnd fades it in.
                                if(!CGeometry.CPointEqualToPoint(addSupplyElement.GetFrame().origin, setFillElementFrame.origin))
                                {
                                    addSupplyElement.SetFrame(setFillElementFrame, false);
                                    if(inCanAnimate)
                                    {
                                        addSupplyElement.SetAlpha(0);
                                    }
                                }
                            }
                            else
                            {
                                addSupplyElement.SetIsVisible(false);
                            }
                            
                            CTextImageElement ownedIngredientText = addSupplyElement.ChildWithTag<CTextImageElement>(6697, true);
                            CTextImageElement unlockCashText = addSupplyElement.ChildWithTag<CTextImageElement>(6696, true);
                            // The wine counter shows the owned count of its first associated
                            // ingredient instead of coins. Without associated items it shows "/0".
                            int szIngredientId = 0;
                            int czAvailableIngredientCount = 0;

                            List<SCAssociatedItemInfo> associateItem = utilityItem.GetAssociatedItems();
                            if(associateItem.Count > 0)
                            {

                                szIngredientId = associateItem[0].mItemID;
                                czAvailableIngredientCount = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient((uint)szIngredientId);
                            } 
                            
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                SCSlotInfo slotInfo = slotInfos[specialObject.GetCurrentSlotLevel()];
                                ownedIngredientText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{czAvailableIngredientCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{slotInfo.mUnlockCash}));
                            }
                            else 
                            {
                                ownedIngredientText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{czAvailableIngredientCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{0}));
                            }


                        }
                        
                        // The bounce guide runs only when the base has no animation, so repeated
                        // refreshes do not stack it.
                        CRenderElement wineBaseElement = renderElement.ChildWithTag(9146);
                        if(wineBaseElement.Animations().Count == 0)
                        {
                            SCSchemaManager.Instance.LoadGuideAnimationForElement(wineBaseElement, "guide/attribute_bounce", false, null);
                        }
                        
                        CProgressElement progressElement = renderElement.ChildWithTag<CProgressElement>(4690, true);
                        // The bar shows the same collected-over-maximum percent as the other
                        // subtypes. The bottle fill above uses the stage count instead.
                        progressElement.SetValue(progressValue * 100);
                        break;
                    }

                    case (uint)SCUtilityItemType.eSCParkingLot:
                    {
                        progressStatusElement.SetText(CUtilities.CStringWithFormat("%d/%d", new object[]{specialObject.GetCollectedValueCount(), specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel())}));

                        CListElement statusElement = renderElement.ChildWithTag<CListElement>(4706, true);
                        // Parking rows start after the default slots. With 2 default slots and
                        // slot level 4, rows 0 and 1 are the finished ones.
                        for(int i = 0; i < specialObject.GetCurrentSlotLevel() - utilityItem.GetDefaultSlotInfos().Count; i ++)
                        {
                            CRenderElement statusObject = statusElement.GetObjectAtIndex(0, i);
                            if(statusObject != null)
                            {
                                // Finished parking rows show the backing, a full fill, the
                                // completion star and the final parking_e picture, and they hide
                                // the complete image and the benefit text.
                                CRenderElement backingElement = statusObject.ChildWithTag(9157);
                                CProgressElement parkingElementFill = statusObject.ChildWithTag<CProgressElement>(9160, true);
                                CRenderElement parkingElementCompleteStar = statusObject.ChildWithTag(9158);
                                CRenderElement parkingElement = statusObject.ChildWithTag(9155);
                                CRenderElement parkingCompleteImage = statusObject.ChildWithTag(4688);
                                CRenderElement particleBurst = statusObject.ChildWithTag(9213);
                                CTextImageElement parkingBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(statusObject, 11172, true);
                                if(!backingElement.IsVisible())
                                {
                                    backingElement.SetIsVisible(true);
                                }

                                // The looping completion particles start only on rows where they
                                // are still hidden, so a running loop is not restarted.
                                if(!particleBurst.IsVisible())
                                {
                                    particleBurst.SetIsVisible(true);
                                    CAnimatorHelper parking_complete_anim = SCSchemaManager.Instance.LoadAnimationForElement(
                                        particleBurst,
                                        userInterfaceScene.renderScene,
                                        "ui/parking_complete_anim",
                                        string.Empty, 
                                        "assets/images/particles",
                                        true,
                                        SCUtilities.IsDeviceIPad() ? 0 : 1,
                                        null);
                                    parking_complete_anim.AlwaysPlay = true;    
                                }

                                // At the earnings cap the looping completion particles on finished
                                // parking rows are hidden again right after they are started.
                                if(specialObject.GetCollectedValueCount() >= specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel()))
                                {
                                    particleBurst.SetIsVisible(false);
                                }

                                if(!parkingElementFill.renderElement.IsVisible())
                                {
                                    parkingElementFill.renderElement.SetIsVisible(true);
                                }
                                parkingElementFill.SetValue(100f);
                                
                                if(!parkingElementCompleteStar.IsVisible())
                                {
                                    parkingElementCompleteStar.SetIsVisible(true);
                                }
                                
                                // The graphic is replaced only when it is missing or different,
                                // which avoids reloading the same picture on every refresh.
                                if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_e.png")
                                {
                                    parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_e.png"});
                                }
                                parkingElement.SetIsVisible(true);
                                
                                parkingCompleteImage.SetIsVisible(false);
                                
                                parkingBenefitText.renderElement.SetIsVisible(false);
                            }
                        }
                        
                        // Row index of the current parking slot. It is the slot level minus the
                        // default slot count, so slot level 2 with 2 defaults is row 0.
                        CRenderElement currentStatusObject = statusElement.GetObjectAtIndex(0, specialObject.GetCurrentSlotLevel() - utilityItem.GetDefaultSlotInfos().Count);
                        if(currentStatusObject != null)
                        {
                            CProgressElement parkingElementFill = currentStatusObject.ChildWithTag<CProgressElement>(9160, true);
                            CRenderElement parkingElementCompleteStar = currentStatusObject.ChildWithTag(9158);
                            CRenderElement parkingElement = currentStatusObject.ChildWithTag(9155);
                            CRenderElement parkingCompleteImage = currentStatusObject.ChildWithTag(4688);
                            CTextImageElement parkingBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(currentStatusObject, 11172, true);
                            
                            // The slot lookup keeps the unshifted slot level because slotInfos
                            // includes the default slots. Only list rows are shifted.
                            SCSlotInfo slotInfo = slotInfos[specialObject.GetCurrentSlotLevel()];
                            // Fill percent of the current slot. Stage 2 of capacity 4 gives 50.
                            float objectValue = specialObject.GetCurrentStageLevel() / (float)slotInfo.mInitialCapacity * 100f;
                            
                            if(!parkingElementFill.renderElement.IsVisible())
                            {
                                parkingElementFill.renderElement.SetIsVisible(true);
                            }
                            // The current parking row's fill shows stage over capacity as a
                            // percent. The bar at the bottom shows collected earnings.
                            parkingElementFill.SetValue(objectValue);
                            
                            if(!parkingElementCompleteStar.IsVisible())
                            {
                                parkingElementCompleteStar.SetIsVisible(true);
                            }
                            
                            // One picture per stage from 0 to 4. Other stage values leave the
                            // existing graphic in place, and the graphic is only replaced when it
                            // differs.
                            switch(specialObject.GetCurrentStageLevel())
                            {
                                case 0:
                                    if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_a.png")
                                    {
                                        parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_a.png"});
                                    }
                                    break;
                                
                                case 1:
                                    if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_b.png")
                                    {
                                        parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_b.png"});
                                    }
                                    break;
                                
                                case 2:
                                    if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_c.png")
                                    {
                                        parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_c.png"});
                                    }
                                    break;
                                
                                case 3:
                                    if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_d.png")
                                    {
                                        parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_d.png"});
                                    }
                                    break;
                                
                                case 4:
                                    if(parkingElement.GetGraphics().Count == 0 || parkingElement.GetGraphics()[0] != "assets/images/ui_graphics/collection_scene/parking_e.png")
                                    {
                                        parkingElement.SetGraphics(new List<string>(){"assets/images/ui_graphics/collection_scene/parking_e.png"});
                                    }
                                    break;
                                
                                default:
                                    break;
                            }
                            
                            parkingElement.SetIsVisible(true);
                            parkingElement.SetAlpha(0.9f);
                            
                            // Restarts from alpha 0.9 and fades to 1 on every refresh, so the
                            // current parking icon pulses slightly each time state changes.
                            CFadeAnimation starFillFadeInAnimation = new CFadeAnimation().Init(0.2f, 1);
                            CEaseBase starFillEase = new CEaseCubicIn();
                            starFillFadeInAnimation.SetEase(starFillEase);
                            parkingElement.AddAnimation(starFillFadeInAnimation);
                            
                            // The complete image, which new rows show when built, is hidden on the
                            // current row, and the benefit text for its next slot is shown.
                            parkingCompleteImage.SetIsVisible(false);
                            
                            parkingBenefitText.renderElement.SetIsVisible(true);
                        }
                        
                        CRenderElement addSupplyElement = renderElement.ChildWithTag(4695);
                        if(addSupplyElement != null)
                        {
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                CRect listElementFrame = statusElement.renderElement.GetFrame();
                                
                                CRect setFillElementFrame = addSupplyElement.GetFrame();
                                
                                // The parking_fill size is the same size that ListElementItemSize
                                // reports for parking rows, so the position math matches the drawn
                                // rows.
                                CSize fillSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/parking_fill");
                                
                                if(mIsAddFillElementFlipped)
                                {
                                    // Marker x for parking is the list origin plus (row width +
                                    // horizontal padding) times the shifted row. The flipped
                                    // layout then sits 0.27 of a row width to the left and the
                                    // normal layout 0.27 to the right. With width 100, padding -8
                                    // and row 2: listX + 184 - 27 flipped, listX + 184 + 27
                                    // otherwise.
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + ((fillSize.width + statusElement.GetHorizontalPadding()) * (float)(specialObject.GetCurrentSlotLevel() - utilityItem.GetDefaultSlotInfos().Count)) - fillSize.width * (0.27f);       
                                }                    
                                else
                                {
                                    // Example for the unflipped layout: width 100, padding -8 and
                                    // row 2 give listX + 184 + 27.
                                    setFillElementFrame.origin.x = listElementFrame.origin.x + ((fillSize.width + statusElement.GetHorizontalPadding()) * (float)(specialObject.GetCurrentSlotLevel() - utilityItem.GetDefaultSlotInfos().Count)) + fillSize.width *(0.27f);           
                                }

                                if(!CGeometry.CPointEqualToPoint(addSupplyElement.GetFrame().origin, setFillElementFrame.origin))
                                {
                                    addSupplyElement.SetFrame(setFillElementFrame, false);
                                    if(inCanAnimate)
                                    {
                                        addSupplyElement.SetAlpha(0);
                                    }
                                }
                            }
                            else
                            {
                                addSupplyElement.SetIsVisible(false);
                            }
                            
                            CTextImageElement ownedCashText = addSupplyElement.ChildWithTag<CTextImageElement>(6697, true);
                            CTextImageElement unlockCashText = addSupplyElement.ChildWithTag<CTextImageElement>(6696, true);
                            int ownedCashCount = 0;
                            // The parking lot, like the singer stage, shows the player's coins as
                            // the owned amount.
                            ownedCashCount = SCUserDetailsManager.Instance.GetCoinsCount();
                            
                            if(specialObject.GetCurrentSlotLevel() < slotInfos.Count)
                            {
                                SCSlotInfo slotInfo = slotInfos[specialObject.GetCurrentSlotLevel()];
                                ownedCashText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{ownedCashCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{slotInfo.mUnlockCash}));
                            }
                            else
                            {
                                ownedCashText.SetText(CUtilities.CStringWithFormat("/%d", new object[]{ownedCashCount}));
                                unlockCashText.SetText(CUtilities.CStringWithFormat("%d", new object[]{0}));
                            }
                        }
                        
                        CProgressElement progressElement1 = renderElement.ChildWithTag<CProgressElement>(4690, true);
                        // Example: a progress fraction of 0.5 sets the bar to 50.
                        float val = progressValue * 100;
                        progressElement1.SetValue(val);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// After the pop guide, plays a glow burst on tag 9200. The same hide callback is used as
        /// for the ribbon.
        /// </summary>
        public void PopAnimDidEnd(object inObj)
        {
            // Tag 9200 is the element that SetupScene hides as the parking lot base. It is shown
            // at full alpha here for a one-shot particle burst, which RibbonBlastAnimDidEnd hides
            // again.
            CRenderElement clickableGlowElement = renderElement.ChildWithTag(9200);
            clickableGlowElement.SetIsVisible(true);
            clickableGlowElement.SetAlpha(1);

            CAnimatorHelper rib_anim = SCSchemaManager.Instance.LoadAnimationForElement(
                                                            clickableGlowElement,
                                                            dialogScene.mParentScene,
                                                            "ui/particle_burst_anim",
                                                            string.Empty, 
                                                            "assets/images/ui_graphics/gameplay_scene",
                                                            false,
                                                            SCUtilities.IsDeviceIPad() ? 0 : 1,
                                                            RibbonBlastAnimDidEnd);

            rib_anim.AlwaysPlay = true;
        }
        
        /// <summary>
        /// Called once the dialog has shown. It refreshes without animation, as on first load.
        /// </summary>
        public void UpdateAfetrAnim()
        {
            // Runs from DialogShowComplete after the list has rows, so the first-load checkmarks
            // and benefit texts land on rows that exist.
            UpdateUIValuesForCurrentState(true, false);
        }
        
        /// <summary>
        /// Refreshes only when the whole-percent progress changed. For example, 30 of 120 gives 25,
        /// so the UI is not rebuilt every frame.
        /// </summary>
        public void UpdateScene()
        {
            // The dialog scene updates first, and this method only adds the progress check that
            // follows.
            dialogScene.UpdateScene(null);

            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            if(specialObject != null)
            {
                SCGameEntity gameEntity = specialObject.GetGameEntityRef();
                
                CProgressElement progressElement = renderElement.ChildWithTag<CProgressElement>(4690, true);
                // This is an integer percent, while the bar holds a float. Both are cast to int
                // before comparing.
                int progressValue = (int)((specialObject.GetCollectedValueCount() * 100.0f) / specialObject.GetMaxCollectedValueCount(specialObject.GetCurrentSlotLevel()));
                // The bar value is truncated the same way before comparing. Example: 31 of 120 is
                // 25.8, which truncates to 25, so when the bar already holds 25 no refresh runs.
                if((int)progressElement.GetValue() != progressValue)
                {
                    UpdateUIValuesForCurrentState(false, true);
                    // On a progress change the pop guide plays on tag 4699, which is the singer
                    // base or the wine barrel art, but only when it is idle. Parking lots skip it.
                    if(gameEntity.GetEntitySubType() != (uint)SCUtilityItemType.eSCParkingLot)
                    {
                        CRenderElement clickableElement = renderElement.ChildWithTag(4699);
                        if(clickableElement.Animations().Count == 0)
                        {
                            SCSchemaManager.Instance.LoadGuideAnimationForElement(clickableElement, "guide/attribute_pop", false, PopAnimDidEnd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets info on the element so AddSupply treats the purchase as already paid.
        /// </summary>
        public void DoInstantSupply(object inObj)
        {
            // AddSupply tests only whether the info is non-null, so storing the boxed true is
            // enough to mark the purchase as paid.
            bool data = true;
            ((CRenderElement)inObj).SetInfo(data);
            AddSupply(inObj);
        }

        /// <summary>
        /// Price to skip the ingredient shortfall. The missing goods cost goodies, plus cash for
        /// half the harvest time, or half the build time if the player owns no source object, for
        /// each missing unit.
        /// </summary>
        private int GetBypassCashCount()
        {
            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
            List<SCAssociatedItemInfo> associateItem = utilityItem.GetAssociatedItems();

            int bypassGoodies = 0;
            int bypassCash = 0;
            foreach(SCAssociatedItemInfo item in associateItem)
            {
                SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)item.mItemID);

                // The slot level and slot list are read again for each associated item. The
                // required amount is the current slot's mUnlockCash for every item.
                int currentSlotLevel = specialObject.GetCurrentSlotLevel();
                List<SCSlotInfo> slotInfos = utilityItem.GetSlotInfos();
                // The owned count is read from the available-ingredients map by the item's id.
                int currentCount = (int)SCGameStateManager.Instance.GetAvailableIngredients()[(uint)item.mItemID];
                int requiredCount = (int)slotInfos[currentSlotLevel].mUnlockCash;
                // This is zero when the player has enough, so neither term adds a cost for it.
                int requiredIngredientCount = Math.Max(0, requiredCount - currentCount);

                if(requiredIngredientCount > 0)
                {
                    // Goodies are added up over all items and converted to cash once, after the
                    // loop.
                    bypassGoodies += ingredientEntity.GetGoodiesRequired() * requiredIngredientCount;
                }
                
                int tempCash = 0;
                SCGameEntity ingredientGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)item.mItemID);
                List<SCGameObject> availableGarden = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)item.mItemID);
                // The time to convert depends on whether the player owns any object of the
                // ingredient's entity: half the harvest time if so, and half the build time if
                // not. Integer division drops the remainder, so a time of 61 counts as 30.
                if(availableGarden.Count > 0)
                {
                    // Example: a harvest time of 60 and 3 missing gives a time of 30 × 3 = 90 for
                    // the conversion.
                    tempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)((ingredientGameEntity.GetHarvestTime() / 2) * requiredIngredientCount), SCTimeLinearType.eSCPurposeGeneral);
                }
                else
                {
                    tempCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)((ingredientGameEntity.GetBuildTime() / 2) * requiredIngredientCount), SCTimeLinearType.eSCPurposeGeneral);
                }
                
                bypassCash += tempCash;
            }
            
            // The total price is the sum of the time-based cash per item plus the cash equivalent
            // of all goodies.
            bypassCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)bypassGoodies);

            return bypassCash;
        }

        /// <summary>
        /// The list is one column of slots. Parking lots leave out the default slots, so 5 slot
        /// infos with 2 defaults give 3 rows.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement)
        {
            // Without an object the order stays at zero, so the list builds no rows.
            CPoint result = CGeometry.CPointZero;

            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            if(specialObject != null)
            {
                SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                // The list has one column and one row per slot. Example: 4 slot infos give a 1 by
                // 4 list for a singer stage or a wine counter.
                result = CGeometry.CPointMake(1, utilityItem.GetSlotInfos().Count);
                
                if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                {
                    result.y -= utilityItem.GetDefaultSlotInfos().Count;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the row for inY with all progress art hidden. UpdateUIValuesForCurrentState
        /// reveals it later. The benefit text shows the cap that the next slot brings.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
        {
            CRenderElement result = null;

            SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            if(specialObject != null)
            {
                SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();

                if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                {
                    // Each call makes a new GameObject with a CRenderElement for the row. Rows
                    // load their schemas into the user interface scene's renderScene.
                    result = new GameObject().AddComponent<CRenderElement>();

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(result, userInterfaceScene.renderScene, "main_ui/cd_fill");
                    
                    result.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                    result.SetIsVisible(true);
                    result.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    result.ClearGraphics();

                    // Every progress, checkmark, star, lid and status child of the singer row
                    // starts hidden. UpdateUIValuesForCurrentState and the purchase animations
                    // show them according to the object's state.
                    CRenderElement barrel = result.ChildWithTag(4681);
                    barrel.SetIsVisible(false);
                    
                    CRenderElement barrelNostar = result.ChildWithTag(4682);
                    barrelNostar.SetIsVisible(false);
                    
                    CRenderElement barrelFill = result.ChildWithTag(4683);
                    barrelFill.SetIsVisible(false);
                    
                    CRenderElement barrelNostarFill = result.ChildWithTag(4684);
                    barrelNostarFill.SetIsVisible(false);
                    
                    CRenderElement checkMark = result.ChildWithTag(4693);
                    checkMark.SetIsVisible(false);
                    
                    CRenderElement barrelRibbon = result.ChildWithTag(4692);
                    barrelRibbon.SetIsVisible(false);
                    
                    CRenderElement starWine = result.ChildWithTag(4705);
                    starWine.SetIsVisible(false);
                    
                    CRenderElement starFill = result.ChildWithTag(4706);
                    starFill.SetIsVisible(false);
                    CRenderElement starNostar = result.ChildWithTag(4707);
                    starNostar.SetIsVisible(false);
                    
                    CRenderElement lidToss = result.ChildWithTag(4708);
                    lidToss.SetIsVisible(false);
                    
                    CRenderElement statusFill = result.ChildWithTag(4685);
                    statusFill.SetIsVisible(false);
                    CRenderElement statusFillNostar = result.ChildWithTag(4680);
                    statusFillNostar.SetIsVisible(false);
                    
                    // Tag 9147 is cleared to an invisible element here. AddSupply later fades it
                    // in, and RibbonBlastFadeInAnimDidEnd uses it as the ribbon that plays the
                    // blast.
                    CRenderElement lidTossEmpty = result.ChildWithTag(9147);
                    lidTossEmpty.SetIsVisible(false);
                    lidTossEmpty.ClearGraphics();
                    lidTossEmpty.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    
                    // The benefit text is written with the localized BENEFIT_STAGE format and
                    // styled now, but kept hidden. The refresh shows it on the current row and
                    // fades it out on finished rows.
                    CTextImageElement statusBenefitText = result.ChildWithTag<CTextImageElement>(11146, true);
                    string benefitText = CLocalizationManager.Instance().GetLocalizedStringForKey("BENEFIT_STAGE");
                    // The benefit uses the cap of slot inY + 1, which is the value unlocked by
                    // completing this row.
                    statusBenefitText.SetText(CUtilities.CStringWithFormat(benefitText, new object[]{specialObject.GetMaxCollectedValueCount(inY + 1)}));
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(statusBenefitText, "spcl_dlg_bnft");
                    statusBenefitText.renderElement.SetIsVisible(false);
                }
                else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                {
                    result = new GameObject().AddComponent<CRenderElement>();

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(result, userInterfaceScene.renderScene, "main_ui/wine_fill");
                    
                    result.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                    result.SetIsVisible(true);
                    result.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    result.ClearGraphics();

                    CRenderElement bottleWine = result.ChildWithTag(4706);
                    bottleWine.SetIsVisible(false);
                    CRenderElement stargraphics = result.ChildWithTag(4708);
                    stargraphics.SetIsVisible(false);
                    CRenderElement glow = result.ChildWithTag(4709);
                    glow.SetIsVisible(false);
                    
                    // The bottle fill is the one child left visible. It fills from bottom to top
                    // without animated filling, and the refresh sets its value: 100 on finished
                    // rows and stage over capacity on the current row.
                    CProgressElement bottleFill = CRenderElement_Ext.ChildWithTag<CProgressElement>(result, 4711, true);
                    bottleFill.renderElement.SetIsVisible(true);
                    bottleFill.SetProgressDirection(ProgressDirection.BottomToTop);
                    bottleFill.SetAnimatedFill(false);
                    
                    CRenderElement starNostar = result.ChildWithTag(4707);
                    starNostar.SetIsVisible(false);
                    CRenderElement starFill = result.ChildWithTag(4718);
                    starFill.SetIsVisible(false);
                    
                    // The wine row's benefit text uses BENEFIT_COINS with the cap of slot inY + 1,
                    // matching the singer row, and stays hidden until revealed.
                    CTextImageElement wineBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(result, 11170, true);
                    string wineBenefitString = CLocalizationManager.Instance().GetLocalizedStringForKey("BENEFIT_COINS");
                    wineBenefitText.SetText(CUtilities.CStringWithFormat(wineBenefitString, new object[]{specialObject.GetMaxCollectedValueCount(inY + 1)}));
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(wineBenefitText, "spcl_dlg_bnft");
                    wineBenefitText.renderElement.SetIsVisible(false);
                }
                else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                {
                    result = new GameObject().AddComponent<CRenderElement>();
                    
                    SCSchemaManager.Instance.LoadSceneSchemaForElement(result, userInterfaceScene.renderScene, "main_ui/parking_fill");
                    result.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                    result.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    result.ClearGraphics();

                    CRenderElement ribbonElement = result.ChildWithTag(9159);
                    CRenderElement backingElement = result.ChildWithTag(9156);
                    CRenderElement ribbonParkingElement = result.ChildWithTag(9157);
                    CRenderElement parkingElementFill = result.ChildWithTag(9160);
                    CRenderElement parkingElementCompleteStar = result.ChildWithTag(9158);
                    CRenderElement parkingCompleteImage = result.ChildWithTag(4688);
                    CRenderElement parkingElement = result.ChildWithTag(9155);
                    CRenderElement particleBurstRender = result.ChildWithTag(9213);
                    CTextImageElement parkingBenefitText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(result, 11172, true);
                    
                    if(SCUtilities.IsDeviceIPad())
                    {
                        CRect particleBurstFrame = particleBurstRender.GetFrame();
                        // On iPad the particle origin is scaled 6x in x and 8x in y to fit that
                        // layout. The size is kept.
                        particleBurstFrame = CGeometry.CRectMake(particleBurstFrame.origin.x * 6, particleBurstFrame.origin.y * 8, particleBurstFrame.size.width, particleBurstFrame.size.height);
                        particleBurstRender.SetFrame(particleBurstFrame, false);
                    }

                    // The ribbon 9159 and the backing 9156 are kept as invisible holders for later
                    // animations: the ribbon fade on slot completion and the particle burst on
                    // each purchase.
                    ribbonElement.ClearGraphics();
                    ribbonElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                    backingElement.ClearGraphics();
                    backingElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                    ribbonParkingElement.SetIsVisible(false);
                    parkingElementFill.SetIsVisible(false);
                    parkingElementCompleteStar.SetIsVisible(false);
                    parkingElement.SetIsVisible(false);
                    // New parking rows show only the complete image (4688). The refresh hides it
                    // on finished rows and on the current row, so it stays only on rows not yet
                    // reached.
                    parkingCompleteImage.SetIsVisible(true);
                    
                    // The particle element is hidden with a clear color. The refresh shows it, and
                    // starts its loop, once the row is finished.
                    particleBurstRender.SetIsVisible(false);
                    particleBurstRender.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    particleBurstRender.SetIsVisible(false);
                    
                    string benefitText = CLocalizationManager.Instance().GetLocalizedStringForKey("BENEFIT_CASH");
                    // Parking rows are shifted, so the default slot count is added back. Row 0
                    // with 2 defaults shows slot 3's cap.
                    parkingBenefitText.SetText(CUtilities.CStringWithFormat(benefitText, new object[]{specialObject.GetMaxCollectedValueCount(inY + utilityItem.GetDefaultSlotInfos().Count + 1)}));
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(parkingBenefitText, "spcl_dlg_bnft");
                    parkingBenefitText.renderElement.SetIsVisible(false);
                }
            }

            return result;
        }

        /// <summary>
        /// Row size comes from the same schema that builds the row, so positioning math agrees with
        /// what is drawn.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement)
        {
            // With no object or an unknown subtype the size stays zero. For each known subtype it
            // is the size of the schema that ListElementItemAtIndex loads for that subtype's rows.
            CSize result = CGeometry.CSizeZero;
            
            SCSpecialObject specialObject = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(mSelectedSpecialObjectID);
            if(specialObject != null)
            {
                SCUtilityItem utilityItem = (SCUtilityItem)specialObject.GetGameEntityRef();
                if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCSingerStage)
                {
                    result = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/cd_fill");
                }
                else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCWineCounter)
                {
                    result = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/wine_fill");
                }
                else if(utilityItem.GetEntitySubType() == (uint)SCUtilityItemType.eSCParkingLot)
                {
                    result = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/parking_fill");
                }
            }

            return result;
        }
    }
}
