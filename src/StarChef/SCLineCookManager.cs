/*
 * Spawns and tracks line cooks, which are actor objects placed beside a chopping board or storage
 * item. SpawnNewLineCook picks a random actor entity of the requested subtype and asks
 * GetLineCookPosition for a free tile. It then builds the render elements, outfit and state
 * machine, and records the new object's id in mLineCooks. HideLineCooks, ShowLineCooks and
 * RePositionLineCooks look up each recorded id through SCGameObjectManager and skip any id whose
 * object is gone. ShowLineCooks ends with RePositionLineCooks, which moves any cook whose tile no
 * longer allows placement.
 */
using UnityEngine;
using Neuron;

using System;
using System.Collections.Generic;
using System.Collections;


namespace StarChef
{
	public class SCLineCookManager
	{
		/// <summary>
		/// Holds the object ids of spawned line cooks in spawn order. Only SpawnNewLineCook appends
		/// to it, and only DeleteInstance empties it.
		/// </summary>
		protected List<uint> mLineCooks = null;

		public SCLineCookManager()
		{
			mLineCooks = new List<uint>();
		}
		
		/// <summary>
		/// Created once, when the class is first used. DeleteInstance empties the list but does not
		/// replace this instance.
		/// </summary>
		private static readonly SCLineCookManager instance = new SCLineCookManager();
		
		public void DeleteInstance()
		{
			mLineCooks.Clear();
		}
		
		~SCLineCookManager()
		{
		}
		
		public static SCLineCookManager Instance {
			get {
				return instance;
			}
		}
		
		/// <summary>
		/// Returns the first recorded line cook, or 0 when none has been spawned or the list was
		/// cleared.
		/// </summary>
		public uint GetFreeLineCook()
		{
			uint lLineCook = 0;
			if (mLineCooks.Count > 0) {
				lLineCook = mLineCooks[0];
			}
			
			return lLineCook;
		}
		
		/// <summary>
		/// Picks a tile next to a randomly chosen chopping board appliance or storage item. Each
		/// try removes its candidate, so the loop runs at most once per candidate. A tile is
		/// rejected when any actor stands on it or when SCGameObjectManager refuses placement for
		/// inEntity. With no candidates at all, SC_WAITER_DEFAULT_POS is returned without entering
		/// the loop.
		/// </summary>
		public CPoint GetLineCookPosition(SCGameEntity inEntity)
		{
			CPoint lPosition  = SCDefaults.SC_WAITER_DEFAULT_POS;
			
			List<SCGameObject> lFilteredGameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, SCApplianceTypes.eSCApplianceTypeChoppingBoard, false);
			List<SCGameObject> lStorageObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeStorage);
			
