using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// What the waiter, gardener and cleaner managers share: their characters (object ids),
	/// spawning one on a tile with its state machine, and sending one to a tile.
	/// </summary>
	public abstract class SCStaffManager
	{
		protected List<uint> mStaff = new List<uint>();

		/// <summary>The actor entity with inEntityID, or for 0 the first actor whose sub type is the role.</summary>
		protected static SCCharacterEntity GetStaffEntity(uint inEntityID, SCCharacterRole inRole)
		{
			SCCharacterEntity entity = (inEntityID > 0) ? SCGameEntityManager.Instance.GetGameEntity(inEntityID) as SCCharacterEntity : null;
			if (inEntityID == 0)
			{
				foreach (SCGameEntity actor in SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeActor, (int)inRole).Values)
				{
					entity = actor as SCCharacterEntity;
					break;
				}
			}
			return entity;
		}

		protected static SCCharacterObject GetCharacter(uint inObjectID)
		{
			return SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID) as SCCharacterObject;
		}

		protected static SCState GetState(uint inObjectID)
		{
			SCCharacterObject character = GetCharacter(inObjectID);
			return (character != null && character.GetStateMachine() != null) ? character.GetStateMachine().GetCurrentState() : null;
		}

		protected static bool IsIdle(uint inObjectID)
		{
			SCState state = GetState(inObjectID);
			return state != null && state.GetTaskCount() == 0;
		}

		/// <summary>Places a character of inEntity on inTile, standing, driven by the state inMakeState makes for its id.</summary>
		protected SCCharacterObject SpawnStaff(SCCharacterEntity inEntity, CPoint inTile, Func<uint, SCState> inMakeState)
		{
			CTileMap tileMap = SCGameObjectManager.Instance.GetTileMapScene().GetTileMapInfo();
			CRenderElement objectsLayer = tileMap.GetTileMapLayerRenderElement("Objects");
			CRenderElement renderElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
			CPoint position = tileMap.PositionForTileCoord(inTile);
			CSize imageSize = inEntity.GetImageSize(0);
			CPoint drawOffset = inEntity.GetDrawOffset(0);
			renderElement.SetFrame(CGeometry.CRectMake(position.x - drawOffset.x, position.y - drawOffset.y, imageSize.width, imageSize.height), false);
			renderElement.SetZOrder((int)(inTile.x + inTile.y));
			renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			renderElement.SetScaleValue(new CPoint(SCDefaults.kTileMapTileScale, SCDefaults.kTileMapTileScale));
			renderElement.SortingLayer = "Objects";
			objectsLayer.AddChild(renderElement, false);

			SCCharacterObject character = new SCCharacterObject(inEntity.GetEntityType(), inEntity.GetEntityID(), renderElement);
			SCGameObjectManager.Instance.RegisterGameObject(character, 0);

			CRenderElement boundsElement = new GameObject().AddComponent<CRenderElement>();
			boundsElement.SetFrame(CGeometry.CRectMake(0f, 0f, imageSize.width, imageSize.height), false);
			boundsElement.SetTag(11202);
			renderElement.AddChild(boundsElement, false);
			boundsElement.Release();

			character.SetTilePosition(inTile);
			character.InitializeCharacterWithExpression("idle0");
			SCCharacterLoader.Instance.StartAnimationForCharacter((int)character.GetObjectID());

			SCStateMachine stateMachine = new SCStateMachine();
			SCState state = inMakeState(character.GetObjectID());
			stateMachine.SetCurrentState(state);
			character.SetStateMachine(stateMachine);
			state.Release();
			stateMachine.Release();
			renderElement.Release();

			mStaff.Add(character.GetObjectID());
			return character;
		}

		/// <summary>Queues a walk of the character to inTile; returns false when it has no state.</summary>
		protected static bool SendToTile(uint inObjectID, CPoint inTile)
		{
			SCCharacterObject character = GetCharacter(inObjectID);
			SCState state = GetState(inObjectID);
			if (character == null || state == null)
			{
				return false;
			}
			state.QueueTask(new SCMoveTask(character, inTile, character.GetGameEntityRef().GetMoveSpeed()));
			return true;
		}
	}
}
