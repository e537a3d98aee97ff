/*
 * Tracks which terrain groups of a tile map are unlocked and moves each plot through numbered
 * object states. State zero shows a for-sale sign. BeginTerrainUnlocking sets state one with a
 * hammer animation and fences, and UpdateCallWhileConstruction compares elapsed game time with the
 * configured construction time and calls FinishTerrainUnlocking for state two. A later tap reaches
 * InaugurateConstructedRegion, which sets state three and adds the group to the unlocked list. A
 * tile's group comes from the "terrainGroupID" property in the "LevelUnlocking" layer, and
 * animations load into a child element tagged 20551 that CreateAnimationElement and
 * RemoveAnimationElement manage. Unlocked groups, under-construction object ids and
 * constructed-but-not-unlocked groups are saved to and loaded from a JSON dictionary, with flags
 * and a token tracking whether a save still awaits server confirmation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;
using StarChef;
using MiniJSON;


/*
 * SCTerrainUnlockManager handles unlocking of terrain in the game, it deals with all the operation
 * related with the terrain trypes, groups, dates, animation, tile coord, saving and loading etc
 * */

namespace StarChef
{
	/// <summary>
	/// All unlock state lives in the one static instance reached through Instance; DeleteInstance
	/// resets that instance in place rather than replacing it.
	/// </summary>
	public class SCTerrainUnlockManager
	{
		/// <summary>
		/// Group ids the player may use. It starts with group 0, which is also what the group
		/// lookups return for tiles without a group id. AddUnlockedTerrainGroupID adds to it
		/// without duplicates, but loading replaces it wholesale.
		/// </summary>
		protected List<int> mUnlockedTerrainGroup;
		/// <summary>
		/// Group ids of plots found in state two when saving, or read from a save.
		/// UpdateCallAfterConstruction replays FinishTerrainUnlocking for each of them and then
		/// empties the list.
		/// </summary>
		protected List<int> mConstructedTerrainGroupsBeforeUnlock;
		/// <summary>
		/// Object ids, not group ids, of plots whose construction timer is running.
		/// UpdateCallWhileConstruction polls each one and removes those that finish, and the
		/// repeating construction sound plays while this list is non-empty.
		/// </summary>
		protected List<uint> mUnderConstructionTerrainObjectID;
		protected bool mIsFirstUpdate;
		/// <summary>
		/// Last progress threshold applied per group (15, 30, 50, 75 or 90), so each visual step is
		/// applied once. The entry is removed when the group finishes.
		/// </summary>
		protected Dictionary<int, int> mGroupConstructionPercentage;
		
		/// <summary>
		/// Set by any change that needs saving and cleared by SaveTerrainUnlockInfoToJSONWriter
		/// once the data is written.
		/// </summary>
		protected bool mIsDataUpdated;
		protected bool mIsSentToServer;
		/// <summary>
		/// Token of the last written save; UpdatedToServer clears mIsSentToServer only when it
		/// receives a matching token.
		/// </summary>
		protected double mUpdateToken;

		/// <summary>
		/// Tile map of the game scene, read at construction and again in DeleteInstance; every
		/// group lookup reads its "LevelUnlocking" layer.
		/// </summary>
		CTileMap mTileMap;

		/// <summary>
		/// Builds empty state with group 0 unlocked and both save flags false.
		/// </summary>
		public SCTerrainUnlockManager()
		{
			mUnlockedTerrainGroup = new List<int>();
			mUnlockedTerrainGroup.Add(0);	//Default Group

			mUnderConstructionTerrainObjectID = new List<uint>();
			mConstructedTerrainGroupsBeforeUnlock = new List<int>();
			mIsFirstUpdate = true;
			mGroupConstructionPercentage = new Dictionary<int, int>();
			
			mIsDataUpdated = false;
			mIsSentToServer = false;

			// The static instance is created no later than the first read of Instance, so the user
			// interface manager must already have a game scene at that point or this call has
			// nothing to read.
			mTileMap = SCUserInterfaceManager.Instance().GetGameScene().GetTileMapInfo();
		}

		/// <summary>
		/// Initialised once by the runtime and never reassigned, which is why DeleteInstance resets
		/// fields instead of creating a new object.
		/// </summary>
		private static readonly SCTerrainUnlockManager instance = new SCTerrainUnlockManager();
		/// <summary>
		/// Returns the singleton to its constructor state for a new session: stops the looping
		/// sound, clears every list, puts group 0 back and re-reads the tile map. mUpdateToken
		/// keeps its old value, but with mIsSentToServer false UpdatedToServer ignores it.
		/// </summary>
		public void DeleteInstance()
		{
			
			// UpdateCallWhileConstruction starts this sound with a repeating play call, so it
			// keeps looping until it is stopped explicitly here, in the finalizer, or when the
			// under-construction list is found empty.
			if (SCAudioManager.SC_IS_SFX_PLAYING("cinder_block_sledge_hammer_impact_05_48k"))
			{
				SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
			}

			mUnlockedTerrainGroup.Clear();
			mUnlockedTerrainGroup.Add(0);	//Default Group
			
			mUnderConstructionTerrainObjectID.Clear();
			mConstructedTerrainGroupsBeforeUnlock.Clear();
			mIsFirstUpdate = true;
			mGroupConstructionPercentage.Clear();
			
			mIsDataUpdated = false;
			mIsSentToServer = false;
			
			mTileMap = SCUserInterfaceManager.Instance().GetGameScene().GetTileMapInfo();
		}

		/// <summary>
		/// Stops the repeating sound if the object is finalized; while the static field holds the
		/// instance, the garbage collector does not collect it.
		/// </summary>
		~SCTerrainUnlockManager()
		{
			if (SCAudioManager.SC_IS_SFX_PLAYING("cinder_block_sledge_hammer_impact_05_48k"))
			{
				SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
			}
		}
		public static SCTerrainUnlockManager Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, so a caller that edits it changes unlock state
		/// without setting mIsDataUpdated. A later load swaps in a new list, and a reference taken
		/// before then stops tracking the state.
		/// </summary>
		public List<int> GetUnlockedTerrainGroup()
		{
			return mUnlockedTerrainGroup;
		}

		/// <summary>
		/// True while changes are unsaved, or while a written save is still waiting for
		/// UpdatedToServer to confirm its token.
		/// </summary>
		public bool IsDataUpdated()
		{
			return mIsDataUpdated || mIsSentToServer;
		}
		