			lFilteredGameObjects.AddRange(lStorageObjects);
			if (lFilteredGameObjects.Count > 0) {
				bool lFound = false;
				List<SCGameObject> lActorObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeActor);
				// The loop ends once a free tile is found, or once every candidate has been tried,
				// in which case the default waiter position is returned.
				do {
					int lRandomIndex = UnityEngine.Random.Range(0, lFilteredGameObjects.Count);
					SCGameObject lChoppingBoard = lFilteredGameObjects[lRandomIndex];
					lFilteredGameObjects.RemoveAt(lRandomIndex);
					lPosition = lChoppingBoard.GetTilePosition();
					SCUtilityItem lChoppingBoardItemRef = (SCUtilityItem)lChoppingBoard.GetGameEntityRef();
					CSize lSize = lChoppingBoardItemRef.GetDimension();
					if (lChoppingBoardItemRef.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance) {
						// Appliance tiles are offset to the side of the board. For example, a
						// board at (10,8) with dimension 2x1 gives (10-3, 8-1) = (7,7).
						lPosition.x -= (lSize.width + 1);
						lPosition.y -= (lSize.height);
					} else if (lChoppingBoardItemRef.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeStorage) {
						// Storage uses the next tile along x, so storage at (4,5) gives (5,5).
						lPosition.x++;
						lPosition.y = lPosition.y;
					}
					lFound = true;
					// lFound starts true and the first actor found on the tile clears it. The
					// placement test below runs only if no actor matched.
					foreach (SCGameObject lActorObject in lActorObjects) {
						if (CGeometry.CPointEqualToPoint(lActorObject.GetTilePosition(), lPosition)) {
							lFound = false;
							break;
						}
					}
					
					if ((lFound) && (!SCGameObjectManager.Instance.CanPlaceItemWithEntityAtCoordinate(inEntity, lPosition))) {
						lFound = false;
					}
					
				} while ((!lFound) && (lFilteredGameObjects.Count > 0)); 
				if (!lFound) {
					lPosition = SCDefaults.SC_WAITER_DEFAULT_POS;
				}
			}			
			
			
			return lPosition;
		}
		
		/// <summary>
		/// Does nothing when no actor entity of inLineCookType exists, and mLineCooks is then
		/// unchanged.
		/// </summary>
		public void SpawnNewLineCook(SCActorSubTypes inLineCookType)
		{
			SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
			CTileMap lTileMap = lTileMapScene.GetTileMapInfo();
			
			Dictionary<uint,SCGameEntity> lGameEntities = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)inLineCookType);
			// The entities are copied into an OrderedDictionary so its keys can be copied to an
			// array and one can be chosen by a random index in [0, Count).
			System.Collections.Specialized.OrderedDictionary lDictionary = new System.Collections.Specialized.OrderedDictionary();
			foreach(KeyValuePair<uint,SCGameEntity> lKeyValuePair in lGameEntities) {
				lDictionary.Add(lKeyValuePair.Key, lKeyValuePair.Value);
			}
			
			if (lDictionary.Count > 0) {
				int lRandomIndex = UnityEngine.Random.Range(0, lDictionary.Count);
				System.Collections.ICollection lKeys = lDictionary.Keys;
				uint[] lUintKeys = new uint[lKeys.Count];
				lKeys.CopyTo(lUintKeys, 0);
				SCCharacterEntity lGameEntity = (SCCharacterEntity)lDictionary[lUintKeys[lRandomIndex]];
				
				CPoint lPosition = GetLineCookPosition(lGameEntity);
				
				CRenderElement lObjectLayerVessel = lTileMap.GetTileMapLayerRenderElement("Objects");
				CRenderElement lRenderEle = new GameObject().AddComponent<CRenderElement>();
				CSize lObjectSize = lGameEntity.GetImageSize(0);
				CPoint lOffset = lGameEntity.GetDrawOffset(0);
				CPoint lTilePosition = lTileMap.PositionForTileCoord(lPosition);
				// The image is placed so that its draw offset lands on the pixel position
				// PositionForTileCoord gives for the tile.
				lRenderEle.SetFrame(CGeometry.CRectMake(lTilePosition.x - lOffset.x, lTilePosition.y - lOffset.y, lObjectSize.width, lObjectSize.height), false);
				// The z order is the sum of the tile coordinates, so a cook on (7,7) gets 14.
				// RePositionLineCooks uses the same rule after a move.
				lRenderEle.SetZOrder((int)(lPosition.x + lPosition.y));
				lRenderEle.SetScaleValue(CGeometry.CPointMake(1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
				lRenderEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				lRenderEle.SortingLayer = "Objects";
				lObjectLayerVessel.AddChild(lRenderEle, false);
				
				SCCharacterObject lLineCook = new SCCharacterObject(lGameEntity.GetEntityType(), lGameEntity.GetEntityID(), lRenderEle);
				
				SCGameObjectManager.Instance.RegisterGameObject(lLineCook, 0);
				
				// Adds a hidden base child behind the image, tagged SC_OBJECT_BASE_ELE_TAG. It is
				// as wide as the entity's tile footprint and half as tall. Its origin is the draw
				// offset minus half the footprint, so offset (40,60) with footprint 64x32 gives
				// (8,44).
				CRenderElement lBaseRenderEle = new GameObject().AddComponent<CRenderElement>();
				CSize lTileSize = lTileMap.GetSizeForTileSize(lGameEntity.GetDimension());
				CPoint lBaseViewOffset = lGameEntity.GetDrawOffset(0);
				lBaseViewOffset.x = lOffset.x - lTileSize.width/2;
				lBaseViewOffset.y = lOffset.y - lTileSize.height/2;
				lBaseRenderEle.SetFrame(CGeometry.CRectMake(lBaseViewOffset.x, lBaseViewOffset.y, lTileSize.width, lTileSize.height / 2), false);
				lBaseRenderEle.SetTag(SCDefaults.SC_OBJECT_BASE_ELE_TAG);
				lRenderEle.AddChild(lBaseRenderEle, false);
				lBaseRenderEle.SendToBack();
				lBaseRenderEle.SetColor(SCDefaults.SC_RED_COLOR);
				lBaseRenderEle.SetIsVisible(false);
				lBaseRenderEle.Release();

				
				// A second child, tagged SC_OBJECT_ITEM_ELE_TAG, covers the full image size at the
				// element's origin.
				CRenderElement lItemRenderEle = new GameObject().AddComponent<CRenderElement>();
				lItemRenderEle.SetFrame(CGeometry.CRectMake(0, 0, lObjectSize.width, lObjectSize.height), false);
				lItemRenderEle.SetTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
				lRenderEle.AddChild(lItemRenderEle, false);
				lItemRenderEle.Release();

				List<SCOutfitSetInfo> lOutfits = lGameEntity.GetOutfitSets();
				int lOutfitIndex = 0;
				// SetOutfitSetID is called only when the entity has outfit sets.
				if (lOutfits.Count > 0) {
					lOutfitIndex = UnityEngine.Random.Range(0, lOutfits.Count);
					lLineCook.SetOutfitSetID(lOutfitIndex);
				}
				lLineCook.SetTilePosition(lPosition);
				lLineCook.InitializeCharacterWithExpression("idle0");
				SCCharacterLoader.Instance.StartAnimationForCharacter((int)lLineCook.GetObjectID());
				
				// Each cook gets its own state machine, starting in an SCLineCookState bound to
				// the cook's object id. Hide and Show pause and restore this machine.
				SCStateMachine lLineCookStateMachine = new SCStateMachine();
				SCLineCookState lLineCookState = new SCLineCookState(lLineCook.GetObjectID());
				lLineCookStateMachine.SetCurrentState(lLineCookState);
				lLineCook.SetStateMachine(lLineCookStateMachine);
				mLineCooks.Add(lLineCook.GetObjectID());
				
				lRenderEle.Release();
				lLineCook.Release();
			}
		}
		
		/// <summary>
		/// Hides each cook's render element and pauses its state machine. When the object, render
		/// element or state machine is missing, that step is skipped.
		/// </summary>
		public void HideLineCooks()
		{
			for (int lIndex = 0; lIndex < mLineCooks.Count; lIndex++) {
				uint lWaiterID = mLineCooks[lIndex];
				SCCharacterObject lLineCook = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(lWaiterID);
				if ((lLineCook != null)	&& (lLineCook.GetRenderElementRef() != null)) {
					lLineCook.GetRenderElementRef().SetIsVisible(false);
				}
				
				if ((lLineCook != null) && (lLineCook.GetStateMachine() != null)) {
					lLineCook.GetStateMachine().PauseCurrentState();
				}
			}
		}
		
		/// <summary>
		/// Shows each cook and calls RestorePreviousState, which pairs with the PauseCurrentState
		/// call in HideLineCooks. It then re-places any cook whose current tile no longer allows
		/// placement.
		/// </summary>
		public void ShowLineCooks()
		{
			for (int lIndex = 0; lIndex < mLineCooks.Count; lIndex++) {
				uint lWaiterID = mLineCooks[lIndex];
				SCCharacterObject lLineCook = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(lWaiterID);
				if ((lLineCook != null)	&& (lLineCook.GetRenderElementRef() != null)) {
					lLineCook.GetRenderElementRef().SetIsVisible(true);
				}
				
				if ((lLineCook != null) && (lLineCook.GetStateMachine() != null)) {
					lLineCook.GetStateMachine().RestorePreviousState();
				}
			}
			RePositionLineCooks();
		}
		
		/// <summary>
		/// Moves only cooks that fail CanItemBePlacedAtCurrentPosition. The new tile can be
		/// SC_WAITER_DEFAULT_POS when no free spot is found. The frame and z order are rebuilt with
		/// the same formulas SpawnNewLineCook uses.
		/// </summary>
		public void RePositionLineCooks()
		{
			for (int lIndex = 0; lIndex < mLineCooks.Count; lIndex++) {
				uint lWaiterID = mLineCooks[lIndex];
				SCCharacterObject lLineCook = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(lWaiterID);
				
				// As in Hide and Show, ids that no longer resolve to an object are skipped.
				if ((lLineCook != null) && (!lLineCook.CanItemBePlacedAtCurrentPosition()))
				{
					CPoint lPosition = GetLineCookPosition(lLineCook.GetGameEntityRef());
					
					SCTileMapScene lTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
					CTileMap lTileMap = lTileMapScene.GetTileMapInfo();	
					
					SCGameEntity lGameEntityRef = lLineCook.GetGameEntityRef();
					CPoint lTilePosition = lTileMap.PositionForTileCoord(lPosition);
					CSize lObjectSize = lGameEntityRef.GetImageSize(0);
					CPoint lOffset = lGameEntityRef.GetDrawOffset(0);
					lLineCook.SetTilePosition(lPosition);
					CRenderElement lRenderElementRef = lLineCook.GetRenderElementRef();
					lRenderElementRef.SetFrame(CGeometry.CRectMake(lTilePosition.x - lOffset.x, lTilePosition.y - lOffset.y, lObjectSize.width, lObjectSize.height), false);
					lRenderElementRef.SetZOrder((int)(lPosition.x + lPosition.y));
				}
			}
		} 
		
	}
}
