/*
 * Spawns one delivery character on the tile map, keeps its object id, and answers questions about
 * its state. SpawnNewDeliveryGuy builds the render elements, registers an SCCharacterObject with
 * SCGameObjectManager and gives it a state machine whose state is an SCDeliveryGuyState.
 * SetIsPaused, IsRiding and UpdateForItemDeliveredState look the object up again by the stored id,
 * so they depend on a spawn having happened. DeleteInstance sets the id back to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
		public class SCDeliveryGuyManager
		{
				/// <summary>
				/// Id under which the spawned character is registered with SCGameObjectManager; 0
				/// until a spawn succeeds and again after DeleteInstance.
				/// </summary>
				private int mDeliveryGuyId;
				private bool mPaused;

				private SCDeliveryGuyManager ()
				{
						mDeliveryGuyId = 0;
				}

				private static readonly SCDeliveryGuyManager instance = new SCDeliveryGuyManager();
				public static SCDeliveryGuyManager Instance {
						get { return instance; }
				}

				public void DeleteInstance()
				{
					mDeliveryGuyId = 0;
				}

				~SCDeliveryGuyManager ()
				{
				}

				public uint GetDeliveryGuy()
				{
						return (uint)mDeliveryGuyId;
				}

				private CPoint GetInitialPositionOfDeliveryGuy ()
				{
						CPoint rPoint = SCDefaults.SC_DELIVERY_GUY_SOURCE_POSITION;

						return rPoint;
				}

				public void SpawnNewDeliveryGuy ()
				{
						SCTileMapScene rTileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
						CTileMap rTileMap = rTileMapScene.GetTileMapInfo();
						Dictionary <uint, SCGameEntity> rActorSet = SCGameEntityManager.Instance.GetGameEntities (SCGameEntityTypes.eSCGameEntityTypeActor, 10);
						Dictionary <uint, SCGameEntity> rCopyOfActorSet = new Dictionary <uint, SCGameEntity> (rActorSet);

						// Nothing is spawned unless at least one actor entity exists. The keys are
						// copied into an array, and the first key in the dictionary's enumeration
						// order picks the template entity, which is then cast to
						// SCCharacterEntity.
						if (rCopyOfActorSet.Count > 0) {
								ICollection rKeyCollection = rCopyOfActorSet.Keys;
								uint[] rTempKeySet = new uint[rKeyCollection.Count];

								rKeyCollection.CopyTo (rTempKeySet, 0);

								SCCharacterEntity rDeliveryGuyCharacter = (SCCharacterEntity)rCopyOfActorSet [rTempKeySet [0]];
								CRenderElement rDeliveryGuyParentElement = rTileMap.GetTileMapLayerRenderElement("Objects");
								CControlElement rControlElement = new GameObject().AddComponent<CControlElement>();
								CPoint rSourcePosition = SCDefaults.SC_DELIVERY_GUY_SOURCE_POSITION;
								// In the ORDER_NOW_STATE_WIN_COMPLETE order-now state the
								// character starts on SC_DELIVERY_GUY_TEMP_SRC_POSITION instead of
								// the usual source tile.
								int rStateValue = SCUserDetailsManager.Instance.GetOrderNowState();

								if(rStateValue == (int)SCDefaults.OrderNowState.ORDER_NOW_STATE_WIN_COMPLETE)
								{
									rSourcePosition = SCDefaults.SC_DELIVERY_GUY_TEMP_SRC_POSITION;
								}

                                // Touches on the character are passed to the tile map scene's own
                                // begin and end handlers.
                                rControlElement.AddTarget(rTileMapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                                rControlElement.AddTarget(rTileMapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

								rControlElement.SetIsActive (true);

								CPoint rPointForTileCoord = rTileMap.PositionForTileCoord(rSourcePosition);
								CSize rPlaceValue = rDeliveryGuyCharacter.GetImageSize(0);
								CPoint rDrawOffset = rDeliveryGuyCharacter.GetDrawOffset (0);

								// The frame is the tile's map position minus the draw offset, at
								// the image size. The z order is the sum of the tile coordinates,
								// so tile (4, 7) gets 11, the same as every tile on that diagonal.
								rControlElement.renderElement.SetFrame(CGeometry.CRectMake((rPointForTileCoord.x - rDrawOffset.x), (rPointForTileCoord.y - rDrawOffset.y), rPlaceValue.width, rPlaceValue.height));
								rControlElement.renderElement.SetZOrder(rSourcePosition.x + rSourcePosition.y);
								// The negative x scale mirrors the sprite horizontally at the
								// map's tile scale.
								rControlElement.renderElement.SetScaleValue (CGeometry.CPointMake(-1 * SCDefaults.kTileMapTileScale, 1 * SCDefaults.kTileMapTileScale));
								rControlElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								rDeliveryGuyParentElement.AddChild (rControlElement.renderElement);

								SCCharacterObject rDeliveryGuyObject = new SCCharacterObject(rDeliveryGuyCharacter.GetEntityType(), rDeliveryGuyCharacter.GetEntityID(), rControlElement.renderElement);

								SCGameObjectManager.Instance.RegisterGameObject (rDeliveryGuyObject, 0);

								CRenderElement rInteractionBaseElement = new GameObject().AddComponent<CRenderElement>();
								CSize rDimension = rTileMap.GetSizeForTileSize(rDeliveryGuyCharacter.GetDimension());
								CPoint rDrawOffset1 = rDeliveryGuyCharacter.GetDrawOffset (0);

								// The hidden base rectangle starts at the draw offset minus half
								// the footprint and is the footprint's full width but half its
								// height. For example, a draw offset of (40, 30) and a footprint
								// of (60, 20) give the frame (10, 20, 60, 10).
								rDrawOffset1.x = (rDrawOffset.x - (rDimension.width/2));
								rDrawOffset1.y = (rDrawOffset.y - (rDimension.height/2));

								rInteractionBaseElement.SetFrame (CGeometry.CRectMake(rDrawOffset1.x, rDrawOffset1.y, rDimension.width, rDimension.height/2), false);
								rInteractionBaseElement.SetTag (SCDefaults.SC_OBJECT_BASE_ELE_TAG);
								rControlElement.renderElement.AddChild(rInteractionBaseElement);
								rInteractionBaseElement.SendToBack();
								rInteractionBaseElement.SetColor(SCDefaults.SC_RED_COLOR);
								rInteractionBaseElement.SetIsVisible (false);
								rInteractionBaseElement.Release();

								CRenderElement rItemElement = new GameObject().AddComponent<CRenderElement>();
								rItemElement.SetFrame (CGeometry.CRectMake(0, 0, rPlaceValue.width, rPlaceValue.height));
								rItemElement.SetTag (SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
								rControlElement.renderElement.AddChild(rItemElement);
								rItemElement.Release();

								List<SCOutfitSetInfo> rOutFitSets = rDeliveryGuyCharacter.GetOutfitSets();
								// Random.Range with int bounds excludes the upper bound, so the
								// index runs from 0 to count - 1. It is 0 when there are no outfit
								// sets.
								int rOutfitSetID = UnityEngine.Random.Range (0, rOutFitSets.Count);

								rDeliveryGuyObject.SetOutfitSetID(rOutfitSetID);
								rDeliveryGuyObject.SetTilePosition(rSourcePosition);
								rDeliveryGuyObject.InitializeCharacterWithExpression ("idle");

								SCCharacterLoader.Instance.StartAnimationForCharacter((int)rDeliveryGuyObject.GetObjectID());

								// The other methods cast the machine's current state back to
								// SCDeliveryGuyState.
								SCStateMachine rDeliveryGuyStateMachine = new SCStateMachine ();
								SCState rDeliveryGuyState = new SCDeliveryGuyState (rDeliveryGuyObject.GetObjectID ());
								rDeliveryGuyStateMachine.SetCurrentState (rDeliveryGuyState);
								rDeliveryGuyObject.SetStateMachine (rDeliveryGuyStateMachine);

								mDeliveryGuyId = (int)rDeliveryGuyObject.GetObjectID();

								rControlElement.renderElement.Release ();
								rDeliveryGuyObject.Release ();
						}
				}

				/// <summary>
				/// Pausing removes the current state's tasks, while unpausing only clears the flag.
				/// The method needs a spawned character, because the looked-up object is used
				/// directly.
				/// </summary>
				private void SetIsPaused (bool inVal)
				{ 
						mPaused = inVal;
						SCCharacterObject rDeliveryGuyObject = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mDeliveryGuyId);
						SCStateMachine rDeliveryGuyStateMachine = rDeliveryGuyObject.GetStateMachine ();

						if ((rDeliveryGuyStateMachine != null) && mPaused) {
								SCDeliveryGuyState rDeliveryGuyState = (SCDeliveryGuyState)rDeliveryGuyStateMachine.GetCurrentState ();

								rDeliveryGuyState.RemoveTasks ();
						} else {
						}
				}

				/// <summary>
				/// Returns false when nothing is registered under the stored id or the object has
				/// no state machine. Otherwise the current SCDeliveryGuyState decides.
				/// </summary>
				public bool IsRiding ()
				{
						bool rReturn = false;
						SCCharacterObject rDeliveryGuyObject = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mDeliveryGuyId);

						if (rDeliveryGuyObject != null) {
								SCStateMachine rDeliveryGuyStateMachine = rDeliveryGuyObject.GetStateMachine ();

								if (rDeliveryGuyStateMachine != null) {
										SCDeliveryGuyState rDeliveryGuyState = (SCDeliveryGuyState)rDeliveryGuyStateMachine.GetCurrentState ();

										rReturn = rDeliveryGuyState.IsStateRiding();
								}
						}

						return rReturn;
				}

				/// <summary>
				/// Tells the current state that the character has reached the booth, passing null.
				/// It needs a spawned character, because the lookup result is used directly.
				/// </summary>
				public void UpdateForItemDeliveredState()
				{
						SCCharacterObject rDeliveryGuyObject = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mDeliveryGuyId);
						SCStateMachine rDeliveryGuyStateMachine = rDeliveryGuyObject.GetStateMachine();
						if(rDeliveryGuyStateMachine != null)
						{
							    SCDeliveryGuyState rDeliveryGuyState = (SCDeliveryGuyState)rDeliveryGuyStateMachine.GetCurrentState();
                                rDeliveryGuyState.DeliveryGuyReachedBoothForDelivery(null);
						}
				}
		}
}