		/// <summary>
		/// Handles a tap by converting the screen point through the scene's render element into a
		/// tile coordinate and reading the group id from the "LevelUnlocking" layer. It then picks
		/// one response in priority order: star requirement, level requirement, the catering count
		/// for group 34, group 35 still locked, the plot object's construction state, and finally
		/// the catering tap notice for unlocked groups 33, 34 and 35.
		/// </summary>
		public void CheckIsLockedArea(CPoint inTouchPoint)
		{
			SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
			CPoint lTransformedPoint = lCurrentGameScene.renderElement.GetTransformedPoint(inTouchPoint , false);
			
			CPoint lTileCoord = mTileMap.TileCoordForPosition(lTransformedPoint);
			CTileSet lTileSet = mTileMap.GetTileSetForTileCoord(lTileCoord, "LevelUnlocking");
			int lTileID = mTileMap.GetTileIndexForTileCoord(lTileCoord, "LevelUnlocking");
			
			// A tap outside the unlocking layer has no tile set there and produces no response.
			if (lTileSet == null)
				return;
			
			Dictionary<string, string> lProperties = lTileSet.GetTileProperties(lTileID);
			string lTerrainIDValue = string.Empty;
			
			lProperties.TryGetValue("terrainGroupID", out lTerrainIDValue);
			// Only tagged tiles go on; Convert.ToInt32 throws a FormatException if the property
			// text is not a number.
			if (lTerrainIDValue != string.Empty)
			{
				//Convert Terrain ID to integer
				int lTerrainID = Convert.ToInt32(lTerrainIDValue);
				
				//Get Requirement
				int lReqLevelNumber = SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(lTerrainID);
				int lCurLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();				
				
				int lReqStarValue = SCTerrainPlotConfigManager.Instance().GetUnlockStarValueForTerrainPlot(lTerrainID);
				int lCurStarValue = (int)SCUserDetailsManager.Instance.GetStarRating();
				
				// A non-zero star requirement takes over, and the level requirement is then not
				// checked for that plot. Example: required 3 stars with rating 2 shows the dialog
				// with 3 and mode argument 1; with rating 3 the check moves on to the later
				// branches even if the level is too low.
				if (lReqStarValue != 0 && lCurStarValue < lReqStarValue)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTerrainLockedDialog(lReqStarValue, lTileCoord, 1);
				}
				else if (lReqStarValue == 0 && lCurLevelNumber < lReqLevelNumber)
				{//Level condition is not met
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTerrainLockedDialog(lReqLevelNumber, lTileCoord, 0);
				}
				else if (lTerrainID == 34 && SCUserDetailsManager.Instance.GetCompletedCateringOrderCount() < SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea())
				{	//FALL THROUGH CONDITION, if the patch is not purchased and dialog not shown then this condition will be true for this plot
					// Group 34 also needs the completed catering order count to reach the
					// configured threshold. The dialog reuses the level number with mode 0.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTerrainLockedDialog(lReqLevelNumber, lTileCoord, 0);
				}
				else if (lTerrainID == 35 && !IsTerrainGroupUnlocked(35))
				{	//FALL THROUGH CONDITION, if the patch is not purchased and dialog not shown then this condition will be true for this plot
					// While group 35 is locked it always gets the level dialog, so it never
					// reaches the construction-state branch below.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTerrainLockedDialog(lReqLevelNumber, lTileCoord, 0);
				}
				else if (!IsTerrainGroupUnlocked(lTerrainID))
				{
					//show the construct now dialog if the level and star conditions are met but the patch is not unlocked yet									
					List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
						SCGameEntityTypes.eSCGameEntityTypeTerrain, 8, false);
					
					//Find out the game object for the terrain group id
					int lObjCount = lTerrainGameObjList.Count;
					// Looks for the subtype-8 terrain object whose stored group id matches and
					// acts on its state; only the first match counts. A group without such an
					// object gets no response, and states other than zero, one and two fall
					// through with no action.
					for (int lIndex = 0; lIndex < lObjCount; lIndex++)
					{					 
						SCGameObject lGameObj = lTerrainGameObjList[lIndex];
						if (lGameObj.GetTerrainGroupID() == lTerrainID)
						{
							if (lGameObj.GetObjectState() == SCGameObjectStates.eSCGameObjectStateZero)
							{
								//Show construct now button
								ShowConstructNowDialog(lGameObj.GetObjectID());
							}
							else if (lGameObj.GetObjectState() == SCGameObjectStates.eSCGameObjectStateOne)
							{
								//Show wait until constructed dialog
								ShowUnderConstructionDialog(lGameObj.GetObjectID());
							}
							else if (lGameObj.GetObjectState() == SCGameObjectStates.eSCGameObjectStateTwo)
							{
								//Show ribbon cutting animation
								InaugurateConstructedRegion(lGameObj.GetObjectID());
							}
							break;	//break from for loop since terrain has been found
						}
					}
					
				}
				else if (IsTerrainGroupUnlocked(lTerrainID))
				{	//used to tell the gamescene that the Catering Patch 1,2, or 3 is tapped or not
					// Unlocked groups 33, 34 and 35 forward the tap to the user interface manager;
					// other unlocked groups do nothing.
					if (lTerrainID == 33 || lTerrainID == 34 || lTerrainID == 35)
						SCUserInterfaceManager.Instance().CateringPlotTapped(lTerrainID);
				}
			}
		}

		/// <summary>
		/// Uses the same screen-to-tile mapping as CheckIsLockedArea but only returns the group id.
		/// It returns 0 when the tap is off the layer or the tile has no "terrainGroupID" property,
		/// and 0 is the same as the default unlocked group.
		/// </summary>
		public int GetTerrainGroupIDForTouchPoint(CPoint inTouchPoint)
		{
			int lTerrainGroupID = 0;
			SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
			CPoint lTransformedPoint = lCurrentGameScene.renderElement.GetTransformedPoint(inTouchPoint , false);
			
			CPoint lTileCoord = mTileMap.TileCoordForPosition(lTransformedPoint);
			CTileSet lTileSet = mTileMap.GetTileSetForTileCoord(lTileCoord, "LevelUnlocking");
			int lTileID = mTileMap.GetTileIndexForTileCoord(lTileCoord, "LevelUnlocking");
			if (lTileSet != null)
			{
				Dictionary<string, string> lProperties = lTileSet.GetTileProperties(lTileID);
				if (lProperties.ContainsKey("terrainGroupID"))
				{
					lTerrainGroupID = Convert.ToInt32(lProperties["terrainGroupID"]);
				}
			}
			return lTerrainGroupID;
		}

		/// <summary>
		/// Centre tile of the group's configured rectangle. The int cast truncates the summed edges
		/// before integer division by 2, so origin x 10 and width 5 give (int)(10 + 15) / 2 = 12.
		/// </summary>
		public CPoint GetTileCoordForTerrainGroupID(int inTerrainGroupID)
		{
			CPoint lTileCoord = CGeometry.CPointZero;
			CRect lTileRect = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(inTerrainGroupID);
			lTileCoord.x = (int)(lTileRect.origin.x + (lTileRect.origin.x + lTileRect.size.width))/2 ;
			lTileCoord.y = (int)(lTileRect.origin.y + (lTileRect.origin.y + lTileRect.size.height))/2 ;

			return lTileCoord;
		}
		
		/// <summary>
		/// Min is the rectangle's origin and max is origin plus size, one past the last covered
		/// tile, so loops over it use strict less-than. Example: origin (10, 4) and size (5, 4)
		/// give min (10, 4) and max (15, 8).
		/// </summary>
		public void GetTileCoordMinAndMaxForTerrainGroupID(int inTerrainGroupID, out CPoint outMinCoord, out CPoint outMaxPoint)
		{
			CRect lTileRect = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(inTerrainGroupID);
			outMinCoord = CGeometry.CPointMake( lTileRect.origin.x,
				lTileRect.origin.y );
			outMaxPoint = CGeometry.CPointMake( lTileRect.origin.x + lTileRect.size.width,
				lTileRect.origin.y + lTileRect.size.height );
		}

		/// <summary>
		/// Puts a for-sale sign on a plot that has no subtype-8 terrain object yet; if one already
		/// exists for the group nothing happens, so repeated calls do not stack signs. The sign is
		/// created at the plot's centre tile from the first subtype-8 entity in state zero, the
		/// state that UpdateCallBeforeConstruction and CheckIsLockedArea treat as not yet under
		/// construction.
		/// </summary>
		public void ShowForSaleBannerForPlotID(int inPlotID)
		{
			if (!CheckIsShowingTerrainPlot(inPlotID))
			{
				SCGameObjectManager.Instance.RemoveRestaurantSeperatorForGroupID(inPlotID);
				SCGameObjectManager.Instance.ShowTerrainPlotWithGroupID(inPlotID);

				RemoveAllGardenDecorative(inPlotID);	//hackish thing, for Garden Plot this Garden Expansion shows on constructed plot, so removing it here
				
				CPoint lTileCoord = GetTileCoordForTerrainGroupID(inPlotID);
				List<SCGameEntity> lList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeTerrain, 8);
				// With no subtype-8 entity configured, no sign is made, although the separator
				// removal, plot display and decorative removal above have already run.
				if (lList.Count > 0)
				{
					SCGameObject lTerrainGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(lTileCoord, SCGameEntityTypes.eSCGameEntityTypeTerrain, lList[0].GetEntityID(), 0, 
					                                                                                     SCGameObjectStates.eSCGameObjectStateZero, false);
					if (lTerrainGameObject != null)
					{											
						lTerrainGameObject.SetTerrainGroupID(inPlotID);
						lTerrainGameObject.SetIsPurchased();
						CreateAnimationElement(lTerrainGameObject);
						AddBeforeConstructionAnimation(lTerrainGameObject);
						
						// The object's own sprite is cleared and tinted with the clear colour so
						// that only the child sign built by AddBeforeConstructionAnimation is
						// seen; UpdateCallBeforeConstruction does the same for objects it finds
						// without a sign.
						lTerrainGameObject.GetRenderElementRef().ClearGraphics();
						lTerrainGameObject.GetRenderElementRef().SetColor( SCDefaults.SC_CLEAR_COLOR );
						
						//To delete the object so that on restore it retirieves the same object and not recreate from Local Notification
						lTerrainGameObject.Release();
					}					
				}
			}
		}
		
		//Show a dialog to purchase right away using.
		public void ShowConstructNowDialog(uint inObjectID)
		{
			SCUserInterfaceManager.Instance().ShowTerrainConstructionDialog( inObjectID );
		}
		
		//Show a dialog giving max time to unlock
		public void ShowUnderConstructionDialog(uint inObjectID)
		{
			SCUserInterfaceManager.Instance().ShowTerrainUnderConstructionDialog( inObjectID );
		}
		
		/// <summary>
		/// Moves a finished plot from state two to state three and unlocks its group. The unlock
		/// reads the group from the tile under the object, but the balloons use the object's stored
		/// group id, so the two must agree for the whole effect to land on one plot. The ribbon end
		/// animation registers the game scene's CompletedRibbonCutting handler.
		/// </summary>
		public void InaugurateConstructedRegion(uint inObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
			lTerrainObj.SetObjectState(SCGameObjectStates.eSCGameObjectStateThree);
			lTerrainObj.GetRenderElementRef().SetColor( SCDefaults.SC_CLEAR_COLOR );
			
			CPoint lTileCoord = lTerrainObj.GetTilePosition();
			int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
			// AddUnlockedTerrainGroupID also tells the object manager that the unlock finished and
			// marks the data for saving.
			AddUnlockedTerrainGroupID((uint)lTerrainGroupID);
			AddRibbonCuttingEndAnimation(lTerrainObj);
			AddRibbonBlastAnimationToObject(lTerrainObj);
			AddBalloonFlyAnimationToPlotEdges(lTerrainObj.GetTerrainGroupID());
            
            uint lCollectibleId = SCCollectiblesConfigManager.Instance().CanShowCollectible(SCCollectibleTasks.eSCCollectibleTerrainUnveiling);
            // A zero id means there is no collectible for this unveiling; a non-zero id shows the
            // dialog and adds one to that collectible's count.
            if (lCollectibleId > 0)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCollectibleCollectedDialog(lCollectibleId, 0, false, false, 3);
				SCCollectiblesConfigManager.Instance().UpdateCollectibleCount(SCCollectibleTasks.eSCCollectibleTerrainUnveiling , 1 );
			}
		}
		
		/// <summary>
		/// Final cleanup of a plot: terminates every fence and banner object (subtypes 9, 10 and
		/// 16) on the group's tiles, then the progress object itself. An id with no object does
		/// nothing.
		/// </summary>
		public void OpenConstructedTerrainForUse(uint inObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
			if (lTerrainObj != null)
			{
				CPoint lTileCoord = lTerrainObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				
				//Remove all the fences that was placed across the plot boundary
				RemoveFenceForGroupID(lTerrainGroupID);
				
				//Remove the progress terrain object
				SCGameObjectManager.Instance.TerminateGameObject(lTerrainObj);
			}
		}
		
		/// <summary>
		/// Replaces the idle balloon with the fly-away animation, whose completion calls the
		/// scene's CompletedBaloonAnimation, then terminates the group's ribbon objects of subtypes
		/// 11 and 12. An id with no object does nothing.
		/// </summary>
		public void CompletedRibbonCuttingAnimation(uint inObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
			if (lTerrainObj != null)
			{
				CPoint lTileCoord = lTerrainObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				
				// Removing and recreating gives the fly animation a fresh tag-20551 child instead
				// of the one that held the idle balloon, because CreateAnimationElement does
				// nothing while a tagged child exists.
				RemoveAnimationElement(lTerrainObj);
				CreateAnimationElement(lTerrainObj);
				AddAfterConstructionEndAnimation(lTerrainObj);
				RemoveRibbonForTerrrainWithGroupID(lTerrainGroupID);
			}
		}
		
		/// <summary>
		/// Clears all children from the progress object and from the group's subtype-10 edge
		/// objects. It then starts the fade on the object, which reports to the scene's
		/// CompletedTerrainConstruction, fades the group's fences, and re-adds the restaurant
		/// separators for the group.
		/// </summary>
		public void CompletedBaloonAnimation(uint inObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
			if (lTerrainObj != null)
			{
				CPoint lTileCoord = lTerrainObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				
				RemoveSubElementOfObject(lTerrainObj);
				RemoveSubElementOfTerrainEdgeElements(lTerrainGroupID);
				
				AddFadeAnimation(lTerrainObj);
				ShowFenceFadeAnimationForGroupID(lTerrainGroupID);
				
				//Add this back so that teh seperators snap down
				SCUserInterfaceManager.Instance().GetGameScene().AddRestaurantSeperatorForTerrainID(lTerrainGroupID);
			}
		}

		/// <summary>
		/// Removes every child, including the tag-20551 animation element and any untagged ribbon
		/// blast container.
		/// </summary>
		private void RemoveSubElementOfObject(SCGameObject inGameObject)
		{
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef();
			lRenderElement.RemoveAllChilds(false);
		}

		/// <summary>
		/// Group id of a tile from the "terrainGroupID" property in the "LevelUnlocking" layer, or
		/// 0 when the tile has no tile set there. Many callers pass an object's tile position, so
		/// the group an object counts for depends on where it sits, not on its stored group field.
		/// </summary>
		public int GetTerrainGroupID(CPoint inTileCoord)
		{
			int lTerrainGroupID = 0;
			CTileSet lTileSet = mTileMap.GetTileSetForTileCoord(inTileCoord, "LevelUnlocking");
			int lTileID = mTileMap.GetTileIndexForTileCoord(inTileCoord, "LevelUnlocking");			
			if (lTileSet != null)
			{
				Dictionary<string, string> lProperties = lTileSet.GetTileProperties(lTileID);
				string lTerrainIDValue = string.Empty;
				lProperties.TryGetValue("terrainGroupID", out lTerrainIDValue);
				if (lTerrainIDValue != string.Empty)
				{
					//Convert Terrain ID to integer
					lTerrainGroupID = Convert.ToInt32(lTerrainIDValue);
				}
			}
			return lTerrainGroupID;
		}

		/// <summary>
		/// True for any tile that has a tile set in the "LevelUnlocking" layer, whether or not it
		/// carries a group id or is unlocked.
		/// </summary>
		public bool IsInTerrainGroup(CPoint inTileCoord)
		{
			bool lIsInTerrainGroup = false;
			CTileSet lTileSet = mTileMap.GetTileSetForTileCoord(inTileCoord, "LevelUnlocking");
			if (lTileSet != null)
			{	//Means we have the mentioned layer
				lIsInTerrainGroup = true;
			}
			return lIsInTerrainGroup;
		}

		/// <summary>
		/// Tiles outside the layer count as unlocked. Tiles inside it are locked unless they carry
		/// a group id listed in mUnlockedTerrainGroup. Example: a layer tile without the property
		/// returns false, while one tagged 0 returns true as long as the list still holds the
		/// default 0.
		/// </summary>
		public bool IsTileCoordUnlocked(CPoint inTileCoord)
		{
			bool lRetVal = true;
			Dictionary<string, string> lProperties = null;
			
			bool lIsFound = mTileMap.GetTilePropertiesForTileCoord(inTileCoord, "LevelUnlocking", ref lProperties);
			if(lIsFound)
			{
				lRetVal = false;
				if (lProperties.ContainsKey("terrainGroupID"))
				{
					int lTerrainGroupID = Convert.ToInt32(lProperties["terrainGroupID"]);
					lRetVal = mUnlockedTerrainGroup.Contains(lTerrainGroupID);
				}
			}

			return lRetVal;
		}

		/// <summary>
		/// Adds the id only once, but notifies the object manager and sets mIsDataUpdated on every
		/// call, including repeated ids during loading.
		/// </summary>
		public void AddUnlockedTerrainGroupID(uint inGroupID)
		{
			if (!mUnlockedTerrainGroup.Contains((int)inGroupID) )
			{
				mUnlockedTerrainGroup.Add((int)inGroupID);
			}			
			
			SCGameObjectManager.Instance.TerrainPlotWithGroupIDUnlockDidFinish((int)inGroupID);
			
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Linear scan that keeps going after a match; the result equals
		/// mUnlockedTerrainGroup.Contains, so duplicates in a loaded list do not change it.
		/// </summary>
		public bool IsTerrainGroupUnlocked(int inTerrainGroupID)
		{
			bool lRetVal = false;
			for (int lIndex = 0 ; lIndex < mUnlockedTerrainGroup.Count ; lIndex++)
			{
				int lElement = mUnlockedTerrainGroup[lIndex];
				if (lElement == inTerrainGroupID)
				{
					lRetVal = true;
				}
			}
			return lRetVal;
		}

		/// <summary>
		/// Terrain groups of special areas, as IsTerrainGroupUnlocked takes them.
		/// </summary>
		public static class SCSpecialTerrainGroups
		{
			public const int eSCSpecialTerrainPoolParty = 36;
			public const int eSCScratchCards = 37;
		}

		/// <summary>
		/// Notes a terrain object as under construction (its construction was started elsewhere).
		/// </summary>
		public void AddUnderConstructionTerrainObjectID(uint inGameObjectID)
		{
			// Ignores ids already listed, unlike BeginTerrainUnlocking, which adds without
			// checking; only a real addition marks the data for saving.
			if (!mUnderConstructionTerrainObjectID.Contains(inGameObjectID))
			{
				mUnderConstructionTerrainObjectID.Add(inGameObjectID);
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// Starts the timer for a state-zero plot. It records the id, stamps the current game time,
		/// sets state one, swaps the sprite for the entity's image 1 and puts the construction
		/// animation in a new tagged child. It then fences the group, which first removes its
		/// patches, and notifies the object manager. The id must belong to an existing object, and
		/// duplicates are not filtered.
		/// </summary>
		public void BeginTerrainUnlocking(uint inGameObjectID)
		{
			mUnderConstructionTerrainObjectID.Add(inGameObjectID);
			
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inGameObjectID);
			// UpdateCallWhileConstruction measures elapsed time from this stamp, so it has to be
			// set before the next update pass.
			lTerrainObj.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
			lTerrainObj.SetObjectState(SCGameObjectStates.eSCGameObjectStateOne);
			
			SCGameEntity lGameEntity = lTerrainObj.GetGameEntityRef();
			string lImagePath = SCGameEntityManager.Instance.GetImagePath(lGameEntity.GetEntityType(), (int)lGameEntity.GetEntitySubType());
			// The image path is the entity type's folder plus image name 1, the same construction
			// look CheckObjectShowingConstructionAnimation restores.
			string lImageName = lImagePath + "/" + lGameEntity.GetImageName(1);
			lTerrainObj.GetRenderElementRef().SetGraphics(SCUtilities.GetStringArray(lImageName));
			lTerrainObj.GetRenderElementRef().SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			//Put Hammer Animation
			RemoveAnimationElement(lTerrainObj);
			// The tagged child was just removed, so this builds a fresh one;
			// CreateAnimationElement does nothing when a tagged child exists, which would
			// otherwise leave the for-sale content in place.
			CreateAnimationElement(lTerrainObj);
			AddConstructionAnimation(lTerrainObj);
			
			CPoint lTileCoord = lTerrainObj.GetTilePosition();
			int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
			ApplyFenceToTerrainGroup(lTerrainGroupID);
			SCGameObjectManager.Instance.TerrainPlotWithGroupIDUnlockDidStart(lTerrainGroupID);
			
			mIsDataUpdated = true;
		}

		/// <summary>
		/// Moves a plot to state two. It hides the object's sprite, plays the ribbon begin
		/// animation on the object, puts the balloon animation in a new tagged child, adds balloons
		/// on the edge objects, lays out ribbons and switches fences to texture variant 2. It does
		/// not touch mUnderConstructionTerrainObjectID; UpdateCallWhileConstruction removes the id
		/// after this returns.
		/// </summary>
		public void FinishTerrainUnlocking(uint inGameObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(inGameObjectID);
			lTerrainObj.SetObjectState(SCGameObjectStates.eSCGameObjectStateTwo);
			
			CPoint lTileCoord = lTerrainObj.GetTilePosition();
			int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
			
			lTerrainObj.GetRenderElementRef().ClearGraphics();
			lTerrainObj.GetRenderElementRef().SetColor( SCDefaults.SC_CLEAR_COLOR );
			
			// The ribbon begin animation loads into the object's own element and the balloon into
			// the tagged child. The child is removed before the ribbon load and recreated after
			// it, so the two animations end up in separate elements.
			RemoveAnimationElement(lTerrainObj);
			AddRibbonCuttingBeginAnimation(lTerrainObj);
			
			CreateAnimationElement(lTerrainObj);
			AddAfterConstructionBeginAnimation(lTerrainObj);
			
			AddBalloonAnimationToPlotEdges(lTerrainGroupID);
			
			AddRibbonToTerrrainWithGroupID(lTerrainGroupID);
			UpdateFenceForGroupID(lTerrainGroupID);
		}
		
		//Checks whether at least one of the plot is under construction
		public bool HasStartedTerrainUnlocking()
		{
			bool lRetVal = false;
			if (mUnderConstructionTerrainObjectID.Count > 0)
			{
				lRetVal = true;
			}
			return lRetVal;
		}

		/// <summary>
		/// Runs the three passes in a fixed order: unsigned state-zero plots get their signs first,
		/// then running timers advance, then groups queued as already constructed are finished.
		/// </summary>
		public void UpdateTerrainToUnlock()
		{
			UpdateCallBeforeConstruction();
			UpdateCallWhileConstruction();
			UpdateCallAfterConstruction();
		}
		
		/// <summary>
		/// Gives each state-zero subtype-8 object that lacks a tagged child its for-sale sign and
		/// shows its plot. The tag check makes repeated passes skip objects that already have a
		/// sign, so signs do not stack.
		/// </summary>
		public void UpdateCallBeforeConstruction()
		{
			//Get all terrain objects constructed so far
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 8, false);
			
			int lCount = lTerrainGameObjList.Count;
			for (int lIndex = 0 ; lIndex < lCount ; lIndex++)
			{
				SCGameObject lGameObj = lTerrainGameObjList[lIndex];
				if (lGameObj.GetObjectState() == SCGameObjectStates.eSCGameObjectStateZero)
				{	//Terrain Not Under Construction, so make this for sale
					
					//Check if the animation element is already there or not
					if(!CheckAnimationElementExist(lGameObj))
					{	
						CreateAnimationElement(lGameObj);
						AddBeforeConstructionAnimation(lGameObj);

						lGameObj.GetRenderElementRef().ClearGraphics();
						lGameObj.GetRenderElementRef().SetColor( SCDefaults.SC_CLEAR_COLOR );

						SCGameObjectManager.Instance.ShowTerrainPlotWithGroupID(lGameObj.GetTerrainGroupID());
					}
				}
			}
		}

		/// <summary>
		/// Polls every under-construction object: it computes elapsed game time, finishes plots
		/// whose remaining time has gone negative, and otherwise reveals plot objects in steps as
		/// progress passes 15, 30, 50, 75 and 90 percent. The repeating sound plays while the list
		/// is non-empty and is stopped on a pass that finds it empty. mIsDataUpdated is set on
		/// every pass that has entries.
		/// </summary>
		public void UpdateCallWhileConstruction()
		{
			if (mUnderConstructionTerrainObjectID.Count > 0)
			{
				if (!SCAudioManager.SC_IS_SFX_PLAYING("cinder_block_sledge_hammer_impact_05_48k")) {
                    SCAudioManager.SC_PLAY_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
                }
		
				List<uint> lCompletedTerrainList = new List<uint>();
				foreach (uint lObjectID in mUnderConstructionTerrainObjectID)
				{
					// Ids whose object no longer exists stay in the list and are skipped on every
					// pass.
					SCGameObject lGameObj = SCGameObjectManager.Instance.GetGameObjectFromId(lObjectID);
					if (lGameObj != null)
					{
						// The difference is cast to int, so if the times carry fractions they are
						// truncated before any comparison.
						int lTimeSinceConstructionBegan = (int)(SCGameTimeManager.Instance().GetCurrentTime() - lGameObj.GetObjectStateStartTime());
						// A negative elapsed time, such as after the device clock moves back,
						// moves the start stamp to now, so the plot counts the full configured
						// time again from zero.
						if (lTimeSinceConstructionBegan < 0 )
						{//Time when user manually set the lower time, increase the state start time to be sure the timer isnt reset
							lGameObj.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
							lTimeSinceConstructionBegan = 0;
						}

						//Configured Constructionn Time
						int lMaxConstrTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(lGameObj.GetTerrainGroupID());
						int lTimeRemaining =  lMaxConstrTime - lTimeSinceConstructionBegan;
						
						//get the corresponding group id
						CPoint lTileCoord = lGameObj.GetTilePosition();
						int lTerrainGroupID = GetTerrainGroupID(lTileCoord);

						// The test is strictly negative. With a configured 3600 and elapsed
						// exactly 3600 the plot waits one more pass; at 3601 it finishes, reveals
						// all plot objects and drops its progress entry.
						if (lTimeRemaining < 0)
						{	
							FinishTerrainUnlocking(lObjectID);
							UnlockTerrainByPercent(100, lTerrainGroupID);
                            if (mGroupConstructionPercentage.ContainsKey(lTerrainGroupID) == true)
                            {
                                mGroupConstructionPercentage.Remove(lTerrainGroupID);
                            }
							lCompletedTerrainList.Add(lObjectID);
						}
						else
						{
							//Terrain In Progress, Check If Any Progress Percentage Has Reached
							//Retrive the Last Percentage Shown For the current game object
							
							int lLastShownPercentage = 0;
							if (mGroupConstructionPercentage.ContainsKey(lTerrainGroupID))
							{
								lLastShownPercentage = mGroupConstructionPercentage[lTerrainGroupID];
							}
							
							// Progress as a percentage. Example: configured 3600 and elapsed 2000
							// give 55.6, which with last shown 30 takes the 50 branch. The else-if
							// chain picks the highest threshold crossed, so a jump from 0 to 92
							// applies the 95 step directly without the lower ones.
							float lCurrentPercentage = (float)(lTimeSinceConstructionBegan * 1.0 / lMaxConstrTime * 100);
							// The shown step and the stored threshold differ for the top two
							// branches: showing 95 stores 90 and showing 80 stores 75. A stored
							// value therefore blocks its own branch and all lower ones on later
							// passes.
							if (lCurrentPercentage > 90 && lLastShownPercentage < 90)
							{
								//show 95% visual progress
								UnlockTerrainByPercent(95, lTerrainGroupID);
								mGroupConstructionPercentage[lTerrainGroupID] = 90;	//to preserve the 10 % reserved
							}
							else if (lCurrentPercentage > 75 && lLastShownPercentage < 75)
							{
								//show 80% progress
								UnlockTerrainByPercent(80, lTerrainGroupID);
								mGroupConstructionPercentage[lTerrainGroupID] = 75;
							}
							else if (lCurrentPercentage > 50 && lLastShownPercentage < 50)
							{
								//show 50% progress
								UnlockTerrainByPercent(50, lTerrainGroupID);
								mGroupConstructionPercentage[lTerrainGroupID] = 50;
							}
							else if (lCurrentPercentage > 30 && lLastShownPercentage < 30)
							{
								//show 30% progress
								UnlockTerrainByPercent(30, lTerrainGroupID);
								mGroupConstructionPercentage[lTerrainGroupID] = 30;
							}
							else if (lCurrentPercentage > 15 && lLastShownPercentage < 15)
							{
								//show 15% progress
								UnlockTerrainByPercent(15, lTerrainGroupID);
								mGroupConstructionPercentage[lTerrainGroupID] = 15;
							}

							//Show Construction Animation On The Terrains
							CheckObjectShowingConstructionAnimation(lGameObj);
						}
					}
				}
				
				// Finished ids are removed after the loop because removing them from the list
				// inside its own foreach would throw an InvalidOperationException.
				foreach (uint lTerrainObjID in lCompletedTerrainList)
				{
					if (mUnderConstructionTerrainObjectID.Contains(lTerrainObjID))
					{
						mUnderConstructionTerrainObjectID.Remove(lTerrainObjID);
					}
				}
				mIsDataUpdated = true;
			}
			else
			{
				SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
			}
		}

		/// <summary>
		/// Does work only when CollectConstructedTerrainToUnlock or loading has queued groups.
		/// </summary>
		public void UpdateCallAfterConstruction()
		{
			//Terrain has already been constructed, and just loaded so unlock them directly
			if (mConstructedTerrainGroupsBeforeUnlock.Count > 0)
			{
				UpdateConstructedTerrainToUnlock();
			}
		}

		/// <summary>
		/// Fills the tagged child with the "terrain/for_sale" schema and its guide animation, so
		/// CreateAnimationElement must run first; without the child nothing happens. The entity
		/// must be an SCUtilityItem, since the cast is unchecked. Its output places name child
		/// tags: "board_text" children get the name-board text config and are made visible, and
		/// "board" children have their first image prefixed with the subtype-1 terrain image
		/// folder.
		/// </summary>
		public void AddBeforeConstructionAnimation(SCGameObject inGameObject)
		{
			//Add the animation element
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				
				SCSchemaManager.Instance.LoadSceneSchemaForElement(lRenderElement, lCurrentGameScene.renderScene, 
					"terrain/for_sale", true);
				
				SCSchemaManager.Instance.LoadGuideAnimationForElement(lRenderElement, "terrain/for_sale_anim", true, null);
			
				//Adjust the position of the element according to the alignment of the parent element
				lRenderElement.SetAnchorPoint(CGeometry.CPointMake(lRenderElement.Frame.size.width/2f,
				                                                   lRenderElement.Frame.size.height) );
				
				lRenderElement.ClearGraphics();
				lRenderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
				
				SCUtilityItem lUtilityItem = (SCUtilityItem)inGameObject.GetGameEntityRef();
				Dictionary<string, List<int>> lUtilityItemPlacements = lUtilityItem.GetOutputPlaces();
				if (lUtilityItemPlacements.ContainsKey("board_text"))
				{
					List<int> lBoardTextList = lUtilityItemPlacements["board_text"];
					for (int i = 0 ; i < lBoardTextList.Count ; i++)
					{	
						//Find the board tag
						CTextImageElement lBoardText = lRenderElement.ChildWithTag<CTextImageElement>(lBoardTextList[i], true);
						if(lBoardText != null)
						{
							SCTextConfigManager.Instance().ApplyConfigToTextElement(lBoardText, "name_board_txt");
							lBoardText.renderElement.SetIsVisible(true);
						}
					}
				}			
				if (lUtilityItemPlacements.ContainsKey("board"))
				{
					List<int> lBoardList = lUtilityItemPlacements["board"];
					for (int i = 0 ; i < lBoardList.Count ; i++)
					{	
						//Find the board tag
						CRenderElement lBoard = lRenderElement.ChildWithTag(lBoardList[i]);
						if(lBoard != null)
						{
							//Override the images for the board for sale sign
							List<string> lGraphics = lBoard.GetGraphics();
							if (lGraphics.Count > 0)
							{
								// Only the first graphic survives: the list is cleared and
								// refilled with that name joined to the folder by a slash.
								string lCurrImage = lGraphics[0];
								string lImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeTerrain, 1);
								lCurrImage = lImagePath + "/" + lCurrImage;
								lGraphics.Clear();
								lGraphics.Add(lCurrImage);
								lBoard.SetGraphics(lGraphics);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True once CreateAnimationElement has attached the tag-20551 child, whatever animation it
		/// holds.
		/// </summary>
		public bool CheckAnimationElementExist(SCGameObject inGameObject)
		{
			bool lRetVal = false;
			
			//Find the Animation element
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				lRetVal = true;
			}
			
			return lRetVal;
		}
		
		/// <summary>
		/// Clears the running animations on the tagged child and loads the for-sale schema and
		/// animation again; it does nothing when there is no child.
		/// </summary>
		public void ResetBeforeConstructionAnimation(SCGameObject inGameObject)
		{
			//Find the Animation element
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{	//Remove any animations and put the animation back
				lRenderElement.RemoveAllAnimations();
				AddBeforeConstructionAnimation(inGameObject);
			}
		}
		
		/// <summary>
		/// Scans subtype-8 terrain objects by their stored group id and stops at the first match;
		/// ShowForSaleBannerForPlotID uses it to avoid placing a second sign.
		/// </summary>
		public bool CheckIsShowingTerrainPlot(int inPlotId)
		{
			bool lRetVal = false;
			//Get all terrain objects constructed so far
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 8, false);
			
			int lCount = lTerrainGameObjList.Count;
			for (int lIndex = 0 ; lIndex < lCount ; lIndex++)
			{
				SCGameObject lGameObj = lTerrainGameObjList[lIndex];
				if (lGameObj.GetTerrainGroupID() == inPlotId )
				{
					lRetVal = true;
					break;
				}
			}
			return lRetVal;
		}
		
		/// <summary>
		/// Shifts the tagged child's frame origin to x 40 and y 0, keeping its size, then loads the
		/// balloon animation with AlwaysPlay set. Without a tagged child nothing happens.
		/// </summary>
		public void AddAfterConstructionBeginAnimation(SCGameObject inGameObject)
		{//Animation when terrain plot has been unlocked and ready to begin construction [Type 2 animation]
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				
				CRect lTileRect = lRenderElement.GetFrame();
				lRenderElement.SetFrame( CGeometry.CRectMake(40.0f, 0, 
				                                             lTileRect.size.width, 
				                                             lTileRect.size.height) , false);
			
				CAnimatorHelper lAniamtion = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, "terrain/inauguration_balloon_anim", string.Empty, 
				                                                                                "assets/images/terrain", true, 0, null);
				lAniamtion.AlwaysPlay = true;
			}
		}

		/// <summary>
		/// Loads the balloon fly animation into the tagged child with the scene's
		/// CompletedBaloonAnimation as its completion handler, and attaches the game object to the
		/// child's container with SetInfo.
		/// </summary>
		public void AddAfterConstructionEndAnimation(SCGameObject inGameObject)
		{//Animation when terrain plot has been dismissed from construction state
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				
				CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
				                                                          "terrain/inauguration_balloon_fly_anim", string.Empty, "assets/images/terrain", false, 0, 
				                                                          new AniamtionSelector(lCurrentGameScene.CompletedBaloonAnimation));
				lAnimation.AlwaysPlay = true;
				lRenderElement.m_Container.SetInfo(inGameObject);
			}
		}
		
		/// <summary>
		/// Plays the ribbon animation on the object's own element, not the tagged child. It raises
		/// the z order by 10 and re-sorts, so each call adds another 10. Any Unity Animator is
		/// frozen at speed 0, and each segmented animation starts on its "begin" segment.
		/// </summary>
		public void AddRibbonCuttingBeginAnimation(SCGameObject inGameObject)
		{	//type 1 animation, Butterfly idle with a black ribbon
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef();
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
				                                                          "terrain/construction_complete_anim", string.Empty, "assets/images/terrain", true, 0, null );

				//Set the element Z order
				lRenderElement.SetZOrder( lRenderElement.GetZorder() + 10);
				lRenderElement.Sort();
				
				lAnimation.AlwaysPlay = true;

				GameObject lGameObject = lRenderElement.m_Container.gameObject;
                Animator lAnimator = lGameObject.GetComponent<Animator>();
                if (lAnimator != null)
                {
                    lAnimator.enabled = true;
                    // Speed 0 keeps the Animator enabled but paused; AddRibbonCuttingEndAnimation
                    // later sets speed 1 and plays its end state.
                    lAnimator.speed = 0;
                }
                
                List<CAnimation> lAnimationList = lRenderElement.Animations();
                for(int lIndex = 0; lIndex < lAnimationList.Count; lIndex++)
                {
                    CSegmentedAnimation lImageSeqAniamtion = lAnimationList[lIndex] as CSegmentedAnimation;
                    if(lImageSeqAniamtion != null)
                    {
                        lImageSeqAniamtion.SetAnimationReceiver(lRenderElement);
                        lImageSeqAniamtion.PlayAnimation("stop", "begin", true);        //override here
                        lImageSeqAniamtion.StartNamedAniamtion();
                        lImageSeqAniamtion.SetIsPaused(false);
                    }
                }
			}
		}
		
		/// <summary>
		/// Finishes the ribbon cut on the object's element. It loads the animation with the scene's
		/// CompletedRibbonCutting callback and stores the object as container info. Where the
		/// object has a Unity Animator, it plays the state named after the controller plus "_end"
		/// on layer 0, and segmented animations switch to their "end" segment with looping turned
		/// off.
		/// </summary>
		public void AddRibbonCuttingEndAnimation(SCGameObject inGameObject)
		{	//type 2 animation, Butterfly with scissors idle and a text fading animation
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef();
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
				                                                          "terrain/construction_complete_anim", string.Empty, 
				                                                          "assets/images/terrain", false, 0, 
				                                                          new AniamtionSelector(SCUserInterfaceManager.Instance().GetGameScene().CompletedRibbonCutting));
				lRenderElement.m_Container.SetInfo(inGameObject);
				lAnimation.AlwaysPlay = true;
				
				//Check Unity's GameObject for carrying the current Render Element
				GameObject lGameObject = lRenderElement.m_Container.gameObject; 
				Animator lAnimator = lGameObject.GetComponent<Animator>();
				if (lAnimator != null)
				{
					//Since the state is ending the unity animator player has to be used
					CRenderElement lContainer = lGameObject.GetComponent<CRenderElement>();
                    lAnimator.enabled = true;
                    lAnimator.speed = 1;
                    // Animator.StringToHash turns the state name into the id that Play expects; a
                    // controller named X plays state "X_end", which has to exist in that
                    // controller.
                    int lHash = Animator.StringToHash(lContainer.BaseController.name + "_end");
                    lAnimator.Play(lHash, 0);
				}
				
				List<CAnimation> lAnimationList = lRenderElement.Animations();
				for(int lIndex = 0; lIndex < lAnimationList.Count; lIndex++)
				{
					CSegmentedAnimation lImageSeqAniamtion = lAnimationList[lIndex] as CSegmentedAnimation;
					if(lImageSeqAniamtion != null)
					{
						lImageSeqAniamtion.SetAnimationReceiver(lRenderElement);
						lImageSeqAniamtion.PlayAnimation("stop", "end", true);			//override here
						lImageSeqAniamtion.EndNamedAniamtion();
						lImageSeqAniamtion.SetLoop(false);
						lImageSeqAniamtion.SetIsPaused(false);
					}
				}
			}
		}
		
		/// <summary>
		/// Adds a fresh cloned container sized to the object's frame and plays the ribbon blast
		/// animation in it. The container has no tag, so RemoveAnimationElement leaves it in place,
		/// and only RemoveAllChilds on the object clears it, as CompletedBaloonAnimation does.
		/// </summary>
		public void AddRibbonBlastAnimationToObject(SCGameObject inGameObject)
		{
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef();
			if (lRenderElement != null)
			{
				CRenderElement lContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				
				//Adjust the position of the element according to the alignment of the parent element
				CRect lTileRect = lRenderElement.GetFrame();
				lContainer.SetFrame( CGeometry.CRectMake(0, 0, 
				                                         lTileRect.size.width, 
				                                         lTileRect.size.height ) , false);
				//Set It Visible
				lContainer.SetIsVisible(true);
				
				lRenderElement.AddChild(lContainer);
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				CAnimatorHelper lAnimationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lContainer, lCurrentGameScene.renderScene, 
				                                                          "terrain/ribbon_blast_anim", string.Empty, string.Empty, false, 
				                                                          0, null);
				lAnimationHelper.AlwaysPlay = true;
				lContainer.Release();
			}
		}
		
		/// <summary>
		/// Fades the object's own element with the fence fade guide animation and reports to the
		/// scene's CompletedTerrainConstruction. The object is attached with SetInfo on the element
		/// itself rather than on its container.
		/// </summary>
		public void AddFadeAnimation(SCGameObject inGameObject)
		{
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef();
			if (lRenderElement != null)
			{
				lRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				SCSchemaManager.Instance.LoadGuideAnimationForElement(lRenderElement, "terrain/construction_fence_fade_anim", false, 
				                                                      new AniamtionHandler(lCurrentGameScene.CompletedTerrainConstruction));
				lRenderElement.SetInfo(inGameObject);
			}
		}

		/// <summary>
		/// Attaches one tag-20551 child covering the object's frame from its origin. It does
		/// nothing if the child already exists, so callers that need a clean child remove it first.
		/// Every method here that looks up tag 20551 does nothing without this child.
		/// </summary>
		public void CreateAnimationElement(SCGameObject inGameObject)
		{
			if (inGameObject.GetRenderElementRef().ChildWithTag(20551) == null)
			{			
				CRenderElement lContainer = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
				
				//Adjust the position of the element according to the alignment of the parent element
				CRect lTileRect = inGameObject.GetRenderElementRef().GetFrame();
				lContainer.SetFrame( CGeometry.CRectMake(0, 0, 
				                                         lTileRect.size.width, 
				                                         lTileRect.size.height ) , false);
				//Set It Visible
				lContainer.SetIsVisible(true);
				lContainer.SetTag(20551);
				
				//Add the animation element to the object
				inGameObject.GetRenderElementRef().AddChild(lContainer);
				lContainer.Release();
			}
		}
		
		public void AddConstructionAnimation(SCGameObject inGameObject)
		{
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
				SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
				                                                 "terrain/construction_hammer_anim", string.Empty, string.Empty, true, 0, null );
			}
		}
		
		/// <summary>
		/// Removes only the tagged child; untagged children such as a ribbon blast container stay.
		/// </summary>
		public void RemoveAnimationElement(SCGameObject inGameObject)
		{
			//Remove 2x2 Animation Sprite
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement != null)
			{
				inGameObject.GetRenderElementRef().RemoveChild( lRenderElement );
			}	
		}
		
		/// <summary>
		/// Restores the construction look for an object that has no tagged child: entity image 1,
		/// the hammer animation, a visible plot and fences. Objects that still have a child,
		/// whatever animation it holds, are left alone.
		/// </summary>
		public void CheckObjectShowingConstructionAnimation(SCGameObject inGameObject)
		{
			//Check If Object Is Not Showing Construction
			CRenderElement lRenderElement = inGameObject.GetRenderElementRef().ChildWithTag(20551);
			if (lRenderElement == null)
			{
				//Replace the image width Construction Image
				SCGameEntity lGameEntity = inGameObject.GetGameEntityRef();
				string lImagePath = SCGameEntityManager.Instance.GetImagePath(lGameEntity.GetEntityType(), (int)lGameEntity.GetEntitySubType());
				string lImageName = lImagePath + "/" + lGameEntity.GetImageName(1);
				inGameObject.GetRenderElementRef().SetGraphics(SCUtilities.GetStringArray( lImageName ) );
				inGameObject.GetRenderElementRef().SetColor(SCDefaults.SC_CLEAR_COLOR);
				//Place the construction Animation above it
				RemoveAnimationElement(inGameObject);
				CreateAnimationElement(inGameObject);
				AddConstructionAnimation(inGameObject);

				//Show the plots with construction animation
				CPoint lTileCoord = inGameObject.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				SCGameObjectManager.Instance.ShowTerrainPlotWithGroupID(lTerrainGroupID);
				
				//Apply the fence on the boundary of Plots under Construction
				ApplyFenceToTerrainGroup(lTerrainGroupID);
			}
		}
		
		/// <summary>
		/// Queues the stored group id of every state-two subtype-8 object. There is no duplicate
		/// check, so groups already queued are added again until UpdateConstructedTerrainToUnlock
		/// empties the list.
		/// </summary>
		public void CollectConstructedTerrainToUnlock()
		{	//On start it checks for already constructed plots ot make them show up when animation has been done
			//Get all terrain objects constructed so far
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 8, false);
			
			int lCount = lTerrainGameObjList.Count;
			for (int lIndex = 0 ; lIndex < lCount ; lIndex++)
			{
				SCGameObject lGameObj = lTerrainGameObjList[lIndex];
				if (lGameObj.GetObjectState() == SCGameObjectStates.eSCGameObjectStateTwo)
				{	//Terrain Complete, So Add Into The Collection
					mConstructedTerrainGroupsBeforeUnlock.Add( lGameObj.GetTerrainGroupID() );
					mIsDataUpdated = true;
				}
			}
		}
		
		/// <summary>
		/// For each queued group, finds the first subtype-8 object with that stored group id, runs
		/// FinishTerrainUnlocking on it and reveals all of the plot's objects. The list is cleared
		/// afterwards, so groups with no matching object are dropped.
		/// </summary>
		public void UpdateConstructedTerrainToUnlock()
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 8, false);
			
			int lGroupCount = mConstructedTerrainGroupsBeforeUnlock.Count;
			for (int lGroupIndex = 0 ; lGroupIndex < lGroupCount ; lGroupIndex++)
			{
				//Get all terrain objects constructed so far
				int lCount = lTerrainGameObjList.Count;
				for (int lIndex = 0 ; lIndex < lCount ; lIndex++)
				{
					SCGameObject lGameObj = lTerrainGameObjList[lIndex];
					if (lGameObj.GetTerrainGroupID() == mConstructedTerrainGroupsBeforeUnlock[lGroupIndex])
					{	//Terrain Complete, So Add Into The Collection
						FinishTerrainUnlocking( lGameObj.GetObjectID() );
						UnlockTerrainByPercent(100, lGameObj.GetTerrainGroupID());
						
						// Stops at the first matching object, so only one object per queued entry
						// is finished.
						break;					
					}
				}				
			}
			
			mConstructedTerrainGroupsBeforeUnlock.Clear();
		}

		/// <summary>
		/// Clears the objects covering a plot, with rules per group. Group 18 removes parking lot
		/// parts of subtype 3 and terrain of subtypes 4 and 18. Group 20 removes terrain of
		/// subtypes 4, 20 and 5. Groups 33 to 35 remove terrain of subtypes 4, 18, 5 and 21. Group
		/// 21 removes subtypes 4 and 18 plus entities 10119 and 10066. Any other group removes
		/// subtype-4 terrain. Groups 18, 21 and 33 to 35 use the manager's group query; the rest
		/// use GetTerrainGroupID on each object's tile.
		/// </summary>
		public void RemoveAllPatchesAndTerrainObjects(int inGroupID)
		{
			//Remove Patch
			if (inGroupID == 18)
			{//For the garden plot there is no patch but a parking lot, so remove them
				List<SCGameObject> lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntityTypeWithTerrainGroupId(
					SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, (uint)inGroupID);
				foreach(SCGameObject lGameObj in lGameObjList)
				{
					SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
					if(lGameEntity.GetEntitySubType() == 3)
					{
						SCGameObjectManager.Instance.TerminateGameObject(lGameObj);
					}
				}
				lGameObjList.Clear();
				
				lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntityTypeWithTerrainGroupId(
					SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)inGroupID);
				foreach(SCGameObject lGameObj in lGameObjList)
				{
					SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
					if(lGameEntity.GetEntitySubType()== 4 || lGameEntity.GetEntitySubType()== 18 )
					{
						SCGameObjectManager.Instance.TerminateGameObject(lGameObj);
					}
				}
			}
			else if (inGroupID == 20)
			{//Remove all unpurchased patch for Garden Plot
				// Three subtype lists are merged into one so that a single loop can filter by the
				// tile's group.
				List<SCGameObject> lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 4, false);
				List<SCGameObject> lTempGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 20, false);
				lGameObjList.InsertRange(lGameObjList.Count, lTempGameObjList); 
				
				//Get Another set of patches for garden plot
				lTempGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 5, false);
				lGameObjList.InsertRange(lGameObjList.Count, lTempGameObjList);
				
				foreach (SCGameObject lGameObj in lGameObjList)
				{
					CPoint lTileCoord = lGameObj.GetTilePosition();
					int lTerrainGroupID =  GetTerrainGroupID(lTileCoord);
					if (lTerrainGroupID == inGroupID)
					{
						SCGameObjectManager.Instance.TerminateGameObject( lGameObj );
					}
				}
				
			}
			else if (inGroupID == 33 || inGroupID == 34 || inGroupID == 35)
			{	//On selecting catering plot for construct, remove the patches
				List<SCGameObject> lGameObjList = new List<SCGameObject>();

				//Catering plot's patch are of terraincatalogtypeid = 8, and gameobjects is present in GameObjects Array in SCGameObjectManager class
				
				lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntityTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)inGroupID);
				foreach(SCGameObject lGameObj in lGameObjList)
				{
					SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
					if( lGameEntity.GetEntitySubType()== 4 || lGameEntity.GetEntitySubType()== 18 || 
						lGameEntity.GetEntitySubType()== 5 || lGameEntity.GetEntitySubType()== 21)
					{
						SCGameObjectManager.Instance.TerminateGameObject(lGameObj);
					}
				}
			}
			else if (inGroupID == 21)
			{	//On selecting MASSIVE plot for construct, remove the patches
				List<SCGameObject> lGameObjList = new List<SCGameObject>();
				
				//Catering plot's patch are of terraincatalogtypeid = 8, and gameobjects is present in GameObjects Array in SCGameObjectManager class
				lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntityTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)inGroupID);
				foreach(SCGameObject lGameObj in lGameObjList)
				{
					SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
					if( lGameEntity.GetEntitySubType()== 4 || lGameEntity.GetEntitySubType()== 18 || 
						lGameEntity.GetEntityID() == 10119 || lGameEntity.GetEntityID() == 10066)
					{
						SCGameObjectManager.Instance.TerminateGameObject(lGameObj);
					}
				}
			}
			else
			{
				List<SCGameObject> lGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 4, false);
				
				foreach (SCGameObject lGameObj in lGameObjList)
				{
					CPoint lTileCoord = lGameObj.GetTilePosition();
					int lTerrainGroupID =  GetTerrainGroupID(lTileCoord);
					if (lTerrainGroupID == inGroupID)
					{
						SCGameObjectManager.Instance.TerminateGameObject( lGameObj );
					}
				}
			}
		}

		/// <summary>
		/// Handles only group 20, terminating terrain of subtype 20 on its tiles; any other id does
		/// nothing.
		/// </summary>
		public void RemoveAllGardenDecorative(int inGroupID)
		{
			if (inGroupID == 20)
			{	//Remove all Garden Flower Decorative for GArden Plot here, since it shows up
				//Third decorative at constuct Instant
				List<SCGameObject> lPartList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 20, false);
				foreach(SCGameObject lPart in lPartList)
				{
					CPoint lTileCoord = lPart.GetTilePosition();
					int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
					if (lTerrainGroupID == inGroupID)
					{
						SCGameObjectManager.Instance.TerminateGameObject(lPart);
					}
				}
			}
		}

		/// <summary>
		/// Restores state from a parsed JSON dictionary; a null dictionary or missing keys leave
		/// the current state. "unlocked_terrain" replaces the unlocked list, so group 0 is present
		/// only if the data holds it, while "under_construction" and "group_before_unlock" append
		/// to the current lists. A top-level "unlkd_trrs" list then goes through
		/// AddUnlockedTerrainGroupID, which also notifies the object manager and marks the data for
		/// saving.
		/// </summary>
		public void LoadSavedTerrainUnlockInfo(Dictionary<string,object> inJsonObject)
		{
			if(inJsonObject != null)
			{
				if (inJsonObject.ContainsKey("terrain_unlock"))
				{
					Dictionary<string, object> lTerrainUnlockDict = inJsonObject["terrain_unlock"] as Dictionary<string, object>;
					if (lTerrainUnlockDict != null)
					{
						if (lTerrainUnlockDict.ContainsKey("unlocked_terrain"))
						{
							List<object> lUnlockedTerrainGroupList = lTerrainUnlockDict["unlocked_terrain"] as List<object>;
							if (lUnlockedTerrainGroupList != null)
							{
								// A new list rather than Clear, so a reference handed out earlier
								// by GetUnlockedTerrainGroup no longer sees later changes.
								mUnlockedTerrainGroup = new List<int>();
								for (int lIndex = 0 ; lIndex < lUnlockedTerrainGroupList.Count ; lIndex++)
								{	//Convert the object to integer
									mUnlockedTerrainGroup.Add(Convert.ToInt32(lUnlockedTerrainGroupList[lIndex]));
								}
							}
						
						}						
						if (lTerrainUnlockDict.ContainsKey("under_construction"))
						{
							List<object> lUnderConstructionTerrainList = lTerrainUnlockDict["under_construction"] as List<object>;
							if (lUnderConstructionTerrainList != null)
							{
								// Appended without a duplicate check, so loading twice without
								// DeleteInstance lists the same object twice.
								for (int lIndex = 0 ; lIndex < lUnderConstructionTerrainList.Count ; lIndex++)
								{	//Convert the object to integer
									mUnderConstructionTerrainObjectID.Add(Convert.ToUInt32(lUnderConstructionTerrainList[lIndex]));
								}
							}
						}						
						if (lTerrainUnlockDict.ContainsKey("group_before_unlock"))
						{
							List<object> lConstructedTerrainGroupList = lTerrainUnlockDict["group_before_unlock"] as List<object>;
							if (lConstructedTerrainGroupList != null)
							{
								for (int lIndex = 0 ; lIndex < lConstructedTerrainGroupList.Count ; lIndex++)
								{	//Convert the object to integer
									mConstructedTerrainGroupsBeforeUnlock.Add(Convert.ToInt32(lConstructedTerrainGroupList[lIndex]));
								}
							}
						}
					}
				}
				if (inJsonObject.ContainsKey("unlkd_trrs"))
				{
					List<System.Object> lUnlockedGroupList = inJsonObject["unlkd_trrs"] as List<System.Object>;
					for (int lIndex = 0 ; lIndex < lUnlockedGroupList.Count ; lIndex++)
					{
						AddUnlockedTerrainGroupID(Convert.ToUInt32(lUnlockedGroupList[lIndex]));
					}
				}
			}
		}
		
		/// <summary>
		/// Writes a "terrain_unlock" object when data changed, a previous save is unconfirmed, or
		/// inOnlyUpdated is false; otherwise it adds nothing. Empty lists are left out, so loading
		/// such a save keeps whatever those lists already held. After writing, the dirty flag
		/// clears and the save waits for UpdatedToServer with inToken.
		/// </summary>
		public void SaveTerrainUnlockInfoToJSONWriter(Dictionary<string,object> inWriter, bool inOnlyUpdated, double inToken)
		{
			//Before saving, check the terrain started plot for those which has been constructed
			CollectConstructedTerrainToUnlock();
			
			// CollectConstructedTerrainToUnlock, run just before this check, can set
			// mIsDataUpdated, so a plot that reached state two since the last save is written even
			// when inOnlyUpdated is true.
			if (mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
			{
				Dictionary<string, object> lJSONSaveObject = new Dictionary<string, object>();
				
				if (mUnlockedTerrainGroup.Count > 0)
				{
					List<int> lUnlockedTerrainGroup = new List<int>();
					foreach(int lTerrain in mUnlockedTerrainGroup)
					{
						lUnlockedTerrainGroup.Add( lTerrain );
					}
					// Written as int arrays; object ids in the under-construction list are cast
					// from uint to int.
					lJSONSaveObject.Add("unlocked_terrain", lUnlockedTerrainGroup.ToArray() );
				}
				
				if (mUnderConstructionTerrainObjectID.Count > 0)
				{
					List<int> lUnderConsTerrainList = new List<int>();
					foreach(uint lUnderConsTerrainID in mUnderConstructionTerrainObjectID)
					{
						lUnderConsTerrainList.Add( (int)lUnderConsTerrainID );
					}
					lJSONSaveObject.Add("under_construction", lUnderConsTerrainList.ToArray() );
				}
				if (mConstructedTerrainGroupsBeforeUnlock.Count > 0)
				{
					List<int> lConstructedTerrainList = new List<int>();
					foreach(int lConstructedTerrainID in mConstructedTerrainGroupsBeforeUnlock)
					{
						lConstructedTerrainList.Add( lConstructedTerrainID );
					}
					lJSONSaveObject.Add("group_before_unlock", lConstructedTerrainList.ToArray() );
				}
				
				// Dictionary.Add throws an ArgumentException if the writer already holds
				// "terrain_unlock", so each call needs a writer without that key.
				inWriter.Add("terrain_unlock", lJSONSaveObject);
			
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}
		
		/// <summary>
		/// Clears the pending flag only when the token matches the last saved one after both are
		/// truncated to int: saved 42.7 and confirmed 42.1 match, 43.0 does not. On a mismatch
		/// IsDataUpdated stays true and the next save writes the data again.
		/// </summary>
		public void UpdatedToServer(double inToken)
		{
			if (mIsSentToServer)
			{
				if ((int)inToken == (int)mUpdateToken)
				{
					mIsSentToServer = false;
				}
			}
		}

		//Merges both game object type with sub types fence1 and fence2
		//Pass type fence1 = 9, fence2 = 10 and gets either one
		void ApplyFenceToTerrainGroup(int inGroupID)
		{
			// Clears the plot's patches first, then gathers fence objects of subtypes 9 and 10.
			// Those whose tile belongs to the group are placed again in the "Objects" layer with
			// texture variant 1 and white colour. UpdateFenceForGroupID repeats the placement with
			// variant 2.
			RemoveAllPatchesAndTerrainObjects(inGroupID);

			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 9, false);

			//Collect all type fence2
			List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
					//get the corresponding group id
					CPoint lTileCoord = lGameObj.GetTilePosition();
					int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
					if (lTerrainGroupID == inGroupID)
					{
						SCGameEntity lEntity = lGameObj.GetGameEntityRef();
						CRenderElement lRenderElement = lGameObj.GetRenderElementRef();
						SCGameObjectManager.Instance.PlaceRenderElementInTerrain(lRenderElement, mTileMap, "Objects", (uint)lTileCoord.x, (uint)lTileCoord.y, (SCTiledGameEntity)lEntity, 1, lGameObj.GetIsObjectFlipped());
						SCGameObjectManager.Instance.SetTextureForElement(lRenderElement, (SCTiledGameEntity)lEntity, lGameObj.GetIsObjectFlipped(), 1);					
						lRenderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
					}
			}		
		}

		/// <summary>
		/// Tile coordinates of the group's fence objects, subtype 9 ones first and then subtype 10.
		/// </summary>
		List<CPoint> GetCoordinateListOfFenceForGroupID(int inGroupID)
		{
			List<CPoint> lPointList = new List<CPoint>();
			
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 9, false);
			
			//Collect all type fence2
			List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					lPointList.Add(lTileCoord);
				}
			}
			
			return lPointList;
		}

		/// <summary>
		/// Uses the same selection and placement as ApplyFenceToTerrainGroup but with texture
		/// variant 2, and it removes no patches; FinishTerrainUnlocking calls it when a plot
		/// reaches state two.
		/// </summary>
		void UpdateFenceForGroupID(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 9, false);
			
			//Collect all type fence2
			List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					SCGameEntity lEntity = lGameObj.GetGameEntityRef();
					CRenderElement lRenderElement = lGameObj.GetRenderElementRef();
					CPoint lTilePosition = lGameObj.GetTilePosition();
					SCGameObjectManager.Instance.PlaceRenderElementInTerrain(lRenderElement, mTileMap, "Objects", (uint)lTilePosition.x, (uint)lTilePosition.y, (SCTiledGameEntity)lEntity, 1, lGameObj.GetIsObjectFlipped());
					SCGameObjectManager.Instance.SetTextureForElement(lRenderElement, (SCTiledGameEntity)lEntity, lGameObj.GetIsObjectFlipped(), 2);					
					lRenderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
				}
			}
		}
		
		/// <summary>
		/// Also collects subtype-16 objects, so the banner goes together with the fences when the
		/// plot opens for use.
		/// </summary>
		void RemoveFenceForGroupID(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 9, false);
			
			//Collect all type fence2
			List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			//Collect the banner fence
			lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 16, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					SCGameObjectManager.Instance.TerminateGameObject(lGameObj);
				}
			}
		}
		
		/// <summary>
		/// Starts the fence fade guide animation on each fence of the group without a completion
		/// callback; the objects themselves remain until RemoveFenceForGroupID terminates them.
		/// </summary>
		void ShowFenceFadeAnimationForGroupID(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 9, false);
			
			//Collect all type fence2
			List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			foreach (SCGameObject lObj in lTemp)
			{
				lTerrainGameObjList.Add(lObj);
			}
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					CRenderElement lRenderElement = lGameObj.GetRenderElementRef();
					if (lRenderElement != null)
					{
						SCSchemaManager.Instance.LoadGuideAnimationForElement(lRenderElement, "terrain/construction_fence_fade_anim",false, null);
					}
				}
			}
		}

		/// <summary>
		/// Gives each subtype-10 edge object in the group a new child element offset 40 units,
		/// running the balloon animation. Existing children are not removed first, so a second call
		/// adds a second balloon.
		/// </summary>
		void AddBalloonAnimationToPlotEdges(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{	//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					CRenderElement lParentElement = lGameObj.GetRenderElementRef();
					// A new Unity GameObject hosts the element here, instead of a clone from
					// SCUnityAnimationController as used for the other containers.
					CRenderElement lRenderElement = new GameObject().AddComponent<CRenderElement>();
					//Adjust the position of the element according to the alignment of the parent element
					CRect lTileRect = lParentElement.GetFrame();
					lRenderElement.SetFrame( CGeometry.CRectMake(40.0f, 0, 
					                                         lTileRect.size.width, 
					                                         lTileRect.size.height) , false);
					lRenderElement.SetIsVisible(true);
					lParentElement.AddChild( lRenderElement );

					if (lRenderElement != null)
					{
						SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
						CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
						                                                          "terrain/inauguration_balloon_anim", string.Empty, 
						                                                          "assets/images/terrain", true, 0, null);
						lAnimation.AlwaysPlay = true;
					}
					lRenderElement.Release();
				}
			}
		}
		
		
		/// <summary>
		/// Clears each edge object's children, including the idle balloon, and adds a child offset
		/// 30 units running the balloon fly animation.
		/// </summary>
		void AddBalloonFlyAnimationToPlotEdges(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{	//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					CRenderElement lParentElement = lGameObj.GetRenderElementRef();
					lParentElement.RemoveAllChilds(false);
					
					CRenderElement lRenderElement = new GameObject().AddComponent<CRenderElement>();
					//Adjust the position of the element according to the alignment of the parent element
					CRect lTileRect = lParentElement.GetFrame();
					lRenderElement.SetFrame( CGeometry.CRectMake(30.0f, 0, 
					                                             lTileRect.size.width, 
					                                             lTileRect.size.height) , false);
					lRenderElement.SetIsVisible(true);
					lParentElement.AddChild( lRenderElement );
					
					if (lRenderElement != null)
					{
						SCTileMapScene lCurrentGameScene = SCUserInterfaceManager.Instance().GetGameScene();
						CAnimatorHelper lAnimation = SCSchemaManager.Instance.LoadAnimationForElement(lRenderElement, lCurrentGameScene.renderScene, 
						                                                                              "terrain/inauguration_balloon_fly_anim", string.Empty, 
						                                                                              "assets/images/terrain",true , 0, null);
						lAnimation.AlwaysPlay = true;
					}
					lRenderElement.Release();
				}
			}
		}

		/// <summary>
		/// Clears all children of the group's subtype-10 edge objects, which removes the balloons
		/// added by the two methods above.
		/// </summary>
		void RemoveSubElementOfTerrainEdgeElements(int inGroupID)
		{
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 10, false);
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{	//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					CRenderElement lParentElement = lGameObj.GetRenderElementRef();
					lParentElement.RemoveAllChilds(false);
				}
			}
		}
		
		
		//Merges both game object type with sub types ribbon 1 and 2
		void AddRibbonToTerrrainWithGroupID(int inGroupID)
		{
			// Removes patches, then places ribbon objects. One goes per column along the middle
			// row and one every second row along the middle column, both made from the first
			// subtype-12 entity, with the row pieces flipped. A subtype-11 piece goes at the
			// centre tile when such an entity exists. All are tagged with the group and marked
			// purchased, and the edge pieces get z order 500.
			RemoveAllPatchesAndTerrainObjects(inGroupID);
			
			CPoint lMinTileCoord = CGeometry.CPointZero;
			CPoint lMaxTileCoord = CGeometry.CPointZero;
			GetTileCoordMinAndMaxForTerrainGroupID(inGroupID, out lMinTileCoord, out lMaxTileCoord);
			
			List<SCGameEntity> lEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeTerrain, 11);
			List<SCGameEntity> lEntityListFlipped = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeTerrain, 12);
			
			//1. Place Normal Ribbon Along The Horizontal Edges
			List<CPoint> lNormalRibbonCoord = GetNormalRibbonCoordinateList(lMinTileCoord, lMaxTileCoord);
			foreach(CPoint lRibbonTileCoord in lNormalRibbonCoord)
			{
				SCGameObject lTerrainGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(lRibbonTileCoord, SCGameEntityTypes.eSCGameEntityTypeTerrain, 
				                                                                                  lEntityListFlipped[0].GetEntityID(), 0, 
				                                                                                  SCGameObjectStates.eSCGameObjectStateZero, false);
				lTerrainGameObject.SetIsPurchased();
				lTerrainGameObject.SetTerrainGroupID(inGroupID);
				lTerrainGameObject.SetIsObjectFlipped(true);
				lTerrainGameObject.GetRenderElementRef().SetZOrder( 500 );
				
				//To delete the object so that on restore it retirieves the same object and not recreate from Local Notification
				lTerrainGameObject.Release();
			}

			//2. Place Flipped Ribbon Along The Vertical Edges
			List<CPoint> lFlippedRibbonCoord = GetFlippedRibbonCoordinateList(lMinTileCoord, lMaxTileCoord);
			foreach(CPoint lRibbonTileCoord in lFlippedRibbonCoord)
			{
				SCGameObject lTerrainGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(lRibbonTileCoord, SCGameEntityTypes.eSCGameEntityTypeTerrain, 
				                                                                                  lEntityListFlipped[0].GetEntityID(), 0, 
				                                                                                  SCGameObjectStates.eSCGameObjectStateZero, false);
				lTerrainGameObject.SetIsPurchased();
				lTerrainGameObject.SetTerrainGroupID(inGroupID);
				lTerrainGameObject.GetRenderElementRef().SetZOrder( 500 );
				
				//To delete the object so that on restore it retirieves the same object and not recreate from Local Notification
				lTerrainGameObject.Release();
			}
			
			//3. Place Ribbon Cut At Center
			CPoint lTileCoord = CGeometry.CPointZero;
			// Centre computed like GetTileCoordForTerrainGroupID but from min and max: min (10, 4)
			// and max (15, 8) give (12, 6).
			lTileCoord.x = (int)(lMinTileCoord.x + lMaxTileCoord.x) / 2 ;
			lTileCoord.y = (int)(lMinTileCoord.y + lMaxTileCoord.y) / 2 ;
			
			if (lEntityList.Count > 0)
			{
				SCGameObject lTerrainGameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(lTileCoord, SCGameEntityTypes.eSCGameEntityTypeTerrain, 
				                                                                                  lEntityList[0].GetEntityID(), 0, 
				                                                                                  SCGameObjectStates.eSCGameObjectStateZero, false);
				lTerrainGameObject.SetIsPurchased();
				lTerrainGameObject.SetTerrainGroupID(inGroupID);
				
				//To delete the object so that on restore it retirieves the same object and not recreate from Local Notification
				lTerrainGameObject.Release();
			}
		}
		
		/// <summary>
		/// Columns 0 up to width minus 1 along row (int)(min.y + max.y) / 2. Example: min (10, 4)
		/// and max (15, 8) give five points, x 10 to 14, at y 6; a width of zero or less gives
		/// none.
		/// </summary>
		List<CPoint> GetNormalRibbonCoordinateList(CPoint inMinTileCoord, CPoint inMaxTileCoord)
		{
			List<CPoint> lCoordList = new List<CPoint>();
			
			int lWidth = (int) (inMaxTileCoord.x - inMinTileCoord.x);
			
			//calculate for Horizontal Ribbon
			for (float lColumn = 0 ; lColumn < lWidth ; lColumn+=1 )
			{
				lCoordList.Add(CGeometry.CPointMake( inMinTileCoord.x + lColumn,
				                                     (int)(inMinTileCoord.y + inMaxTileCoord.y)/2));
			}

			return lCoordList;
		}
		
		/// <summary>
		/// Rows step by 2 from min.y along x = (min.x + max.x) / 2, which has no int cast here.
		/// Example: min (10, 4) and max (15, 8) give height 4 and rows at y 4 and 6.
		/// </summary>
		List<CPoint> GetFlippedRibbonCoordinateList(CPoint inMinTileCoord, CPoint inMaxTileCoord)
		{
			List<CPoint> lCoordList = new List<CPoint>();
			
			int lHeight = (int) (inMaxTileCoord.y - inMinTileCoord.y);
			 
			for (float lRow = 0 ; lRow < lHeight ; lRow+=2 )
			{
				lCoordList.Add(CGeometry.CPointMake( (inMinTileCoord.x + inMaxTileCoord.x)/2, 
				                                     inMinTileCoord.y + lRow));
			}
			
			return lCoordList;
		}

		/// <summary>
		/// Hides and terminates the group's subtype-12 ribbons and then its subtype-11 pieces,
		/// matching each object by the group of its tile.
		/// </summary>
		void RemoveRibbonForTerrrainWithGroupID(int inGroupID)
		{
			//Remove Horizontally Placed Ribbon			
			List<SCGameObject> lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 12, false);
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					lGameObj.GetRenderElementRef().SetIsVisible(false);
					SCGameObjectManager.Instance.TerminateGameObject( lGameObj );
				}
			}
			lTerrainGameObjList.Clear();
			
			//Remove Vertically Placed Ribbon			
			lTerrainGameObjList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
				SCGameEntityTypes.eSCGameEntityTypeTerrain, 11, false);
			
			foreach(SCGameObject lGameObj in lTerrainGameObjList)
			{
				//get the corresponding group id
				CPoint lTileCoord = lGameObj.GetTilePosition();
				int lTerrainGroupID = GetTerrainGroupID(lTileCoord);
				if (lTerrainGroupID == inGroupID)
				{
					lGameObj.GetRenderElementRef().SetIsVisible(false);
					SCGameObjectManager.Instance.TerminateGameObject( lGameObj );
				}
			}

		}

		//Required For Loading Terrain
		void UnlockTerrainByPercent(int inPercentage, int inTerrainGroupID)
		{	
			//Get game Object Id for the selected terrain group id
            List<uint> lTerrainOutputList = SCGameObjectManager.Instance.GetObjectIdListForTerrainGroupID(inTerrainGroupID);
			// Number of the group's objects to reveal, counted from the front of its id list and
			// rounded with Math.Round's default round-half-to-even rule. Examples: 12 objects at
			// 15 percent give round(1.8) = 2, 10 at 15 give round(1.5) = 2, 5 at 50 give
			// round(2.5) = 2, and 100 percent gives all. Each call starts again from the first
			// object, so rising percentages reveal more.
			int lPercentToComplete = (int)Math.Round( (lTerrainOutputList.Count) * (inPercentage/100.0));
			
			//Loop Through The Percentatge To Unlock
			for (int lIndex = 0 ; lIndex < lPercentToComplete ; lIndex++ )
			{
				int lObjId = (int)lTerrainOutputList[lIndex];
				SCGameObject lGameObj =  SCGameObjectManager.Instance.GetGameObjectFromId( (uint) lObjId );
				SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
				// Terrain of subtypes 15 and 20 and parking lot parts of subtype 3 are hidden
				// instead of shown. Other objects are shown only when their retain count is zero
				// or more.
				if ((lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeTerrain && 
				     (lGameEntity.GetEntitySubType() == 15 || lGameEntity.GetEntitySubType() == 20)) ||
				    (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart &&
				     lGameEntity.GetEntitySubType() == 3 && lGameObj.GetRetainCount() >= 0)) //hacky Check just a line, modified alter
				{	//Do not show the first two terrain plot		
					if (lGameObj != null && lGameObj.GetRenderElementRef() != null)
						lGameObj.GetRenderElementRef().SetIsVisible(false);
				}
				else if (lGameObj.GetRetainCount() >= 0)//hacky check modified later
				{
					if (lGameObj != null && lGameObj.GetRenderElementRef() != null)
						lGameObj.GetRenderElementRef().SetIsVisible(true);
				}
			}
			
			// Group 18 at exactly 50 percent also shows its parking lot parts of subtype 4.
			if (inTerrainGroupID == 18 && inPercentage == 50)
			{
				List<SCGameObject> lPartList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubTypeWithTerrainGroupId(
					SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, 4, (uint)inTerrainGroupID);
				for(int i = 0; i < lPartList.Count; i++)
				{
					if(lPartList[i].GetRenderElementRef() != null)
						lPartList[i].GetRenderElementRef().SetIsVisible(true);
				}
			}
			else if (inTerrainGroupID == 21)
			{	//Hide those tiles if its snowman plot
				// Group 21 hides decoratives among the objects just revealed, then hides every
				// object of entities 10066 and 10119 whose stored group is 21.
				for (int lIndex = 0 ; lIndex < lPercentToComplete ; lIndex++ )
				{
					int lObjId = (int)lTerrainOutputList[lIndex];
					SCGameObject lGameObj =  SCGameObjectManager.Instance.GetGameObjectFromId( (uint) lObjId );
					SCGameEntity lGameEntity = lGameObj.GetGameEntityRef();
					if (lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					{
						lGameObj.GetRenderElementRef().SetIsVisible(false);
					}
				}
				//Hide all three pine tree too
				List<SCGameObject> lPartList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10066);
				List<SCGameObject> lTemp = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10119);
				lPartList.AddRange(lTemp);
				for (int i = 0; i < lPartList.Count; i++)
				{
					if(lPartList[i].GetTerrainGroupID() == inTerrainGroupID &&
					   lPartList[i].GetRenderElementRef() != null )
						lPartList[i].GetRenderElementRef().SetIsVisible(false);
				}
			}
			//Visual Progress Is Set Given Percentage Is Reached
			SCGameObjectManager.Instance.TerrainPlotWithGroupIDUnlockProgress(inTerrainGroupID, inPercentage);
		}

		/// <summary>
		/// Ends the timer without touching state by moving the start stamp back by the remaining
		/// time, so elapsed equals the configured time. Example: configured 3600 and elapsed 1000
		/// leave 2600, so the stamp moves 2600 earlier. A later UpdateCallWhileConstruction pass
		/// finishes the plot once elapsed exceeds 3600. The id must belong to an existing object.
		/// </summary>
		public void ConstructTerrainInstantly(int inTerrainObjectID)
		{
			SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inTerrainObjectID);
			int lTimeSinceConstructionBegan = (int)(SCGameTimeManager.Instance().GetCurrentTime() - lTerrainObj.GetObjectStateStartTime());
			if (lTimeSinceConstructionBegan < 0 )
			{//Time when user manually set the lower time, increase the state start time to be sure the timer isnt reset
				lTerrainObj.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				lTimeSinceConstructionBegan = 0;
			}
			//Configured Constructionn Time
			int lMaxConstrTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(lTerrainObj.GetTerrainGroupID());
			int lTimeRemaining =  lMaxConstrTime - lTimeSinceConstructionBegan;
			
			lTerrainObj.SetObjectStateStartTime( lTerrainObj.GetObjectStateStartTime() - lTimeRemaining );
		}

		/// <summary>
		/// Unlocks a group directly, skipping construction: it marks the group unlocked, clears its
		/// patches and reveals all its objects. The parameter is used as a group id throughout.
		/// </summary>
		public void UnlockTerrainWithGroupID(int inTerrainObjectID)
		{
			AddUnlockedTerrainGroupID((uint)inTerrainObjectID);
			RemoveAllPatchesAndTerrainObjects(inTerrainObjectID);
			UnlockTerrainByPercent(100, inTerrainObjectID);
		}

		/// <summary>
		/// Schedules one local notification per under-construction object that still has time left,
		/// using the localized "LOC_NOTI_PLOT_CONSTRUCT" text. Here lTimeRemaining holds the
		/// elapsed time and lTime the time still left, so a plot at 1000 of 3600 gets a
		/// notification 2600 ahead.
		/// </summary>
		public void AddAnyTerrainPlotRelatedLocalNotification()
		{	//For Editting the local notification schedule for terrain unlocking
			if (mUnderConstructionTerrainObjectID.Count > 0)
			{
				foreach (uint lObjID in mUnderConstructionTerrainObjectID)
				{
					SCGameObject lTerrainObj = SCGameObjectManager.Instance.GetGameObjectFromId(lObjID);
					if (lTerrainObj != null)
					{
						//Check If plot Has completed construction time
						int lTimeRemaining =  (int)(SCGameTimeManager.Instance().GetCurrentTime() - lTerrainObj.GetObjectStateStartTime());
						int lTimeToComplete = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(lTerrainObj.GetTerrainGroupID());
						
						int lTime = lTimeToComplete - lTimeRemaining;

						if (lTime > 0)
						{
							string inMessage = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_PLOT_CONSTRUCT");
							// A lookup that returns the key itself is taken as a missing string,
							// and then no notification is scheduled.
							if (inMessage != "LOC_NOTI_PLOT_CONSTRUCT")
								SCLocalNotificationManager.Instance.GenerateLocalNotification(inMessage, lTime, 0);
						}
					}			
				}
			}
		}
	}
}
