/*
 * Finishes a touch on the tile map according to what the game-object manager is doing.
 * HandleGameObjectTouchEnded reads shared manager state (mGameObjectManagerState,
 * mGameObjectManagerNewObjectType, mCurrentObject, mPreviousObject, mIsTappedCurrentObject) and
 * runs the first matching branch of one long chain. The branches cover placing or re-arranging
 * objects, replacing objects, collecting points or one-time items, opening the dialog or scene
 * tied to a tapped object, and continuing a backyard selection. Idle-mode taps that act clear the
 * selection through ResetCurrentObject, except while an upgrade is being prepared or when the
 * object's control element is inactive. The friend-scene handlers accept every touch without
 * acting on it.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef{
	public partial class SCGameObjectManager {

		// Touch Handling Implementation...

		public bool HandleGameObjectTouchEnded(CPoint inTouchPoint) {
			// The touch counts as consumed only when a branch sets this. Some branches leave it
			// false even though they act, such as point collection and one-time collectibles.
			bool result = false;
			// Only the upgrade-preparation path clears this. It keeps mCurrentObject selected so
			// PrepareForUpgradeGameObject can continue working with it after this touch.
			bool canResetCurrentObject = true;
			// Only the Continues branch uses this map, to turn the transformed touch point into a
			// tile coordinate.
			CTileMap TileMap = mTilemapScene.GetTileMapInfo();
			// Stays null when nothing is selected. Many later conditions test entity before
			// reading its type, subtype or ID.
			SCGameEntity entity = null;
			if (mCurrentObject != null) {
				entity = mCurrentObject.GetGameEntityRef ();
			}
			// In re-arrange mode, a wall decorative or pillar that was selected before gets its
			// selection back. This happens only when the helpers agree it should be kept and that
			// it fits at the touch point. The check runs before every other branch, so the earlier
			// object wins over the current one.
			if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange &&
			    mPreviousObject != null && 
			    GetIsEntityIsWallDecorativeOrPillar(mPreviousObject.GetGameEntityRef()) &&
			    ShouldRetainPreviousWallDecorative(mCurrentObject, mPreviousObject)&&
			    CanPlaceWallDecorativeAtPosition(mPreviousObject, inTouchPoint)) {

				// The previous object becomes current first. Its stored reference is then released
				// and cleared, so the wall-decorative handler below works on the reinstated
				// object, and the next touch cannot reinstate it again.
				SetCurrentSelectedGameObject (mPreviousObject);
				mPreviousObject.Release ();
				mPreviousObject = null;
				result = HandleTouchEndedForWallDecorative (inTouchPoint);
				// Forcing the Rearrange sub-mode sends later touches through the re-arrange
				// branches below.
				mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Rearrange;
				return result;
			}

			// This is the Rearrange sub-mode, in either the ReArrange or the NewObject state, with
			// the touch ending inside the current object's touch rect. A touch ending on the
			// object only clears the tap flag and places nothing.
			if ((((mGameObjectManagerState == SCGameObjectManagerStates.ReArrange) && (mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange)) ||
			    ((mGameObjectManagerState == SCGameObjectManagerStates.NewObject) && (mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange))) &&
			    mCurrentObject != null && (CGeometry.CRectContainsPoint (mCurrentObject.GetRenderElementRef ().GetTouchRect (), inTouchPoint))) {
				// Wall decoratives and pillars keep their stored touch offset. Only regular items
				// have it zeroed below.
				if (entity != null && GetIsEntityIsWallDecorativeOrPillar(entity)) {
					mIsTappedCurrentObject = false;
					result = true;
				}
				//Handling for regular items
				else {
					// Regular items start from a zero offset, so an offset from an earlier drag
					// does not carry into the next one.
					mObjectTouchPointOffset = CGeometry.CPointMake (0, 0);
					mIsTappedCurrentObject = false;
					result = true;
				}
			} else if ((((mGameObjectManagerState == SCGameObjectManagerStates.ReArrange) && (mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange)) ||
					((mGameObjectManagerState == SCGameObjectManagerStates.NewObject) && (mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange))) &&
					mCurrentObject != null) {
				//If touch ended outside currentObject's rect... handling for wall decoratives
				if (entity != null && GetIsEntityIsWallDecorativeOrPillar(entity)) {
					// Outside the rect, a wall decorative's final placement and the result come
					// from HandleTouchEndedForWallDecorative. Regular items just drop the tap flag
					// and consume the touch.
					result = HandleTouchEndedForWallDecorative(inTouchPoint);
				}
				else{
					mIsTappedCurrentObject = false;
					result = true;
				}
			}// If touch end occured outside current object rect and in replacement mode, call the replacement handling
			else if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace && mCurrentObject != null
				&& (CGeometry.CRectContainsPoint (mCurrentObject.GetRenderElementRef ().GetTouchRect (), inTouchPoint) || mCanReplaceObject)) {
				// This is the Replace sub-mode of NewObject. It runs when the touch is inside the
				// object's rect, or anywhere once mCanReplaceObject is already set.
				result = HandleTouchEndForReplaceableObject (inTouchPoint);
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace && mCurrentObject != null && entity != null && !entity.GetCanRearrange ()) {	// To handle case when Cash Register tapped and repair option chosen, user taps elsewhere on screen...	
				// ReArrange combined with Replace applies only to entities that cannot be
				// re-arranged. In every other case this branch is skipped and the chain continues.
				result = HandleTouchEndToRearrangeReplaceableObject (inTouchPoint);
			} else if (mGameObjectManagerState == SCGameObjectManagerStates.Idle && mCurrentObject != null && mCurrentObject.PointsNeedToBeCollected()) {
				SCAudioManager.SC_PLAY_SFX("tap");
				mCurrentObject.TableTappedToCollectPoints();
				ResetCurrentObject();
			}
			//Handle Tutorial FTUE/One time collectible item tap
			else if (mGameObjectManagerState == SCGameObjectManagerStates.Idle && mCurrentObject != null && entity != null && entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeTerrain &&
				(entity.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainGift || entity.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainAction)) {
				// Gift and action terrain is a one-time collectible. The dialog shows, the task
				// count goes up by one and is stamped with the current game time, and then the
				// object is unregistered and deselected, so that object cannot be collected again.
				SCAudioManager.SC_PLAY_SFX("harp_flourish_01");
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene().ShowCollectibleCollectedDialog((uint)mCurrentObject.GetCollectibleId(), 0, true, false, 3);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyLoginBonusText();
				SCCollectiblesConfigManager.Instance ().UpdateCollectibleCount ((SCCollectibleTasks)mCurrentObject.GetCollectibleTask (), 1);
				SCCollectiblesConfigManager.Instance ().UpdateCollectibleTime ((SCCollectibleTasks)mCurrentObject.GetCollectibleTask (), SCGameTimeManager.Instance().GetCurrentTime());
				UnregisterGameObject (mCurrentObject);
				ResetCurrentObject ();
			}
			else if ((mGameObjectManagerState == SCGameObjectManagerStates.Idle) &&
					(mCurrentObject != null && entity != null && (CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(),inTouchPoint)))) {
				// This is a general idle tap inside the touch rect. It is processed only when the
				// render element's game object has an active CControlElement. Otherwise the method
				// returns false and the selection is left in place.
				bool mIsUIInteracted = false;
				CControlElement controlelement = mCurrentObject.GetRenderElementRef().gameObject.GetComponent<CControlElement>();
				if ((controlelement != null) && (controlelement.GetIsActive() == true)) {
					mIsUIInteracted = true;
				}
				
				if (mIsUIInteracted == true) {
					// The touch is consumed for every entity kind below, even where a sub-branch
					// ends up doing nothing.
					result = true;
					SCGameEntityTypes entityType = entity.GetEntityType ();
					uint entitySubType = entity.GetEntitySubType ();

					// Entity Touched is the Farmitem...
					if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						SCAudioManager.SC_PLAY_SFX("tap");
						// Farm items go to the backyard manager with the selected object's ID. The
						// call's own return value is ignored here.
						SCBackYardManager.Instance.HandleBackYardItemSelection ((int)mCurrentObject.GetObjectID (), true, false);
					}
						// Entity Touched is the Decorative with SubType Birdbath or Fountain
					else if ((entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == (uint)SCDecorativeSubTypes.eSCDecorativeBirdBath
						|| entitySubType == (uint)SCDecorativeSubTypes.eSCDecorativeFountain)
						&& mCurrentObject.GetObjectDesignState () == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade)) {
						// A birdbath or fountain marked for upgrade acts only while the UI is in
						// upgrade-start mode. In that case the selection is kept for
						// PrepareForUpgradeGameObject. Such an object never falls through to later
						// branches, even when the upgrade-start check fails.
						if (SCUserInterfaceManager.Instance().GetUserInterfaceScene().IsUIModeUpgradeStart()) {
							SCAudioManager.SC_PLAY_SFX("tap");
							PrepareForUpgradeGameObject (mCurrentObject);
							canResetCurrentObject = false;
						}
					} else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && SCGameEntityManager.Instance.IsSpecialDecorativeEntity(entity.GetEntityID())) {
						// Special decoratives are recognised by entity ID through the entity
						// manager, not by subtype.
						SCAudioManager.SC_PLAY_SFX("tap");
						HandleSpecialDecorativeTapped ();
					}
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance) {
						// Entity Touched is the Appliance with SubType BBQ_Grill or Oil_Fryer
						if (entitySubType == (uint)SCApplianceSubTypes.eSCApplianceSubTypeGrill
							|| entitySubType == (uint)SCApplianceSubTypes.eSCApplianceSubTypeOilFryer) {
							// When the grill or fryer is not available for cooking, object state
							// Zero opens the delivery status and state One plays the unboxing. Any
							// other state is ignored.
							if (((SCCookingStationObject)mCurrentObject).IsAvailableForCooking () == false) {
								// Handle the tap only when appliance is idle 
								if (mCurrentObject.GetObjectState () == SCGameObjectStates.eSCGameObjectStateZero) {
									SCAudioManager.SC_PLAY_SFX("tap");
									SCUserInterfaceManager.Instance().ShowApplianceDeliveryStatusUIWithID(mCurrentObject.GetObjectID());
								} else if (mCurrentObject.GetObjectState () == SCGameObjectStates.eSCGameObjectStateOne) {
									SCAudioManager.SC_PLAY_SFX("genie_flourish_02_48k");
									((SCCookingStationObject)mCurrentObject).ShowApplianceUnboxingAnimation();
								}
							}else{ 
								// The help-request lookup tries index 0 first and then indexes 1
								// to 3, stopping at the first hit, so it makes at most four calls.
								// For example, if only index 2 has a request, the loop stops at i
								// = 2.
								SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor(mCurrentObject.GetObjectID(),0,0);
								if(helpRequest == null)
								{
									for (int i = 1; i < 4; i++)
									{
										helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor(mCurrentObject.GetObjectID(),i,0);
										if(helpRequest!=null)
											break;
									}
								}
								// A cooked recipe waiting to be collected takes priority over both
								// the help-request animation and the recipe UI.
								if(((SCCookingStationObject)mCurrentObject).HasRecipeToCollect())
								{
									SCAudioManager.SC_PLAY_SFX("sfx_item_collection");
									((SCCookingStationObject)mCurrentObject).CollectCookedRecipe();
								}else
								{
									SCGameEntity helpRequstEntity = ((SCCookingStationObject)mCurrentObject).GetGameEntityRef();
									// The sound is chosen from a table of entity IDs where the
									// first matching condition wins. IDs not listed fall back to
									// the generic appliance tap sound.
									if(helpRequstEntity.GetEntityID() == 1003 || helpRequstEntity.GetEntityID() == 1023){
										SCAudioManager.SC_PLAY_SFX("starchef_sfx_appliance_soup");
									}else if (helpRequstEntity.GetEntityID()==1018) {
										SCAudioManager.SC_PLAY_SFX("starchef_sfx_appliance_fryer");
									}else if (helpRequstEntity.GetEntityID()==1002) {
										SCAudioManager.SC_PLAY_SFX("sfx_applinace_tap");
									}else if (helpRequstEntity.GetEntityID()==1006) {
										SCAudioManager.SC_PLAY_SFX("bwv_gmc_camper_35_48k");
									}else if (helpRequstEntity.GetEntityID()==1007) {
										SCAudioManager.SC_PLAY_SFX("microwaverun_48k");
									}else if (helpRequstEntity.GetEntityID()==1014) {
										SCAudioManager.SC_PLAY_SFX("bwv_gmc_camper_noodle");
									}else if (helpRequstEntity.GetEntityID()==1004 ||helpRequstEntity.GetEntityID()==1021 ||helpRequstEntity.GetEntityID()==1017 ||helpRequstEntity.GetEntityID()==1019) {
										SCAudioManager.SC_PLAY_SFX("starchef_sfx_appliance_grill");
									}else if (helpRequstEntity.GetEntityID()==1010 ||helpRequstEntity.GetEntityID()==1015 ||helpRequstEntity.GetEntityID()==1016 || helpRequstEntity.GetEntityID()==1020 ||helpRequstEntity.GetEntityID()==1008) {
										SCAudioManager.SC_PLAY_SFX("starchef_sfx_appliance_blender");
									}else if (helpRequstEntity.GetEntityID()==1012 || helpRequstEntity.GetEntityID()==1001 ||helpRequstEntity.GetEntityID()==1011 ||helpRequstEntity.GetEntityID()==1014) {
										SCAudioManager.SC_PLAY_SFX("starchef_sfx_appliance_salad");
									}else{
										SCAudioManager.SC_PLAY_SFX("sfx_applinace_tap");
									}
									// A served help request plays the blast animation, which calls
									// HelpRequestCollectAnimationDidEnd when it finishes.
									// Otherwise the recipe preparation UI opens for this object.
									if (helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
									{
										CAnimatorHelper animatorHelper = SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialAnimForElement(mCurrentObject.GetRenderElementRef(),"terrain/blast_anim", string.Empty, new AniamtionSelector(HelpRequestCollectAnimationDidEnd));
										// Attaches the current object to the animation's render
										// element, so the object is carried along with the
										// animation.
										animatorHelper.gameObject.GetComponent<CRenderElement>().SetInfo(mCurrentObject);
										animatorHelper.AlwaysPlay = true;
										if(animatorHelper != null)
										{
											float frameRate = animatorHelper.GetFrameRate();
											// The frame rate is scaled by 2.75 and truncated to a
											// uint. For example, 24 becomes 66, and 10 becomes
											// 27.5, which truncates to 27.
											frameRate = frameRate * 2.75f;
											animatorHelper.SetFrameRate((uint)frameRate);
										}
									}else
									{
										SCUserInterfaceManager.Instance().ShowRecipePreparationUIWithID(mCurrentObject.GetObjectID());
									}
								}	
							}
						}
						// Entity Touched is the Appliance with SubType Door_1 or Door_2
						else if (entitySubType == (uint)SCApplianceSubTypes.eSCApplianceSubTypeDoor_1 || entitySubType == (uint)SCApplianceSubTypes.eSCApplianceSubTypeDoor_2) {
							if (this.mGameObjectManagerState != SCGameObjectManagerStates.ReArrange)
							{
								SCAudioManager.SC_PLAY_SFX("tap");
								// The order view opens only when the door's subtype has at least
								// one pending order. The tap sound plays either way.
								if (SCOrderManager.Instance.GetPendingOrders ((SCApplianceSubTypes)(int)entitySubType).Count > 0) {
									SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
									UIScene.ShowOrderView ((SCApplianceSubTypes)(int)entitySubType);
								}
							}
						}
					}
						// Entity Touched is the Storage
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeStorage) {
						SCAudioManager.SC_PLAY_SFX("tap");
						SCUserInterfaceManager.Instance ().ShowStorageUIWithID (mCurrentObject.GetObjectID (), false);
					}
						// Entity Touched is the Store with AnyType
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeStore) {
						// The sound depends on the store subtype, and subtypes not listed stay
						// silent. The ingredient store UI opens for every store subtype.
						if (entity.GetEntitySubType() == (uint)SCStoreSubType.eSCStoreSubType_IngredientDairy)
						{
							SCAudioManager.SC_PLAY_SFX("starchef_sfx_dairy");
						}else if (entity.GetEntitySubType() == (uint)SCStoreSubType.eSCStoreSubType_IngredientMarket)
						{
							SCAudioManager.SC_PLAY_SFX("starchef_sfx_supermarket");
						}else if (entity.GetEntitySubType() == (uint)SCStoreSubType.eSCStoreSubType_IngredientUpgrade )
						{
							SCAudioManager.SC_PLAY_SFX("starchef_sfx_supermarket");
						}
						SCUserInterfaceManager.Instance ().ShowIngredientStoreUIWithID (mCurrentObject.GetObjectID ());
					}
						// Entity Touched is the Special with SubType ScratchNWin
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeSpecial && entitySubType == (uint)SCSpecialSubTypes.eSCSpecialSubTypeScratchNWin) {
						// Scratch-n-win responds only while the scratch-card terrain group is
						// unlocked. The first special object in that group must also be past state
						// Zero. The UI then opens with that object's ID rather than the tapped
						// one.
						if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCScratchCards)) {
							List<SCGameObject> objectList = GetGameObjectsOfEntityTypeWithTerrainGroupId (SCGameEntityTypes.eSCGameEntityTypeSpecial, SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCScratchCards);
							if (objectList.Count > 0 && objectList[0].GetObjectState () > SCGameObjectStates.eSCGameObjectStateZero) {
								SCAudioManager.SC_PLAY_SFX("tap");
								SCUserInterfaceManager.Instance ().ShowSpecialObjectOfType (entitySubType, objectList[0].GetObjectID ());
							}
						}
					} else if (entityType == SCGameEntityTypes.eSCGameEntityTypeSpecial) {
						// Any other special subtype opens its special-object UI directly with the
						// tapped object's ID.
						SCAudioManager.SC_PLAY_SFX("tap");
						SCUserInterfaceManager.Instance ().ShowSpecialObjectOfType (entitySubType, mCurrentObject.GetObjectID ());
					}
						// Entity Touched is the Terrain with Construction subtype
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && entitySubType == (uint)SCTerrainSubTypes.eSCTerrainConstruction) {
						// Construction terrain state Zero offers construction, One shows progress,
						// and Two inaugurates the region. Any other state does nothing.
						if (mCurrentObject.GetObjectState () == SCGameObjectStates.eSCGameObjectStateZero) {
							SCAudioManager.SC_PLAY_SFX("tap");
							SCTerrainUnlockManager.Instance.ShowConstructNowDialog (mCurrentObject.GetObjectID ());
						} else if (mCurrentObject.GetObjectState () == SCGameObjectStates.eSCGameObjectStateOne) {
							SCAudioManager.SC_PLAY_SFX("tap");
							// Show construction status 
							SCTerrainUnlockManager.Instance.ShowUnderConstructionDialog (mCurrentObject.GetObjectID ());
						} else if (mCurrentObject.GetObjectState () == SCGameObjectStates.eSCGameObjectStateTwo) {
							SCAudioManager.SC_PLAY_SFX("smooth_flourish_03");
							// Inaugurate new region
							SCTerrainUnlockManager.Instance.InaugurateConstructedRegion (mCurrentObject.GetObjectID ());
						}
					}
						// Entity Touched is the Actor_Employee
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor && entitySubType == (uint)SCActorSubTypes.eSCActorSubTypeEmployee) {
						// Employees open their special-object UI without playing a sound.
						SCUserInterfaceManager.Instance ().ShowSpecialObjectOfType (entitySubType, mCurrentObject.GetObjectID ());
					}
						// Entity Touched is the Terrain with TaskControl subtype
					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && entitySubType == (uint)SCTerrainSubTypes.eSCTerrainTaskControl) {
						SCAudioManager.SC_PLAY_SFX("tap");
						// Task-control terrain is split further by entity ID. The tap sound above
						// plays for every ID before that split.
						if (entity.GetEntityID() == 10040)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowAchievementDialog((int)mCurrentObject.GetObjectID());
						}else if (entity.GetEntityID() == 10102){ // Entity ID for restaurant like
							// Both checks must pass: the player must be in their own scene, and
							// the config flag must enable the feature.
							if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf){// Check for kitchen scene and restaurant like should be enabled
								if(SCGameVariablesConfigManager.Instance().IsRestaurantLikeEnabled()){
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRestaurantLikeDialog();
								}
							}
						}
						else if (entity.GetEntityID() == 10087 || entity.GetEntityID() == 10088)
						{
							SCVehicle vehicle = (SCVehicle)mCurrentObject;
							if (vehicle.IsParkOn())
							{
								// The callout anchor is the tile position moved back by half the
								// entity's dimensions. It is then converted to a map position and
								// then to a screen point. For example, tile (10, 8) with dimension
								// 4×2 becomes (8, 7).
								CPoint calloutTilePosition = mCurrentObject.GetTilePosition();
								CSize entityDimension = ((SCTiledGameEntity)entity).GetDimension();
								calloutTilePosition.x -= entityDimension.width / 2;
								calloutTilePosition.y -= entityDimension.height / 2;
								SCTileMapScene tileScene = GetTileMapScene();
								CPoint calloutPosition = tileScene.GetTileMapInfo().PositionForTileCoord(calloutTilePosition);
								CPoint tapScreenPoint = tileScene.GetScreenPoint(calloutPosition);
								
								// Clearing the park flag and showing the scene are independent.
								// The flag is cleared only when the config does not disable the
								// chef store. The scene opens only when the tutorial handler
								// allows the tap.
								if (!SCGameVariablesConfigManager.Instance().IsChefStoreDisabled ()) {
									vehicle.SetParkOff();
								}

								if (SCTutorialManager.Instance().GetTutorialHandler().FoodTruckCanTakeTap()) {
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFoodTruckScene(tapScreenPoint);
								}
							}
						}
						else if (entity.GetEntityID() == 10107 || entity.GetEntityID() == 10113 || entity.GetEntityID() == 10114)
						{
							// The truck ID comes from the entity ID: 10107 maps to 0 (the
							// default), 10113 to 1 and 10114 to 2.
							int truckId = 0;
							if (entity.GetEntityID() == 10113)
							{
								truckId = 1;
							}
							else if (entity.GetEntityID() == 10114)
							{
								truckId = 2;
							}

							SCVehicle vehicle = (SCVehicle)mCurrentObject;
							int truckState = SCCateringOrderManager.Instance.GetStateOfTruckWithId(truckId);
							// The catering scene needs the vehicle to be parked and the truck
							// state to be neither 2 nor 0. The callout anchor is computed the same
							// way as for the food truck.
							if (vehicle.IsParkOn() && truckState != 2 && truckState != 0)
							{
								CPoint calloutTilePosition = mCurrentObject.GetTilePosition();
								CSize entityDimension = ((SCTiledGameEntity)entity).GetDimension();
								calloutTilePosition.x -= entityDimension.width / 2;
								calloutTilePosition.y -= entityDimension.height / 2;
								SCTileMapScene tileScene = GetTileMapScene();
								CPoint calloutPosition = tileScene.GetTileMapInfo().PositionForTileCoord(calloutTilePosition);
								CPoint tapScreenPoint = tileScene.GetScreenPoint(calloutPosition);
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringOrderScene(tapScreenPoint, truckId);
							}
						}
						else if (entity.GetEntityID() == 10180)
						{
							SCVehicle business = (SCVehicle)mCurrentObject;
							if (business.IsParkOn())
							{
								// The tutorial callback fires on every tap while the vehicle is
								// parked, before the event state is checked.
								SCTutorialManager.Instance().GetTutorialHandler().CommunityTruckTappedCallback();
								
								SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
								// Contributing or claiming a success reward opens the dialog. A
								// pending claim or a reset state triggers the reward check
								// instead. Every other state shows the buffer-duration dialog.
								if (communityEventInfo.CanContribute() || communityEventInfo.CanClaimSuccessfulReward())
								{
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventDialog();
								}
								else if (communityEventInfo.CanClaimReward() || communityEventInfo.GetState() == SCCommunityEventInfo.SCCommunityEventInfoEventState.SCCommunityEventInfoEventStateNeedsReset)
								{
									SCCommunityEventManager.Instance().CheckAndRewardPlayer(null);
								}
								else
								{
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventBufferDurationDialog();
								}
							}
						}
						else if (entity.GetEntityID() == 10095)
						{
							SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(entitySubType, mCurrentObject.GetObjectID());
						}
						else if (entity.GetEntityID() == 10103)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyLoginBonusScene();
						}
						else if (entity.GetEntityID() == 10104)
						{
							SCTutorialManager.Instance().GetTutorialHandler().VideoAdTVTappedCallback();

							// The first ad manager is checked first. The second is used only when
							// it has a video and the player's viewed count for the day is below
							// the configured daily cap; for example, with a cap of 5 and 5 already
							// viewed, nothing opens. Each path passes its own reward-source value
							// to the dialog.
							bool SuperSonicAdAvailable = CSuperSonicManager.Instance().isSuperSonicVideoAvaialbityChanged();
							
							if (SuperSonicAdAvailable) {
								int videoSource = (int)SCFreeRewardSource.VideoAdTV_RewardScene;
								SCEventManager.Instance.SendSuperSonicVideoAdTVClickEvent();
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdBeginDialog(videoSource);
							} else if (CTapjoyManager.Instance().IsVideoAdAvailable() && SCUserDetailsManager.Instance.GetTapjoyUserViewedAdCountPerDay() < SCGameVariablesConfigManager.Instance().GetTapjoyAdCountPerDay()) {
								int videoSource = (int)SCFreeRewardSource.VideoAdTV_RewardAdDialog;
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdBeginDialog(videoSource);
							}
						}
						else if (entity.GetEntityID() == 10106)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowNewsDisplayScene();
						}
						else if (entity.GetEntityID() == 10115)
						{
							SCTutorialManager.Instance().GetTutorialHandler().OfferWallTappedCallback();

							// Music is stopped before the offer wall opens, and the tap event is
							// sent afterwards.
							SCAudioManager.SC_STOP_MUSIC();
							CTapjoyManager.Instance().ShowOffers();
							SCEventManager.Instance.SendTapjoyOfferWallTapEvent();
						}
						else if (entity.GetEntityID() == 10118)
						{
								SCAudioManager.SC_PLAY_SFX("sfx_store_tap");
								// The unlock level falls back to 20 when entity 10118 is not
								// found. Players at or above that level get the scene, and anyone
								// below it gets the special-object UI.
								int unlockLevel = 20; 
								SCGameEntity entityFortune =SCGameEntityManager.Instance.GetGameEntity(10118);
								if( entityFortune != null){
									unlockLevel = entityFortune.GetUnlockLevel();
								}
								if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= unlockLevel )
								{
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFortuneHutScene();
								}else{
									SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(entitySubType, mCurrentObject.GetObjectID());
								}
						}
						else if (entity.GetEntityID() == 10120 || entity.GetEntityID() == 10121 || entity.GetEntityID() == 10122)
						{
							// The native-ad info is looked up by the tapped object's tile
							// position, and the ad shows only if the ad manager allows it.
							SCNativeAdInfo nativeAdInfo = SCAdConfigManager.Instance.GetNativeAdInfoWithTilePosition(mCurrentObject.GetTilePosition());
							if (SCAdManager.Instance.CanShowNativeAd(nativeAdInfo))
							{
								SCAdManager.Instance.ShowNativeAdView(nativeAdInfo);
							}
						}
						else if (entity.GetEntityID() == 10170)
						{
							SCPoolPartyManager.Instance.HandleGuestHappinessBubbleTouchEndEvent(mCurrentObject);
						}
						else if (entity != null && entity.GetEntityID() == 10162)
						{
							SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
							// The status dialog, and the removal of the tutorial, happen only
							// while a party is ongoing. Any other state ignores the tap.
							if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.Ongoing)
							{
								SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyStatusDialog();
							}
						}
						else if (entity.GetEntityID() == 10171)
						{
							SCPoolPartyManager.Instance.ShowPoolPartyDirtyDialog();
							result = true;
						}
						else if (entity.GetEntityID() == 10172)
						{
							SCPoolPartyManager.Instance.ShowPoolPartyMaintenanceDialog();
							result = true;
						}
						else if (entity.GetEntityID() == 10174)
						{
							// DO NOTHING JUST AN IMAGE
						}
						else if (entity.GetEntityID() == 10177)
						{
							// From the Idle state this first tries to generate a party and then
							// re-reads the state. After that, the recipe-pick dialog opens only
							// once the tutorial has been shown; until then the tutorial is shown
							// instead.
							SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
							if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.Idle)
							{
								// There is No Party Available... So generating one for they user...
								SCPoolPartyManager.Instance.CheckAndGenerateParty();
								if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.Waiting && SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyTutorial())
								{
									SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
								}
							}
							// Waiting for the Guest to Arrive... Showing the Recipe Pick Dialog...
							if (SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyTutorial())
							{
								if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.Waiting || poolPartyInfo.GetState() == (int)SCPoolPartyStates.Booked)
								{
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyRecipePickDialog();
								}
							}
							else
							{
								SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyTutorial();
							}
						}
						else if (entity.GetEntityID() == 10176)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyRewardDialog();
						}
						else
						{
							SCUserInterfaceManager.Instance().ShowSpecialObjectOfType(entitySubType, mCurrentObject.GetObjectID());
						}
					}
						// Entity Touched is the Seed while seeding is selected
					else if (SCBackYardManager.Instance.IsPreparedForSeeding () == true) {
						// Seed placement is confirmed only for entity types that no branch above
						// matched.
						mTilemapScene.ConfirmSeedPlacement ();
					}

					else if (entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCScratchCards) &&
						mCurrentObject.GetTerrainGroupID () > 0) {
						// A parking-lot part that belongs to a terrain group (ID above 0) forwards
						// the tap to the first special object in its own group. This requires
						// scratch cards to be unlocked and that object to be past state Zero.
						List<SCGameObject> objectList = GetGameObjectsOfEntityTypeWithTerrainGroupId (SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)mCurrentObject.GetTerrainGroupID ());
						if (objectList.Count > 0 && objectList[0].GetObjectState () > SCGameObjectStates.eSCGameObjectStateZero) {
							SCAudioManager.SC_PLAY_SFX("tap");
							SCUserInterfaceManager.Instance ().ShowSpecialObjectOfType ((uint)SCSpecialSubTypes.eSCSpecialSubTypeScratchNWin, objectList[0].GetObjectID ());
						}
					}

					// Entity Touched is not the Special Entity
					else {
						// The fallback handles pool-party terrain while that group is unlocked.
						// Every other tap is passed to the locked-area check.
						if (mCurrentObject.GetTerrainGroupID () == SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCSpecialTerrainPoolParty && SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCSpecialTerrainPoolParty)) {
							// The group is recomputed from the touch point itself, so a pool-party
							// object touched outside the pool tiles qualifies only through the
							// entity checks that follow.
							int terrainGroupID = SCTerrainUnlockManager.Instance.GetTerrainGroupIDForTouchPoint (inTouchPoint);
							//Pool Tiles  =21
							//The last condition after "|| (" is for leaky valve as to when party is active and player taps on valve chance to move to pool state...it doesn't
							if (terrainGroupID == SCTerrainUnlockManager.SCSpecialTerrainGroups.eSCSpecialTerrainPoolParty || (entity != null && ((entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && entity.GetEntitySubType() == 37) || 
				(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest || entity.GetEntityID() == 10156)))) {
								SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
									// The party state chooses the response. Unknown states fall to
									// default and leave the result unchanged.
									switch(poolPartyInfo.GetState()) {
										case (int)SCPoolPartyStates.Ongoing:
											if (entity != null) {
												if (entity.GetEntityID() == 10162) {
													SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
													SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyStatusDialog();
												} else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest) {
													SCPoolPartyManager.Instance.HandleGuestTouchEndEvent(mCurrentObject);
												}
												else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && entity.GetEntitySubType() == 37) {
													// The recipe callout is handled only when both
													// sub-elements have control elements, "popup_r" is
													// visible and "popup" is hidden.
													List<CRenderElement> renderPopupRElements = mCurrentObject.GetOutputSubElements("popup_r");
													List<CRenderElement> renderPopupElements = mCurrentObject.GetOutputSubElements("popup");
													if (renderPopupRElements.Count > 0 && renderPopupElements.Count > 0) {
														CControlElement renderPopupRControlElement = renderPopupRElements[0].gameObject.GetComponent<CControlElement>();
														CControlElement renderPopupControlElement = renderPopupElements[0].gameObject.GetComponent<CControlElement>();
														if (renderPopupRControlElement != null && renderPopupControlElement != null && renderPopupRControlElement.renderElement.IsVisible() && !renderPopupControlElement.renderElement.IsVisible()) {
															SCPoolPartyManager.Instance.HandleRecipeCalloutTouchEndEvent(renderPopupRControlElement);
															result = true;
														}
													}
												}
											}
										break;
										case (int)SCPoolPartyStates.Idle:
											// The party is generated first and the state is read
											// again. The recipe dialog appears only if generation
											// moved the state to Waiting and the tutorial was
											// already shown.
											SCPoolPartyManager.Instance.CheckAndGenerateParty();
											if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.Waiting && SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyTutorial())
											{
												SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
												SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyRecipePickDialog();
												result = true;
											}
										break;
										case (int)SCPoolPartyStates.Waiting:
										case (int)SCPoolPartyStates.Booked:
											if (SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyTutorial())
											{
												SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
												SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyRecipePickDialog();
												result = true;
											}
											else
											{
												SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyTutorial();
												result = true;
											}
										break;
										case (int)SCPoolPartyStates.Reward:
											// In the Reward state the camera first moves to the
											// first object with entity ID 10176 and then opens the
											// dialog. When no such object exists, nothing happens.
											List<SCGameObject> poolPartyNotification = Instance.GetGameObjectsOfEntityId(10176);
											if (poolPartyNotification.Count > 0)
											{
												SCUserInterfaceManager.Instance().GetGameScene().MoveToPoint(poolPartyNotification[0].GetTilePosition(), null, true);
												SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowPoolPartyRewardDialog();
												result = true;
											}
										break;
										case (int)SCPoolPartyStates.Dirty:
											SCPoolPartyManager.Instance.ShowPoolPartyDirtyDialog();
											result = true;
										break;
										case (int)SCPoolPartyStates.Faulty:
											SCPoolPartyManager.Instance.ShowPoolPartyMaintenanceDialog();
											result = true;
										break;
										default:
											break;
									}
								}
							else
							{
								SCTerrainUnlockManager.Instance.CheckIsLockedArea (inTouchPoint);
							}
						} else {
							SCTerrainUnlockManager.Instance.CheckIsLockedArea (inTouchPoint);
						}
					}
					// Runs after every entity kind above, so the selection is cleared unless the
					// upgrade path asked to keep it.
					if (canResetCurrentObject) {
						ResetCurrentObject ();
					}
				} else {
					// An inactive or missing control element means the tap is not consumed and the
					// selection is kept.
					result = false;
				}
			} else if (mGameObjectManagerState == SCGameObjectManagerStates.Continues) {
				// In Continues mode the touch is transformed into map space and turned into a tile
				// coordinate. The farm-item object at that tile is then looked up and selected.
				CPoint touchAdjustedPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false); 
				CPoint tileCoordinate = TileMap.TileCoordForPosition (touchAdjustedPoint);
				if (mCurrentObject != null && entity != null) {
					// The type is read from the previous selection before it changes. The
					// farm-item check below therefore uses the old object's type together with the
					// newly selected object.
					SCGameEntityTypes okEntityType = entity.GetEntityType ();
					int okObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerObject, (uint)SCGameEntityTypes.eSCGameEntityTypeFarmItems);
					SCGameObject selectedObject = SelectAndGetObjectWithID ((uint)okObjectID);
					SetCurrentSelectedGameObject (selectedObject);
					result = true;
					if (mCurrentObject != null && okEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
						result = SCBackYardManager.Instance.HandleBackYardItemSelection ((int)mCurrentObject.GetObjectID (), true, false);
					}
				}
				// The manager always returns to Idle/Rearrange after a Continues touch, whether or
				// not anything was selected.
				SetCurrentGameState (SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
			} else if (mIsTappedCurrentObject == true) {
				// A tap flag left over from an earlier touch is used up here. No other action
				// happens on this touch.
				mIsTappedCurrentObject = false;
			} else {
				// A touch on empty space runs the locked-area check and is consumed. If seeding is
				// prepared, the seed placement is confirmed as well.
				SCTerrainUnlockManager.Instance.CheckIsLockedArea (inTouchPoint);
				result = true;
				// Touch ended on other than game object
				if (SCBackYardManager.Instance.IsPreparedForSeeding () == true) {
					mTilemapScene.ConfirmSeedPlacement ();
				}
			}
			return result;
		}
		/// <summary>
		/// In friend scenes a touch begin is always reported as handled, and no state changes.
		/// </summary>
		public bool HandleGameObjectTouchBeginInFriendScene(CPoint inTouchPoint) {
			return true;
		}
		
		/// <summary>
		/// A touch move in a friend scene is likewise always accepted without acting on it.
		/// </summary>
		public bool HandleGameObjectTouchMoveInFriendScene(CPoint inTouchPoint) {
			return true;
		}
		// End of Touch Handling Implementation
	}
}
