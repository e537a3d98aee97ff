/*
 * Keeps one lazily created instance that sits between game logic and the current scene's UI layer
 * and tile-map layer. Most methods look up those two components on each call through
 * GetUserInterfaceScene and GetGameScene and forward to them, sometimes also notifying the
 * tutorial handler or sending events. ShowSpecialObjectOfType and OrderBoothOrGuyTapped decide
 * what to show for a tapped object: a lock dialog, an unlocked screen or an order-status scene,
 * based on entity type and ID, star rating, level and order state. ShowFriendScene and
 * ShowUserScene record which player's scene to load next, and LoadUnloadScene later reads that
 * record to rebuild the scene. The rest converts world coordinates into UI space and caches
 * per-dialog state and the UI screen size.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCUserInterfaceManager
    {
        // -- Functions -- //
        public static float kUIBottomPanelMoveUpDownSpeed = 0.2f;
        public static float kUIBottomMainMenuOpenSpeed = 0.94f;
        public static float kUIBottomMainMenuCloseSpeed = 0.36f;
        public static bool ShouldCheck=true;
        /// <summary>
        /// Creates the single instance on the first call and returns that same object afterwards;
        /// the private constructor stops other code from making more.
        /// </summary>
        public static SCUserInterfaceManager Instance()
        {
            if (_instance == null)
            {
                _instance = new SCUserInterfaceManager();
            }

            return _instance;
        }

        public void InformGameObjectSelected(SCGameEntity inEntity)
        {
            // Forwards the entity to the current UI scene; it resolves the scene at call time, so
            // the call goes to whichever scene is current.
            this.GetUserInterfaceScene().GameObjectSelected(inEntity);
        }

        public void ShowRecipePreparationUIWithID(uint inObjectID)
        {
            // The tutorial handler is told about the tap before the UI reacts, so tutorial state
            // is updated when the selection is handled.
            SCTutorialManager.Instance().GetTutorialHandler().CookingStationTappedCallback(inObjectID);
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);
        }

        public void ShowCropStatusUIWithID(uint inObjectID)
        {
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);
        }

        public void ShowIngredientStoreUIWithID(uint inObjectID)
        {
            SCTutorialManager.Instance().GetTutorialHandler().IngredientsStoreTappedCallback(inObjectID);
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);

            // Looks up the object again after the UI call so the store-tapped event can carry the
            // entity's name; no event is sent if the object or its entity is missing.
            SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            if (gameObj != null)
            {
                SCGameEntity gameEntity = gameObj.GetGameEntityRef();
                if (gameEntity != null)
                {
                    SCEventManager.Instance.SendIngrediantStoreTappedEvent(gameEntity.GetEntityName());
                }
            }
        }

        public void ShowApplianceDeliveryStatusUIWithID(uint inObjectID)
        {
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);
        }

        public void ShowStorageUIWithID(uint inObjectID, bool inShouldAutomaticallyShowAllViews = false)
        {
            // The optional flag is passed to the UI scene unchanged; callers that omit it get
            // false.
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID, inShouldAutomaticallyShowAllViews);
        }

        public void ShowSpecialObjectStatusUIWithID(uint inObjectID)
        {
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);
        }

        public void ShowPlacementControls()
        {
            this.GetUserInterfaceScene().ShowObjectPlacementScene();
        }

        public void HidePlacementControlAndShowRedesignScene()
        {
            this.GetUserInterfaceScene().HideRedesignControl();
        }

        public void HidePlacementControls()
        {
            this.GetUserInterfaceScene().HideGameObjectPlacementButton();
        }

        public void HideActiveDialog()
        {
            this.GetUserInterfaceScene().HideActiveUIDialogs();
        }

        public void HideBigUiDialog()
        {
            this.GetUserInterfaceScene().HideBigUiDialogs();
        }

        public void SetGeneralTextElement(string inText, CRect inColor)
        {
            this.GetUserInterfaceScene().SetGeneralTextElement(inText, inColor);
        }

        public void ShowTerrainConstructionDialog(uint inObjectID)
        {
            // Terrain construction uses the same ID-based selection path as the other
            // Show...WithID methods, unlike ShowTerrainUnderConstructionDialog below, which calls
            // a dedicated method.
            this.GetUserInterfaceScene().ObjectSelectedWithID(inObjectID);
        }

        public void ShowTerrainUnderConstructionDialog(uint inObjectID)
        {
            this.GetUserInterfaceScene().ShowTerrainUnderConstructionDialog(inObjectID);
        }

        // this function asssumes the entity is of SCSpecialObject type and casts to access it's information.
        public void ShowSpecialObjectOfType(uint inSpecialType, uint inObjectID)
        {
            // Entity type, entity ID, tile position and dimensions drive the branch taken below;
            // the entity is cast to SCTiledGameEntity so that its dimensions and unlock level can
            // be read.
            SCGameObject sceneObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            SCTiledGameEntity entity = (SCTiledGameEntity)sceneObject.GetGameEntityRef();
            CPoint entityPos = sceneObject.GetTilePosition();

            CSize entityDims = entity.GetDimension();
            // Moves the anchor from the object's tile position back by half its footprint, rounded
            // up, so lock dialogs sit relative to the object's area; e.g. width 3 at x 10 gives 10
            // - (3+1)/2 = 8.
            entityPos.x -= (entityDims.width + 1) / 2;
            entityPos.y -= (entityDims.height + 1) / 2;

            if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeSpecial)
            {
                // The unlock star rating for this item is also used to look up the star-rating
                // details, whose goal level decides the wording of the lock text.
                int unlockStarRating = SCStarRatingConfigManager.Instance().GetUnlockStarRatingForItem(entity.GetEntityID());

                int currentStarRating = (int)SCUserDetailsManager.Instance.GetStarRating();

                SCStarRating starRating = SCStarRatingConfigManager.Instance().GetStarRatingDetails((uint)unlockStarRating);

                string dialogText = string.Empty;

                // If that star rating has a nonzero goal level, the text names the level;
                // otherwise it names the star rating itself, so the same lock dialog can show
                // either kind of requirement.
                if (starRating != null && starRating.GetGoalLevel() != 0)
                {
                    string format = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                    dialogText = CUtilities.CStringWithFormat(format, starRating.GetGoalLevel());
                }
                else
                {
                    string format = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR_LEVEL");
                    dialogText = CUtilities.CStringWithFormat(format, unlockStarRating);
                }

                // inSpecialType picks the behaviour. Cases 2 to 6 all compare the current and
                // unlock star ratings and show the lock dialog when the player is below the unlock
                // rating. Case 1 does not check the rating, and cases 3 and 5 do nothing when
                // unlocked.
                switch (inSpecialType)
                {
                    case 1:

                        SCEventManager.Instance.SendEvent(SCEventNames.MENU_STAND_TAPPED, string.Empty);
                        SCEventManager.Instance.SendApsalarEvent(SCEventNames.MENU_STAND_TAPPED_APSALAR, string.Empty);

                        // While the tutorial handler reports it is showing the menu-stand
                        // tutorial, the recipe menu opens with the fixed argument 7001 instead of
                        // the appetizer subtype, and the tutorial callback fires after the menu is
                        // shown either way.
                        if (SCTutorialManager.Instance().GetTutorialHandler().IsShowingMenuStandTut())
                        {
                            this.GetUserInterfaceScene().ShowRecipeMenu(7001);
                        }
                        else
                        {
                            this.GetUserInterfaceScene().ShowRecipeMenu(SCRecipeSubTypes.eSCRecipeTypeAppetizer, 0);
                        }
                        SCTutorialManager.Instance().GetTutorialHandler().MenuStandTappedCallback();
                        break;
                    case 2:
                        // Example: current rating 2, unlock rating 3 gives 2 < 3, so the lock
                        // dialog and the locked event are shown; at rating 3 or above the wine
                        // counter opens.
                        if (currentStarRating < unlockStarRating)
                        {
                            this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_LOCKED_WINECOUNTER_APSALAR, string.Empty);
                        }
                        else
                        {
                            SCEventManager.Instance.SendEvent(SCEventNames.UTILITIES_OPENED_WINECOUNTER, string.Empty);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_OPENED_WINECOUNTER_APSALAR, string.Empty);
                            this.GetUserInterfaceScene().ShowWineCounterUI(inObjectID);
                        }
                        break;
                    case 3:
                        if (currentStarRating < unlockStarRating)
                        {
                            this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                        }
                        break;
                    case 4:
                        if (currentStarRating < unlockStarRating)
                        {
                            this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_LOCKED_SINGER_STAGE_APSALAR, string.Empty);
                        }
                        else
                        {
                            SCEventManager.Instance.SendEvent(SCEventNames.UTILITIES_OPENED_SINGER_STAGE, string.Empty);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_OPENED_SINGER_STAGE_APSALAR, string.Empty);

                            // The special-object UI is opened only when no child with tag 17003
                            // exists under the UI scene's render element, so a second tap does not
                            // add another copy; the ambience sound still plays every time.
                            SCSpecialObjectUIScene chefActsScene = GetUserInterfaceScene().renderElement.ChildWithTag<SCSpecialObjectUIScene>(17003);
                            if (chefActsScene == null)
                            {
                                this.GetUserInterfaceScene().ShowSpecialObjectUI(inObjectID);
                            }

                            SCAudioManager.SC_PLAY_SFX("starchef_sfx_stage_ambience");
                        }
                        break;
                    case 5:
                        if (currentStarRating < unlockStarRating)
                        {
                            this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                        }
                        break;
                    case 6:
                        if (currentStarRating < unlockStarRating)
                        {
                            this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_LOCKED_PARKING_LOT_APSALAR, string.Empty);
                        }
                        else
                        {
                            SCEventManager.Instance.SendEvent(SCEventNames.UTILITIES_OPENED_PARKINGLOT, string.Empty);
                            SCEventManager.Instance.SendApsalarEvent(SCEventNames.UTILITIES_OPENED_PARKING_LOT_APSALAR, string.Empty);

                            // Unlike case 4, this path calls ShowSpecialObjectUI without first
                            // looking for an existing child.
                            this.GetUserInterfaceScene().ShowSpecialObjectUI(inObjectID);
                            SCAudioManager.SC_PLAY_SFX("starchef_sfx_parking");
                        }

                        break;
                    default:
                        break;
                }
            }
            else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeTerrain)
            {
                // For terrain the entity ID picks the action, and the IDs are tested in order; any
                // ID not listed falls through to the generic lock-dialog branch below.
                if (entity.GetEntityID() == 10086)
                {
                    GetUserInterfaceScene().ShowChangeRestaurantNameDialog(true);
                }
                else if (entity.GetEntityID() == 10095)//Order booth
                {
                    OrderBoothOrGuyTapped(inObjectID);
                }
                else if (entity.GetEntityID() == 10102)
                {
                }
                else if (entity.GetEntityID() == 10116)//Catering plot
                {
                    // The catering plot's tile position is mapped to a terrain group ID, so the
                    // cool-down scene is shown for that group rather than for the object.
                    CPoint tile = sceneObject.GetTilePosition();
                    
                    int groupId = SCTerrainUnlockManager.Instance.GetTerrainGroupID(tile);
                    GetUserInterfaceScene().ShowCateringCoolDownScene(groupId);
                }
                else if (entity.GetEntityID() == 10179)//Community event
                {
                    GetUserInterfaceScene().ShowCommunityEventStatusDialog();
                }
                else
                {
                    int unlockStarRating = SCStarRatingConfigManager.Instance().GetUnlockStarRatingForItem(entity.GetEntityID());
                    int currentStarRating = (int)SCUserDetailsManager.Instance.GetStarRating();
                    int currentLvl = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                    int unlockLvl = entity.GetUnlockLevel();
                    string dialogText = string.Empty;
                    // Builds the lock text in order: a star-rating requirement first, then a level
                    // requirement that replaces it if it also applies, and "COMING_SOON" only when
                    // neither requirement is set.
                    if (unlockStarRating > 0 && unlockStarRating > currentStarRating)
                    {
                        string format = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR");
                        dialogText = CUtilities.CStringWithFormat(format, unlockStarRating);
                    }
                    // Example: unlock star 4 with current 2, and unlock level 10 with current
                    // level 5, ends with the level text; with level 10 reached, the star text
                    // stays.
                    if (unlockLvl > 0 && unlockLvl > currentLvl)
                    {
                        string format = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                        dialogText = CUtilities.CStringWithFormat(format, unlockLvl);
                    }
                    else if (string.IsNullOrEmpty(dialogText))
                    {
                        dialogText = CLocalizationManager.Instance().GetLocalizedStringForKey("COMING_SOON");
                    }
                    
                    this.GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
                }
            }
            else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor)
            {
                // Actor entities respond only for entity subtype 10, which is handled the same way
                // as the order-booth terrain ID above.
                if (entity.GetEntitySubType() == 10) //Orders guy
                {
                    OrderBoothOrGuyTapped(inObjectID);
                }
            }
        }

        public void CateringPlotTapped(int inGroupId)
        {
            // Scans every object with entity ID 10116 and maps each object's tile to its terrain
            // group to find the one whose group matches inGroupId.
            List<SCGameObject> gameObjectsList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10116);

            foreach (SCGameObject gObj in gameObjectsList)
            {
                CPoint tile = gObj.GetTilePosition();
                int groupId = SCTerrainUnlockManager.Instance.GetTerrainGroupID(tile);
                if (groupId == inGroupId)
                {
                    var renderElement = gObj.GetRenderElementRef();
                    // The cool-down scene opens only if the matched object's render element is
                    // visible, and the loop stops at the first match either way, so later objects
                    // in the same group are never checked.
                    if (renderElement.IsVisible())
                    {
                        GetUserInterfaceScene().ShowCateringCoolDownScene(groupId);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Shared by the order-booth terrain and the subtype-10 actor. It first checks the player's
        /// level against the configured unlock level, then the saved order state picks which scene
        /// or dialog to show.
        /// </summary>
        public void OrderBoothOrGuyTapped(uint inObjectID)
        {
            SCGameObject sceneObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
            SCTiledGameEntity entity = (SCTiledGameEntity)sceneObject.GetGameEntityRef();
            CPoint entityPos = sceneObject.GetTilePosition();
            CSize entityDims = entity.GetDimension();
            // Same half-footprint offset as in ShowSpecialObjectOfType, so the anchor is
            // consistent for both entry points.
            entityPos.x -= (entityDims.width + 1) / 2;
            entityPos.y -= (entityDims.height + 1) / 2;

            int currentLvl = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            int unlockLvl = SCGameVariablesConfigManager.Instance().GetOrderNowUnlockLevel();

            if (currentLvl >= unlockLvl)
            {
                int state = SCUserDetailsManager.Instance.GetOrderNowState();

                // When the game is in local save and the server is not reachable, an alert is
                // shown no matter what the order state is, so no order scene opens while offline.
                if (SCGameTimeManager.Instance().IsInLocalSave() && !SCNetworkInterface.Instance().IsServerReachable())
                {
                    SCUtilities.ShowAlertDialogForString(entity.GetEntityName(), CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SERVICE_NOW"), 100, "RETRY_LATER");
                }
                else if (state == 1)
                {
                    // State 1 opens the order scene. In state 3 the delivered scene opens and,
                    // with the tutorial active, the tutorial callback runs and the user state is
                    // saved.
                    GetUserInterfaceScene().ShowOrderNowScene();
                    if (SCTutorialManager.Instance().GetIsTutorialActive())
                    {
                        SCTutorialManager.Instance().GetTutorialHandler().OrderNowCallBoothTappedCallback();
                    }
                }
                else if (state == 2)
                {
                    string ordplc = CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_NOW_ORD_PLACED");
                    string delwait = CLocalizationManager.Instance().GetLocalizedStringForKey("ORD_NOW_DEL_WAIT");
                    // For the waiting message, the tile anchor is turned into a map position,
                    // moved along y by the actor's idle image height, and turned back into a tile
                    // coordinate. The dialog is then anchored offset from the actor's image
                    // instead of at its footprint.
                    CTileMap tileMap = GetGameScene().GetTileMapInfo();
                    CPoint origin = tileMap.PositionForTileCoord(entityPos);
                    CSize actorImgSize = entity.GetImageSize((int)SCActorAnimations.eSCActorAnimIdle);
                    origin.y -= (actorImgSize.height);
                    entityPos = tileMap.TileCoordForPosition(origin);
                    GetUserInterfaceScene().ShowLockedDialog(ordplc, delwait, entityPos);
                }
                else if (state == 3)
                {
                    GetUserInterfaceScene().ShowOrderDeliveredScene();
                    if (SCTutorialManager.Instance().GetIsTutorialActive())
                    {
                        SCTutorialManager.Instance().GetTutorialHandler().OrderNowCallBoothTappedCallback();
                        SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
                    }
                }
                else if (state == 5 || state == 4)
                {
                    GetUserInterfaceScene().ShowOrderDeliveryBreakScene();
                }
            }
            else
            {
                // Below the unlock level, a level-requirement lock dialog is shown, using the same
                // image-height offset as the state 2 branch.
                string format = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
                string dialogText = CUtilities.CStringWithFormat(format, unlockLvl);
                CTileMap tileMap = GetGameScene().GetTileMapInfo();
                CPoint origin = tileMap.PositionForTileCoord(entityPos);
                CSize actorImgSize = entity.GetImageSize((int)SCActorAnimations.eSCActorAnimIdle);
                origin.y -= (actorImgSize.height);
                entityPos = tileMap.TileCoordForPosition(origin);
                GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(), dialogText, entityPos);
            }
        }

        public void ShowGameScene()
        {
            GetGameScene().FinishReordering();
        }

        public void ShowRedesignScene()
        {
            GetGameScene().StartReordering();
        }

        public bool ObjectPlacementConfirmed(out SCGameEntityTypes outGameEntityType, out uint outEntityId)
        {
            uint outObjId = 0;
            // outObjId only reaches the tutorial callback; callers get the entity type and ID
            // through the out parameters and the returned confirmation flag.
            bool isPlaceConfirmed = GetGameScene().ConfirmPlaceObject(out outGameEntityType, out outEntityId, out outObjId);

            if (isPlaceConfirmed)
            {
                // The tutorial callback runs only when the tile map confirms the placement, so a
                // rejected placement does not advance the tutorial.
                SCTutorialManager.Instance().GetTutorialHandler().ObjectPlacementDoneCallback(outEntityId, outObjId);
            }

            return isPlaceConfirmed;
        }

        public void ObjectPlacementCancelled()
        {
            GetGameScene().CancelPlaceObject();
        }

        public void ReplaceAllModifiedWalls()
        {
            this.GetGameScene().UpdateModifiedWalls();
        }

        public void ConfirmAllUpdatedSpecialWalls()
        {
            GetGameScene().UpdateModifiedSpecialWalls();
        }

        public void ConfirmAllUpdatedSpecialFloors()
        {
            GetGameScene().UpdateModifiedSpecialFloors();
        }

        public void ReplaceAllModifiedFloors()
        {
            this.GetGameScene().UpdateModifiedFloors();
        }

        public void ConfirmWallReplacement()
        {
            GetGameScene().ConfirmWallPlacement();
        }

        public void CancelWallReplacement()
        {
            GetGameScene().CancelWallPlacement();
        }

        public void ConfirmFloorReplacement()
        {
            GetGameScene().ConfirmFloorPlacement();
        }

        public void CancelFloorReplacement()
        {
            GetGameScene().CancelFloorPlacement();
        }

        public void ConfirmSeedPlacement()
        {
            GetGameScene().ConfirmSeedPlacement();
        }

        public void ConfirmRearrangedWall()
        {
            this.GetGameScene().UpdateAllRearrangedWalls();
        }

        public void ConfirmRearrangedFloor()
        {
            this.GetGameScene().UpdateAllRearrangedFloors();
        }

        public void CancelRearrangedWall()
        {
            this.GetGameScene().CancelWallRedesign();
        }

        public void CancelRearrangedFloor()
        {
            this.GetGameScene().CancelFloorRearrangement();
        }

        public void FlipObject()
        {
            this.GetGameScene().FlipGameObject();
        }

        public void StoreObject()
        {
            this.GetGameScene().StoreGameObject();
        }

        public bool CanCreateDuplicate(SCGameEntity inGameEntity)
        {
            // The answer comes entirely from the tile map scene, which decides whether another
            // object of this entity can be duplicated and added.
            bool canCreateDuplicate = this.GetGameScene().CanDuplicateAndAddObjectOfEntity(inGameEntity);

            return canCreateDuplicate;
        }

        public void ShowFriendScene(string inPlayerID)
        {
            // Saves the player's state and pauses the gardener before the load scene is shown,
            // then records the friend's ID for LoadUnloadScene to use.
            SCUserStateManager.Instance.FetchCollectibleToShowInFriend();
            SCGardenerManager.Instance.SetIsPaused(true);
            SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
          
            CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().ShowLoadScene();

            mSceneUserId = inPlayerID;
            // The stored user data is replaced with an empty dictionary, so a later config-update
            // reload loads by player ID and does not reuse data from an earlier user scene.
            mSceneUserData = new Dictionary<string, object>();
            // false here makes the next plain LoadUnloadScene mark the current user scene as the
            // friend scene.
            mIsUserScene = false;
        }

        public void ShowUserScene(string inGCID = "", Dictionary<string, object> inUserData = null)
        {
            // A player ID or non-empty user data only triggers a server-time sync without the load
            // scene; with neither, the normal load scene is shown.
            if (!string.IsNullOrEmpty(inGCID) || (inUserData != null && inUserData.Count > 0))
            {
                //Merely to reposition, no to show load
                CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().SyncToServerTime(false, false);
            }
            else
            {
                //Show normal load
                CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().ShowLoadScene();
            }

            mSceneUserId = inGCID;

            // A null inUserData leaves the previously stored dictionary in place; ShowFriendScene
            // leaves an empty one, which leads to loading by ID.
            if (inUserData != null)
            {
                mSceneUserData = inUserData;
            }
            mIsUserScene = true;
        }

        /// <summary>
        /// Rebuilds the main scene from the fields set by ShowFriendScene or ShowUserScene. The
        /// order matters: managers are removed, the scene is unloaded and loaded, and the tile
        /// map's layer mapping is cleared before user state is loaded into it.
        /// </summary>
        public void LoadUnloadScene(bool isWithConfigUpdate = false)
        {
            if (isWithConfigUpdate)
            {
                // With a config update, the scene is rebuilt only while the player is in their own
                // scene; in any other scene, only the config check is cleared.
                if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
                {
                    SCUserStateManager.Instance.RemoveAllManagers();

                    CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().UnloadScene();
                    CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().LoadScene();

                    GetGameScene().GetTileMapInfo().ClearLayerMapToRenderElement();
                    
                    // Null or empty stored data loads state by player ID, while non-empty data is
                    // loaded directly from the dictionary.
                    if (mSceneUserData == null || (mSceneUserData != null && mSceneUserData.Count == 0))
                    {
                        SCUserStateManager.Instance.LoadUserStateForPlayer(mSceneUserId);
                    }
                    else if (mSceneUserData != null && mSceneUserData.Count > 0)
                    {
                        SCUserStateManager.Instance.LoadUserState(mSceneUserData);
                    }
                }
                else
                {
                    SCGameConfigManager.Instance().ClearConfigCheck();
                }
            }
            else
            {
                SCUserStateManager.Instance.RemoveAllManagers();

                // mIsUserScene decides whether the rebuilt scene is marked as self or friend
                // before loading; this path always loads by player ID.
                if (mIsUserScene)
                {
                    SCUserSceneManager.Instance().SetCurrentUserScene(SCUserSceneTag.eSCUserSceneSelf);
                }
                else
                {
                    SCUserSceneManager.Instance().SetCurrentUserScene(SCUserSceneTag.eSCUserSceneFriend);
                }
                CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().UnloadScene();
                CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().LoadScene();

                GetGameScene().GetTileMapInfo().ClearLayerMapToRenderElement();

                SCUserStateManager.Instance.LoadUserStateForPlayer(mSceneUserId);
            }
        }

        public void AddNewGameObject(SCGameEntityTypes inGameEntityType, uint inEntityId, bool inShouldPanToArea = false)
        {
            // The UI switches into add-new mode before the tile map adds the object, so placement
            // controls are in place when the object appears.
            this.GetUserInterfaceScene().ChangeUIModeForAddNew(inGameEntityType, inEntityId, false);
            this.GetGameScene().AddObjectToTileMap(inGameEntityType, inEntityId, inShouldPanToArea);
        }

        public void SetRedesignControlPosition(CPoint inPos, SCRedesignControlPosition inPosition = SCRedesignControlPosition.eRedesignControlPositionDown)
        {
            this.GetUserInterfaceScene().SetRedesignControlPosition(inPos, inPosition);
        }

        public void SetRedesignControlOrder(bool showOk, bool showCancel, bool showFlip, bool showStore)
        {
            this.GetUserInterfaceScene().SetRedesignControlOrder(showOk, showCancel, showFlip, showStore);
        }

        public void SetupUpgradeControlUIForGameObjectId(uint inGameObjectId)
        {
            // The game object ID is cast from uint to int for the UI scene's upgrade-control
            // methods, here and in the two methods below.
            this.GetUserInterfaceScene().SetupUpgradeControlForGameObjectId((int)inGameObjectId);
        }

        public void SetUpgradeControlUIPosition(uint inGameObjectId, CPoint inPos, SCRedesignControlPosition inPosition)
        {
            this.GetUserInterfaceScene().SetUpgradeControlPosition((int)inGameObjectId, inPos, inPosition);
        }

        public void HideUpgradeControlUIOfGameObjectId(uint inGameObjectId)
        {
            this.GetUserInterfaceScene().HideUpgradeControlOfGameObjectId((int)inGameObjectId);
        }

        public void HideAllUpgradeControlUIs()
        {
            this.GetUserInterfaceScene().HideAllUpgradeControls();
        }

        public SCUserInterfaceScene GetUserInterfaceScene()
        {
            // Returns null when there is no current scene; otherwise it walks from the current
            // scene's SCMainScene to the UI child and returns its SCUserInterfaceScene component.
            if (CSceneManager.Instance().CurrentScene() != null)
            {
                return CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetUIScene().gameObject.GetComponent<SCUserInterfaceScene>();
            }
            return null;
        }

        public SCTileMapScene GetGameScene()
        {
            // Same lookup as GetUserInterfaceScene but through the tile-map child, so both return
            // null together when no scene is current.
            if (CSceneManager.Instance().CurrentScene() != null)
            {
                return CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
            }
            return null;
        }

        public Dictionary<string, object> GetSaveState(string inUIName)
        {
            if (mUILastStates.ContainsKey(inUIName))
            {
                // Returns null both when the name has no saved state and, because of the as cast,
                // when the stored value is not a string-keyed dictionary.
                return mUILastStates[inUIName] as Dictionary<string, object>;
            }

            return null;
        }

        public void SaveState(string inUIName, Dictionary<string, object> inStates)
        {
            // Only the first save for a name is kept; later calls with the same name are ignored,
            // so stored state is not overwritten here.
            if (!mUILastStates.ContainsKey(inUIName))
            {
                mUILastStates.Add(inUIName, inStates);
            }
        }

        public CSize GetUIScreenSize()
        {
            // The size is computed lazily. While the cached size equals zero, it is fetched from
            // the "main_ui/main_menu" scene schema, so a zero schema size means the lookup is
            // repeated on every call.
            if (CGeometry.CSizeEqualToSize(mUIScreenSize, CGeometry.CSizeZero))
                mUIScreenSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/main_menu");

            return mUIScreenSize;
        }

        public CPoint GetUIPoint(CPoint inPoint)
        {
            // Converts a world point to UI space by subtracting the camera position and dividing
            // by the UI scene's final scale. E.g. (300,200) with camera (100,0) and scale (2,2)
            // gives (100,100).
            CPoint offset = GetGameScene().GetCameraPos();
            inPoint.x -= offset.x;
            inPoint.y -= offset.y;
            return CGeometry.CPointMake(inPoint.x / GetUserInterfaceScene().GetFinalScaleValue().x, inPoint.y / GetUserInterfaceScene().GetFinalScaleValue().y);
        }

        public CSize GetUISize(CSize inSize)
        {
            // Sizes are only scaled, not offset by the camera, since a size has no position.
            return CGeometry.CSizeMake(inSize.width / GetUserInterfaceScene().GetFinalScaleValue().x, inSize.height / GetUserInterfaceScene().GetFinalScaleValue().y);
        }

        public CRect GetUIRect(CRect inRect)
        {
            // Same conversion as GetUIPoint applied to the rectangle: the origin is shifted by the
            // camera and then scaled, and the size is scaled only.
            CPoint scale = GetUserInterfaceScene().GetFinalScaleValue();
            CPoint offset = GetGameScene().GetCameraPos();
            inRect.origin.x -= offset.x;
            inRect.origin.y -= offset.y;
            return CGeometry.CRectMake(inRect.origin.x / scale.x, inRect.origin.y / scale.y, inRect.size.width / scale.x, inRect.size.height / scale.y);
        }
        public float GetUITopMenuZOrder()
        {
            // 40 is the fallback returned when there is no current scene, no UI scene or no
            // top-menu child.
            float topMenuZOrder = 40;
            if (CSceneManager.Instance().CurrentScene() != null && GetUserInterfaceScene() != null)
            {
                SCTopMenu topMenu = GetUserInterfaceScene().renderElement.ChildWithTag<SCTopMenu>((int)SCMainSceneChildTags.eSCUISceneElementTopMenu);
                if (topMenu != null)
                {
                    topMenuZOrder = topMenu.renderElement.GetZorder();
                }
            }
            return topMenuZOrder;
        }

        public float GetUIDialogBaseZOrder(){
            float dialogZOrder = 0;
            // On iPad the base dialog z order is 0. On other devices it is raised to the top
            // menu's z order (40 by default), which puts dialogs at least at the menu's level.
            if (!SCUtilities.IsDeviceIPad())
                dialogZOrder += GetUITopMenuZOrder ();

            return dialogZOrder;
        }
        public void CenterAlignTheUI(CRenderElement inElement)
        {
            if (inElement != null)
            {
                CSize uiSceneSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                CRect elementFrame = inElement.GetFrame();
                // Centres the element in the UI screen size from GetUIScreenSize. E.g. a 400x300
                // frame in a 1024x768 screen gets origin (312,234); a null element is left alone.
                elementFrame.origin = CGeometry.CPointMake((uiSceneSize.width - elementFrame.size.width) / 2, (uiSceneSize.height - elementFrame.size.height) / 2);
                inElement.SetFrame(elementFrame);
            }
        }

        public void AddTransparentBG(CRenderElement inElement)
        {
            // The tag check stops a second background from being added to the same element.
            CControlElement uiElement = inElement.ChildWithTag<CControlElement>(SCUITags.eSCUIScreenSwallow);
            if (uiElement == null)
            {
                CSize uiSceneSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                CRect elementFrame = inElement.GetFrame();

				uiElement = SCUnityAnimationController.Instance().GetClonedControlElement (false);
				// The frame is placed in the element's local space with origin ((elementWidth -
				// screenWidth)/2, (elementHeight - screenHeight)/2), so a full-screen-sized layer
				// is centred on the element. E.g. 400x300 in 1024x768 gives (-312,-234).
				uiElement.renderElement.SetFrame(CGeometry.CRectMake((elementFrame.size.width - uiSceneSize.width) / 2, (elementFrame.size.height - uiSceneSize.height) / 2, uiSceneSize.width, uiSceneSize.height));
                uiElement.renderElement.SetZOrder(1);
                uiElement.renderElement.SetTag(SCUITags.eSCUIScreenSwallow);
                uiElement.renderElement.SetColor(SCDefaults.SC_TRANS_BLACK_COLOR);
                uiElement.SetIsActive(true);
                inElement.AddChild(uiElement.renderElement);
                // Touch-end on the background goes to the UI scene's touch handler; the
                // screen-swallow tag set above is how later calls find this layer.
                uiElement.AddTarget(this.GetUserInterfaceScene().HandleTouchEndEvent, CTouchEventType.CTouchEnd);
                uiElement.renderElement.Release();
            }
        }


        // -- Data -- //
        private SCUserInterfaceManager()
        {
			// Starts with an empty saved-state table, the user scene flag set to true and a zero
			// UI size, which makes GetUIScreenSize fetch the size on first use.
			mUILastStates = new Dictionary<string, object>();
			mIsUserScene = true;
            mUIScreenSize = CGeometry.CSizeMake(0, 0);
        }

        static private SCUserInterfaceManager _instance;

        private bool mIsUserScene;
        /// <summary>
        /// Set by ShowFriendScene and ShowUserScene and read by LoadUnloadScene to choose whose
        /// state to load.
        /// </summary>
        private string mSceneUserId = string.Empty;
        /// <summary>
        /// Holds user data passed to ShowUserScene; LoadUnloadScene loads from it instead of by ID
        /// only when it is non-empty.
        /// </summary>
        private Dictionary<string, object> mSceneUserData;
        /// <summary>
        /// Per-dialog saved state keyed by UI name, filled by SaveState and read by GetSaveState.
        /// </summary>
        private Dictionary<string, object> mUILastStates;

        /// <summary>
        /// Cached UI screen size; a zero size means it has not been fetched yet.
        /// </summary>
        private CSize mUIScreenSize;

		/// <summary>
		/// Z orders of the store dialogs.
		/// </summary>
		public enum SceneTags
		{
			/// <summary>
			/// Both values are above the default top-menu z order of 40 that GetUITopMenuZOrder
			/// falls back to.
			/// </summary>
			eDialogScene = 80,
			eDialogScene1 = 81
		}
    }
}
