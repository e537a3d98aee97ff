/*
 * Opens and configures the feature dialogs and HUD event controls that sit on top of this user
 * interface scene. Almost every Show method first looks for a child of renderElement under the
 * dialog's tag and, if one is there, just makes it visible again. Otherwise it loads the prefab
 * through SCDialogManager with HandleTouchEndEvent as the touch handler, attaches it under that
 * same tag, configures it and then calls Release on its element. The watering scene builds itself
 * by hand instead and also pans the tile map camera to the tapped object. The daily event region
 * ties a one-time HUD reveal to a delayed bounce-and-blast animation on the shared special event
 * goal control.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Neuron;
using SegTar;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        #region Wooden Cabinet Storage Scene

        /// <summary>
        /// Either re-shows an existing cabinet scene or builds a new one for the given game object
        /// at the given screen point, passing the auto-show flag into its setup.
        /// </summary>
        public void ShowStoreWoodenCabinetScene(uint inGameObjectID, CPoint inScreenPoint, bool inShouldAutomaticallyShowAllViews)
        {
            // The second argument is false here and in the other scene lookups of this file; a
            // match means the scene was built on an earlier call and is only hidden.
            SCStoreWoodenCabinetScene cabinetScene = renderElement.ChildWithTag<SCStoreWoodenCabinetScene>(SCUIConstants.STORE_WOODEN_CABINET_SCENE_TAG, false);
            if(cabinetScene != null)
            {
                cabinetScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                // The object ID is stored on the scene right after loading, so it is already set
                // when SetupAndShowDialog and SetupScene run.
                cabinetScene = SCDialogManager.Instance.LoadDialogFor<SCStoreWoodenCabinetScene>(SCUIConstants.STORAGE_SCENE_PREFAB_NAME, SCUIConstants.STORAGE_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                cabinetScene.WoodenCabinetGameObjectID = inGameObjectID;
                // The tag passed here is the one the lookup above searches for, so a later call
                // finds this scene instead of loading a second copy; the prefab max order is
                // handed to the dialog manager with it.
                SCDialogManager.Instance.SetupAndShowDialog(cabinetScene.dialogScene, renderScene, renderElement, SCUIConstants.STORE_WOODEN_CABINET_SCENE_TAG, 
                    SCUIConstants.STORAGE_SCENE_PREFAB_MAX_ORDER, inScreenPoint, 0, 0);

                // Setup runs after the dialog has been attached and shown, so the scene's contents
                // are filled in on an element that is already part of the hierarchy.
                cabinetScene.SetupScene(inShouldAutomaticallyShowAllViews);

                // Release is the last step, after every call that configures the scene.
                cabinetScene.renderElement.Release();
            }
        }

		#endregion

        #region Spice Rack Scene

        public void ShowStoreSpiceRackScene(System.Object inObj)
        {
        }

		#endregion

		#region Freezer Storage Scene

		public void ShowStoreFreezerScene(System.Object inObj)
        {
        }

		#endregion

		#region Social Scene
        public void ShowSocialScene()
        {
        }

        #endregion

        #region Ingredient Pick Scene

        /// <summary>
        /// Shows the ingredient pick dialog for a storage slot; an existing dialog is re-shown as
        /// it is, and inSlotId is only used when a new one is built.
        /// </summary>
        public void ShowStoreItemPickScene(uint inSlotId)
        {
            SCStoreItemPickScene itemPickDialogScene = renderElement.ChildWithTag<SCStoreItemPickScene>(SCUIConstants.STORE_ITEMPICK_SCENE_TAG, false);
            if (itemPickDialogScene != null)
            {
                itemPickDialogScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                itemPickDialogScene = SCDialogManager.Instance.LoadDialogFor<SCStoreItemPickScene>(SCUIConstants.ADD_ITEM_SCENE_PREFAB_NAME,
                    SCUIConstants.ADD_ITEM_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                // SC_DIALOG_DEFAULT_PT is the show point, as in the other dialogs here that have
                // no screen anchor of their own.
                SCDialogManager.Instance.SetupAndShowDialog(itemPickDialogScene.dialogScene, renderScene, renderElement, SCUIConstants.STORE_ITEMPICK_SCENE_TAG,
                    SCUIConstants.ADD_ITEM_SCENE_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                // The slot ID reaches the scene only through this setup call, after the dialog is
                // shown.
                itemPickDialogScene.SetupScene(inSlotId);

                itemPickDialogScene.renderElement.Release();
            }
        }
		#endregion

		#region Chef Circle
        /// <summary>
        /// Opens the chef circle dialog on the tab given by inTab, which is only applied when the
        /// dialog is newly built; inPriority is passed to the dialog manager as the last show
        /// argument.
        /// </summary>
        public void ShowChefCircleScene(int inTab = 1, int inPriority = 0)
        {
            SCChefCircleScene chefCircleScene = renderElement.ChildWithTag<SCChefCircleScene>(SCUIConstants.CHEF_CIRCLE_SCENE_TAG, false);
            if (chefCircleScene != null)
            {
                // A chef circle that already exists is re-shown only when the dialog manager
                // reports no dialog showing by either of its two checks; otherwise the call leaves
                // it hidden and does nothing else.
                if(!SCDialogManager.Instance.IsShowingAnyDialog() && !SCDialogManager.Instance.IsAnyDialogShowing())
                {
                    chefCircleScene.renderElement.SetIsVisible(!(false));
                }
            }
            else
            {
                // The show point is the origin of the chef circle button's touch rect, converted
                // to UI space; this needs a child with the button tag to exist, because the lookup
                // result is used without a null check.
                CPoint screenPoint = SCUserInterfaceManager.Instance().GetUIPoint(renderElement.ChildWithTag(SCUIConstants.CHEF_CIRCLE_BTN_TAG).GetTouchRect().origin);

                chefCircleScene = SCDialogManager.Instance.LoadDialogFor<SCChefCircleScene>(SCUIConstants.CHEF_CIRCLE_SCENE_PREFAB_NAME, SCUIConstants.CHEF_CIRCLE_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                // Unlike most dialogs here, this one passes 1 and the caller's priority as the
                // last two show arguments instead of 0 and 0.
                SCDialogManager.Instance.SetupAndShowDialog(chefCircleScene.dialogScene, renderScene, renderElement, SCUIConstants.CHEF_CIRCLE_SCENE_TAG,
                    SCUIConstants.CHEF_CIRCLE_SCENE_PREFAB_MAX_ORDER, screenPoint, 1, inPriority);

                // SetupScene selects the tab after the dialog is shown; with the default argument
                // that is tab 1.
                chefCircleScene.SetupScene(inTab);
                chefCircleScene.renderElement.Release();
            }
        }

        #endregion

        #region Chefs Store

        /// <summary>
        /// Opens the chef store dialog from the given screen point; no scene setup call follows, so
        /// the store fills itself from its prefab and scene code.
        /// </summary>
        public void ShowChefStoreScene(CPoint inScreenPoint)
        {
            SCChefStoreScene chefStoreScene = renderElement.ChildWithTag<SCChefStoreScene>(SCUIConstants.CHEF_STORE_SCENE_TAG, false);
            if (chefStoreScene != null)
            {
                chefStoreScene.renderElement.SetIsVisible(!(false));
            }
            else
            {
                // Style 0 is used for any real anchor point; only a point equal to
                // SC_DIALOG_DEFAULT_PT switches to style 1, which becomes the last argument of
                // SetupAndShowDialog.
                int showAnimationStyle = 0;
                //If for some reason the animation didn't work, just fall back to our center pop-up animation.
                if (CGeometry.CPointEqualToPoint(inScreenPoint, SCDialogScene.SC_DIALOG_DEFAULT_PT))
                {
                    showAnimationStyle = 1;
                }

                chefStoreScene = SCDialogManager.Instance.LoadDialogFor<SCChefStoreScene>(SCUIConstants.CHEFS_STORE_SCENE_PREFAB_NAME, SCUIConstants.CHEFS_STORE_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(chefStoreScene.dialogScene, renderScene, renderElement, SCUIConstants.CHEF_STORE_SCENE_TAG,
                    SCUIConstants.CHEFS_STORE_SCENE_PREFAB_MAX_ORDER, inScreenPoint, 0, showAnimationStyle);

                chefStoreScene.renderElement.Release();
            }
        }

		#endregion

		#region Food Trucks

        /// <summary>
        /// Handles a tap on the food truck and takes one of three exclusive paths in order: a
        /// temporarily-unavailable message when the chef store is disabled, a no-service alert when
        /// playing from a local save without server access, or the food truck dialog.
        /// </summary>
        public void ShowFoodTruckScene(CPoint inScreenPoint)
        {
            if (SCGameVariablesConfigManager.Instance().IsChefStoreDisabled())
            {
                //Show Temporarily Unavailable
                int entityId = SCFoodTruckManager.Instance.GetCurrentFoodTruckType();

                // Both early branches look up every game object of the current food truck entity
                // type and use only the first; with none found they show nothing but still return,
                // so the dialog is never opened.
                List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entityId);

                if (gameObjects.Count > 0)
                {
                    SCGameObject truckObj = gameObjects[0];
                    if (truckObj != null)
                    {
                        SCGameEntity entity = truckObj.GetGameEntityRef();

                        CPoint position = truckObj.GetTilePosition();
                        // The entity is cast to SCTiledGameEntity to read its footprint, so the
                        // truck's entity must be a tiled entity.
                        CSize dim = ((SCTiledGameEntity)entity).GetDimension();

                        // Moves the anchor back from the truck's tile position by half of one more
                        // than its size; for example a 3 by 2 truck at tile (10, 10) gives (8,
                        // 8.5).
                        position.x -= ((float)dim.width + 1.0f) / 2.0f;
                        position.y -= ((float)dim.height + 1.0f) / 2.0f;
                        int duration = SCGameVariablesConfigManager.Instance().GetDisableChefStoreDuration();
                        string key = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL");

                        string unSecinMin = string.Empty;
                        // The configured duration is divided by 60 into whole minutes; from 60
                        // minutes up it is shown in whole hours instead, so 7500 gives 125 minutes
                        // and then 2 hours, dropping the remaining 5 minutes, while 1790 gives 29
                        // minutes.
                        int minTotal = duration / 60;
                        if(minTotal >= 60)
                        {
                            int hrs = minTotal / 60;
                            key = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL_HRS");
                            unSecinMin = CUtilities.CStringWithFormat(key, hrs);
                        }
                        else
                        {
                            key = CLocalizationManager.Instance().GetLocalizedStringForKey("TEMP_UNAVAIL_MINS");
                            unSecinMin = CUtilities.CStringWithFormat(key, minTotal);
                        }

                        // The message goes through the user interface scene held by the manager,
                        // with the truck's entity name as title and the offset tile position as
                        // anchor.
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowLockedDialog(entity.GetEntityName(),
                            unSecinMin, position, 
                            true);
                    }
                }
                return;
            }
            //Checking if the save was done locally and if the user is online
            if (SCGameTimeManager.Instance().IsInLocalSave() && !SCNetworkInterface.Instance().IsServerReachable())
            {
                int entityId = SCFoodTruckManager.Instance.GetCurrentFoodTruckType();

                List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)entityId);

                if (gameObjects.Count > 0)
                {
                    SCGameObject truckObj = gameObjects[0];
                    if (truckObj != null)
                    {
                        
                        SCGameEntity entity = truckObj.GetGameEntityRef();
                        // The alert uses the truck's entity name as its title and a localized
                        // no-service message; the other arguments are passed as they stand.
                        SCUtilities.ShowAlertDialogForString(entity.GetEntityName(), CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SERVICE_NOW"), 100, "RETRY_LATER", string.Empty);
                        
                        //park the vehicle when it's not able to render the food truck
                        SCVehicle vehicle = (SCVehicle)truckObj;
                        // The truck object is cast to SCVehicle to park it, so the current food
                        // truck entity must be backed by a vehicle object.
                        vehicle.SetParkOn();

                    }
                }
                return;
            }
            
            // The tap sound plays only on this path, so neither blocked path above makes it, while
            // re-showing an existing truck scene does.
            SCAudioManager.SC_PLAY_SFX("starchef_tap_foodtruck");
            SCFoodTruckScene foodTruckScene = renderElement.ChildWithTag<SCFoodTruckScene>(SCUIConstants.FOOD_TRUCK_SCENE_TAG, false);

            if (foodTruckScene != null)
            {
                foodTruckScene.renderElement.SetIsVisible(!(false));
            }
            else
            {
                // Same anchor rule as the chef store: style 1 only when the screen point equals
                // the default dialog point, otherwise 0.
                int showAnimationStyle = 0;
                //If for some reason the animation didn't work, just fall back to our center pop-up animation.
                if (CGeometry.CPointEqualToPoint(inScreenPoint, SCDialogScene.SC_DIALOG_DEFAULT_PT))
                {
                    showAnimationStyle = 1;
                }

                foodTruckScene = SCDialogManager.Instance.LoadDialogFor<SCFoodTruckScene>(SCUIConstants.FOOD_TRUCK_SCENE_PREFAB_NAME, SCUIConstants.FOOD_TRUCK_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(foodTruckScene.dialogScene, renderScene, renderElement, SCUIConstants.FOOD_TRUCK_SCENE_TAG,
                    SCUIConstants.FOOD_TRUCK_SCENE_PREFAB_MAX_ORDER, inScreenPoint, 0, showAnimationStyle);

                foodTruckScene.renderElement.Release();
            }
        }

		#endregion

		#region Invite

        /// <summary>
        /// Opens the invite friends dialog at the default dialog point; there is no setup call, so
        /// the scene configures itself.
        /// </summary>
        public void ShowInviteFriendsScene()
        {
            SCInviteFriendScene inviteFriendScene = renderElement.ChildWithTag<SCInviteFriendScene>(SCUIConstants.INVITE_FRIEND_SCENE_TAG, false);
            if (inviteFriendScene != null)
            {
                inviteFriendScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                inviteFriendScene = SCDialogManager.Instance.LoadDialogFor<SCInviteFriendScene>(SCUIConstants.INVITE_FRIENDS_PREFAB_NAME,
                    SCUIConstants.INVITE_FRIENDS_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(inviteFriendScene.dialogScene, renderScene, renderElement, SCUIConstants.INVITE_FRIEND_SCENE_TAG,
                    SCUIConstants.INVITE_FRIENDS_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                inviteFriendScene.renderElement.Release();
            }
        }

        public void ShowAskFriendScene()
        {
        }

		#endregion
    
		#region Watering Adding Scene

		/// <summary>
		/// Builds the watering refill speech bubble for a farm object and pans the map to that
		/// object; unlike the other scenes here it is loaded and attached by hand, so z-order, tag
		/// and sorting layer are all set in this method.
		/// </summary>
		public void ShowWateringAddingScene(uint inObjectId)
		{
			SCAddWaterScene addWateringSlotScene = renderElement.ChildWithTag<SCAddWaterScene>(SCUIConstants.WATER_REFILL_SCENE_TAG, false);
			if (addWateringSlotScene != null)
			{
				addWateringSlotScene.renderElement.SetIsVisible(!(false));
			}
			else
			{
                // The prefab is loaded straight through the schema manager and the SCAddWaterScene
                // component is added at run time, so nothing in the prefab has to carry it.
                CRenderElement speechBubbleElement = SCSchemaManager.Instance.LoadScenePrefab(SCUIConstants.WATER_REFILL_SCENE_PREFAB_NAME, "Default", null, new CControlElement.TouchHandler(HandleTouchEndEvent));
				addWateringSlotScene = speechBubbleElement.gameObject.AddComponent<SCAddWaterScene>();
				// The scene is attached to this element before its frame is changed and before the
				// camera moves.
				this.renderElement.AddChild(addWateringSlotScene.renderElement, false);

				// The object is looked up by ID and its entity read without null checks, so
				// inObjectId must name a live game object.
				SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectId);
				SCGameEntity entity = gameObj.GetGameEntityRef();

				//Make the frame sizing in iPad w.r.t screen size ( must use if, then, else to go inside it )
				CRect frameChefNote = addWateringSlotScene.renderElement.GetFrame();
				// The prefab's own graphics are cleared and the color set to the clear color,
				// leaving only its children visible.
				addWateringSlotScene.renderElement.ClearGraphics();
				addWateringSlotScene.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				if (SCUtilities.IsDeviceIPad())
				{
					// Both device branches center the bubble horizontally and place its bottom
					// edge at screen mid-height; other devices then lower it by a quarter of its
					// height, so a 200-high frame on a 768-high screen gets origin y 184 on iPad
					// and 234 elsewhere.
					frameChefNote.origin.x = (SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2.0f) - (frameChefNote.size.width / 2.0f);
					frameChefNote.origin.y = (SCUserInterfaceManager.Instance().GetUIScreenSize().height / 2.0f) - (frameChefNote.size.height);
				}
				else
				{
					frameChefNote.origin.x = (SCUserInterfaceManager.Instance().GetUIScreenSize().width / 2.0f) - (frameChefNote.size.width / 2.0f);
					frameChefNote.origin.y = (SCUserInterfaceManager.Instance().GetUIScreenSize().height / 2.0f) - (frameChefNote.size.height) + (frameChefNote.size.height / 4.0f); 
				}

				addWateringSlotScene.renderElement.SetFrame(frameChefNote, false);

				{
					SCTileMapScene gameScene = SCUserInterfaceManager.Instance().GetGameScene();
					CPoint pos = gameObj.GetTilePosition();

					SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();

					// The tile coordinate is turned into a map position so the object's on-screen
					// height can be applied in pixels before converting back.
					CPoint point = tileMapScene.GetTileMapInfo().PositionForTileCoord(pos);

					CRenderElement objectRenderElement = gameObj.GetRenderElementRef();

					SCGameEntityTypes entityType = entity.GetEntityType();
					uint entitySubType = entity.GetEntitySubType();

					// Farm items of sub-type 5 move the point up by half of the object's frame
					// height and sub-type 4 by the full height; every other entity keeps the
					// tile's own position.
					if ((entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
						&& (entitySubType == 5))
					{
						float nY = point.y;
						CRect objFrame = objectRenderElement.GetFrame();

						nY -= objFrame.size.height / 2.0f;

						point.y = nY;
					}
					else if ((entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
						&& (entitySubType == 4))
					{
						float nY = point.y;
						CRect objFrame = objectRenderElement.GetFrame();

						nY -= objFrame.size.height;

						point.y = nY;
					}

					// The adjusted position becomes a tile coordinate again, so the camera target
					// sits at the raised point of tall objects.
					pos = tileMapScene.GetTileMapInfo().TileCoordForPosition(point);

					CSize dim = ((SCTiledGameEntity)entity).GetDimension();
					// A flipped object swaps its footprint, so its height is subtracted from x and
					// its width from y; a 2 by 3 object flipped moves by (3, 2), unflipped by (2,
					// 3).
					if (gameObj.GetIsObjectFlipped())
					{
						pos.x -= dim.height;
						pos.y -= dim.width;
					}
					else
					{
						pos.x -= dim.width;
						pos.y -= dim.height;
					}

					// The game scene is panned to the offset tile coordinate.
					gameScene.MoveToPoint(pos, null, false);
				}

				// Because this scene is not shown through SetupAndShowDialog, its z-order and tag
				// are set here; the tag is what lets the lookup above find it on the next call.
				addWateringSlotScene.renderElement.SetZOrder(SCUIConstants.WATER_REFILL_SCENE_PREFAB_MAX_ORDER);
				addWateringSlotScene.renderElement.SetTag(SCUIConstants.WATER_REFILL_SCENE_TAG);
				// Setup runs with the object ID only after the frame is placed and the camera has
				// been moved.
				addWateringSlotScene.SetupScene(inObjectId);

                // The sorting layer is updated for the scenes tag before the element is released.
                addWateringSlotScene.renderElement.UpdateSortingLayer(SCDefinitions.SC_SCENES_TAG, true);
				addWateringSlotScene.renderElement.Release();
			}
		}

		#endregion

        #region Game Sync Dialog
        /// <summary>
        /// Shows the game center login alert with the sync type, user name and level text; setup
        /// happens through InitializeGameCenterLoginAlertDialog after the dialog is shown, and
        /// passes 4 as the last show argument.
        /// </summary>
        public void ShowGameSyncAlertDialog(int inGameSyncType, string inUserName, string inUserLevelNumber)
        {
            SCGameCenterLoginAlertDialog gcLoginAlertDialog = renderElement.ChildWithTag<SCGameCenterLoginAlertDialog>(SCUIConstants.GC_LOGIN_ALERT_SCENE_TAG, false);
            if(gcLoginAlertDialog != null)
            {
                gcLoginAlertDialog.renderElement.SetIsVisible(!false);
            }
            else
            {                
                gcLoginAlertDialog = SCDialogManager.Instance.LoadDialogFor<SCGameCenterLoginAlertDialog>(SCUIConstants.GC_LOGIN_ALERT_SCENE_PREFAB_NAME,
                    SCUIConstants.GC_LOGIN_ALERT_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(gcLoginAlertDialog.dialogScene, renderScene, renderElement, SCUIConstants.GC_LOGIN_ALERT_SCENE_TAG,
                    SCUIConstants.GC_LOGIN_ALERT_SCENE_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 4);

                gcLoginAlertDialog.InitializeGameCenterLoginAlertDialog(inGameSyncType, inUserName, inUserLevelNumber);

                gcLoginAlertDialog.renderElement.Release();
            }
        }
        
        /// <summary>
        /// Closes the login alert through its dialog scene only when it exists and is visible; a
        /// hidden or absent alert is left alone.
        /// </summary>
        public void CloseGameCenterLoginAlert()
        {
            SCGameCenterLoginAlertDialog gcLoginAlertDialog = renderElement.ChildWithTag<SCGameCenterLoginAlertDialog>(SCUIConstants.GC_LOGIN_ALERT_SCENE_TAG, false);
            if(gcLoginAlertDialog != null && gcLoginAlertDialog.renderElement.IsVisible())
            {
                gcLoginAlertDialog.dialogScene.CloseDialog();
            }
        }

        /// <summary>
        /// Shows the sync confirm dialog; unlike the login alert, the sync type and level are given
        /// to the dialog before SetupAndShowDialog runs.
        /// </summary>
        public void ShowGameSyncConfirmDialog(int inGameSyncType, int inLevelNumber)
        {
            SCGCSyncAlertDialog gcSyncAlertDialog = renderElement.ChildWithTag<SCGCSyncAlertDialog>(SCUIConstants.GC_ALERT_SCENE_TAG, false);
            if(gcSyncAlertDialog != null)
            {
                gcSyncAlertDialog.renderElement.SetIsVisible(!false);
            }
            else
            {
                gcSyncAlertDialog = SCDialogManager.Instance.LoadDialogFor<SCGCSyncAlertDialog>(SCUIConstants.GC_ALERT_SCENE_PREFAB_NAME, SCUIConstants.GC_ALERT_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                gcSyncAlertDialog.SetGameSyncInfo(inGameSyncType, inLevelNumber);                
                SCDialogManager.Instance.SetupAndShowDialog(gcSyncAlertDialog.dialogScene, renderScene, renderElement, SCUIConstants.GC_ALERT_SCENE_TAG,
                    SCUIConstants.GC_ALERT_SCENE_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

              
                gcSyncAlertDialog.renderElement.Release();
            }

        }


        /// <summary>
        /// Loads the same prefab as the sync confirm dialog but with a different component type,
        /// its own z-order and its own tag, so the two lookups never return each other's dialog;
        /// the level number is set before the dialog is shown.
        /// </summary>
        public void ShowGameCenterPlayCurrentAlert(int inGCLevelNumber)
        {
            SCGCPlayCurrentAlertDialog gclevelAlert = renderElement.ChildWithTag<SCGCPlayCurrentAlertDialog>(SCUIConstants.GC_ALERT_LEVEL_TAG,false);
            if(gclevelAlert != null)
            {
                gclevelAlert.renderElement.SetIsVisible(!false);
            }
            else
            {
                gclevelAlert = SCDialogManager.Instance.LoadDialogFor<SCGCPlayCurrentAlertDialog>(SCUIConstants.GC_ALERT_SCENE_PREFAB_NAME, SCUIConstants.GC_ALERT_LEVEL_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                gclevelAlert.SetGCLevelNumber(inGCLevelNumber);
                SCDialogManager.Instance.SetupAndShowDialog(gclevelAlert.dialogScene, renderScene, renderElement, SCUIConstants.GC_ALERT_LEVEL_TAG,
                    SCUIConstants.GC_ALERT_LEVEL_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                gclevelAlert.renderElement.Release();
            }
        }

        #endregion

        #region Max Goodies Count

        /// <summary>
        /// Shows the raised goodies limit dialog for an area; the area ID is set before showing,
        /// and 1 and 1 are passed as the last two show arguments.
        /// </summary>
        public void ShowIncreasedMaxGoodiesDialog(int inAreaId)
        {
            SCIncreasedGoodiesMaxCount increasedGoodiesMaxCount = renderElement.ChildWithTag<SCIncreasedGoodiesMaxCount>(SCUIConstants.DECORATIVES_MAX_TAG, false);
            if (increasedGoodiesMaxCount != null)
            {
                increasedGoodiesMaxCount.renderElement.SetIsVisible(!false);
            }
            else
            {
                increasedGoodiesMaxCount = SCDialogManager.Instance.LoadDialogFor<SCIncreasedGoodiesMaxCount>(SCUIConstants.DECORATIVES_SCENE_PREFAB_NAME,
                    SCUIConstants.DECORATIVES_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                increasedGoodiesMaxCount.SetUnlockAreaId(inAreaId);
                SCDialogManager.Instance.SetupAndShowDialog(increasedGoodiesMaxCount.dialogScene, renderScene, renderElement, SCUIConstants.DECORATIVES_MAX_TAG,
                    SCUIConstants.DECORATIVES_SCENE_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 1, 1);

                increasedGoodiesMaxCount.renderElement.Release();
            }
        }

        #endregion

        #region Storage Full Dialog

        /// <summary>
        /// Shows the storage full dialog for a storage sub-type; by default the upgrade option flag
        /// is true, and both values are applied after the dialog is shown.
        /// </summary>
        public void ShowStorageFullDialog(int inStorageSubType, bool inShouldShowUpgrade = true)
        {
            SCStorageFullDialog storageFullDialog = renderElement.ChildWithTag<SCStorageFullDialog>(SCUIConstants.STORAGE_FULL_DIALOG_TAG, false);
            if(storageFullDialog != null)
            {
                storageFullDialog.renderElement.SetIsVisible(!false);
            }
            else
            {
                storageFullDialog = SCDialogManager.Instance.LoadDialogFor<SCStorageFullDialog>(SCUIConstants.STORAGE_FULL_DIALOG_PREFAB_NAME,
                    SCUIConstants.STORAGE_FULL_DIALOG_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(storageFullDialog.dialogScene, renderScene, renderElement, SCUIConstants.STORAGE_FULL_DIALOG_TAG,
                    SCUIConstants.STORAGE_FULL_DIALOG_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                storageFullDialog.SetupStorageFullDialog(inStorageSubType, inShouldShowUpgrade);

                storageFullDialog.renderElement.Release();
            }
        }


        #endregion

        #region UI Show SpecialObjects

        /// <summary>
        /// Opens the special object panel anchored at the object's on-screen position; an existing
        /// panel is re-shown without re-reading the ID.
        /// </summary>
        public void ShowSpecialObjectUI(uint inSpecialObjectID)
        {
            SCSpecialObjectUIScene gameUIScene = renderElement.ChildWithTag<SCSpecialObjectUIScene>(SCUIConstants.SPECIAL_OBJECT_SCENE_TAG, false);
            if (gameUIScene != null)
            {
                gameUIScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(inSpecialObjectID);
                SCGameEntity gameEntity = gameObj.GetGameEntityRef();

                CPoint pos = gameObj.GetTilePosition();
                // The entity must be a tiled entity; half its footprint is taken off the tile
                // position, so a 4 by 2 object at (20, 14) is anchored at (18, 13).
                CSize entityDimension = ((SCTiledGameEntity)gameEntity).GetDimension();

                pos.x -= entityDimension.width / 2;
                pos.y -= entityDimension.height / 2;

                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                CPoint objTilePositionValue = tileMapScene.GetTileMapInfo().PositionForTileCoord(pos);
                // The tile coordinate becomes a map position and then a screen point, which is
                // where the dialog shows from.
                CPoint uiScreenPoint = tileMapScene.GetScreenPoint(objTilePositionValue);

                // The z-order comes from an iPad constant or an iPhone constant by device and is
                // held as a float, then cast to int for loading and to uint for showing.
                float fZOrder = SCUIConstants.SPECIAL_OBJECT_SCENE_PREFAB_MAX_ORDER_IPAD;

                if (!SCUtilities.IsDeviceIPad())
                {
                    fZOrder = SCUIConstants.SPECIAL_OBJECT_SCENE_PREFAB_MAX_ORDER_IPHONE;
                }

                gameUIScene = SCDialogManager.Instance.LoadDialogFor<SCSpecialObjectUIScene>(SCUIConstants.SPECIAL_OBJECT_SCENE_PREFAB_NAME, 
                    (int)fZOrder, null, new CControlElement.TouchHandler(HandleTouchEndEvent));

                SCDialogManager.Instance.SetupAndShowDialog(gameUIScene.dialogScene, renderScene, renderElement,
                    SCUIConstants.SPECIAL_OBJECT_SCENE_TAG, (uint)fZOrder, uiScreenPoint, 0, 0);

                // Object details are loaded after the panel is shown.
                gameUIScene.LoadObjectDetailsFor(inSpecialObjectID);

                gameUIScene.renderElement.Release();
                
            }
        }

        /// <summary>
        /// Opens the wine counter panel anchored at the object, using the same anchor and device
        /// z-order rules as the special object panel.
        /// </summary>
        public void ShowWineCounterUI(uint inObjectId)
        {
            // The ambience sound plays on every call, before the lookup, so re-showing an existing
            // panel also plays it.
            SCAudioManager.SC_PLAY_SFX("starchef_sfx_wine_ambience");
            SCWineCounterUIScene wineCounterScene = renderElement.ChildWithTag<SCWineCounterUIScene>(SCUIConstants.CHEF_WINE_COUNTER_TAG, false);
            if (wineCounterScene != null)
            {
                wineCounterScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectId);
                SCGameEntity gameEntity = gameObj.GetGameEntityRef();

                CPoint pos = gameObj.GetTilePosition();
                CSize entityDimension = ((SCTiledGameEntity)gameEntity).GetDimension();

                pos.x -= entityDimension.width / 2;
                pos.y -= entityDimension.height / 2;

                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                CPoint objTilePositionValue = tileMapScene.GetTileMapInfo().PositionForTileCoord(pos);
                CPoint uiScreenPoint = tileMapScene.GetScreenPoint(objTilePositionValue);

                float fZOrder = SCUIConstants.CHEF_WINE_COUNTER_SCENE_PREFAB_MAX_ORDER_IPAD;

                if (!SCUtilities.IsDeviceIPad())
                {
                    fZOrder = SCUIConstants.CHEF_WINE_COUNTER_SCENE_PREFAB_MAX_ORDER_IPHONE;
                }

                wineCounterScene = SCDialogManager.Instance.LoadDialogFor<SCWineCounterUIScene>(SCUIConstants.CHEF_WINE_COUNTER_SCENE_PREFAB_NAME,
                    (int)fZOrder, null, new CControlElement.TouchHandler(HandleTouchEndEvent));

                SCDialogManager.Instance.SetupAndShowDialog(wineCounterScene.dialogScene, renderScene, renderElement,
                    SCUIConstants.CHEF_WINE_COUNTER_TAG, (uint)fZOrder, uiScreenPoint, 0, 0);

                // The object ID is cast to int for the wine counter scene, unlike the uint the
                // special object scene takes.
                wineCounterScene.LoadObjectDetailsFor((int)inObjectId);

                wineCounterScene.renderElement.Release();

            }
        }

        #endregion

        #region Remove Buildable scenes

        /// <summary>
        /// Each Remove method looks up the child under one build-menu tag and hands the result
        /// straight to RemoveChild, without checking whether it was found.
        /// </summary>
        public void RemoveApplicancesScene()
        {
            renderElement.RemoveChild(renderElement.ChildWithTag(SCUIConstants.APPLIANCES_SCENE_TAG, false));
        }

        public void RemoveDecorativesScene()
        {
            renderElement.RemoveChild(renderElement.ChildWithTag(SCUIConstants.DECORATIVES_SCENE_TAG, false));
        }

        public void RemoveIngredientsScene()
        {
            renderElement.RemoveChild(renderElement.ChildWithTag(SCUIConstants.INGREDIENTS_SCENE_TAG, false));
        }

        public void RemoveStaffsScene()
        {
            renderElement.RemoveChild(renderElement.ChildWithTag(SCUIConstants.STAFFS_SCENE_TAG, false));
        }

        #endregion

        #region Extras Scenes

        public void ShowAboutScene()
        {
            SCAboutScene aboutScene = renderElement.ChildWithTag<SCAboutScene>(SCUIConstants.ABOUT_SCENE_TAG, false);
            if (aboutScene != null)
            {
                aboutScene.renderElement.SetIsVisible(!false);
            }
            else
            {
                aboutScene = SCDialogManager.Instance.LoadDialogFor<SCAboutScene>(SCUIConstants.ABOUT_SCENE_PREFAB_NAME,
                    SCUIConstants.ABOUT_SCENE_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(aboutScene.dialogScene, renderScene, renderElement, SCUIConstants.ABOUT_SCENE_TAG,
                    SCUIConstants.ABOUT_SCENE_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                aboutScene.renderElement.Release();
            }
        }

        #endregion
        #region Offer Screen
        /// <summary>
        /// Opens the starter offer scene for an offer pack; an existing scene is re-shown with any
        /// ID, while a new one is built only when the ID is not the empty string.
        /// </summary>
        public void ShowOfferPackScene(string inOfferPackId, int offerSource = 0, int offerSourceId = -1)
        {
            SCInAppOfferScene inappOffersScene = renderElement.ChildWithTag<SCInAppOfferScene>(SCUIConstants.OFFER_SCENE_STARTER_CHEFS_TAG, false);
            if (inappOffersScene != null)
            {
                inappOffersScene.renderElement.SetIsVisible(true);
            }
            else if(inOfferPackId != string.Empty)
            {
                    inappOffersScene = SCDialogManager.Instance.LoadDialogFor<SCInAppOfferScene> (SCUIConstants.OFFER_SCENE_STARTER_CHEFS_PREFAB_NAME, SCUIConstants.OFFER_SCENE_STARTER_CHEFS_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler (HandleTouchEndEvent));
                    SCDialogManager.Instance.SetupAndShowDialog (inappOffersScene.dialogScene, renderScene, renderElement, SCUIConstants.OFFER_SCENE_STARTER_CHEFS_TAG,
                        SCUIConstants.OFFER_SCENE_STARTER_CHEFS_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);

                    // The pack ID reaches the scene after it is shown, and Release follows right
                    // after.
                    inappOffersScene.SetupSceneWithPackId (inOfferPackId);
                    inappOffersScene.renderElement.Release ();
                    // A view is recorded only when these events are enabled, the source matches
                    // the SEGTAR source type and the source ID is positive; the default arguments
                    // 0 and -1 record nothing.
                    if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled()){
                        SCOfferStore offerStore = SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(inOfferPackId);
                        if(offerSource == (int)SCOfferSourceType.eSCOfferSourceSEGTAR)
                        {
                            int segtarId = offerSourceId;
                            if (segtarId > 0)
                                STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarViewed(segtarId);
                        }
                    }
            }
        }
        /// <summary>
        /// Opens the general offer scene under its own tag, with the same show and re-show rules as
        /// the starter offer.
        /// </summary>
        public void ShowGeneralOfferPackScene(string inOfferPackId, int offerSource = 0, int offerSourceId = -1)
        {
            SCInAppGeneralOfferScene inappOffersScene = renderElement.ChildWithTag<SCInAppGeneralOfferScene>(SCUIConstants.OFFER_SCENE_PREMIUM_CHEFS_TAG, false);
            if (inappOffersScene != null)
            {
                inappOffersScene.renderElement.SetIsVisible(true);
            }
            else if(inOfferPackId != string.Empty)
            {
                inappOffersScene = SCDialogManager.Instance.LoadDialogFor<SCInAppGeneralOfferScene>(SCUIConstants.OFFER_SCENE_PREMIUM_CHEFS_PREFAB_NAME,
                    SCUIConstants.OFFER_SCENE_PREMIUM_CHEFS_PREFAB_MAX_ORDER, null, new CControlElement.TouchHandler(HandleTouchEndEvent));
                SCDialogManager.Instance.SetupAndShowDialog(inappOffersScene.dialogScene, renderScene, renderElement, SCUIConstants.OFFER_SCENE_PREMIUM_CHEFS_TAG,
                    SCUIConstants.OFFER_SCENE_PREMIUM_CHEFS_PREFAB_MAX_ORDER, SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
                
                inappOffersScene.SetupSceneWithPackId(inOfferPackId);
                inappOffersScene.renderElement.Release();
                // The offer shown event is sent only when the scene is newly built, so re-showing
                // an existing scene sends nothing.
                SCEventManager.Instance.SendOfferPackShownEvent(inOfferPackId);
                if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled()){
                
                    if(offerSource == (int)SCOfferSourceType.eSCOfferSourceSEGTAR)
                    {
                        int segtarId = offerSourceId;
                        if (segtarId > 0)
                            STEAutoSingletonManager<SegTarEventsManager>.Instance.SegtarViewed(segtarId);
                    }
                }
            }

        }

        #endregion
        #region Daily Events

        #region Come reward Button
        /// <summary>
        /// Reveals the HUD special event goal control once, marking the user flag first so any
        /// later call returns straight away.
        /// </summary>
        public void ShowSpecialEventGoalControlIfHiddenForEvent(int inEventId)
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null && !SCUserDetailsManager.Instance.HasShownSpecialGoalEventCloseAnim())
            {
                SCUserDetailsManager.Instance.SetHasShownSpecialGoalEventCloseAnim(true);

                // If the special goal event dialog is open, its show and hide animations are
                // re-aimed at the HUD control so it appears to shrink into it.
                SCSpecialGoalEventScene eventShowScene = renderElement.ChildWithTag<SCSpecialGoalEventScene>(SCUIConstants.SC_DIALOG_SPECIAL_GOAL_EVENT_OPEN, false);

                if(eventShowScene != null)
                {
                    CRect eventGoalTouchRect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG, false).GetTouchRect());
                    // The start point is a quarter across and halfway down the control's touch
                    // rect in UI space; a rect at (900, 40) sized 120 by 80 gives (930, 80), with
                    // the scale starting at 0.05.
                    CPoint eventShowPoint = CGeometry.CPointMake(eventGoalTouchRect.origin.x + (eventGoalTouchRect.size.width / 4), eventGoalTouchRect.origin.y + (eventGoalTouchRect.size.height / 2));
                    
                    eventShowScene.dialogScene.SetDialogShowStartPoint(eventShowPoint);
                    eventShowScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.05f, 0.05f));
                    eventShowScene.dialogScene.SetShowAnimDuration(1.0f);
                    eventShowScene.dialogScene.SetHideAnimDuration(1.5f);
                }

                // The bounce animation is scheduled 1.5 seconds out, the same length as the hide
                // animation set above.
                renderElement.PerformSelectorAfterDelay(new CSelector(ShowSpecialEventGoalControlAnimation), 1.5f);

                // The frame goes back to its original one before the control is shown.
                eventGoalElement.SetFrame(eventGoalElement.GetOriginalFrame());
                // This call does its work only when the control is still hidden.
                ShowSpecialEventGoalControlForEvent(inEventId);
            }
        }

        /// <summary>
        /// Plays the bounce guide animation and the star blast on the goal control, if it exists
        /// when the delayed call runs.
        /// </summary>
        public void ShowSpecialEventGoalControlAnimation()
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(eventGoalElement, SCUIConstants.GUIDE_ATTRIBUTE_BOUNCE, false) ;
                ShowSpecialAnimForElement(eventGoalElement, SCUIConstants.STAR_BLAST_ANIM_URL, SCUIConstants.STAR_ANIM_ATLAS_URL);
            }
        }

        #endregion

        #region Daily Challenge Reward Button

        /// <summary>
        /// Same one-time reveal as the special event version but with the daily challenge flag,
        /// dialog and helper; both use the same HUD goal control.
        /// </summary>
        public void ShowDailyChallengeGoalControlIfHiddenForEvent(int inEventId)
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null && !SCUserDetailsManager.Instance.HasShownDailyChallengeGoalCloseAnim())
            {
                SCUserDetailsManager.Instance.SetHasShownDailyChallengeGoalCloseAnim(true);

                SCDailyChallengeGoalScene eventShowScene = renderElement.ChildWithTag<SCDailyChallengeGoalScene>(SCUIConstants.SC_DIALOG_DAILY_CHALLENGE_GOAL_OPEN, false);

                if(eventShowScene != null)
                {
                    CRect eventGoalTouchRect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG, false).GetTouchRect());
                    CPoint eventShowPoint = CGeometry.CPointMake(eventGoalTouchRect.origin.x + (eventGoalTouchRect.size.width / 4), eventGoalTouchRect.origin.y + (eventGoalTouchRect.size.height / 2));                    

                    eventShowScene.dialogScene.SetDialogShowStartPoint(eventShowPoint);
                    eventShowScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.05f, 0.05f));
                    eventShowScene.dialogScene.SetShowAnimDuration(1.0f);
                    eventShowScene.dialogScene.SetHideAnimDuration(1.5f);
                }

                renderElement.PerformSelectorAfterDelay(new CSelector(ShowDailyChallengeGoalControlAnimation), 1.5f);

                eventGoalElement.SetFrame(eventGoalElement.GetOriginalFrame());
                ShowDailyChallengeGoalControlForEvent(inEventId);
            }
        }

        /// <summary>
        /// Delayed target of the daily challenge reveal; it is the same bounce and star blast on
        /// the shared goal control.
        /// </summary>
        public void ShowDailyChallengeGoalControlAnimation()
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null)
            {
                SCSchemaManager.Instance.LoadGuideAnimationForElement(eventGoalElement, SCUIConstants.GUIDE_ATTRIBUTE_BOUNCE, false) ;
                ShowSpecialAnimForElement(eventGoalElement, SCUIConstants.STAR_BLAST_ANIM_URL, SCUIConstants.STAR_ANIM_ATLAS_URL);
            }
        }

        #endregion

        #region UI Helper Methods for Special Goal event

        /// <summary>
        /// Makes the goal control visible and sets it up for the event; a control that is already
        /// visible, or missing, is left unchanged.
        /// </summary>
        public void ShowSpecialEventGoalControlForEvent(int inEventId)
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null && !eventGoalElement.IsVisible())
            {
                eventGoalElement.SetIsVisible(!(false));

                CRenderElement eventStarAnimElement = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_SPIN_TAG);

                // The spin element gets a looping animation, and AlwaysPlay is set on the returned
                // helper.
                CAnimatorHelper helper = SCSchemaManager.Instance.LoadAnimationForElement(eventStarAnimElement, renderScene,
                                                  SCUIConstants.EVENT_GOAL_ANIM_URL,
                                                  string.Empty, SCUIConstants.RESOURCE_LEVEL_UP_PATH,
                                                  true,
                                                  1);
                helper.AlwaysPlay = true;

                CRenderElement iconGetDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TOP_BANNER_ICON_TAG);
                CRenderElement iconDiscountDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_BOTTOM_BANNER_ICON_TAG);
                CRenderElement iconIapDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_STAR_ICON_TAG);

                // All three banner decorations are hidden on every reveal.
                iconGetDecoration.SetIsVisible(false);
                iconDiscountDecoration.SetIsVisible(false);
                iconIapDecoration.SetIsVisible(false);

                // The special event sparkle is started with a null argument.
                ShowSpecialEventGoalSparkleAnimation(null);

                // Only the Christmas and Valentine event IDs swap in their own icon; any other
                // event keeps the icon already on the element.
                if (inEventId == SCEventManager.EVENT_ID_CHRISTMAS)
                {
                    CRenderElement eventIconElement = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_ICON_TAG);
                    eventIconElement.ClearGraphics();
                    string graphicPath = "assets/images/ui_graphics/common/christmas_icon.png";

                    List<string> graphicPaths = new List<string>();
                    graphicPaths.Add(graphicPath);

                    eventIconElement.SetGraphics(graphicPaths);
                }
                else if (inEventId == SCEventManager.EVENT_ID_VALENTINE)
                {
                    CRenderElement eventIconElement = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_ICON_TAG);
                    eventIconElement.ClearGraphics();
                    string graphicPath = "assets/images/ui_graphics/common/valentine_icon.png";

                    List<string> graphicPaths = new List<string>();
                    graphicPaths.Add(graphicPath);

                    eventIconElement.SetGraphics(graphicPaths);
                }

                // The time label gets the offer pack time text style.
                CTextImageElement eventTimeElement = eventGoalElement.ChildWithTag<CTextImageElement>(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TIME_TAG);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(eventTimeElement, SCDefinitions.SC_OFFERPACK_TIME_TEXT_TAG);
            }
        }
        #endregion

        #region UI Helper Methods for Daily Challenge

        /// <summary>
        /// Daily challenge setup of the same goal control; it differs from the special event
        /// version only in its sparkle call and in always using the daily challenge icon.
        /// </summary>
        public void ShowDailyChallengeGoalControlForEvent(int inEventId)
        {
            CRenderElement eventGoalElement = renderElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TAG);

            if (eventGoalElement != null && !eventGoalElement.IsVisible())
            {
                eventGoalElement.SetIsVisible(!(false));

                CRenderElement eventStarAnimElement = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_SPIN_TAG);

                CAnimatorHelper helper = SCSchemaManager.Instance.LoadAnimationForElement(eventStarAnimElement, renderScene,
                                                  SCUIConstants.EVENT_GOAL_ANIM_URL,
                                                  string.Empty, SCUIConstants.RESOURCE_LEVEL_UP_PATH,
                                                  true,
                                                  1);
                helper.AlwaysPlay = true;

                CRenderElement iconGetDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TOP_BANNER_ICON_TAG);
                CRenderElement iconDiscountDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_BOTTOM_BANNER_ICON_TAG);
                CRenderElement iconIapDecoration = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_STAR_ICON_TAG);

                iconGetDecoration.SetIsVisible(false);
                iconDiscountDecoration.SetIsVisible(false);
                iconIapDecoration.SetIsVisible(false);

                ShowDailyEventGoalSparkleAnimation(null);

                // The icon is replaced unconditionally, so a previous event icon does not carry
                // over.
                CRenderElement eventIconElement = eventGoalElement.ChildWithTag(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_ICON_TAG);
                eventIconElement.ClearGraphics();
                string graphicPath = "assets/images/ui_graphics/common/daliy_challenge_icon.png";

                List<string> graphicPaths = new List<string>();
                graphicPaths.Add(graphicPath);

                eventIconElement.SetGraphics(graphicPaths);

                
                CTextImageElement eventTimeElement = eventGoalElement.ChildWithTag<CTextImageElement>(SCUIConstants.HUD_SPECIAL_EVENT_GOAL_TIME_TAG);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(eventTimeElement, SCDefinitions.SC_OFFERPACK_TIME_TEXT_TAG);
            }
        }

        #endregion

        #endregion


    }
}
