/*
 * Moves a line cook through a message-driven work cycle: walk to an assigned station, then a male
 * cook goes to a random chopping station, chops and carries a plate to an appliance, while a
 * female cook goes to the bottle station and wipes a plate. OnMessage turns message IDs into
 * queued SCMoveTask walks. The callbacks at the end of each walk send the next message to the cook
 * itself. mLineCookID addresses those self-messages, and mDestObjectID carries a target object's
 * ID from a handler to a later callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// State object for one line cook; handlers branch on the entity subtype (male or female line
	/// cook), and other subtypes fall through the subtype checks without acting.
	/// </summary>
	public class SCLineCookState : SCState
	{
		/// <summary>
		/// Object ID of the cook this state drives; every callback looks the character up by it and
		/// sends its follow-up messages from and to it.
		/// </summary>
		protected uint mLineCookID;
		/// <summary>
		/// Object ID taken from the latest move message (Storage_ID, Table_ID or Appliance_ID);
		/// LineCookReachedChoppingTable and LeaveChoppingTable read it to find the chopping table.
		/// </summary>
		protected uint mDestObjectID;
		/// <summary>
		/// Set to walking by the storage and cutting-table move handlers; nothing shown here resets
		/// it to idle.
		/// </summary>
		protected SCLineCookStateTypes mPresentState;
		
		/// <summary>
		/// Leaves mLineCookID at 0, so callbacks would look up object 0 unless the ID is set
		/// elsewhere.
		/// </summary>
		public SCLineCookState ()
		{
			mPresentState = SCLineCookStateTypes.eSCLineCookStateIdle;
			mLineCookID = 0;
			mDestObjectID = 0;
		}
		
		/// <summary>
		/// The given ID becomes mLineCookID, the cook this state acts for.
		/// </summary>
		public SCLineCookState (uint inCleanerID)
		{
			mPresentState = SCLineCookStateTypes.eSCLineCookStateIdle;
			mLineCookID = inCleanerID;
			mDestObjectID = 0;
		}
		
		public override void Exit ()
		{
		}
		
		/// <summary>
		/// Returns true when the message was consumed, by the current task, one of the handlers
		/// below or the base state.
		/// </summary>
		public override bool OnMessage (SCMessage inMsg)
		{
			bool handled = false;
			
			// The task at the head of the inherited queue gets the first chance at the message,
			// and the handlers below run only if it declines.
			if (mTaskQ.Count > 0) {
				handled = mTaskQ [0].HandleMessage (inMsg);
			}
			
			if (!handled) {
				// Walks to the storage tile; arrival calls LineCookReachedStorage, which decides
				// the next step from the cook's assigned table.
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookMoveToStorage) {
					mPresentState = SCLineCookStateTypes.eSCLineCookStateWalking;
					
					// The receiver is cast to SCCharacterObject, so these messages are expected to
					// be addressed to the cook itself.
					SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (inMsg.GetReceiverId ());
					SCGameEntity charEntity = character.GetGameEntityRef();
					
					int charSpeed = charEntity.GetMoveSpeed ();
					
					// A move speed of 0 falls back to 100 so the walk still makes progress; the
					// same default is used by every walk in this class.
					if (charSpeed == 0) {
						charSpeed = 100;
					}
					
					Dictionary<string, object> info = inMsg.GetInfo ();
					// The info dictionary must hold TileToMove as a CPoint and the matching ID
					// key, or the cast and lookup fail.
					CPoint tileToMove = (CPoint)info ["TileToMove"];
					
					mDestObjectID = Convert.ToUInt32 (info ["Storage_ID"]);
					SCMoveTask moveTask = new SCMoveTask (character, tileToMove, charSpeed, true);
					
					moveTask.SetTaskDidEndSelector (new CSelectorWithParam (LineCookReachedStorage));
										
					QueueTask (moveTask);
					
					handled = true;
				}
				
				// Queues two walks: first to the given tile, then one tile further in x, and only
				// the second one's end triggers LineCookReachedChoppingTable.
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookMoveToCuttingTable) {
					mPresentState = SCLineCookStateTypes.eSCLineCookStateWalking;
					
					SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (inMsg.GetReceiverId ());
					SCGameEntity charEntity = character.GetGameEntityRef();
					
					int charSpeed = charEntity.GetMoveSpeed ();
					
					if (charSpeed == 0) {
						charSpeed = 100;
					}
					
					Dictionary<string, object> info = inMsg.GetInfo ();
					CPoint tileToMove = (CPoint)info ["TileToMove"];
					
					mDestObjectID = Convert.ToUInt32 (info ["Table_ID"]);
					SCMoveTask moveTask = new SCMoveTask (character, tileToMove, charSpeed, true);
					moveTask.SetWalkExpressionName ("walk_with_basket");
					QueueTask (moveTask);
					
					// For a TileToMove of (8,7) the cook steps on to (9,7) before chopping starts.
					CPoint finalPos = SCUtilities.AddCPoints (tileToMove, new CPoint (1, 0));
					SCMoveTask curPosTask = new SCMoveTask (character, finalPos, charSpeed, false);
					curPosTask.SetWalkExpressionName ("walk_with_basket");
					curPosTask.SetTaskDidEndSelector (new CSelectorWithParam (LineCookReachedChoppingTable));
					QueueTask (curPosTask);
					
					handled = true;	
				}
				
				// DoWork arrives after the cook has reached a chopping table (male) or the bottle
				// station (female).
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookDoWork) {
					SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (inMsg.GetReceiverId ());
					SCGameEntity charEntity = character.GetGameEntityRef();
					
					if (charEntity.GetEntitySubType () == (UInt32)SCActorSubTypes.eSCActorTypeMaleLineCook) {
						// The CuttingDone message is delayed by the full length of the current
						// expression, which LineCookReachedChoppingTable set to "chop", so the
						// chop animation plays once before the cook leaves.
						SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookCuttingDone, inMsg.GetReceiverId (), inMsg.GetReceiverId (), character.GetTotalTimeForCurrentExpression (), null);
					} else if (charEntity.GetEntitySubType () == (UInt32)SCActorSubTypes.eSCActorTypeFemaleLineCook) {
							
						// Forcing x scale to 1 resets any horizontal mirroring while keeping the y
						// scale.
						CRenderElement renderElement = character.GetRenderElementRef ();
						CPoint originalScale = renderElement.GetScaleValue ();
						renderElement.SetScaleValue (CGeometry.CPointMake (1, originalScale.y));
						character.SetCurrentExpression ("plate_wipe");
						// The wipe animation runs for a fixed delay of 8.0 before the Wait message
						// returns the cook to idle.
						SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookWait, mLineCookID, mLineCookID, (double)(8.0), null);
					}
					
					handled = true;	
				}
				
				// End of chopping: LeaveChoppingTable restores the table and sends the cook on
				// toward an appliance.
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookCuttingDone) {
					LeaveChoppingTable ();
					handled = true;
				}
				
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookMoveToAppliance) {
					SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (inMsg.GetReceiverId ());
					SCGameEntity charEntity = character.GetGameEntityRef();
					
					int charSpeed = charEntity.GetMoveSpeed ();
					
					if (charSpeed == 0) {
						charSpeed = 100;
					}
					
					Dictionary<string, object> info = inMsg.GetInfo ();
					CPoint tileToMove = (CPoint)info ["TileToMove"];
					
					// The walk animation is chosen by subtype, plate for the male cook and bottle
					// for the female; arrival calls LineCookReachedAppliance.
					mDestObjectID = Convert.ToUInt32 (info ["Appliance_ID"]);
					SCMoveTask moveTask = new SCMoveTask (character, tileToMove, charSpeed, true);
					
					if (charEntity.GetEntitySubType () == (UInt32)SCActorSubTypes.eSCActorTypeMaleLineCook) {
						moveTask.SetWalkExpressionName ("walk_with_plate");
					} else if (charEntity.GetEntitySubType () == (UInt32)SCActorSubTypes.eSCActorTypeFemaleLineCook) {
							moveTask.SetWalkExpressionName ("walk_with_bottle");
					}
					
					moveTask.SetTaskDidEndSelector (new CSelectorWithParam (LineCookReachedAppliance));
					
					QueueTask (moveTask);
					
					handled = true;
				}
				
				
				// Final step of each cycle: clears mirroring and shows the idle0 expression.
				if (inMsg.GetId () == SCMessagesID.eSCMessageLineCookWait) {
					SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (inMsg.GetReceiverId ());
					CRenderElement renderElement = character.GetRenderElementRef ();
					CPoint originalScale = renderElement.GetScaleValue ();
					renderElement.SetScaleValue (CGeometry.CPointMake (1, originalScale.y));
					character.SetCurrentExpression ("idle0");
					handled = true;
				}
				
				// Only messages no handler above took are passed to the base state.
				if (!handled) {
					handled = base.OnMessage (inMsg);	
				}
			}
			
			return handled;
		}
		
		public override void Execute (float inDelta)
		{
			base.Execute (inDelta);
		}
		
		/// <summary>
		/// Called when the storage walk ends; it reads the station from the cook's own table ID
		/// rather than from mDestObjectID.
		/// </summary>
		public void LineCookReachedStorage (object inObj)
		{
			SCCharacterObject lineCook = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (mLineCookID);
			SCGameEntity lineCookEntity = lineCook.GetGameEntityRef();
						
			SCCookingStationObject destStorage = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId (lineCook.GetTableID ());
			
			// If that station is missing or not cooking, the cook is sent to wait and its table ID
			// is cleared to 0.
			if (destStorage != null && destStorage.IsCooking ()) {
				if (lineCookEntity.GetEntitySubType () == (uint)SCActorSubTypes.eSCActorTypeMaleLineCook) {
					// Male cook: chooses among chopping stations; with none found, nothing is
					// dispatched and the cook stays where it is.
					List<SCGameObject> choppingTablesList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType (SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.eSCAppSubTypeChoppingStation, false);
					
					if (choppingTablesList.Count > 0) {
						// The upper bound of Range is exclusive for ints, so every index from 0 to
						// Count-1 can be drawn.
						int randomTableIndex = UnityEngine.Random.Range (0, choppingTablesList.Count);
						
						SCGameObject choppingTable = choppingTablesList [randomTableIndex];
						CPoint choppingTablePos = choppingTable.GetTilePosition ();
						
						SCUtilityItem entity = (SCUtilityItem)choppingTable.GetGameEntityRef ();
						CSize choppingTableDimension = entity.GetDimension ();
						// The approach tile is the table's tile minus its size: a table at (10,8)
						// sized 2x1 gives (8,7), the same spot LeaveChoppingTable walks back to.
						choppingTablePos.x -= choppingTableDimension.width;
						choppingTablePos.y -= choppingTableDimension.height;
						
						Dictionary<string,object> infoDict = new Dictionary<string, object> ();
						infoDict.Add ("TileToMove", choppingTablePos);
						infoDict.Add ("Table_ID", choppingTable.GetObjectID ());
						
						SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookMoveToCuttingTable, mLineCookID, mLineCookID, (double)(0.01), infoDict);	
					}
				} else if (lineCookEntity.GetEntitySubType () == (uint)SCActorSubTypes.eSCActorTypeFemaleLineCook) {
					// Female cook: the station she is assigned to serves as the bottle station,
					// and she goes to it as an appliance.
					SCGameObject bottlesStation = destStorage;
					CPoint bottlesStationPos = bottlesStation.GetTilePosition ();
					
					SCUtilityItem bottlesEntity = (SCUtilityItem)bottlesStation.GetGameEntityRef ();
					CSize bottlesStationDimension = bottlesEntity.GetDimension ();
					
					// The approach tile depends on facing: at (5,5) with height 2, flipped gives
					// (2,4), unflipped gives (4,2).
					if (bottlesStation.GetIsObjectFlipped ()) {
						bottlesStationPos.y -= 1;
						bottlesStationPos.x -= ((bottlesStationDimension.height + 1));
					} else {
						bottlesStationPos.x -= 1;
						bottlesStationPos.y -= ((bottlesStationDimension.height + 1));
					}
					
					Dictionary<string,object> infoDict = new Dictionary<string, object> ();
					infoDict.Add ("TileToMove", bottlesStationPos);
					infoDict.Add ("Appliance_ID", bottlesStation.GetObjectID ());	
					
					SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookMoveToAppliance, mLineCookID, mLineCookID, (double)(0.01), infoDict);	
				}	
			} else {
				SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookWait, mLineCookID, mLineCookID, (double)(0.01f), null);
				lineCook.SetTableID (0);
			}
		}
		
		/// <summary>
		/// Called at the end of the second cutting-table walk; the table is looked up through
		/// mDestObjectID, and if it is gone nothing happens.
		/// </summary>
		public void LineCookReachedChoppingTable (object inObj)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId (mDestObjectID);
			
			if (table != null) {
				SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (mLineCookID);
				CRenderElement characterRenderElement = character.GetRenderElementRef ();
				
				SCUtilityItem tableObject = (SCUtilityItem)table.GetGameEntityRef ();
				
				CRenderElement tableRenderElement = table.GetRenderElementRef ();
				CRenderElement tableItemElement = tableRenderElement.ChildWithTag (SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
				
				List<SCAnimationPlaceInfo> animPlaceInfos = tableObject.GetAnimationPlaceInfos ();
				
				// Each animation slot on the table's item element is cleared and shown, and the
				// cook's item skin is attached to it so it appears on the table.
				for (int i = 0; i < animPlaceInfos.Count; i++) {
					SCAnimationPlaceInfo animInfo = animPlaceInfos [i];
					List<int> animTags = animInfo.mTags;
					for (int j = 0; j < animTags.Count; j++) {
						CRenderElement animObject = tableItemElement.ChildWithTag (animTags [j], false);
						
						if (animObject != null) {
							animObject.SetIsVisible (true);
							animObject.SetColor (SCDefaults.SC_CLEAR_COLOR);
							animObject.ClearGraphics ();
						
							CRenderElement itemSkin = characterRenderElement.ChildWithTag (SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
							animObject.AddChild (itemSkin, false);
						}
					}
				
				}
				
				// The cook is hidden while the table shows the chopping animation in its place.
				characterRenderElement.SetIsVisible (false);
				
				Dictionary<string, List<int>> outPutPlaces = tableObject.GetOutputPlaces ();
				
				foreach (KeyValuePair<string, List<int>> pair in outPutPlaces) {
					// Objects at the chopping_place output spots are hidden during chopping, and
					// LeaveChoppingTable shows them again.
					if (pair.Key == "chopping_place") {
						List<int> value = pair.Value;
						for (int i = 0; i < value.Count; i++) {
							CRenderElement objectPlace = tableItemElement.ChildWithTag (value [i], false);
							objectPlace.SetIsVisible (false);
						}
					}
				}
				
				// Switches the cook to "chop" with an image swap; DoWork then times CuttingDone
				// from this expression's length.
				SCExpressionChangeInfo expChangeInfo = new SCExpressionChangeInfo ();
				expChangeInfo.mNextExpression = "chop";
				expChangeInfo.mShoulClear = true;
				expChangeInfo.mImageChanges.Add ("linecook_chopping_table.png", @"assets/images/appliances/linecook_chopping_table.png");
				character.SetCurrentExpression (expChangeInfo);

				SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookDoWork, mLineCookID, mLineCookID, (double)(0.01), null);
			}

		}
	
		/// <summary>
		/// Reverses LineCookReachedChoppingTable, then walks the cook back to the table's approach
		/// tile and on toward an appliance.
		/// </summary>
		public void LeaveChoppingTable ()
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId (mDestObjectID);
			if (table != null) {
				SCCharacterObject character = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId (mLineCookID);
				CRenderElement characterRenderElement = character.GetRenderElementRef ();
				
				SCUtilityItem tableObject = (SCUtilityItem)table.GetGameEntityRef ();
				
				CRenderElement tableRenderElement = table.GetRenderElementRef ();
				CRenderElement tableItemElement = tableRenderElement.ChildWithTag (SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
				
				List<SCAnimationPlaceInfo> animPlaceInfos = tableObject.GetAnimationPlaceInfos ();
				
				for (int i = 0; i < animPlaceInfos.Count; i++) {
					SCAnimationPlaceInfo animInfo = animPlaceInfos [i];
					List<int> animTags = animInfo.mTags;
					for (int j = 0; j < animTags.Count; j++) {
						CRenderElement animObject = tableItemElement.ChildWithTag (animTags [j]);
						
						if (animObject != null) {
							// The skin is taken before RemoveAllChilds so it can be handed back to
							// the cook's render element.
							CRenderElement characterSkin = animObject.ChildWithTag (SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
							
							animObject.RemoveAllChilds (false);
							
							animObject.SetIsVisible (false);
							animObject.SetColor (SCDefaults.SC_CLEAR_COLOR);
							animObject.ClearGraphics ();
							
							if (characterSkin != null) {
								characterSkin.SetParentElement (characterRenderElement);
							}
						}
					}
				}
				
				// The cook is shown again once the skin has been returned.
				characterRenderElement.SetIsVisible (true);
				
				Dictionary<string, List<int>> outPutPlaces = tableObject.GetOutputPlaces ();
				
				foreach (KeyValuePair<string, List<int>> pair in outPutPlaces) {
					if (pair.Key == "chopping_place") {
						List<int> value = pair.Value;
						for (int i = 0; i < value.Count; i++) {
							CRenderElement objectPlace = tableItemElement.ChildWithTag (value [i], false);
							
							if (objectPlace != null) {
								objectPlace.SetIsVisible (true);
							}
						}
					}
				}
				
				// Same approach-tile rule as in LineCookReachedStorage: table tile minus its width
				// and height.
				CPoint choppingTilePos = table.GetTilePosition ();
				
				SCUtilityItem entity = tableObject;
				CSize choppingTableDimension = entity.GetDimension ();
				choppingTilePos.x -= choppingTableDimension.width;
				choppingTilePos.y -= choppingTableDimension.height;
				
				SCGameEntity charEntity = character.GetGameEntityRef();

				int charSpeed = charEntity.GetMoveSpeed ();
				
				if (charSpeed == 0) {
					charSpeed = 100;
				}
				
				// The walk back is queued now, and the appliance walk from the MoveToAppliance
				// message is queued after it, once the 0.01 delay has passed.
				SCMoveTask chopComplete = new SCMoveTask (character, choppingTilePos, charSpeed, false);
				chopComplete.SetWalkExpressionName ("walk_with_plate");
				QueueTask (chopComplete);
				
				character.SetCurrentExpression ("walk_with_plate");
				
				
				// The cook's assigned table is preferred, and the restaurant manager is asked for
				// a free appliance only when that lookup fails.
				SCCookingStationObject assignedAppliance = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId (character.GetTableID ());
				SCGameObject destAppliance = null;
				if (assignedAppliance != null) {
					destAppliance = assignedAppliance;
				} else {
					uint freeApplianceID = SCRestaurentManager.Instance.GetFreeApplianceForLineCook(mLineCookID);
					SCCookingStationObject freeAppliance = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId (freeApplianceID);
					destAppliance = freeAppliance;	
				}
				
				if (destAppliance != null) {
					CPoint destAppliancePos = destAppliance.GetTilePosition ();
					
					SCUtilityItem applianceEntity = (SCUtilityItem)destAppliance.GetGameEntityRef ();
					CSize applianceDimension = applianceEntity.GetDimension ();
					
					// Flipped and unflipped appliances use the same offsets as the bottle station
					// in LineCookReachedStorage.
					if (destAppliance.GetIsObjectFlipped ()) {
						destAppliancePos.y -= 1;
						destAppliancePos.x -= ((applianceDimension.height + 1));
					} else {
						destAppliancePos.x -= 1;
						destAppliancePos.y -= ((applianceDimension.height + 1));
					}

					Dictionary<string,object> infoDict = new Dictionary<string, object> ();
					infoDict.Add ("TileToMove", destAppliancePos);
					infoDict.Add ("Appliance_ID", destAppliance.GetObjectID ());	
				
					SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookMoveToAppliance, mLineCookID, mLineCookID, (double)(0.01), infoDict);	
				}else {
					// With no appliance available, the cook skips the walk and goes straight to
					// waiting.
					LineCookReachedAppliance(null);
				}
			}
		}
		
		/// <summary>
		/// Every appliance arrival, or a missing appliance, ends the cycle with a Wait message that
		/// sets the idle expression.
		/// </summary>
		public void LineCookReachedAppliance (object inObj)
		{
			SCMessageDispatcher.Instance ().DispatchMessage (SCMessagesID.eSCMessageLineCookWait, mLineCookID, mLineCookID, (double)(0.01f), null);
		}
	}
}
