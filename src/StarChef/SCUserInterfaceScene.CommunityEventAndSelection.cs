/*
 * Handles UI requests made on the scene's root renderElement: community event dialogs and their
 * tutorial hooks, a daily challenge reward dialog, a native ad dialog, choosing the add-new or
 * rearrange type for a game entity, and routing a tapped map object to its panel. Most dialog
 * methods first look up an existing child of renderElement by tag, and only load, attach and show
 * a new one when that lookup returns null, so repeat calls do not stack copies.
 * ChangeUIModeForAddNew writes the shared field mUIModeAddNewType before it calls ShowUIMode.
 * GameObjectSelected writes mUIModeRearrangeType, but only while mUIMode is eUIModeRearrange. A
 * panel opened from a tap is either shown at a screen point derived from the object's tile
 * position, or centred on screen while the map scrolls toward the object.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;
using NativeAlert;

using TapjoyUnity;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        #region - Instance member declarations -

        /// <summary>
        /// If the info dialog is already present, it is left as is and the new header and
        /// description are ignored.
        /// </summary>
        public void ShowCommunityEventInfoDialog(string inHeader, string inDesc)
        {
            // The lookup tag 15103 matches the tag passed to SetupAndShowDialog below. The two
            // must stay equal, or a later call will not find the dialog opened here.
            SCCommunityEventInfoDialog infoDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventInfoDialog>(renderElement, 15103, false);

            if (infoDialog == null)
            {
                infoDialog = SCDialogManager.Instance.LoadDialogFor<SCCommunityEventInfoDialog>("main_ui/charity_info_scene", 80, null, HandleTouchEndEvent);
                // The dialog is shown at the default point before its text is filled in. Header
                // and description are then set on the dialog that is already showing.
                SCDialogManager.Instance.SetupAndShowDialog(infoDialog.dialogScene, renderScene, renderElement, 15103u, 80u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                infoDialog.SetHeaderText(inHeader);
                infoDialog.SetDescriptionText(inDesc);
                // Release is called only on a newly loaded dialog, after it has been attached
                // under renderElement and given its text. The path that finds an existing dialog
                // makes no call at all.
                infoDialog.renderElement.Release();
            }
        }

        public void ShowCommunityEventPersonalGoalCompleteTutorial()
        {
            // Each hook below repeats this tag 15098 lookup on every call instead of caching the
            // dialog, so it always acts on whatever dialog is attached at that moment.
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            // Each of these tutorial hooks runs only while the community event dialog exists and
            // is visible. Otherwise the call does nothing.
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                // The tutorial setup itself lives in the dialog. This method only adds the
                // presence and visibility guard.
                communityEventDialog.SetupCommunityEventPersonalGoalCompleteTutorial();
            }
        }

        public void ShowCommunityEventContributeTapTutorial()
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                communityEventDialog.SetupCommunityEventContributeTapTutorial();
            }            
        }

        public void ShowCommunityEventGlobalTutorial()
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                communityEventDialog.SetupCommunityEventGobalTutorial();
            }
        }
        
        public void EnableCommunityEventCounterControl(bool inState)
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                // inState is passed through unchanged, so the same call both enables and disables
                // the counter button. When the dialog is absent or hidden, the button keeps its
                // current state.
                communityEventDialog.EnableCounterButton(inState);
            }
        }

        public void ShowCommunityEventContributeButtonBounceAnim()
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                // The call made on the dialog here is GiveItemToContributeForFree, whatever this
                // wrapper is named.
                communityEventDialog.GiveItemToContributeForFree();
            }
        }
        
        public void SelectCommunityEventPersonalTab()
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                // The tab switch is done by the dialog's own method of the same name.
                communityEventDialog.SelectCommunityEventPersonalTab();
            }
        }

        
        public void CheckCommunityEventEligibleForFreeContribution()
        {
            SCCommunityEventDialog communityEventDialog = CRenderElement_Ext.ChildWithTag<SCCommunityEventDialog>(renderElement, 15098, false);
            
            if (communityEventDialog != null && communityEventDialog.renderElement.IsVisible())
            {
                // The eligibility test happens inside the dialog. This wrapper only decides
                // whether the dialog is there and visible to ask.
                communityEventDialog.ShowTutorialIfCommunityEventEligibleForFreeContribution();
            }
        }
        
        
        public void ShowCommunityEventBufferDurationDialog()
        {
            // The event id comes from the current community event. With no matching config, no
            // dialog is shown.
            SCCommunityEventConfig communityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(SCCommunityEventManager.Instance().GetCommunityEventInfo().GetId());
            
            if (communityEventConfig != null)
            {
                // Both keys are looked up on every call, so the title and description follow the
                // localization that is current when the dialog is requested.
                string communityBufferTimerTitle = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_BUF_TME_HD");
                string communityBufferTimerDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_BUF_TME_DESC");
                // The abbreviated event name, localized, is inserted into the description format
                // string.
                communityBufferTimerDesc = CUtilities.CStringWithFormat(communityBufferTimerDesc, CLocalizationManager.Instance().GetLocalizedStringForKey(communityEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME")));
                
                // Showing goes through ShowCommunityEventInfoDialog. If an info dialog is already
                // open, the buffer-time title and text are dropped and the open dialog keeps its
                // earlier text.
                ShowCommunityEventInfoDialog(communityBufferTimerTitle, communityBufferTimerDesc);
            }
        }

        public void ShowDailyChallengeFailureWithRewardDialog(int inEventId)
        {
            // If the reward dialog is already attached under tag 15188, inEventId is not applied
            // to it. The existing dialog keeps the id it was opened with and nothing else happens.
            SCDailyChallengeFailureWithRewardDialog challengeOverDialog = CRenderElement_Ext.ChildWithTag<SCDailyChallengeFailureWithRewardDialog>(renderElement, 15188, false);

            if (challengeOverDialog == null)
            {
                challengeOverDialog = SCDialogManager.Instance.LoadDialogFor<SCDailyChallengeFailureWithRewardDialog>("main_ui/challenge_reward_dialog", 90, null, HandleTouchEndEvent);
                // The event id is set before the dialog is set up and shown.
                challengeOverDialog.SetEventId(inEventId);
                SCDialogManager.Instance.SetupAndShowDialog(challengeOverDialog.dialogScene, renderScene, renderElement, 15188u, 90u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                // Release is the last step for a newly built reward dialog, after the event id has
                // been set and the dialog shown.
                challengeOverDialog.renderElement.Release();
            }
        }


        public void ShowFBNativeAdDialog(CFBNativeAd nativeAd)
        {
            // This method reuses the dialog it finds under tag 15069. The community event info
            // dialog instead ignores new content when one already exists.
            SCFBNativeAdDialog nativeAdDialog = CRenderElement_Ext.ChildWithTag<SCFBNativeAdDialog>(renderElement, 15069, false);

            // An existing native ad dialog is reused. It gets the new ad and is made visible again
            // instead of being rebuilt.
            if (nativeAdDialog == null)
            {
                nativeAdDialog = SCDialogManager.Instance.LoadDialogFor<SCFBNativeAdDialog>("main_ui/native_ad_dialog", 95, null, HandleTouchEndEvent);
                SCDialogManager.Instance.SetupAndShowDialog(nativeAdDialog.dialogScene, renderScene, renderElement, 15069u, 95u, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                // On a new dialog the ad is applied after SetupAndShowDialog. On reuse it is
                // applied before the dialog is made visible again.
                nativeAdDialog.SetupWithNativeAd(nativeAd);
                nativeAdDialog.renderElement.Release();
            }
            else
            {
                nativeAdDialog.SetupWithNativeAd(nativeAd);
                // A reused dialog may have been hidden, so it is made visible explicitly. The
                // new-dialog path relies on SetupAndShowDialog to show it.
                nativeAdDialog.renderElement.SetIsVisible(true);
            }
        }

        /// <summary>
        /// The specific decorative subtype groups must stay ahead of the general decorative branch
        /// near the end of this chain. Otherwise walls, floors and pillars would fall through to
        /// eUIAddNewDecorative. If no game entity matches the type and id, nothing changes: neither
        /// the add-new type nor the UI mode is set.
        /// </summary>
        public void ChangeUIModeForAddNew(SCGameEntityTypes inGameEntityType, uint inEntityId, bool isForUpgrade = false)
        {
            // The entity is looked up by both the type and the id passed in. The branch tests
            // below compare against inGameEntityType, not against the type stored on the entity.
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);
            // This is the default mode. Branches that set only newMode, such as farm subtypes 2
            // and 3 or actor subtypes 3 and 4, leave mUIModeAddNewType holding whatever it was
            // before.
            SCUserInterfaceMode newMode = SCUserInterfaceMode.eUIModeAddNew;

            if (gameEntity != null)
            {
                // Subtypes are compared in groups of numbers. A decorative entity whose subtype is
                // in none of the groups falls to the general decorative branch at the end.
                uint inGameEntitySubType = gameEntity.GetEntitySubType();

                // For example, decorative subtype 16 matches this first group and sets
                // eUIAddNewBaseWall. Decorative subtype 6 matches no group and ends as
                // eUIAddNewDecorative.
                if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 2) || (inGameEntitySubType == 16) || (inGameEntitySubType == 27)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewBaseWall;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 3) || (inGameEntitySubType == 14) || (inGameEntitySubType == 25)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewBaseFloor;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 4) || (inGameEntitySubType == 17) || (inGameEntitySubType == 28)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewSpecialWall;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 5) || (inGameEntitySubType == 15) || (inGameEntitySubType == 26)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewSpecialFloor;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 9) || (inGameEntitySubType == 19) || (inGameEntitySubType == 30)))
                {
                    // This branch and the next two test separate subtype groups that all yield
                    // eUIAddNewWallDecorative.
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewWallDecorative;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 12) || (inGameEntitySubType == 20) || (inGameEntitySubType == 31)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewWallDecorative;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 22) || (inGameEntitySubType == 23) || (inGameEntitySubType == 33)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewWallDecorative;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 10) || (inGameEntitySubType == 21) || (inGameEntitySubType == 32)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewPillar;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) && ((inGameEntitySubType == 1) || (inGameEntitySubType == 34))) 
                {
                    // Subtypes 1 and 34 are the only ones in this method whose add-new path counts
                    // placed objects against a cap. Every other branch sets its type or mode
                    // without counting.
                    uint currentNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                    // This is one less than the garden restaurant's constructed level. For subtype
                    // 34, for example, a current level of 20 and a garden constructed level of 12
                    // give 20 - 11 = 9 as the level used for the quantity cap.
                    int gardenRestaurantconstructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
                    
                    // The unsigned level is cast to int so the garden offset can be subtracted.
                    // For subtype 1 the offset is not applied, so a level of 20 stays 20.
                    int constructedLevel = (int)currentNumber;
                    
                    if (inGameEntitySubType == 34)
                    {
                        constructedLevel -= gardenRestaurantconstructedLevel;
                    }
                    
                    // Type and subtype are read from the entity here. The same pair is passed to
                    // both the cap lookup and the placed-object query, so the cap and the count
                    // are measured on the same key.
                    SCGameEntityTypes type = gameEntity.GetEntityType();
                    inGameEntitySubType = gameEntity.GetEntitySubType();
                    // The cap depends on the level computed above, so subtype 1 and subtype 34 can
                    // get different limits at the same player level.
                    int maxCount = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(type, (int)inGameEntitySubType, constructedLevel);
                    
                    // Every placed object of this subtype counts toward the cap, including ones
                    // already on the map.
                    List<SCGameObject> gameObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(type, inGameEntitySubType, false);
                    // For example, a cap of 5 with 4 objects placed gives eUIAddNewDecorative in
                    // eUIModeAddNew. With 5 placed and no upgrade request, the else branch runs
                    // instead.
                    int gameObjectsAddedCount = gameObjectsList.Count;
                    
                    // An upgrade request bypasses the cap, so an upgrade is allowed even when the
                    // player already has the maximum count.
                    if (gameObjectsAddedCount < maxCount || isForUpgrade == true)
                    {
                        // The plain add path and the upgrade path both use eUIAddNewDecorative as
                        // the add type. They differ only in the mode passed to ShowUIMode.
                        mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewDecorative;

                        if (isForUpgrade == true)
                        {
                            newMode = SCUserInterfaceMode.eUIModeUpgrade;
                        }
                    }
                    else
                    {
                        if (gameObjectsAddedCount >= maxCount)
                        {
                            // At or over the cap without an upgrade, the mode becomes
                            // eUIModeUpgradeStart and mUIModeAddNewType is not written, so it
                            // keeps its previous value.
                            newMode = SCUserInterfaceMode.eUIModeUpgradeStart;
                        }
                        else
                        {
                            newMode = SCUserInterfaceMode.eUIModeGamePlay;
                        }
                    }
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) && (inGameEntitySubType == 1))
                {
                    // Farm subtype 1 maps to eUIAddNewSoil. Subtypes 4 and 5 share eUIAddNewTree
                    // in the next branch.
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewSoil;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) && ((inGameEntitySubType == 4) || (inGameEntitySubType == 5)))
                {
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewTree;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) && ((inGameEntitySubType == 2) || (inGameEntitySubType == 3)))
                {
                    // These farm subtypes switch to gameplay mode rather than to any add-new mode.
                    newMode = SCUserInterfaceMode.eUIModeGamePlay;
                }
                else if ((inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeActor) && ((inGameEntitySubType == 3) || (inGameEntitySubType == 4)))
                {
                    newMode = SCUserInterfaceMode.eUIModeGamePlay;
                }
                else if (inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
                {
                    // Every appliance maps to eUIAddNewStation. Its subtype is never checked.
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewStation;
                }
                else if (inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                {
                    // Decorative subtypes listed in no group above, such as 6, land here. Entity
                    // types that match no branch at all, such as storage, still reach ShowUIMode
                    // with eUIModeAddNew and the previous add type.
                    mUIModeAddNewType = SCUIModeAddNewType.eUIAddNewDecorative;
                }
                
                // The mode switch happens only after mUIModeAddNewType is set, so ShowUIMode sees
                // the new add type.
                ShowUIMode(newMode);
            }
        }
        
        /// <summary>
        /// This only acts while the UI is in rearrange mode; a selection in any other mode is
        /// ignored. inEntity is dereferenced without a null check.
        /// </summary>
        public void GameObjectSelected(SCGameEntity inEntity)
        {
            // Each matched branch hides the redesign UI, then sets the rearrange type, and only
            // then shows the placement button, so the button appears with the type already chosen.
            if (mUIMode == SCUserInterfaceMode.eUIModeRearrange)
            {
                // Type and subtype are both compared as unsigned values. Entity types with no
                // branch below, such as store or terrain, leave the selection unhandled even in
                // rearrange mode.
                uint entityType = (uint) inEntity.GetEntityType();
                uint entitySubType = inEntity.GetEntitySubType();

                // The decorative subtype groups mirror those in ChangeUIModeForAddNew, but map to
                // rearrange types instead of add-new types.
                if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                    ((entitySubType == 4) || (entitySubType == 17) || (entitySubType == 28)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeSpecialWall;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         ((entitySubType == 5) || (entitySubType == 15) || (entitySubType == 26)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeSpecialFloor;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         ((entitySubType == 9) || (entitySubType == 19) || (entitySubType == 30)))
                {
                    ShowRedesignSceneUI(false);
                    // Three separate subtype groups share eUIRearrangeWallDecorative, the same
                    // grouping as in the add-new chain.
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeWallDecorative;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         ((entitySubType == 12) || (entitySubType == 20) || (entitySubType == 31)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeWallDecorative;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         ((entitySubType == 22) || (entitySubType == 23) || (entitySubType == 33)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeWallDecorative;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         ((entitySubType == 10) || (entitySubType == 21) || (entitySubType == 32)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangePillar;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeFarmItems) && (entitySubType == 1))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeSoil;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeFarmItems) &&
                         ((entitySubType == 4) || (entitySubType == 5)))
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeTree;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeFarmItems) &&
                         ((entitySubType == 2) || (entitySubType == 3)))
                {
                    // Farm subtypes 2 and 3 are rearrangeable as seeds here. ChangeUIModeForAddNew
                    // sends the same subtypes straight to gameplay mode.
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeSeed;
                    ShowGameObjectPlacementButton();
                }
                else if (entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeAppliance)
                {
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeStation;
                    ShowGameObjectPlacementButton();
                }
                else if ((entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeDecorative) &&
                         (entitySubType != 2) && (entitySubType != 16) && (entitySubType != 27) &&
                         (entitySubType != 3) && (entitySubType != 14) && (entitySubType != 25))
                {
                    // This catch-all takes decorative subtypes missing from the groups above, such
                    // as 1 and 34. It excludes the subtypes that ChangeUIModeForAddNew maps to
                    // eUIAddNewBaseWall and eUIAddNewBaseFloor, so selecting one of those in
                    // rearrange mode changes nothing.
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeDecorative;
                    ShowGameObjectPlacementButton();
                }
                else if (entityType == (uint) SCGameEntityTypes.eSCGameEntityTypeStorage)
                {
                    // Storage gets a rearrange type here but has no branch of its own in
                    // ChangeUIModeForAddNew.
                    ShowRedesignSceneUI(false);
                    mUIModeRearrangeType = SCUIModeRearrangeType.eUIRearrangeStorage;
                    ShowGameObjectPlacementButton();
                }
            }
        }
        
        /// <summary>
        /// Taps arriving through this overload never open storage panels with all views showing.
        /// </summary>
        public void ObjectSelectedWithID(uint inObjectID)
        {
            ObjectSelectedWithID(inObjectID, false);
        }

        /// <summary>
        /// Routes a tapped map object to the panel for its entity type. Most panels are found by
        /// tag first and only built when absent, so a repeat tap does not stack a second copy.
        /// </summary>
        public void ObjectSelectedWithID(uint inObjectID, bool inShouldAutomaticallyShowAllViews)
        {
            // Other dialogs are hidden first, so only the panel opened below is showing.
            HideActiveUIDialogs();

            // An unknown id gives a null object. The entity is then read only when the object
            // exists, so neither lookup dereferences null.
            SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            SCGameEntity gameEntity = (gameObject != null) ? gameObject.GetGameEntityRef() : null;
            
            // A missing object or an object without an entity is ignored.
            if ((gameObject != null) && (gameEntity != null))
            {
                // Dispatch is by entity type first, then by subtype inside the store, terrain and
                // storage branches.
                SCGameEntityTypes gameEntityType = gameEntity.GetEntityType();
                // The subtype is read once here. Only the store, terrain and storage branches use
                // it; the appliance and farm branches ignore it.
                uint gameEntitySubType = gameEntity.GetEntitySubType();
                
                if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
                {
                    // The casts here assume every appliance object is an SCCookingStationObject.
                    if (((SCCookingStationObject) gameObject).IsAvailableForCooking() == true)
                    {
                        // A cook scene is created only when no child with tag 15018 exists, which
                        // is the tag passed to SetupAndShowDialog below.
                        SCRecipeCookScene recipeCookScene = CRenderElement_Ext.ChildWithTag<SCRecipeCookScene>(renderElement, 15018, false);
                        
                        if (recipeCookScene == null)
                        {
                            //Since the game is zoomed out x2 we need to offset the mouse click
                            CPoint approxTilePt = gameObject.GetTilePosition();
                            // The cast to SCTiledGameEntity assumes the entity has a tiled
                            // footprint. The same assumption is made in each branch below that
                            // reads a dimension.
                            CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                            // Subtracting half the footprint moves the point toward the
                            // footprint's centre. For example, a 4 x 2 appliance at tile (10, 10)
                            // gives (8, 9).
                            approxTilePt.x -= appDimen.width/2;
                            approxTilePt.y -= appDimen.height/2;
                            
                            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                            // The tile coordinate is turned into a map position and then into a
                            // screen point. SetupAndShowDialog uses that point to show the cook
                            // scene in place of the default point.
                            CPoint tapTilePt = tileMapScene.GetTileMapInfo().PositionForTileCoord(approxTilePt);
                            CPoint screenPoint = tileMapScene.GetScreenPoint(tapTilePt);
                            
                            // The lite UI flag picks the lower-detail prefab; both are shown under
                            // the same tag and z order.
                            if (SCRecipeCookScene.IsLiteUI == false)
                            {
                                // Both prefabs are loaded with 30, the same value later passed as
                                // the z order to SetupAndShowDialog.
                                recipeCookScene = SCDialogManager.Instance.LoadDialogFor<SCRecipeCookScene>("main_ui/appliance_cook_scene", 30, null, HandleTouchEndEvent);
                            }
                            else
                            {
                                recipeCookScene = SCDialogManager.Instance.LoadDialogFor<SCRecipeCookScene>("main_ui/_low/appliance_cook_scene", 30, null, HandleTouchEndEvent);
                            }
                            
                            SCDialogManager.Instance.SetupAndShowDialog(recipeCookScene.dialogScene, 
                                                                        renderScene,
                                                                        renderElement,
                                                                        15018u,
                                                                        30u,
                                                                        screenPoint,
                                                                        0, 0);
                            
                            // Recipe details are loaded after the dialog is set up and shown.
                            recipeCookScene.LoadRecipeDetailsFor((int)inObjectID);
                            recipeCookScene.renderElement.Release();
                        }
                        else
                        {
                            // On this path LoadRecipeDetailsFor is not called, so inObjectID is
                            // not applied to the scene that is made visible.
                            recipeCookScene.renderElement.SetIsVisible(true);
                        }
                    }
                    else
                    {
                        // A station that cannot cook shows the delivery status panel only while it
                        // is in the new state. In any other state, the tap does nothing.
                        if (((SCCookingStationObject) gameObject).GetObjectState() == SCCookingStationObject.OBJECT_STATE_NEW)
                        {
                            // The delivery panel is only built when no child with tag 15020
                            // exists. When one exists, this tap does nothing further.
                            SCApplianceDeliveryStatusScene applicanceDeliver = CRenderElement_Ext.ChildWithTag<SCApplianceDeliveryStatusScene>(renderElement, 15020, false);

                            if (applicanceDeliver == null)
                            {
                                // This panel is built by hand rather than through the dialog
                                // manager. Its tag, z order and sorting layer are therefore set
                                // explicitly below, and the tag must match the lookup above.
                                CRenderElement statusElement = SCSchemaManager.Instance.LoadScenePrefab("main_ui/appliance_delivery_status", "StoreScenes", null, HandleTouchEndEvent);

                                // The scene component is added to the loaded prefab's game object.
                                // Its renderElement is what gets attached, positioned, tagged and
                                // released below.
                                applicanceDeliver = statusElement.gameObject.AddComponent<SCApplianceDeliveryStatusScene>();

                                // The panel is attached under renderElement before its frame is
                                // read and rewritten.
                                renderElement.AddChild(applicanceDeliver.renderElement, false);
                                
                                CRect uiCenterPos = applicanceDeliver.renderElement.GetFrame();
                                // This centres the panel horizontally and places its bottom edge
                                // at the vertical middle of the screen. For example, a screen
                                // height of 768 and a panel height of 200 give origin.y = 384 -
                                // 200 = 184.
                                uiCenterPos.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2.0f - uiCenterPos.size.width / 2.0f;
                                uiCenterPos.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height / 2.0f - uiCenterPos.size.height;
                                applicanceDeliver.renderElement.SetFrame(uiCenterPos, true);
                                
                                //Center the station on screen
                                SCTileMapScene gameScene = SCUserInterfaceManager.Instance().GetGameScene();
                                // The map scrolls to the footprint-centre point, using the same
                                // half-footprint offset as the cook scene path. This only happens
                                // when the panel is first built.
                                CPoint approxTilePt = gameObject.GetTilePosition();
                                CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                                approxTilePt.x -= appDimen.width/2;
                                approxTilePt.y -= appDimen.height/2;
                                gameScene.MoveToPoint(approxTilePt, null, false);
                                
                                // Z order 30 and tag 15020 are set by hand. The tag must equal the
                                // ChildWithTag lookup above, or every tap would build another
                                // panel.
                                applicanceDeliver.renderElement.SetZOrder(30);
                                applicanceDeliver.renderElement.SetTag(15020);
                                
                                // The object id is narrowed from uint to int for SetupScene.
                                applicanceDeliver.SetupScene(renderScene, (int)inObjectID);
                                // The sorting layer is set to StoreScenes, the same layer name the
                                // prefab was loaded with.
                                applicanceDeliver.renderElement.UpdateSortingLayer("StoreScenes", true);
                                // Release comes only after setup and sorting-layer changes, the
                                // same order used for the crop and plot panels.
                                applicanceDeliver.renderElement.Release();
                            }                           
                        }
                    }
                }
                else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                {
                    // As with the delivery panel, the crop status panel is built only when absent.
                    // A repeat tap while the panel is present neither rebuilds it nor scrolls the
                    // map.
                    SCCropStatusScene cropStatusScene = CRenderElement_Ext.ChildWithTag<SCCropStatusScene>(renderElement, 15019, false);
                    
                    if (cropStatusScene == null)
                    {
                        CRenderElement statusElement = SCSchemaManager.Instance.LoadScenePrefab("main_ui/crop_status", "StoreScenes", null, HandleTouchEndEvent);
                        
                        cropStatusScene = statusElement.gameObject.AddComponent<SCCropStatusScene>();
                        
                        renderElement.AddChild(cropStatusScene.renderElement, false);
                        
                        CRect uiCenterPos = cropStatusScene.renderElement.GetFrame();
                        // This uses the same placement rule as the delivery panel: centred
                        // horizontally, with the bottom edge at mid-height.
                        uiCenterPos.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2.0f - uiCenterPos.size.width / 2.0f;
                        uiCenterPos.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height / 2.0f - uiCenterPos.size.height;
                        cropStatusScene.renderElement.SetFrame(uiCenterPos, true);
                        
                        //Center the station on screen
                        SCTileMapScene gameScene = SCUserInterfaceManager.Instance().GetGameScene();
                        CPoint approxTilePt = gameObject.GetTilePosition();
                        // Unlike the appliance paths, the crop path subtracts the full footprint,
                        // not half of it, before scrolling.
                        CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                        
                        // A flipped crop swaps its footprint axes, so height is subtracted from x
                        // and width from y. A 2 x 1 footprint at (6, 6) gives (5, 4) when flipped
                        // and (4, 5) when not.
                        if (gameObject.GetIsObjectFlipped() == true)
                        {
                            approxTilePt.x -= appDimen.height;
                            approxTilePt.y -= appDimen.width;
                        }
                        else
                        {
                            approxTilePt.x -= appDimen.width;
                            approxTilePt.y -= appDimen.height;
                        }
                        
                        gameScene.MoveToPoint(approxTilePt, null, false);
                        
                        cropStatusScene.renderElement.SetZOrder(30);
                        // Tag 15019 must match the lookup at the top of this branch so that a
                        // second tap finds the panel.
                        cropStatusScene.renderElement.SetTag(15019);
                        
                        cropStatusScene.SetupScene(renderScene, (int)inObjectID);
                        cropStatusScene.renderElement.UpdateSortingLayer("StoreScenes", true);
                        cropStatusScene.renderElement.Release();
                    }
                }
                else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeStore)
                {
                    //if ingredient shop
                    if ((gameEntitySubType != 5) && (gameEntitySubType != 3))
                    {
                        // Every store subtype except 3 and 5 opens the ingredients scene at the
                        // building's screen point. Subtype 5 has no branch, so tapping it only
                        // hides the active dialogs.
                        CPoint approxTilePt = gameObject.GetTilePosition();
                        CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                        approxTilePt.x -= appDimen.width/2;
                        approxTilePt.y -= appDimen.height/2;
                        
                        SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                        CPoint tapTilePt = tileMapScene.GetTileMapInfo().PositionForTileCoord(approxTilePt);
                        CPoint screenPoint = tileMapScene.GetScreenPoint(tapTilePt);
                        
                        ShowIngredientsScene(gameEntitySubType, screenPoint);
                    }
                    else if (gameEntitySubType == 3)
                    {
                        //Since the game is zoomed out x2 we need to offset the mouse click
                        CPoint approxTilePt = gameObject.GetTilePosition();
                        CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                        
                        // Adding 1 before halving rounds the offset up. For example, a 3 x 3
                        // footprint shifts by 2 on each axis instead of 1.
                        approxTilePt.x -= ((appDimen.width + 1)/2);
                        approxTilePt.y -= ((appDimen.height + 1)/2);
                        
                        // The level is read once and compared against the gate below.
                        int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                        // The chef store is level-gated at 9. The checks run in this order: level
                        // lock, then the temporary disable (which the active tutorial bypasses),
                        // then offline local save. The store opens only if all of them pass.
                        int chefLevel = 9;
                        
                        // The level gate is checked first. A player below level 9 sees the lock
                        // even when the store is also disabled or the game is offline.
                        if (currentLevelNumber < chefLevel)
                        {
                            string unlockText = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                            // The unlock text is formatted with 9. A level 8 player sees it, while
                            // a level 9 player passes on to the next check.
                            string unlocksAtLevel = CUtilities.CStringWithFormat(unlockText, chefLevel);

                            // The locked dialog receives the tile point, not a screen point. Its
                            // last argument is false here and true for the temporary disable
                            // below.
                            ShowLockedDialog(gameEntity.GetEntityName(), unlocksAtLevel, approxTilePt, false);
                        }
                        else if(SCGameVariablesConfigManager.Instance().IsChefStoreDisabled() && !SCTutorialManager.Instance().GetIsTutorialActive())
                        {
                            // The duration is read from the game variables config each time the
                            // disabled store is tapped.
                            int duration = SCGameVariablesConfigManager.Instance().GetDisableChefStoreDuration();
                            string temporarilyUnavailable = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL");
                            string unlocksInDuration = string.Empty;

                            // The duration is divided as seconds. At 60 minutes or more, whole
                            // hours are shown with the remainder dropped. For example, 5400 gives
                            // 90 minutes, shown as 1 hour, and 1800 gives 30 minutes.
                            int minutes = duration / 60;
                            
                            // At exactly 3600 seconds, minutes is 60 and the hours text is used.
                            // At 3599 seconds, minutes is 59 and the minutes text is used.
                            if(minutes >= 60)
                            {
                                // Hours use integer division, so 7199 seconds gives 119 minutes
                                // and is shown as 1 hour.
                                int hours = minutes / 60;
                                temporarilyUnavailable = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL_HRS");
                                unlocksInDuration = CUtilities.CStringWithFormat(temporarilyUnavailable, hours);
                            }
                            else
                            {
                                temporarilyUnavailable = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL_MINS");
                                unlocksInDuration = CUtilities.CStringWithFormat(temporarilyUnavailable, minutes);
                            }
                            
                            ShowLockedDialog(gameEntity.GetEntityName(), unlocksInDuration, approxTilePt, true);
                        }
                        else if (SCGameTimeManager.Instance().IsInLocalSave() && (SCNetworkInterface.Instance().IsServerReachable() == false)) {
                            //Show please go back online message.
                            SCUtilities.ShowAlertDialogForString(gameEntity.GetEntityName(), CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SERVICE_NOW"), 100, "RETRY_LATER", string.Empty);
                        }
                        else 
                        {
                            // The tutorial handler is told about the tap before the store scene
                            // opens.
                            SCTutorialManager.Instance().GetTutorialHandler().ChefStoreTappedCallback();
                            
                            // The screen point is computed only on the path that actually opens
                            // the chef store. The locked and offline paths use the tile point or
                            // no point at all.
                            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                            CPoint tapTilePt = tileMapScene.GetTileMapInfo().PositionForTileCoord(approxTilePt);
                            CPoint screenPoint = tileMapScene.GetScreenPoint(tapTilePt);
                            
                            ShowChefStoreScene(screenPoint);
                        }
                    }
                }
                else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeTerrain)
                {
                    // Only terrain subtype 8 responds to taps.
                    if (gameEntitySubType == 8)
                    {
                        SCTerrainConstructScene terrainConstruct = CRenderElement_Ext.ChildWithTag<SCTerrainConstructScene>(renderElement, 22011, false);
                        
                        if (terrainConstruct == null)
                        {
                            // The plot panel follows the same hand-built pattern as the crop and
                            // delivery panels, under tag 22011.
                            CRenderElement statusElement = SCSchemaManager.Instance.LoadScenePrefab("main_ui/plot_buy", "StoreScenes", null, HandleTouchEndEvent);
                            
                            terrainConstruct = statusElement.gameObject.AddComponent<SCTerrainConstructScene>();
                            
                            renderElement.AddChild(terrainConstruct.renderElement, false);
                            
                            CRect uiCenterPos = terrainConstruct.renderElement.GetFrame();
                            uiCenterPos.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2.0f - uiCenterPos.size.width / 2.0f;
                            uiCenterPos.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height / 2.0f - uiCenterPos.size.height;
                            terrainConstruct.renderElement.SetFrame(uiCenterPos, true);
                            
                            terrainConstruct.renderElement.SetZOrder(30);
                            terrainConstruct.renderElement.SetTag(22011);
                            
                            // This SetupScene takes the uint id directly, while the crop and
                            // delivery panels are given it as int.
                            terrainConstruct.SetupScene(renderScene, inObjectID);
                            terrainConstruct.renderElement.UpdateSortingLayer("StoreScenes", true);
                            terrainConstruct.renderElement.Release();
                        }
                    
                        //Center the terrain on the screen
                        SCTileMapScene gameScene = SCUserInterfaceManager.Instance().GetGameScene();
                        // Unlike the crop and delivery panels, this scroll runs on every tap of
                        // subtype 8, even when the panel already exists.
                        CPoint approxTilePt = gameObject.GetTilePosition();
                        CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                        
                        // The full footprint is subtracted. For example, a 4 x 4 plot at tile (10,
                        // 10) scrolls to (6, 6).
                        approxTilePt.x -= appDimen.width;
                        approxTilePt.y -= appDimen.height;
                        
                        gameScene.MoveToPoint(approxTilePt, null, false);
                    }
                }
                else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeStorage)
                {
                    // Storage computes its screen point the same way as appliances: half-footprint
                    // offset, then tile to map position to screen point.
                    CPoint approxTilePt = gameObject.GetTilePosition();
                    CSize appDimen = ((SCTiledGameEntity) gameEntity).GetDimension();
                    approxTilePt.x -= appDimen.width/2;
                    approxTilePt.y -= appDimen.height/2;
                    
                    SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                    CPoint tapTilePt = tileMapScene.GetTileMapInfo().PositionForTileCoord(approxTilePt);
                    CPoint screenPoint = tileMapScene.GetScreenPoint(tapTilePt);
                    
                    // Subtypes 4 and 5 reuse the refrigerator scene but never auto-show all views.
                    // Unlisted subtypes open nothing.
                    if (gameEntitySubType == 1)
                    {
                        // inShouldAutomaticallyShowAllViews reaches only subtypes 1, 2 and 3.
                        // Storage subtypes outside 1 to 5 open nothing.
                        ShowRecipeStoreScene(inObjectID, screenPoint, inShouldAutomaticallyShowAllViews);
                    }
                    else if (gameEntitySubType == 2)
                    {
                        ShowStoreRefrigeratorScene(inObjectID, screenPoint, inShouldAutomaticallyShowAllViews);
                    }
                    else if (gameEntitySubType == 3)
                    {
                        ShowStoreWoodenCabinetScene(inObjectID, screenPoint, inShouldAutomaticallyShowAllViews);
                        
                    }
                    else if (gameEntitySubType == 4)
                    {
                        ShowStoreRefrigeratorScene(inObjectID, screenPoint, false);
                    }
                    else if (gameEntitySubType == 5)
                    {
                        ShowStoreRefrigeratorScene(inObjectID, screenPoint, false);
                    }
                    
                }
                else if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial)
                {
                    
                }
            }
        }

    }
    #endregion
    
}
