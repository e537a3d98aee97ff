/*
 * Routes touch end, touch begin and touch move for the game object manager, choosing each path by
 * the pair of mGameObjectManagerState and mGameObjectManagerNewObjectType. Touch end settles
 * selection in rearrange mode: it removes or cancels the pending edit of the previously held
 * object when another one is tapped, then puts the current object into redesign with a tinted base
 * footprint, or selects it as a replaceable object. Touch begin stores the finger's offset from
 * the current object so later moves keep that grip. Touch move first turns a held mPreviousObject
 * into the current selection, then drags the object tile by tile, hands off to the wall and
 * replaceable handlers, or drives backyard selection in the Idle and Continues states.
 * mPreviousObject is released and cleared by whichever of touch end or the first move reaches it
 * first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using SimpleJSON;
using Neuron;
using StarChef;


using TapjoyUnity;

namespace StarChef
{
	public partial class SCGameObjectManager
	{
		/// <summary>
		/// Selection work happens only in ReArrange state, but in every state a held
		/// mPreviousObject is released and cleared at the end.
		/// </summary>
		public void GameObjectTouchEndWithID(int inObjectID)
		{
			if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange )
			{
				// The previous object's pending change is dropped only when the tap lands on a
				// different object; tapping the same object again leaves it untouched.
				if (mPreviousObject != null && mPreviousObject.GetObjectID() != inObjectID)
				{
					SCGameEntity previousObjectEntity		=	mPreviousObject.GetGameEntityRef();
					if (mPreviousObject != null && previousObjectEntity != null && previousObjectEntity.GetCanRearrange() && 
					    	mPreviousObject.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
					{
						// A rearrangeable previous object still in redesign is removed from the
						// manager rather than reverted in place.
						RemoveGameObject(mPreviousObject);
					}
					else if (mPreviousObject != null && previousObjectEntity != null && !previousObjectEntity.GetCanRearrange() && mCurrentObject != null)
					{
						SCGameEntity currentObjectEntity		=	mCurrentObject.GetGameEntityRef();
						uint		prevObjectEntitySubType		=	previousObjectEntity.GetEntitySubType();
						uint		currObjectEntitySubType		=	currentObjectEntity.GetEntitySubType();
						
						if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
								prevObjectEntitySubType == 4u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 4u)
							{
								SCWallManager.Instance.RearrangeModeCancelSpecialWallWithObject(mPreviousObject);
							}
						}
						else if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
								prevObjectEntitySubType == 17u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 17u)
							{
								SCWallManager.Instance.RearrangeModeCancelSpecialWallWithObject(mPreviousObject);
							}
						}
						else if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
							prevObjectEntitySubType == 28u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 28u)
							{
								SCWallManager.Instance.RearrangeModeCancelSpecialWallWithObject(mPreviousObject);
							}
						}
						else if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
							prevObjectEntitySubType == 5u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 5u)
							{
								SCFloorManager.Instance.RearrangeModeCancelSpecialFloorWithObject(mPreviousObject);
							}
						}
						else if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
							prevObjectEntitySubType == 15u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 15u)
							{
								SCFloorManager.Instance.RearrangeModeCancelSpecialFloorWithObject(mPreviousObject);
							}
						}
						else if (previousObjectEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
							prevObjectEntitySubType == 26u)
						{
							if (currentObjectEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative ||
									currObjectEntitySubType != 26u)
							{
								SCFloorManager.Instance.RearrangeModeCancelSpecialFloorWithObject(mPreviousObject);
							}
						}
					}
				}
					
				if (mCurrentObject != null)
				{
					SCGameEntity  currentEntity		=		mCurrentObject.GetGameEntityRef();
					if (currentEntity != null && currentEntity.GetCanRearrange())
					{
						// Full setup runs only when the object enters redesign; tapping an object
						// already in redesign only refreshes its control and base below. Other
						// redesigning objects are reverted first, so only this one stays in
						// redesign.
						if (mCurrentObject.GetObjectDesignState() != SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
						{
							RevertAllRedesigningObject();	
							mTilemapScene.ObjectSelectedOfType(mCurrentObject.GetGameEntityRef());	
						mCurrentObject.GetRenderElementRef().BringToFront();
							BringCropToFrontIfSoilPlot(mCurrentObject);
							SetRedesignStateForObject(mCurrentObject);
							mCurrentObject.SetRedesignInitialState();
			
							// The object is detached from its layer by ID while it is being
							// redesigned.
							SCObjectLayerManager.Instance.DetachObjectFomLayer(mCurrentObject.GetObjectID());
							CheckAndDisableRequiredObjects(currentEntity);
							mIsSelectedToRearrange		=		true;
						}
						ShowRedesignControlForObject(mCurrentObject);
						
						// The base footprint is the child tagged SC_OBJECT_BASE_ELE_TAG. Its
						// sub-elements are built by PrepareBaseRectElement the first time they are
						// needed, and the list is read again so the tint loop covers the new
						// elements.
						CRenderElement 				baseRenderElement						= mCurrentObject.GetRenderElementRef().ChildWithTag(SC_OBJECT_BASE_ELE_TAG);
						if (baseRenderElement != null)
						{
							List<CRenderElement>		baseSubElements							= baseRenderElement.GetSubElements();
							if (baseSubElements.Count == 0)
							{
								PrepareBaseRectElement(mCurrentObject);
								baseSubElements		=	baseRenderElement.GetSubElements();
							}
							// Every non-null base sub-element is tinted green when the object can
							// be placed at its current position and red when it cannot.
							if (mCurrentObject.CanItemBePlacedAtCurrentPosition())
							{
								for (int j = 0; j < baseSubElements.Count; j++)
								{
									if (baseSubElements[j] != null)
									{
										baseSubElements[j].SetColor(SCDefaults.SC_GREEN_LT_COLOR);
									}
								}
							}
							else
							{
								for (int j = 0; j < baseSubElements.Count; j++)
								{
									if (baseSubElements[j] != null)
									{
										baseSubElements[j].SetColor(SCDefaults.SC_RED_LT_COLOR);
									}
								}
							}
							
							baseRenderElement.SetIsVisible(true);
							baseRenderElement.SetIsObjectBaseElement(true);
						}
					}
					else if (currentEntity != null && !currentEntity.GetCanRearrange())
					{		
						// Non-rearrangeable objects are selected as replaceable. If the object is
						// an SCReplaceableObject whose special pattern is unmodified, the
						// placement control is hidden, the redesign scene is shown, and all
						// redesigning objects are reverted.
						SelectedReplacableObject(mCurrentObject.GetObjectID());
						SCReplaceableObject		replaceableObject			=	mCurrentObject as SCReplaceableObject;
						if (replaceableObject != null)
						{
							if (!replaceableObject.GetIsSpecialPatternModified())
							{
								SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
								RevertAllRedesigningObject();	
							}
						}
					}
				}
			}
			if (mPreviousObject != null)
			{
				mPreviousObject.Release();
				mPreviousObject 		= 	null;
			}
		}			
		
		/// <summary>
		/// Returns true when the touch belongs to the current object. With the Rearrange type, in
		/// either ReArrange or NewObject state, only a touch inside the current object's touch rect
		/// counts, and the offset used by later moves is stored. With the Replace type the touch
		/// goes to the replaceable handler. In Continues state the manager drops back to Idle and
		/// the touch is not consumed.
		/// </summary>
		public bool HandleGameObjectTouchBegin(Neuron.CPoint inTouchPoint)
		{
			bool WasConsumed = false;
			
			if ((mGameObjectManagerState == SCGameObjectManagerStates.ReArrange && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange) ||
				(mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange))
			{
				if (mCurrentObject != null && CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
				{
					mObjectTouchPointOffset		=	CalculateObjectTouchPointOffset(inTouchPoint);
					WasConsumed = true;
				}
				
			}
			else if ((mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace) ||
				(mGameObjectManagerState == SCGameObjectManagerStates.ReArrange && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace))
			{
				if (mCurrentObject != null)
				{
					WasConsumed 	= 	HandleTouchBeginForReplaceableObject(inTouchPoint);
				}
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.Continues)
			{
				SetCurrentGameState(SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
			}
			
			return WasConsumed;
		}

		/// <summary>
		/// Returns true when the move was handled here or by a delegated handler, so callers can
		/// skip their own handling.
		/// </summary>
		public bool HandleGameObjectTouchMove(Neuron.CPoint inTouchPoint)
		{
			// On the first move, a held mPreviousObject becomes the current selection. Its entity
			// decides whether the drag runs as Rearrange, which also sets mIsSelectedToRearrange,
			// or as Replace. Clearing it here means a later touch end finds nothing to release.
			if (mPreviousObject != null)
			{
				if (mPreviousObject.GetGameEntityRef().GetCanRearrange())
				{
					mIsSelectedToRearrange		=		 true;
					mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Rearrange;
				}
				else
				{
					mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Replace;
				}
				
				SetCurrentSelectedGameObject(mPreviousObject);
				mPreviousObject.Release();
				mPreviousObject 		= 	null;
			}
			
			bool 										WasConsumed 										= 	false;
			Neuron.CTileMap 							tileMap												=	mTilemapScene.GetTileMapInfo();
			
			// In ReArrange state a drag also requires mIsSelectedToRearrange; in NewObject state
			// the Rearrange type alone is enough.
			if ((mGameObjectManagerState == SCGameObjectManagerStates.ReArrange && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange && mIsSelectedToRearrange) ||
				(mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange))
			{
				// Nothing moves unless mIsTappedCurrentObject is set, so a drag that started
				// elsewhere leaves the object in place.
				if (mCurrentObject != null && mIsTappedCurrentObject)
				{
					if (mCurrentObject.GetGameEntityRef() != null && GetIsEntityIsWallDecorativeOrPillar( mCurrentObject.GetGameEntityRef()))
					{
						WasConsumed 							= 	HandleTouchMovedForWallDecorative(inTouchPoint);
					}
					else if (mCurrentObject.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
					{
						// The touch is mapped into scene space and shifted by the offset stored at
						// touch begin, so the object keeps the grip it was picked up with. For
						// example, with offset (-10, 5) and a mapped touch of (200, 100), the tile
						// lookup uses (190, 105).
						Neuron.CPoint 							tapLocation											=	mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint, false);
						tapLocation.x	+=	mObjectTouchPointOffset.x;
						tapLocation.y	+=	mObjectTouchPointOffset.y;
						
						SCGameEntity								itemInObjectManager									= 	mCurrentObject.GetGameEntityRef();
						
						Neuron.CPoint 							newCoordinate										= 	tileMap.TileCoordForPosition(tapLocation);
						// Entity kinds flagged by GetCanJumpFullTile snap to a coarser grid
						// through GetBiggerTileCoordinate.
						if (SCGameEntityManager.Instance.GetCanJumpFullTile(itemInObjectManager.GetEntityType(), (int)itemInObjectManager.GetEntitySubType()))
						{
							newCoordinate										=	GetBiggerTileCoordinate(newCoordinate);
						}
						Neuron.CRect 							newRect												= 	GetCellFrame(tileMap, "Objects", (uint)newCoordinate.x, (uint)newCoordinate.y,
																						(SCTiledGameEntity)mCurrentObject.GetGameEntityRef(), (int)mCurrentObject.GetObjectState(), false);
						mCurrentObject.GetRenderElementRef().SetFrame(newRect, false);
						// Z order grows with tile x plus y, plus 40, so tiles further along both
						// axes draw in front. For example, tile (3, 5) gives 48.
						mCurrentObject.GetRenderElementRef().SetZOrder((float)((uint)newCoordinate.x + (uint)newCoordinate.y + 40u));
		
						List<uint> 							subObjectList										= 	mCurrentObject.GetSubObjects();
						
						// Sub-objects follow the parent. For decorative subtypes 1 and 34, each
						// one is offset by the mItemPlace of its sub-item; any other entity puts
						// them on the parent's tile. Their frames always use state 0.
						if (subObjectList.Count > 0)
						{
							// The entity is cast to SCUtilityItem to read its sub-item layout.
							SCUtilityItem							item												= 	(SCUtilityItem)mCurrentObject.GetGameEntityRef();
							for(int iterate = 0; iterate < subObjectList.Count; iterate++)
							{
								SCGameObject 							inObject										= 	GetGameObjectFromId(subObjectList[iterate]);
								Neuron.CPoint 							moleculeCoordinate								=	newCoordinate;
								if(item.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
								{
									if (item.GetEntitySubType() == 1u || 
											item.GetEntitySubType() == 34u)
									{
										SCSubItemInfo 							objectInfo 										= 	item.GetSubItems()[inObject.GetIndexOfSubItem()];
										moleculeCoordinate.x											+=	objectInfo.mItemPlace.x;
										moleculeCoordinate.y											+=	objectInfo.mItemPlace.y;
									}
								}
								Neuron.CRect 							inChildRect										= 	GetCellFrame(tileMap, "Objects", (uint)moleculeCoordinate.x, (uint)moleculeCoordinate.y,
																								(SCTiledGameEntity)inObject.GetGameEntityRef(), 0, false);
								inObject.GetRenderElementRef().SetFrame(inChildRect, false);
							}
						}
						
						// The redesign control and base footprint are refreshed to match the new
						// position and placement validity.
						UpdateRedesignControlAndBaseElement();
						WasConsumed = true;
					}
				}
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace)
			{
				WasConsumed 					= 	HandleTouchMovedToRearrangeReplaceableObject(inTouchPoint);
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace)
			{
				if (mCurrentObject != null)
				{
					WasConsumed 				= 	HandleTouchMovedForReplaceableObject(inTouchPoint);
				}
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.Idle)
			{
				// In Idle state, a drag on a farm item starts backyard selection. On success the
				// state moves to Continues, so later moves take that branch; on failure the
				// current object is reset. Otherwise, if seeding is prepared, seed placement is
				// confirmed and the move is not consumed.
				if (mCurrentObject != null && mCurrentObject.GetGameEntityRef() != null && 
						mCurrentObject.GetGameEntityRef().GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					SCBackYardManager.Instance.ChangeBackYardSelectionSequence();
					bool					wasSelected				=	SCBackYardManager.Instance.HandleBackYardItemSelection((int)mCurrentObject.GetObjectID(), false, false);
					if (wasSelected)
					{
						SetCurrentGameState(SCGameObjectManagerStates.Continues, SCGameObjectManagerNewObjectType.Rearrange);
						WasConsumed 			= 	true;
					}
					else
					{
						this.ResetCurrentObject();
					}
					
				}
				else if (SCBackYardManager.Instance.IsPreparedForSeeding())
				{
					mTilemapScene.ConfirmSeedPlacement();
				}
			}
			else if (mGameObjectManagerState == SCGameObjectManagerStates.Continues)
			{			
				// In Continues state, each move finds the object under the finger on the object
				// layer and makes it the current selection. Farm items are passed on to the
				// backyard manager, and the move is always consumed.
				Neuron.CPoint 							inLocation														= 	mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint, false);
				Neuron.CPoint 							coordinate														= 	tileMap.TileCoordForPosition(inLocation);
				int										boundObjectId													= 	SCObjectLayerManager.Instance.GetObjectIdForCoordinate(coordinate, SCGameObjectLayer.eGameObjectLayerObject, 3u);
				
				SCGameObject 							inObject														= 	SelectAndGetObjectWithID((uint)boundObjectId);
				
				SetCurrentSelectedGameObject(inObject);
				if (mCurrentObject != null && mCurrentObject.GetGameEntityRef().GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					SCBackYardManager.Instance.HandleBackYardItemSelection((int)mCurrentObject.GetObjectID(), false, false);
				}
				WasConsumed 				= 	true;
			}
			return WasConsumed;
		}
	}
}
