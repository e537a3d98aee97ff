/*
 * Switches placed objects on and off, validates and stores pieces, and manages purchases during
 * the redesign, replace and rearrange modes of the tile map. EnableAllObjects and
 * DisableUnusedObjects are mirror passes over mGameObjectsList. They branch on the manager state,
 * the new-object type and which decorative group the selected entity belongs to, and call
 * EnabledObjectWithAlpha on each object with true or false as the first argument.
 * CheckAndDisableRequiredObjects and EnableIfAnyObjectsDisable route only decal entities to those
 * two passes. The storing and placing methods read mCurrentObject and the current selection,
 * update stock, coins and decor points, and then reset the redesign control.
 * UpdateRedesignControlAndBaseElement recolours the base rectangle green or red according to
 * whether the item can be placed.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public partial class SCGameObjectManager
	{

		/// <summary>
		/// Restores objects after a replace or decal pass, mirroring DisableUnusedObjects branch
		/// for branch. Only two situations do anything: replacing with a wall-group or floor-group
		/// decorative, or rearranging or placing a decal. Every other state, type or subtype falls
		/// through with no change. Objects with a null entity reference, and terrain and store
		/// entities, are never touched.
		/// </summary>
		public void EnableAllObjects ()
		{
			// Replace mode takes the entity from mTilemapScene's selection, not from
			// mCurrentObject. The rearrange branch below uses either one, depending on the state.
			if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace) {
				SCGameEntityTypes type = mTilemapScene.GetSelectedGameEntity().GetEntityType ();
				uint subtype = mTilemapScene.GetSelectedGameEntity().GetEntitySubType ();

                // Only decoratives are handled in replace mode. A selected appliance or any other
                // non-decorative type leaves every object as it is.
                if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                {
                    // Wall group: WorkTable, WallPattern, FirePit, PatternWindow, StandingMenu and
                    // SliderWindow. The loop below skips these same subtypes plus
                    // eSCDecorativeSubTypeService, so the wall group being replaced is left in
                    // whatever state it is in.
                    if (subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
                        subtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow)
                    {
                        // The loop indexes mGameObjectsList directly and skips null slots and
                        // objects without an entity reference, so neither entity call below runs
                        // on a null.
                        for (int i = 0; i < this.mGameObjectsList.Count; ++i)
                        {
                            SCGameObject gameObj = this.mGameObjectsList[i];
                            if (gameObj != null)
                            {
                                if (gameObj.GetGameEntityRef() != null)
                                {
                                    SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef().GetEntityType();
                                    uint gameObjsubtype = gameObj.GetGameEntityRef().GetEntitySubType();

                                    // The negated test reads as "not a decorative, or a decorative
                                    // outside the wall group and service". Because && binds
                                    // tighter than ||, a non-decorative always passes whatever its
                                    // subtype.
                                    if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService)
                                    {
                                        // Terrain and store are never enabled or disabled by this
                                        // pass.
                                        if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain && gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore)
                                        {

                                            // Customers and actors are switched on fully with
                                            // (true, true, 1f). Pool party guests are not named
                                            // here, but as non-decoratives they reach the last
                                            // else-if and get the same call.
                                            if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeCustomer ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit)
                                            {
                                                gameObj.EnabledObjectWithAlpha(true, true, 1f);
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                                            {
                                                // Parking lot parts are only changed when they have
                                                // a render element, and they pass the element's
                                                // current IsVisible() as the second argument rather
                                                // than forcing true.
                                                if (gameObj != null && gameObj.GetRenderElementRef() != null)
                                                {
                                                    gameObj.EnabledObjectWithAlpha(true, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                                }
                                            }
                                            else if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                                            {
                                                gameObj.EnabledObjectWithAlpha(true, true, 1f);
                                            }


                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop ||
                             subtype == (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                    {
                        // Floor-group replacement: the same walk, but the excluded group is the
                        // floor group and the wall group becomes the one that keeps its
                        // visibility.
                        for (int i = 0; i < this.mGameObjectsList.Count; ++i)
                        {
                            SCGameObject gameObj = this.mGameObjectsList[i];
                            if (gameObj != null)
                            {
                                if (gameObj.GetGameEntityRef() != null)
                                {
                                    SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef().GetEntityType();
                                    uint gameObjsubtype = gameObj.GetGameEntityRef().GetEntitySubType();

                                    // Skips only floor-group decoratives. Wall-group pieces and
                                    // service pass through and are handled at the wall/service
                                    // branch further down.
                                    if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                                    {

                                        if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain && gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore)
                                        {

                                            // Unlike the wall-group branch, pool party guests are
                                            // listed explicitly here, giving them the same (true,
                                            // true, 1f) call as customers and actors.
                                            if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeCustomer ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest)
                                            {
                                                gameObj.EnabledObjectWithAlpha(true, true, 1f);
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                                            {
                                                if (gameObj != null && gameObj.GetRenderElementRef() != null)
                                                {
                                                    gameObj.EnabledObjectWithAlpha(true, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                                }
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                                     (gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService))
                                            {
                                                // Wall-group and service decoratives are re-enabled
                                                // with their render element's current IsVisible() as
                                                // the second argument, matching the call
                                                // DisableUnusedObjects makes for the same objects.
                                                gameObj.EnabledObjectWithAlpha(true, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                            }
                                            else
                                            {
                                                // Every remaining entity, including farm items and
                                                // other decoratives, is fully re-enabled.
                                                gameObj.EnabledObjectWithAlpha(true, true, 1f);
                                            }


                                        }
                                    }
                                }
                            }
                        }
                    }

                }
			}
			else if(mGameObjectManagerState == SCGameObjectManagerStates.NewObject || mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
			{
				// Reached in NewObject or ReArrange state. In NewObject it is reached only when
				// the type is not Replace. The rearrange new-object type must be set for anything
				// to happen.
				if(mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange)
				{
					// Starts null so that a state matching neither branch below skips the loop
					// through the null check. The ReArrange branch assumes mCurrentObject is set.
					SCGameEntity gameEntityRef = null;
					if(mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
					{			
						gameEntityRef = mTilemapScene.GetSelectedGameEntity();
					}
					else if(mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
					{
						gameEntityRef = mCurrentObject.GetGameEntityRef();		   
					}

					// A decal is the only entity this rearrange pass reacts to. Rearranging any
					// other entity changes nothing.
					if(gameEntityRef != null)
					{
						SCGameEntityTypes type = gameEntityRef.GetEntityType();
						uint subtype = gameEntityRef.GetEntitySubType();
						
						if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative && subtype == (int) SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal) {
							
							for (int i = 0; i < this.mGameObjectsList.Count; ++i) {
								SCGameObject gameObj = this.mGameObjectsList[i];
								if (gameObj != null) {
									
									if (gameObj.GetGameEntityRef () != null) {
										SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef ().GetEntityType ();
										uint gameObjsubtype = gameObj.GetGameEntityRef ().GetEntitySubType ();
										
										// Every object except other decals, terrain, store,
										// customers, actors and parking parts is re-enabled,
										// pool guests included. Floor- and wall-group items and service keep
										// their current visibility.
										if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative || gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal ) {
											
											// Pool party guests are excluded from this test only
											// to be picked up by their own else-if below, so they
											// still end up fully enabled.
											if(gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain &&
											   gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore && 
											   gameObjtype != SCGameEntityTypes.eSCGameEntityTypeCustomer && 
											   gameObjtype != SCGameEntityTypes.eSCGameEntityTypeActor &&
											   gameObjtype != SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest &&
											   gameObjtype != SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
											{
											    if(gameObjtype == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
													(gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug ||
												   	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow ||
											       	gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService))
											    {
													// Floor-group, wall-group and service decoratives
													// all take the IsVisible() path here, while other
													// decoratives such as gas pumps go to the plain
													// (true, true, 1f) else.
													gameObj.EnabledObjectWithAlpha (true, gameObj.GetRenderElementRef ().IsVisible (), 1f);
												}
												else
												{
													gameObj.EnabledObjectWithAlpha (true, true, 1f);
												}
											}
											else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest)
											{
												// This else-if runs only when the combined exclusion
												// above failed, and it picks pool party guests out
												// of that failure. Terrain, store, customers, actors
												// and parking parts stay untouched.
												gameObj.EnabledObjectWithAlpha (true, true, 1f);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Counterpart of EnableAllObjects. It has the same state, type and subtype gates and the
		/// same exclusions, but passes false as the first argument. Some branches also use a
		/// different second argument or a lower third argument, so the two passes are not exact
		/// mirrors in every case.
		/// </summary>
		public void DisableUnusedObjects ()
		{
			// Reads the selection twice without a null check, so in replace mode a selected entity
			// is expected to exist.
			if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace) {
				SCGameEntityTypes type = mTilemapScene.GetSelectedGameEntity().GetEntityType ();
				uint subtype = mTilemapScene.GetSelectedGameEntity().GetEntitySubType ();
                if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                {
                    if (subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
                        subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
                        subtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow)
                    {
                        for (int i = 0; i < this.mGameObjectsList.Count; ++i)
                        {
                            SCGameObject gameObj = this.mGameObjectsList[i];
                            if (gameObj != null)
                            {
                                if (gameObj.GetGameEntityRef() != null)
                                {
                                    SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef().GetEntityType();
                                    uint gameObjsubtype = gameObj.GetGameEntityRef().GetEntitySubType();

                                    if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService)
                                    {
                                        if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain && gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore)
                                        {
                                            // Characters (customers, actors and pool party guests)
                                            // get false for both boolean arguments, whereas
                                            // EnableAllObjects gives them true for both.
                                            if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeCustomer ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest)
                                            {
                                                gameObj.EnabledObjectWithAlpha(false, false, 1f);
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                                            {
                                                // Parking parts keep their current IsVisible() as
                                                // the second argument, exactly as in the enable
                                                // pass, so only the first argument differs between
                                                // the two passes.
                                                if (gameObj != null && gameObj.GetRenderElementRef() != null)
                                                {
                                                    gameObj.EnabledObjectWithAlpha(false, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                                }
                                            }
                                            else if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop &&
                                                     gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                                            {
                                                // Floor-group decoratives again match no branch, so
                                                // a wall-group replacement disables everything else
                                                // but leaves floor pieces alone.
                                                gameObj.EnabledObjectWithAlpha(false, true, 1f);
                                            }


                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern ||
                             subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop ||
                             subtype == (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                    {
                        for (int i = 0; i < this.mGameObjectsList.Count; ++i)
                        {
                            SCGameObject gameObj = this.mGameObjectsList[i];
                            if (gameObj != null)
                            {
                                if (gameObj.GetGameEntityRef() != null)
                                {
                                    SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef().GetEntityType();
                                    uint gameObjsubtype = gameObj.GetGameEntityRef().GetEntitySubType();

                                    if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop &&
                                        gameObjsubtype != (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop)
                                    {
                                        if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain && gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore)
                                        {
                                            if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeCustomer ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypeActor ||
                                                gameObjtype == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest)
                                            {
                                                // Characters are handled the same way in both
                                                // replace branches of this pass.
                                                gameObj.EnabledObjectWithAlpha(false, false, 1f);
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                                            {
                                                if (gameObj != null && gameObj.GetRenderElementRef() != null)
                                                {
                                                    gameObj.EnabledObjectWithAlpha(false, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                                }
                                            }
                                            else if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                                     (gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow ||
                                                      gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService))
                                            {
                                                // Wall-group and service pieces keep their
                                                // IsVisible() value as the second argument at full
                                                // 1f, so they are not dimmed while a floor piece is
                                                // replaced.
                                                gameObj.EnabledObjectWithAlpha(false, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                            }
                                            else
                                            {
                                                // All other objects in a floor replacement get 0.3f
                                                // instead of 1f as the third argument. It is the
                                                // only place in this file that uses 0.3f.
                                                // EnableAllObjects later calls the same objects with
                                                // 1f.
                                                gameObj.EnabledObjectWithAlpha(false, true, 0.3f);
                                            }


                                        }
                                    }
                                }
                            }
                        }
                    }

                }
			}
            else if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject || mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
            {
                // Same rearrange gate as EnableAllObjects: the new-object type must be Rearrange,
                // with the entity taken from the selection or from mCurrentObject depending on the
                // state.
                if (mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange)
                {
                    SCGameEntity gameEntityRef = null;
                    if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
                    {
                        gameEntityRef = mTilemapScene.GetSelectedGameEntity();
                    }
                    else if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
                    {
                        gameEntityRef = mCurrentObject.GetGameEntityRef();
                    }

                    if (gameEntityRef != null)
                    {
                        SCGameEntityTypes type = gameEntityRef.GetEntityType();
                        uint subtype = gameEntityRef.GetEntitySubType();

                        if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative && subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal)
                        {

                            for (int i = 0; i < this.mGameObjectsList.Count; ++i)
                            {
                                SCGameObject gameObj = this.mGameObjectsList[i];
                                if (gameObj != null)
                                {

                                    if (gameObj.GetGameEntityRef() != null)
                                    {
                                        SCGameEntityTypes gameObjtype = gameObj.GetGameEntityRef().GetEntityType();
                                        uint gameObjsubtype = gameObj.GetGameEntityRef().GetEntitySubType();

                                        // Other decals are skipped, so they are not changed while
                                        // one decal is rearranged.
                                        if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeDecorative || gameObjsubtype != (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal )
                                        {
                                            // Unlike the enable pass, pool party guests are not
                                            // excluded here. They fall through to the final else
                                            // and get (false, true, 1f).
                                            if (gameObjtype != SCGameEntityTypes.eSCGameEntityTypeTerrain &&
                                                gameObjtype != SCGameEntityTypes.eSCGameEntityTypeStore &&
                                                gameObjtype != SCGameEntityTypes.eSCGameEntityTypeCustomer &&
                                                gameObjtype != SCGameEntityTypes.eSCGameEntityTypeActor &&
                                                gameObjtype != SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                                            {
                                                // Farm items of any subtype, and gas-pump
                                                // decoratives, get 0.5f as the third argument. The
                                                // continue skips the group test below so they are
                                                // not set a second time.
                                                if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeFarmItems ||
                                                    (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeDecorative && gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeGasPump))
                                                {
                                                    gameObj.EnabledObjectWithAlpha(false, true, 0.5f);
                                                    continue;
                                                }

                                                if (gameObjtype == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                                    (gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug2x1 ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRug3x1 ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWorkTable ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFirePit ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeStandingMenu ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
                                                     gameObjsubtype == (int)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow || 
		                                             gameObjsubtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService))
                                                {
                                                    // Floor-group, wall-group and service decoratives
                                                    // keep their current IsVisible() value as the second
                                                    // argument.
                                                    gameObj.EnabledObjectWithAlpha(false, gameObj.GetRenderElementRef().IsVisible(), 1f);
                                                }
                                                else
                                                {
                                                    // Everything else that passed the exclusions, such
                                                    // as appliances, storage and pool guests, gets
                                                    // (false, true, 1f).
                                                    gameObj.EnabledObjectWithAlpha(false, true, 1f);
                                                }
                                                
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Runs EnableAllObjects on the singleton only when the given entity is a decal. It is the
		/// entry point that undoes CheckAndDisableRequiredObjects. inEntity is dereferenced at
		/// once, so it must be non-null.
		/// </summary>
		public void EnableIfAnyObjectsDisable (SCGameEntity inEntity)
		{
			SCGameEntityTypes type = inEntity.GetEntityType ();
			uint subtype = inEntity.GetEntitySubType ();

            if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative && subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal)
            {
				// Calls through SCGameObjectManager.Instance rather than this, so the pass runs on
				// the singleton's list and state.
				SCGameObjectManager.Instance.EnableAllObjects();
			}
		}


		/// <summary>
		/// Runs DisableUnusedObjects on the singleton only for decal entities. A null entity or any
		/// other type or subtype returns without doing anything.
		/// </summary>
		public void CheckAndDisableRequiredObjects(SCGameEntity inEntity)
		{
		
			if(inEntity != null)
			{
				SCGameEntityTypes type = inEntity.GetEntityType ();
				uint subtype = inEntity.GetEntitySubType ();

                if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative && subtype == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal)
                {
					SCGameObjectManager.Instance.DisableUnusedObjects();
				}
			}
		}

		/// <summary>
		/// Makes inGameObject the only object in mGameObjectsList left in the Redesigning state.
		/// Every other object found in that state drops back to Idle.
		/// </summary>
		public void SetRedesignStateForObject(SCGameObject inGameObject)
		{

			// The reset runs before the final assignment. If inGameObject is itself in the list
			// and already redesigning, the loop sets it to Idle and the line below then restores
			// it.
			for(int i= 0; i < this.mGameObjectsList.Count; ++i)
			{
				SCGameObject gameObj = this.mGameObjectsList[i];
				if(gameObj != null)
				{
					if(gameObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
					{
						gameObj.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
					}
				}
			}

			// inGameObject is not checked for null and does not have to be in mGameObjectsList to
			// receive the state.
			inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateRedesigning);
		}

		/// <summary>
		/// Removes every object still in the Redesigning state whose entity allows rearranging.
		/// Redesigning objects whose entity reports GetCanRearrange() false are kept.
		/// </summary>
		public void RevertAllRedesigningObject()
		{
			for(int i= 0; i < this.mGameObjectsList.Count; ++i)
			{
				SCGameObject gameObj = this.mGameObjectsList[i];
				
				if(gameObj != null)
				{
					if (gameObj.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
					{
						// Assumes each redesigning object has an entity reference, since
						// GetGameEntityRef() is dereferenced without a null check.
						if (gameObj.GetGameEntityRef().GetCanRearrange() == true)
							RemoveGameObject (gameObj);
					}
					
				}
			}			
		}

		/// <summary>
		/// Checks every tile the entity's footprint covers, padded by its cell gap on all sides.
		/// Each tile must be unlocked and inside the entity's allowed region. It returns false at
		/// the first tile that fails and true only when all of them pass.
		/// </summary>
		public bool CanPlaceItemWithEntityAtCoordinate(SCGameEntity inEntity, CPoint inTileCoord)
		{
			// The explicit cast gives null only when inEntity is null. An entity of another class
			// makes the cast throw before this check.
			SCTiledGameEntity tileEntity = (SCTiledGameEntity) inEntity;

			if (tileEntity == null)
			{
				return false;
			}
			
			// The width and height are truncated to int in the loop bounds below.
			CSize objSize = tileEntity.GetDimension ();
			int gap = tileEntity.GetCellGap ();
			
			// The footprint grows from the given coordinate toward lower x and y. For example,
			// width 2, gap 1 and x 10 give i from -1 to 2, so the checked columns are 11, 10, 9
			// and 8.
			for (int i = 0 - gap; i < (int)objSize.width + gap; ++i)
			{
				for (int j = 0 - gap; j < (int)objSize.height + gap; ++j)
				{
					// Subtracting i and j means inTileCoord is treated as the footprint's highest
					// corner, with the gap adding one extra ring beyond it.
					CPoint point = CGeometry.CPointMake (inTileCoord.x - i, inTileCoord.y - j);
					
					// An unlocked tile is further tested against IsAllowedRegion. A locked tile
					// fails at once without that test.
					if(SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(point))
					{
						if (!tileEntity.IsAllowedRegion (point))
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
			}

			// Reached only after every padded tile passed. With a zero gap and a 1x1 size, only
			// inTileCoord itself is checked.
			return true;
		}

		/// <summary>
		/// Toggles the flipped flag of mCurrentObject for rotatable entities of eligible kinds,
		/// then refreshes the placement control and base colouring. mCurrentObject must be set when
		/// this is called.
		/// </summary>
		public void FlipGameObject()
		{
			SCGameEntity gameEntity = mCurrentObject.GetGameEntityRef ();

            if (gameEntity != null && gameEntity.GetCanRotate())
            {
				SCGameEntityTypes type = gameEntity.GetEntityType();
				uint subtype = gameEntity.GetEntitySubType();

                // && binds tighter than ||, so this accepts three cases. The first is a decorative
                // of the five listed subtypes. The second is any appliance or storage, whatever
                // its subtype. The third is farm items only when the subtype is one of the two net
                // triangles.
                if (type == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                    (subtype == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDJMixer ||
                     subtype == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMusicPlayer ||
                     subtype == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDirectionalSign ||
                     subtype == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeGasPump ||
                     subtype == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal) ||

                    (type == SCGameEntityTypes.eSCGameEntityTypeAppliance ||
                     type == SCGameEntityTypes.eSCGameEntityTypeStorage ||
                     type == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                     (subtype == (uint)SCFarmItemSubTypes.eSCFarmItemSubTypeNetTriangle ||
                      subtype == (uint)SCFarmItemSubTypes.eSCFarmItemSubTypeFruitNetTriangle)))
                {

                    // The flag flips on each call, so two successive flips restore the original
                    // orientation.
                    mCurrentObject.SetIsObjectFlipped(!mCurrentObject.GetIsObjectFlipped());

					// Refreshing afterwards recolours the base green or red, because the flipped
					// footprint may no longer fit where the unflipped one did.
					UpdateRedesignControlAndBaseElement ();
				}
			}
		}

		/// <summary>
		/// Places a wall or floor pattern piece, either paid for in coins or taken from stock. It
		/// returns true only when mCurrentObject is a wall or floor object and the player could
		/// afford it or had it in stock. When neither holds, an out-of-currency dialog is shown and
		/// it returns false.
		/// </summary>
		public bool PlaceObjectInStore()
		{
			bool isPlaceSuccessfull = false;

            SCGameEntity gameEntity = SCUserInterfaceManager.Instance().GetGameScene().GetSelectedGameEntity();
            SCGameEntityTypes gameEntityType = gameEntity.GetEntityType();
            uint entitySubType = gameEntity.GetEntitySubType();
            // The stock count is read before any change. When it is above zero, stock is used even
            // if the player also has enough coins.
            int numberOfGameObjInStock = SCGameStateManager.Instance.GetCountInStock ((int)gameEntity.GetEntityID());
            int coinsNeededForPlace = gameEntity.GetPriceCoins();

            // Passes when coins cover the price or at least one copy is in stock. With 50 coins, a
            // price of 80 and 0 in stock, it fails and goes to the currency dialog.
            if (SCUserDetailsManager.Instance.GetCoinsCount() >= gameEntity.GetPriceCoins() || numberOfGameObjInStock > 0)
            {
				// The wall and floor tests are separate ifs. A current object that is neither
				// still hides controls and resets below, but leaves isPlaceSuccessfull false.
				SCWallObject wallObj = mCurrentObject as SCWallObject;
				
				if (wallObj != null)
				{
					isPlaceSuccessfull = true;
					// Runs before the stock or coin branch, so the pattern swap happens whether
					// the piece comes from stock or is bought.
					SCWallManager.Instance.StoreAndReplaceSpecialPattern();

					// Taking the piece from stock spends no coins and grants no decor points.
					// Those only apply to a coin purchase.
					if(numberOfGameObjInStock > 0)
					{
						SCGameStateManager.Instance.RestoreFromStock((int)gameEntity.GetEntityID());
					}
					else
					{
						// Purchase path: the analytics events are sent before the coins are
						// deducted, using coinsNeededForPlace, which was read before any change.
						string name = wallObj.GetGameEntityRef().GetEntityName();
						SCEventManager.Instance.SendVirtualItemPurchaseEvent(name, SCEventNames.VIRTUAL_CURRENCY_COINS, coinsNeededForPlace, 1);

						if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent(5, name, (int)wallObj.GetGameEntityRef().GetEntityID());
						}
						else if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent(7, name, (int)wallObj.GetGameEntityRef().GetEntityID());
						}

						// Converts the piece's touch rectangle to UI space to anchor the
						// decor-point animation.
						CRect viewFrame = SCUserInterfaceManager.Instance().GetUIRect(wallObj.GetRenderElementRef().GetTouchRect());
						// Moves the origin to the rectangle's centre. For an origin of (100, 200)
						// and a size of (40, 60), the animation starts at (120, 230).
						viewFrame.origin.x = viewFrame.origin.x + (viewFrame.size.width /2);
						viewFrame.origin.y = viewFrame.origin.y + (viewFrame.size.height /2);
						// The same decor-point value is added to the user's total and shown in the
						// animation, so the two stay equal.
						SCUserDetailsManager.Instance.AddToDecorPoints(gameEntity.GetDecorPoint());
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation(viewFrame.origin, gameEntity.GetDecorPoint());
						SCUserDetailsManager.Instance.SpendCoins(coinsNeededForPlace);
					}

				}

				// Floor counterpart of the wall branch: it uses SCFloorManager and floor-specific
				// event codes, with the same stock, coin and animation steps.
				SCFloorObject floorObj = mCurrentObject as SCFloorObject;
				
				if (floorObj != null)
				{
					isPlaceSuccessfull = true;
					SCFloorManager.Instance.StoreAndReplaceSpecialPattern();

					if(numberOfGameObjInStock > 0)
					{
						SCGameStateManager.Instance.RestoreFromStock((int)gameEntity.GetEntityID());
					}
					else
					{
						string name = floorObj.GetGameEntityRef().GetEntityName();
						SCEventManager.Instance.SendVirtualItemPurchaseEvent(name, SCEventNames.VIRTUAL_CURRENCY_COINS, coinsNeededForPlace, 1);

						if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent(6, name, (int)floorObj.GetGameEntityRef().GetEntityID());
						}
						else if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent(8, name, (int)floorObj.GetGameEntityRef().GetEntityID());
						}

						CRect viewFrame = SCUserInterfaceManager.Instance().GetUIRect(floorObj.GetRenderElementRef().GetTouchRect());
						viewFrame.origin.x = viewFrame.origin.x + (viewFrame.size.width /2);
						viewFrame.origin.y = viewFrame.origin.y + (viewFrame.size.height /2);
						SCUserDetailsManager.Instance.AddToDecorPoints(gameEntity.GetDecorPoint());
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation(viewFrame.origin, gameEntity.GetDecorPoint());
						SCUserDetailsManager.Instance.SpendCoins(coinsNeededForPlace);
					}
				}
			
				// Hiding controls and resetting happen after both type branches, because those
				// branches still read mCurrentObject and its render element.
				SCUserInterfaceManager.Instance().HidePlacementControls();

				// From here mCurrentObject is no longer used. Only the gameEntity, type and
				// subtype captured at the top are read below.
				ResetCurrentObject();

				// For wall and floor pattern subtypes, a new object of the same entity is queued
				// again after placement. The false third argument is passed through to
				// AddNewGameObject unchanged.
				if (gameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) 
				{
					if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeWallPattern ||
						entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternWindow ||
					    entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativFeatureSliderWindow ||
						entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeFloorPattern ||
                        entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePatternCounterTop ||
                        entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFreezerCounterTop) 
					{
						SCUserInterfaceManager.Instance().AddNewGameObject(gameEntityType, gameEntity.GetEntityID(), false);
					}
				}
			} 
			else 
			{
				// Insufficient funds path: SetBypassGlobalVariables and the dialog are called with
				// the entity's name and price, and nothing is placed or spent.
				SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 4);
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// StoreSelectedObject on the UI scene is passed as the dialog's selector.
				// PlaceObjectInStore itself still returns false here.
				uiScene.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)gameEntity.GetPriceCoins(), new CSelectorWithParam(uiScene.StoreSelectedObject), null);
			}

			// False whenever the current object was neither a wall nor a floor object, even on the
			// affordable path.
			return isPlaceSuccessfull;
		}
		
		/// <summary>
		/// Adds one unit of the given entity to stock, then hands off to StoreReplaceableGameObject
		/// with the UI-space touch rectangle of mCurrentObject. The entity lookup result is passed
		/// on without a null check.
		/// </summary>
		public void StoreReplaceableSpecialObject(uint inEntityId)
		{
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity (inEntityId);
			// Stock is incremented before the store call, so the count already includes this copy
			// when StoreReplaceableGameObject runs.
			SCGameStateManager.Instance.AddToStock((int)inEntityId, 1);
			CRenderElement renderElement = mCurrentObject.GetRenderElementRef();
			// The rectangle comes from mCurrentObject, not from an object looked up by inEntityId,
			// so the current object's render element must exist.
			StoreReplaceableGameObject(SCUserInterfaceManager.Instance().GetUIRect(renderElement.GetTouchRect()), gameEntity);
		}
		
		/// <summary>
		/// Places a wall decorative by storing whatever already occupies compatible layers of its
		/// tile footprint. When nothing compatible is found, it stores the moving piece itself
		/// instead. It returns true only when at least one existing object was stored.
		/// </summary>
		public bool PlaceWallDecorativeToStore()
		{
			bool placePerformed = false;
			// Explicit cast, so the current entity must be a tiled entity. A null entity reference
			// would throw at GetDimension just below.
			SCTiledGameEntity entity =(SCTiledGameEntity) mCurrentObject.GetGameEntityRef();
	
			// Collects the IDs of objects on the object layer that fall in the current object's
			// footprint at its present tile coordinate.
			List <int> idListAtLocation = SCObjectLayerManager.Instance.GetObjectIDListAtLocation(mCurrentObject.GetPresentTileCoordinate(), entity.GetDimension());
			
			if (idListAtLocation.Count > 0)
			{
				for (int i = 0; i < idListAtLocation.Count; i++)
				{
					SCGameObject gObject = GetGameObjectFromId((uint)idListAtLocation[i]);
					SCTiledGameEntity matchingEntity = gObject.GetGameEntityRef() as SCTiledGameEntity;
					if (matchingEntity != null)
					{
						// Regions are looked up by entity type and subtype. The same comparison
						// runs for every ID in the list, and several objects can be stored in one
						// call.
						uint baseCarrierRegion = SCGameEntityManager.Instance.GetEntityRegion(entity.GetEntityType(), (int)entity.GetEntitySubType());
						int matchingRegion = (int) SCGameEntityManager.Instance.GetEntityRegion(matchingEntity.GetEntityType(), (int)matchingEntity.GetEntitySubType());
							
						if (matchingRegion == baseCarrierRegion)
						{
							//Store the object to stock;
							StoreGameObject(gObject); 
							placePerformed = true;						
						}
						else if (baseCarrierRegion == (uint)SCLayoutObjectRegion.eSCLayoutRegionTrimLine_1 && matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionPattern)
						{
							StoreGameObject(gObject);
							placePerformed = true;						
						}
						else if (baseCarrierRegion == (uint)SCLayoutObjectRegion.eSCLayoutRegionTrimLine_2 && matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionPattern)
						{
							StoreGameObject(gObject);
							placePerformed = true;						
						}
						else
						{
							if (baseCarrierRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionPattern)
							{
								if (matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionTrimLine_1 || matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionTrimLine_2 )
								{
									StoreGameObject(gObject);
									placePerformed = true;						
								}
							}
							
							// Not an else: this test runs even when the pattern test above it has
							// already run, although a base region can match only one of the two.
							if (baseCarrierRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionWindow){
								if (matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionTrimLine_1 || matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionTrimLine_2 || matchingRegion == (uint) SCLayoutObjectRegion.eSCLayoutRegionPattern)
								{
									StoreGameObject(gObject);
									placePerformed = true;						
								}
							}
						}
					}
				}
				
				// placePerformed stays false when the IDs all belong to incompatible regions, and
				// that case falls back to storing the moving piece.
				if (placePerformed)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().PlaceObject();
				}
				else 
				{
					// Fallback: the current selection itself goes to stock and the control is
					// reset to its default order.
					StoreGameObject(GetCurrentSelectedGameObject());
					ResetRedesignControl();
				}
			}
			else 
			{
				// Empty footprint: same fallback as the no-match case, with the return value left
				// false.
				StoreGameObject(GetCurrentSelectedGameObject());
				ResetRedesignControl();
			}

			return placePerformed;		
		}
		
		/// <summary>
		/// Stores the currently selected floor decorative after collecting any currency it has
		/// built up.
		/// </summary>
		public void StoreFloorDecorative()
		{
			// Runs before StoreGameObject so that it reads the current selection before that
			// object is stored.
			CreditCurrencyForSpecialObject();
			
			StoreGameObject(GetCurrentSelectedGameObject());
			ResetRedesignControl();
		}

		/// <summary>
		/// Collects accumulated currency only from decorative objects whose entity ID is registered
		/// as special. For every other object it does nothing.
		/// </summary>
		private void CreditCurrencyForSpecialObject()
		{
			SCGameObject gameObject = GetCurrentSelectedGameObject();
			SCGameEntity gameObjectEntity = gameObject.GetGameEntityRef ();
			int entityType = (int)gameObjectEntity.GetEntityType ();
			int entityID = (int)gameObjectEntity.GetEntityID ();
			
			if(entityType == (int)SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				// The entity ID is cast from int back to uint for the special-entity lookup.
				if(SCGameEntityManager.Instance.IsSpecialDecorativeEntity((uint)entityID) == true)
				{				
					// Explicit cast: the null test below catches only a null gameObject. An object
					// of another class would make the cast throw.
					SCSpecialDecorativeObject specialDecorativeObj = (SCSpecialDecorativeObject)gameObject;
					if (specialDecorativeObj != null)
					{
						specialDecorativeObj.CollectAccumlatedCurrency();
					}
				}

			}
		}
		
		/// <summary>
		/// Chooses the four flags passed to SetRedesignControlOrder for inGameObject by its kind.
		/// The first flag comes from the object's own placement check. The third is the entity's
		/// rotate flag, which is forced false for appliances not available for cooking. The last is
		/// storability, or for wall decoratives that cannot be placed, whether they can be
		/// replaced.
		/// </summary>
		public void ShowRedesignControlForObject(SCGameObject inGameObject)
		{
			SCGameEntity gameEntity = inGameObject.GetGameEntityRef();
			uint entitySubType		= gameEntity.GetEntitySubType();
			bool isObjectStorable = false;
			
			// Storability is only worked out in ReArrange state. In every other state the last
			// flag defaults to false.
			if (this.mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
			{
				isObjectStorable = CheckIsObjectStorable(inGameObject.GetGameEntityRef());
			}
	
            // Wall decoratives and pillars use CanPlaceWallDecorative instead of
            // CanItemBePlacedAtCurrentPosition for the first flag.
            if (this.GetIsEntityIsWallDecorativeOrPillar (gameEntity)) 
			{
                if (inGameObject.CanPlaceWallDecorative())
                {
                    SCUserInterfaceManager.Instance().SetRedesignControlOrder(true, true, gameEntity.GetCanRotate(), isObjectStorable);
                }
                else
                {
                    // When the piece cannot be placed, the fourth flag reports
                    // CanReplaceWallDecorative() instead of storability.
                    SCUserInterfaceManager.Instance().SetRedesignControlOrder(false, true, gameEntity.GetCanRotate(), inGameObject.CanReplaceWallDecorative());
                }
			}
			else if (gameEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeService) 
			{
				// This subtype is SCDecorativeSubTypeService, not eSCDecorativeSubTypeService. Its
				// first flag is always true, without a placement check.
				SCUserInterfaceManager.Instance().SetRedesignControlOrder(true, true, gameEntity.GetCanRotate(), isObjectStorable);
			}
            else if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
            {
				// Cast with as: a non-cooking-station appliance gives null, is logged and then
				// takes the else branch, so rotation is turned off.
				SCCookingStationObject appliance = inGameObject as SCCookingStationObject;
				if (appliance == null)
				{
					DebugLog.Log(" Obj is null");
				}
				//if cooking appliance check if its turned on
                if (appliance != null && appliance.IsAvailableForCooking())
                {
                    // Only a cooking station reported available for cooking keeps its entity's
                    // rotate flag.
                    SCUserInterfaceManager.Instance().SetRedesignControlOrder(inGameObject.CanItemBePlacedAtCurrentPosition(), true, inGameObject.GetGameEntityRef().GetCanRotate(), isObjectStorable);
                }
                else
                {
                    // Appliances not available for cooking, and null casts, get false as the third
                    // flag, whatever GetCanRotate() says.
                    SCUserInterfaceManager.Instance().SetRedesignControlOrder(inGameObject.CanItemBePlacedAtCurrentPosition(), true, false, isObjectStorable);
                }
            }
			else
			{
				// Default case: placement check, true, the rotate flag and storability, in that
				// order.
				SCUserInterfaceManager.Instance().SetRedesignControlOrder(inGameObject.CanItemBePlacedAtCurrentPosition(), true, inGameObject.GetGameEntityRef().GetCanRotate(), isObjectStorable);
			}
		}

		/// <summary>
		/// Sets the control flags to (true, true, false, false), the state used after storing a
		/// piece.
		/// </summary>
		public void ResetRedesignControl()
		{
		
			SCUserInterfaceManager.Instance().SetRedesignControlOrder(true,true,false, false);
		
		}

		/// <summary>
		/// Returns whether the entity may be stored, starting from its GetIsStorable() flag.
		/// </summary>
		public bool CheckIsObjectStorable(SCGameEntity inGameEntity)
		{
			bool canStore = false;
			// canStore starts from the entity flag, and the decorative branch below is entered
			// only when that flag is already true.
			canStore 			= inGameEntity.GetIsStorable();
			uint entitySubType	= inGameEntity.GetEntitySubType();
			
			if (canStore && inGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
                if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDJMixer ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMusicPlayer ||
		    		entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDirectionalSign ||
					
				    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeSalesSign || 
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRegister ||
				    entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeToggle ||
					
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRetailSign || 
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePurseDisplay ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeBeveragePickup ||
					
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeJelloDisplay ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePlaceMat ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFireTongs ||
					
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeComputer ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMicrowaveOven ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeTable1 ||
				
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeGasPump ||
					entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal)
				{
					canStore = true;
				}
			}
			
			return canStore;
		}

		/// <summary>
		/// Reports whether the object with this ID may be moved. An unknown ID gives a null object
		/// and the answer true. Listed appliance, decorative, store and terrain subtypes return
		/// false at once. Sick-customer actors, and sprinklers below level 5, also give false.
		/// </summary>
		public bool CanRearrangeSelectedObject(uint inObjectID)
		{
			bool retVal 					= true;
			// The lookup may return null, which is why the checks below sit inside the null test.
			SCGameObject gameObject 		= GetGameObjectFromId(inObjectID);
			
			// The entity reference is used without its own null check, so a found object must
			// carry one.
			if (gameObject != null)
			{
				SCGameEntity gameEntity 		= gameObject.GetGameEntityRef();	
				SCGameEntityTypes entityType	= gameEntity.GetEntityType();
				int			  entitySubType 	= (int)gameEntity.GetEntitySubType();
				
				// The type blocks are separate ifs with early returns, so once a blocked subtype
				// matches, later blocks never run.
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
				{
					if (entitySubType == (int)SCApplianceSubTypes.eSCApplianceSubTypeTeleprompter 	||
				    	entitySubType == (int)SCApplianceSubTypes.eSCApplianceSubTypeMixer 			||
				    	entitySubType == (int)SCApplianceSubTypes.eSCApplianceSubTypeRetailDisplay 	||
				    	entitySubType == (int)SCApplianceSubTypes.eSCApplianceSubTypeGril) {
						retVal = false;
						return retVal;
					}
				}
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) 
				{
					if (entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeService 		||
					    entitySubType == (int)SCDecorativeObjectSubTypes.SCDecorativeSubTypeService 			||
				    	entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativLadderSkySabretooth 		||
				        entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeSheavesheHair 		||
				        entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMiltonProton 		||
				    	entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeSuperSupinaJr 	||
				    	entitySubType == (int)SCDecorativeObjectSubTypes.eSCDecorativeFeatureJelloDisplay) 	{
					    retVal = false;
						return retVal;
					}
				}

				if (entityType == SCGameEntityTypes.eSCGameEntityTypeStore) 
				{
					if (entitySubType == (int)SCStoreSubType.eSCStoreSubTypeSaucePrepStation 					||
					    entitySubType == (int)SCStoreSubType.eSCStoreSubTypeOperationBuilder 					||
					    entitySubType == (int)SCStoreSubType.eSCStoreSubTypeMissionMaker 						||
					    entitySubType == (int)SCStoreSubType.eSCStoreSubTypeBeverages 							||
					    entitySubType == (int)SCStoreSubType.eSCStoreSubTypeGrocery 	) 		{
					    retVal = false;
						return retVal;
					}
				}

				if (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain) 
				{
					if (entitySubType == (int)SCTerrainSubTypes.eSCTerrainSubTypeParkingLotCut 					||
					    entitySubType == (int)SCTerrainSubTypes.eSCTerrainSubTypeParkingLotCutCorner 			||
					    entitySubType == (int)SCTerrainSubTypes.eSCTerrainSubTypeParkingGrass 					||
					    entitySubType == (int)SCTerrainSubTypes.eSCTerrainSubTypeParkingMarking		 		 	) 
					{
					    retVal = false;
						return retVal;
					}
				}

				// Actor and farm-item cases set retVal instead of returning at once, and reach the
				// shared return at the end.
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor) 
				{
					if (entitySubType == (int)SCActorSubTypes.eSCActorSubTypeSickCustomer 	 				) 
					{
					    retVal = false;
					}
				}
				else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems) 
				{
					// Sprinklers become movable from level 5. At level 4 this returns false, and
					// at level 5 the comparison fails and retVal stays true.
					if (entitySubType == (int)SCFarmItemSubTypes.eSCFarmItemSubTypeSprinkler)
					{
						int levelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Compared as a signed int after the cast from the user's level number.
						if (levelNumber < 5)
						{
							retVal = false;
						}
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Records the object's ID in mPurchasedObjects when its entity kind is one counted as
		/// purchased. Every appliance, actor, store, storage and special entity counts.
		/// Decoratives, farm items and terrain count only for the listed subtypes.
		/// </summary>
		public void CheckAndAddToPurchasedObjects(SCGameObject inGameObject)
		{
			SCGameEntity gameEntity = inGameObject.GetGameEntityRef();
			SCGameEntityTypes entityType = gameEntity.GetEntityType();
			uint entitySubType = gameEntity.GetEntitySubType();
			bool isPurchasable = false;

			// Appliances count whatever their subtype, unlike the subtype lists below.
			if(entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
			{
				isPurchasable = true;
			}
			else if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
                if (entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeCollect ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDJMixer ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeSalesSign ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeComputer ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeGasPump ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDecal ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRegister ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeToggle ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMusicPlayer ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeRetailSign ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePurseDisplay ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeBeveragePickup ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeMicrowaveOven ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeDirectionalSign ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeJelloDisplay ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypePlaceMat ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.SCDecorativeSubTypeFireTongs ||
		            entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeTable1 ||
                    entitySubType == (uint)SCDecorativeObjectSubTypes.eSCDecorativeSubTypeAwning)
                { 
                    isPurchasable = true;
                }
			}
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                if (entitySubType == (uint)SCFarmItemSubTypes.eSCFarmItemSubTypeSprinkler ||
                    entitySubType == (uint)SCFarmItemSubTypes.eSCFarmItemSubTypeNetTriangle ||
                    entitySubType == (uint)SCFarmItemSubTypes.eSCFarmItemSubTypeFruitNetTriangle)
                {
                    isPurchasable = true;
                }
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor ||
                     entityType == SCGameEntityTypes.eSCGameEntityTypeStore ||
                    entityType == SCGameEntityTypes.eSCGameEntityTypeStorage ||
                    entityType == SCGameEntityTypes.eSCGameEntityTypeSpecial)
            {
                isPurchasable = true;
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && entitySubType == (uint)SCTerrainSubTypes.eSCTerrainSubTypeParkingMarking)
            {
                isPurchasable = true;
            }


			// No duplicate check: calling this twice for the same object adds its ID twice.
			if(isPurchasable)
			{
				// The key is the object's own ID, not its entity ID, so several copies of one
				// entity each get their own entry.
				mPurchasedObjects.Add(inGameObject.GetObjectID());
			}
		}

		/// <summary>
		/// Returns the mPurchasedObjects list itself, so changes made by the caller change the
		/// manager's list too.
		/// </summary>
		public List <uint> GetListOfPurchasedObjectsOnScreen()
		{
			return mPurchasedObjects;
		}

		/// <summary>
		/// Counts placed objects that use exactly this entity. It first narrows the search to
		/// objects of the same type and subtype, then matches entity IDs. For example, three placed
		/// objects of that subtype with entity IDs 7, 7 and 9 give 2 when inEntity's ID is 7.
		/// </summary>
		public int GetObjectCountOfEntity(SCGameEntity inEntity)
		{
			int count = 0;
			// The false argument is passed through to GetGameObjectsOfEntitySubType unchanged.
			List <SCGameObject> gameObjectsList = GetGameObjectsOfEntitySubType(inEntity.GetEntityType(),
			                                                       inEntity.GetEntitySubType(),false);
			for (int j = 0 ; j < gameObjectsList.Count; j++)
			{
				SCGameEntity placedEntity = gameObjectsList[j].GetGameEntityRef();
				// Each listed object must carry an entity reference, because it is used here
				// without a null check.
				if (placedEntity.GetEntityID() == inEntity.GetEntityID())
				{
					count++;
				}
			}

			return count;
		}

        /// <summary>
        /// Calls EnabledObjectWithAlpha with inState on special entities of the land plot, builder,
        /// cash and coins subtypes. The second argument is always true and the third always 1f.
        /// Other special subtypes are left alone.
        /// </summary>
        public void EnableAllNonRearrangableObjects(bool inState)
        {
            List<SCGameObject> gameObjectList = GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeSpecial);

            for (int j = 0; j < gameObjectList.Count; j++)
            {
                SCGameEntity placedEntity = gameObjectList[j].GetGameEntityRef();
                uint entitySubType = placedEntity.GetEntitySubType();

                // Only the subtype is compared, since the list already holds only objects of the
                // special entity type.
                if (entitySubType == (uint)SCSpecialEntitySubtype.eSCSpecialEntityLandPlot ||
                    entitySubType == (uint)SCSpecialEntitySubtype.eSCSpecialEntityBuilder ||
                     entitySubType == (uint)SCSpecialEntitySubtype.eSCSpecialEntityCash ||
                    entitySubType == (uint)SCSpecialEntitySubtype.eSCSpecialEntityCoins)
                {

                    gameObjectList[j].EnabledObjectWithAlpha(inState, true, 1f);

                }
            }
        }

        /// <summary>
        ///  updatesthe placed rect control and base alement red or green color
        /// depending on item placement
        /// </summary>
        /// 
		private void UpdateRedesignControlAndBaseElement ()
		{
			// Looks up the base element by SC_OBJECT_BASE_ELE_TAG among the current object's
			// render children. If it is absent, nothing below runs, including the control update.
			CRenderElement renderObject = mCurrentObject.GetRenderElementRef ().ChildWithTag (SC_OBJECT_BASE_ELE_TAG);
			
			if (renderObject != null) {
				// Marks the child as a base element every time, before its sub-elements are read
				// or drawn.
				renderObject.SetIsObjectBaseElement(true);
				List <CRenderElement>  subrenderObjList = renderObject.GetSubElements ();
				
				//If the List is empty, means that no rect was drawn before
				if(subrenderObjList.Count == 0)
				{
					//Call Prepareview method to draw a rect control
					PrepareBaseRectElement (mCurrentObject);
				}

				// The control flags are refreshed before colouring, each time the base element
				// exists, whether or not the rectangle had to be prepared.
				ShowRedesignControlForObject (mCurrentObject);

				// Colours every non-null sub-element from the result of one placement check: green
				// when the object fits at its current position, red otherwise.
				if (mCurrentObject.CanItemBePlacedAtCurrentPosition()) 
				{							
					for (int i = 0; i < subrenderObjList.Count; i++) 
					{
						if (subrenderObjList [i] != null) {
							subrenderObjList [i].SetColor (SCDefaults.SC_GREEN_LT_COLOR);
						}
					}
				} 
				else 
				{
					for (int i = 0 ; i < subrenderObjList.Count; i++) 
					{
                        if (subrenderObjList[i] != null)
                        {
                            subrenderObjList[i].SetColor(SCDefaults.SC_RED_LT_COLOR);
                        }
					}
				}
			} 
		}


	}

}
