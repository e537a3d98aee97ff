/*
 * Builds one pool party guest on the tile map and hooks it into the game's object, touch and state
 * systems. SpawnGuest makes a control element in the "Objects" layer of the current scene's tile
 * map and adds a hidden terrain child and a character child to it. It registers a character object
 * under the id it was given and gives that character a state machine whose state knows the guest's
 * id. Each Release call comes after the object has been handed on to its parent, the object
 * manager or the state machine.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	public class SCPoolPartyGuestManager 
	{
		public SCPoolPartyGuestManager()
		{
		}

		private static readonly SCPoolPartyGuestManager instance = new SCPoolPartyGuestManager (); 
		
		public static SCPoolPartyGuestManager Instance
		{
			get 
			{ 
				return instance; 
			}
		}
		
		~SCPoolPartyGuestManager()
		{

		}

		/// <summary>
		/// Returns the new character. The spawn point is a tile coordinate, and the outfit index
		/// and object id are passed through unchanged.
		/// </summary>
		public SCCharacterObject SpawnGuest(SCCharacterEntity inCharEntity, CPoint inSpawnPoint, int inOutfitIndex, int inObjectId)
		{
			// Expects the current scene to have an SCMainScene whose tile map scene object carries
			// an SCTileMapScene.
			SCTileMapScene tileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
			CTileMap mapInfo = tileMapScene.GetTileMapInfo();
			CRenderElement tileElement = mapInfo.GetTileMapLayerRenderElement("Objects");
			
			CControlElement playerControlElement = new GameObject().AddComponent<CControlElement>();
			CPoint posPoint = mapInfo.PositionForTileCoord(inSpawnPoint);
			CSize charSize = inCharEntity.GetImageSize(0);
			CPoint drawOffset = inCharEntity.GetDrawOffset(0);
			// The frame is moved back by the entity's draw offset, so the tile position lines up
			// with the offset point of the sprite.
			playerControlElement.renderElement.SetFrame(CGeometry.CRectMake(posPoint.x - drawOffset.x, posPoint.y - drawOffset.y, charSize.width, charSize.height));
			// The z order is the tile's x plus y, so tile (3,4) gives 7 and is drawn above tile
			// (2,4), which gives 6.
			playerControlElement.renderElement.SetZOrder(inSpawnPoint.x + inSpawnPoint.y);
			playerControlElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			playerControlElement.renderElement.SetScaleValue(new CPoint(SCDefaults.kTileMapTileScale, SCDefaults.kTileMapTileScale));
			playerControlElement.AddTarget(SCGameObjectManager.Instance.GetTileMapScene().HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
			playerControlElement.AddTarget(SCGameObjectManager.Instance.GetTileMapScene().HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			// The element starts clear and inactive, with touch begin and end sent to the tile map
			// scene's handlers.
			playerControlElement.SetIsActive(false);
			tileElement.AddChild(playerControlElement.renderElement);
			
			SCCharacterObject partyGoer = new SCCharacterObject(inCharEntity.GetEntityType(), inCharEntity.GetEntityID(), playerControlElement.renderElement);
			SCGameObjectManager.Instance.RegisterGameObject(partyGoer, (uint)inObjectId);
			// The tag is set to the registered object id, which ties the render element back to
			// the character.
			playerControlElement.renderElement.SetTag((int)partyGoer.GetObjectID());
			partyGoer.SetTerrainGroupID(21);
			
			CRenderElement terrainElement = new GameObject().AddComponent<CRenderElement>();
			CSize tileSize = mapInfo.GetSizeForTileSize(inCharEntity.GetDimension());
			CPoint terrainOffset = inCharEntity.GetDrawOffset(0);
			// The terrain rectangle is centred under the draw offset. With a draw offset x of 40
			// and a tile width of 64, x becomes 40 − 32 = 8, and the height is half a tile.
			terrainOffset.x = drawOffset.x - (tileSize.width / 2f);
			terrainOffset.y = drawOffset.y - (tileSize.height / 2f);
			terrainElement.SetFrame(CGeometry.CRectMake(terrainOffset.x, terrainOffset.y, tileSize.width, tileSize.height / 2f));
			terrainElement.SetTag(SCConstants.GAME_SCENE_SC_TERRAIN);
			playerControlElement.renderElement.AddChild(terrainElement);
			terrainElement.SendToBack();
			terrainElement.SetColor(SCDefaults.SC_RED_COLOR);
			// The terrain child is red but hidden, and is sent behind the character child.
			terrainElement.SetIsVisible(false);
			terrainElement.Release();
			
			CRenderElement charElement = new GameObject().AddComponent<CRenderElement>();
			charElement.SetFrame(CGeometry.CRectMake(0, 0, charSize.width, charSize.height));
			charElement.SetTag(SCConstants.GAME_SCENE_SC_CHARACTER);
			playerControlElement.renderElement.AddChild(charElement);
			charElement.Release();
			
			partyGoer.SetOutfitSetID(inOutfitIndex);
			partyGoer.SetTilePosition(inSpawnPoint);
			partyGoer.InitializeCharacterWithExpression("walk");
			
			SCStateMachine multiplayerStateMachine = new SCStateMachine();
			SCPoolPartyGuestState partyGoerState = new SCPoolPartyGuestState();
			// The guest state stores the registered object id, so it can look up its own guest.
			partyGoerState.SetGuestId((int)(partyGoer.GetObjectID()));
			multiplayerStateMachine.SetCurrentState(partyGoerState);
			partyGoer.SetStateMachine(multiplayerStateMachine);
			partyGoerState.Release();
			multiplayerStateMachine.Release();
			playerControlElement.renderElement.Release();
			partyGoer.Release();
			return partyGoer;
		}
	}
}
