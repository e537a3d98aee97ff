/*
 * Builds and refreshes the render elements behind placed game objects on the tile map.
 * PrepareSubObjects lays out the child items of a decorative object on the "Objects" layer, and
 * PrepareBaseRectElement fills an object's hidden base element with a diamond grid of tile
 * highlights. GetElementForEntity chooses the visual for an entity, either a scene prefab found
 * from its asset path or a plain cloned element. GetNewGameObject and ReplaceGameObject create or
 * reselect objects through the manager's registry. DelayedLoadDetails is a coroutine that takes
 * queued animation loads one at a time from the shared mDelayedLoadElements list, pausing between
 * each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef {

public partial class SCGameObjectManager {

	// Reeplaceing with a store structure
	public void ReplaceGameObject( uint inObjectID ) {
		
		// Set the state to new object and the force it to be replace
		SetCurrentGameState( SCGameObjectManagerStates.NewObject, SCGameObjectManagerNewObjectType.Replace );
		
		// The very first thing to do is disable all objects that are not in use
		// That way whatever memory is being used by those object's can be made available
		// for new objects
		
		DisableUnusedObjects();
		
		// Ok - no we have some free element objects to add a new entity; Now initiate that process
		SCGameObject lObject = SelectAndGetObjectWithID( inObjectID );
		
		// The object passed in is whatever SelectAndGetObjectWithID returns for the ID; this
		// method does not check it for null before making it the current selection.
		SetCurrentSelectedGameObject( lObject );

	}

	/*********************************************
	* PrepareSubObjects
	*********************************************/
	void PrepareSubObjects( SCGameObject inObject ){

		// Lays out each sub-item of a decorative object at its tile offset from the parent. It
		// reuses an existing stored object when one exists and builds a new container otherwise.
		// Objects of any other entity type are left unchanged.
		CTileMap lTileMap = mTilemapScene.GetTileMapInfo();
		
		SCGameEntity lEntity = inObject.GetGameEntityRef();
		
		if( lEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative ){
		
			// A direct cast throws if the decorative entity is not an SCUtilityItem, so every
			// decorative entity reaching here is expected to be one.
			SCUtilityItem lUtilityEntity = (SCUtilityItem) lEntity;
			
			List<SCSubItemInfo> lSubItems = lUtilityEntity.GetSubItems();
			
			// Every sub-item container, whether new or reused, is attached under this one
			// "Objects" layer element.
			CRenderElement lOrigPlace = lTileMap.GetTileMapLayerRenderElement( "Objects" );
			
			for( int i = 0; i < lSubItems.Count; i++ ){
				
				SCSubItemInfo lSubItem = lSubItems[i];
				
				SCGameEntity lSubEntity = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeDecorative, lSubItem.mItemID );
				
				// Sub-item positions are relative to the parent's tile: a parent at (10,4) with a
				// sub-item placed at (1,-1) puts the sub-item at (11,3).
				CPoint lNewSubPos = inObject.GetTilePosition();
				lNewSubPos.x += lSubItem.mItemPlace.x;
				lNewSubPos.y += lSubItem.mItemPlace.y;
				
				// If the store map already holds an object for this decorative item ID, the else
				// branch re-places it instead of building new elements.
				SCGameObject lSubObject = GetGameObjectStoreMap( SCGameEntityTypes.eSCGameEntityTypeDecorative, lSubItem.mItemID );
				
				if( lSubObject == null ){
					
					CRenderElement lSubObjectPlace = null;
					// Subtypes 7 and 35 get a plain cloned render element as their container;
					// every other subtype gets the render element of a cloned control element.
					if( lSubEntity.GetEntitySubType() == 7 || lSubEntity.GetEntitySubType() == 35 ){
						
						lSubObjectPlace = SCUnityAnimationController.Instance().GetClonedRenderElement( false );	
					}
					
					else{
						lSubObjectPlace = SCUnityAnimationController.Instance().GetClonedControlElement( false ).renderElement;
					}
					
					
					// The sub-item takes the parent's sorting layer before its visual is built,
					// because GetElementForEntity receives that layer.
					lSubObjectPlace.SortingLayer = inObject.GetRenderElementRef().SortingLayer;
					
					CRenderElement lSubEntityElement = this.GetElementForEntity( (SCTiledGameEntity)lSubEntity, lSubObjectPlace.SortingLayer );
					
					lSubObjectPlace.AddChild( lSubEntityElement, false );
					
					// The coordinates are cast to uint, so the sub-item's tile position is
					// expected to be non-negative.
					this.PlaceRenderElementInTerrain( lSubObjectPlace, lTileMap, "Objects", 
													(uint) lNewSubPos.x, (uint) lNewSubPos.y, 
													(SCTiledGameEntity) lSubEntity, 0, false );
					
					lSubObjectPlace.SetColor( SCDefaults.SC_CLEAR_COLOR );

					UpdateElementDetailsForEntity(lSubEntityElement, lSubEntity);
					lSubEntityElement.SetTag( SCGameObjectManager.SC_OBJECT_ITEM_ELE_TAG );
					// place the sub item frame in the origin of the container element
					// for z-ordering to work correctly
					CRect rElementFrame = lSubObjectPlace.GetFrame();
					// The entity visual sits at the container's origin, so only the container's
					// position and z-order decide where it draws and how it stacks.
					rElementFrame.origin = CGeometry.CPointMake( 0, 0 );
					lSubEntityElement.SetFrame( rElementFrame, false );
					// This method's own reference to the visual is dropped once the visual has
					// been attached to the container.
					lSubEntityElement.Release();
				
					
					// Create the base element and put it on top of the
					CPoint baseElementFramePoint = lNewSubPos;
					SCTiledGameEntity lTileSubEntity = ((SCTiledGameEntity) lSubEntity);
					
					CRenderElement baseEle = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
					baseEle.SetTag( SCGameObjectManager.SC_OBJECT_BASE_ELE_TAG );
					// The base element starts hidden; PrepareBaseRectElement later finds it by
					// SC_OBJECT_BASE_ELE_TAG and fills it with grid tiles.
					baseEle.SetIsVisible( false );
					baseEle.SetIsObjectBaseElement( true );


					if( lTileSubEntity != null ){
						// Z-order is the tile x minus the entity width, plus the tile y: at (11,3)
						// with width 2 it is 9 + 3 = 12, so items further down and right draw on
						// top.
						baseElementFramePoint = CGeometry.CPointMake( lNewSubPos.x - lTileSubEntity.GetDimension().width, lNewSubPos.y );
						lSubObjectPlace.SetZOrder((int) baseElementFramePoint.x + (int) baseElementFramePoint.y );

						// baseEleSize is in logical size
						CSize baseEleLogicalSize = lTileMap.GetSizeForTileSize(lTileSubEntity.GetDimension());
						CPoint baseElementFrameOffset = lTileSubEntity.GetDrawOffset(0);

						// Centres the base frame on the draw offset: with a logical size of 128x64
						// and an offset of (0,20), the origin becomes (-64,-12). The frame uses
						// half the logical height, 32.
						baseElementFrameOffset.x = baseElementFrameOffset.x - baseEleLogicalSize.width / 2;
						baseElementFrameOffset.y = baseElementFrameOffset.y - baseEleLogicalSize.height / 2;
						
						// base element would not have any offsets in the drawing as it gets attached to the 
						// rendering element
						
						baseEle.SetFrame(CGeometry.CRectMake(baseElementFrameOffset.x, baseElementFrameOffset.y, baseEleLogicalSize.width, baseEleLogicalSize.height / 2f), false);
					}
					
					lSubObjectPlace.AddChild( baseEle, false );
					baseEle.Release();
					
					lOrigPlace.AddChild( lSubObjectPlace, false );
					
					// The new object wraps the container and is registered with ID 0, the same
					// value GetNewGameObject uses by default.
					lSubObject = new SCGameObject( SCGameEntityTypes.eSCGameEntityTypeDecorative, lSubItem.mItemID, lSubObjectPlace );

					RegisterGameObject( lSubObject, 0 );
					lSubObject.SetTilePosition( lNewSubPos );
					lSubObject.SetIndexOfSubItem( i );
					// The parent keeps only the sub-object's ID, so the sub-object is looked up
					// again by that ID whenever it is needed.
					inObject.AddSubObject( lSubObject.GetObjectID() );
				
					// in order to clean out the leaks, releasing the objects which we have created and added 
					lSubObject.Release();
					lSubObjectPlace.Release();
					
				}
				else{
					// The object is already there; No need to remove it; just parse the state & add it at the correct location
					// Process the basics
					CRenderElement lObjectPlace = lSubObject.GetRenderElementRef();					
					// On the reuse path the existing container is re-placed and re-coloured; its
					// base element and entity visual are kept as they are.
					lObjectPlace.SortingLayer = inObject.GetRenderElementRef().SortingLayer;
					
					this.PlaceRenderElementInTerrain( lObjectPlace, lTileMap, "Objects", 
													(uint) lNewSubPos.x, (uint) lNewSubPos.y, 
													(SCTiledGameEntity) lSubEntity, 0, false );
					lObjectPlace.SetColor( SCDefaults.SC_CLEAR_COLOR );
					
					CPoint baseElementFramePoint = lNewSubPos;
					SCTiledGameEntity lTileSubEntity = ((SCTiledGameEntity) lSubEntity);
					
					
					// Reused sub-items get the same z-order formula as new ones, but their base
					// element frame is not recomputed.
					if( lTileSubEntity != null ){
						baseElementFramePoint = CGeometry.CPointMake( lNewSubPos.x - lTileSubEntity.GetDimension().width, lNewSubPos.y );
						lObjectPlace.SetZOrder((int) baseElementFramePoint.x + (int) baseElementFramePoint.y );

					}
					
					lOrigPlace.AddChild( lObjectPlace, false );
					
					// ReReregister this object
					lSubObject.ReInitialize();				
					// ReInitialize runs before the object is registered again, so it re-enters the
					// registry with its state reset.
					RegisterGameObject( lSubObject, 0 );
					
					lSubObject.SetTilePosition( lNewSubPos );
					lSubObject.SetIndexOfSubItem( i );
					inObject.AddSubObject( lSubObject.GetObjectID() );
					
					// new object reference counter gets incremented		
					lObjectPlace.Release();
					
					
					
					
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the green diamond grid in the object's base element. The grid covers the entity's
	/// footprint plus a ring of cell-gap tiles on every side, laid out from a start point derived
	/// from the draw offset.
	/// </summary>
	public void PrepareBaseRectElement( SCGameObject inObject ){

		// do the initial TileMap variables
		CTileMap lTileMap = mTilemapScene.GetTileMapInfo();

		// get the tile size
		SCTiledGameEntity lTileEntity = (SCTiledGameEntity) inObject.GetGameEntityRef();
		CSize lEntityTileSize = lTileEntity.GetDimension();
		int lEntityTileCellGap = lTileEntity.GetCellGap();
		// The cell gap is converted into a rectangle size, which later widens the base frame by
		// that amount on every side.
		CSize lExtraRectSize = lTileMap.GetRectSizeForTileSize( CGeometry.CSizeMake(lEntityTileCellGap, lEntityTileCellGap) );


		int lGridTileWidth = (int)lTileMap.GetMapTileWidth();
		int lGridTileHeight = (int)lTileMap.GetMapTileHeight();// We know it is going to be a rhombus tile


		// get the Image Size -- and draw offset
		CSize lEntityRectSize = lTileEntity.GetImageSize(0);
		CPoint lDrawOffset = lTileEntity.GetDrawOffset( (int)inObject.GetObjectState() );


		// With a grid tile height of 32 and a gap of 1, the start y is offset.y - 32 + 64 =
		// offset.y + 32; with no gap it is offset.y - 32.
		CPoint lStartDrawPosition = CGeometry.CPointMake( lDrawOffset.x, lDrawOffset.y-lGridTileHeight + (lGridTileHeight*lEntityTileCellGap*2) );




		SCGameEntityTypes lEntityType = lTileEntity.GetEntityType();
		uint lEntitySubType = lTileEntity.GetEntitySubType();

		// For these decorative subtypes the start point moves left by half a grid tile unless the
		// object is flipped. The flipped case keeps the default start point.
		if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
			&& (lEntitySubType==9 || lEntitySubType==22 || lEntitySubType==12
		    || lEntitySubType==23 || lEntitySubType==19 || lEntitySubType==20
		    || lEntitySubType==33 || lEntitySubType==30 || lEntitySubType==31 )){

			if( inObject.GetIsObjectFlipped() ){
				lStartDrawPosition = CGeometry.CPointMake( lDrawOffset.x, lDrawOffset.y-lGridTileHeight + (lGridTileHeight*lEntityTileCellGap*2) );
			}else{
				// lGridTileWidth/2 is integer division here, so an odd tile width loses half a
				// pixel; the grid loop divides by 2f instead.
				lStartDrawPosition = CGeometry.CPointMake( lDrawOffset.x-lGridTileWidth/2, lDrawOffset.y-lGridTileHeight + (lGridTileHeight*lEntityTileCellGap*2) );
			}
		}
		if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
		   && (lEntitySubType == 24 || lEntitySubType == 10 || lEntitySubType == 21 || lEntitySubType==32)){

			// These decorative subtypes always take the half-tile left shift, whatever their flip
			// state.
			lStartDrawPosition = CGeometry.CPointMake( lDrawOffset.x-lGridTileWidth/2, lDrawOffset.y-lGridTileHeight + (lGridTileHeight*lEntityTileCellGap*2) );

		}


		CRenderElement lObjectPlace = inObject.GetRenderElementRef();
		// The base child only exists if it was created with this tag, as PrepareSubObjects does;
		// without it the method does nothing.
		CRenderElement lBaseElement = lObjectPlace.ChildWithTag( SCGameObjectManager.SC_OBJECT_BASE_ELE_TAG );
		
		if( lBaseElement != null ){
			// remove anything from the baseElement
			lBaseElement.RemoveAllChilds( false );

			
			// Since for larger object, the view space should be as large as the object, even though the object would
			// be bigger that the lBaseRect - The objects can be overlapped due to the correct ZOrdering.. But this
			// would be much better than having two different view ports
			CRect lBaseRect = CGeometry.CRectMake(-lExtraRectSize.width, -lExtraRectSize.height, 
			                                      lEntityRectSize.width+lExtraRectSize.width*2, lEntityRectSize.height+lExtraRectSize.height*2 );
				
			// The frame is the image size grown by the extra gap size on each side, so 200x150
			// with a gap size of 20x10 becomes 240x170 at (-20,-10).
			lBaseElement.SetFrame( lBaseRect, false ); // Base element has a x,y with an offset - based on the dimension;
			lBaseElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
			
			
			// A 2x3 entity with a gap of 1 gives a 4x5 grid, which draws 20 rhombus tiles.
			int lEntityTileWidth = (int)(lEntityTileSize.width + lEntityTileCellGap+ lEntityTileCellGap);
			int lEntityTileHeight = (int)(lEntityTileSize.height + lEntityTileCellGap+ lEntityTileCellGap);
			
			for( int i=0; i<lEntityTileWidth; i++ ){
				for( int j=0; j<lEntityTileHeight; j++ ){
					// create a cloned element; make it green; draw it
					CRenderElement l_ele = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
					l_ele.SetColor( SCDefaults.SC_GREEN_LT_COLOR );
					
					// Each step in i moves half a tile left and down, and each step in j moves
					// half a tile right and down. With 64x32 tiles, (i=1,j=0) sits at start +
					// (-32,-16) and (i=0,j=1) at start + (32,-16), which traces an isometric
					// diamond.
					CRect lRect = CGeometry.CRectMake(lStartDrawPosition.x - ((i*(lGridTileWidth/2f)) - (j*(lGridTileWidth/2f))), lStartDrawPosition.y - ((i*(lGridTileHeight/2f)) + (j*(lGridTileHeight/2f))  ), lGridTileWidth, lGridTileHeight);
					l_ele.SetFrame( lRect, false );
					
					lBaseElement.AddChild( l_ele , false );
					
					List< string > arr = new List<string>();
					arr.Add( "assets/images/terrain/rhombus.png" );
					l_ele.SetGraphics( arr );
					// This sets the same flag on the base element on every pass; the value never
					// changes inside the loop.
					lBaseElement.SetIsObjectBaseElement( true );
					
					l_ele.Release();
				}
			}
				
				
		}
	}
	
	/// <summary>
	/// Creates an object on a cloned control element's render element and registers it under
	/// inObjectID. The result is the registered object.
	/// </summary>
	public SCGameObject GetNewGameObject( SCGameEntityTypes inEntityType, uint inEntityID, uint inObjectID = 0 ) {

		// Create a element and call the object creation
		CRenderElement lElement = Neuron.SCUnityAnimationController.Instance().GetClonedControlElement( false ).renderElement;
		
		SCGameObject l_object = SCGameObjectCreator.CreateGameObject( inEntityType, inEntityID, lElement );
		RegisterGameObject( l_object, inObjectID );
		// If creation or registration took its own reference, the extra reference from the clone
		// is dropped. A count of 1 is left untouched, so the element is not freed.
		if( lElement.GetRetainCount() > 1 ){
			lElement.Release();
		}
		return l_object;
	}
	
	/*
	* routine to delay the variance of the objects
	*/
	public IEnumerator DelayedLoadDetails(){
		
		// The coroutine ends at once when no list exists. Otherwise it drains the list from the
		// front, one entry per pass.
		if( mDelayedLoadElements != null ){
			
			// Other code can set this flag while the coroutine waits; if it is true after a wait,
			// one extra frame is yielded before the next entry.
			mDelayedLoadElementsChanged = false; // variable used to check for changes in the delayed elements array
			
			while( mDelayedLoadElements.Count > 0 ){
				
				Dictionary< string, object > element = mDelayedLoadElements[0];

				// Each entry is a dictionary with the keys "place", "utilityEntity" and
				// "animationName". The as casts give null for a value of another type, and a
				// missing key throws.
				CRenderElement place = element["place"] as CRenderElement;
				
				// activate the place
				place.SetIsVisible( true );
				
				
				SCGameEntity utilityEntity = element["utilityEntity"] as SCGameEntity;
				string animationName = element["animationName"] as string;
				
				SCGameEntityTypes inType = utilityEntity.GetEntityType();
				uint st = utilityEntity.GetEntitySubType();
				
				
				// The image path comes from the entity's type and subtype; the line below replaces
				// it for the "appliances/smoke_anim" animation.
				string animImagePath = SCGameEntityManager.Instance.GetImagePath( inType, (int) utilityEntity.GetEntitySubType() );
				
				// Set the default hack for the smoke animation, since it needs to 
				// ignore the image that is defined and use the other;
				
				if( place != null ){
					// This hack is used to update the issue in the schema for smoke
					if( animationName == "appliances/smoke_anim" ){
						animImagePath = SCGameEntityManager.Instance.GetImagePath( SCGameEntityTypes.eSCGameEntityTypeAppliance, 1 );
					}
					
					
					
					// The animation is loaded into the place itself, and the place's sub-elements
					// and animations are then adjusted below.
					SCSchemaManager.Instance.LoadAnimationForElement(place, mTilemapScene.renderScene, animationName, string.Empty, animImagePath, true);
					
					// Update the overall element alpha
					List<CRenderElement> subArr = place.GetSubElements();
					for( int i=0; i<subArr.Count; i++ ){
						CRenderElement re = subArr[i];
						// Every sub-element gets the alpha level the entity gives for index 0.
						re.SetTextureAlphaLevel((TextureAlpha) utilityEntity.GetAlphaLevel(0));
					}
					
					List< CAnimation > animArr = place.Animations();
					
					for( int i=0; i<animArr.Count; i++ ){
						
						// A direct cast throws on an animation of another type, so the null check
						// only skips null entries in the list.
						CSegmentedAnimation segAnim = (CSegmentedAnimation) animArr[i];
						
						if( segAnim != null ){
							// The order matters: step one frame, queue the "stop" to "begin"
							// animation, start it, and then unpause so playback begins.
							segAnim.UpdateToNextFrame();
							segAnim.PlayAnimation( "stop", "begin", true );
							segAnim.StartNamedAniamtion();
							segAnim.SetIsPaused( false );
							
							// If it is the microwave, need to randomize the frame rate
							if( st == 19 ){
								uint oldFramerate = segAnim.GetFrameRate();
								
								int lTempRandom = (int)(UnityEngine.Random.value * 100);
								// The frame-rate factor is 0.5 + r/100 with r from 0 to 100, which
								// spans 0.5x to 1.5x. For example, 24 fps with r = 25 becomes
								// (uint)(24 * 0.75) = 18.
								uint newFramerate = (uint)(oldFramerate * (0.5f + (lTempRandom/100.0f)) );
								segAnim.SetFrameRate( newFramerate );
							}
						}
					}
				}
				
				// done with the element so remove it from the pending list
				mDelayedLoadElements.RemoveAt(0);

				// Entries are spaced 0.125 seconds apart, so eight queued entries take about one
				// second to finish.
				yield return new WaitForSeconds( 0.125f );

				if( mDelayedLoadElementsChanged == true ){
					yield return null;
				}
			}
			// The loop has already emptied the list, so this clear has an effect only if entries
			// are added between the last check and this line.
			mDelayedLoadElements.Clear();
		}
	}
	
	
	/*
	* Fancy code to get the appropriate render element for a given game entity
	*/
	public CRenderElement GetElementForEntity( SCGameEntity inEntity, string inSortingLayer, bool isControlEle = false ){
		
		// A direct cast throws for an entity that is not an SCUtilityItem, so the switch below
		// runs only for utility items. A null entity reaches the fallback instead.
		SCUtilityItem lUtilityEntity = (SCUtilityItem) inEntity;
		CRenderElement lElementToReturn = null;
		
		if( lUtilityEntity != null ){
			SCGameEntityTypes lGameEntiyType = inEntity.GetEntityType();
			
			// The asset path is the folder prefix joined to image names to build prefab paths.
			// Entities without a detail schema never use it.
			string lAssetPath = SCGameEntityManager.Instance.GetAssetPath( lGameEntiyType,(int) inEntity.GetEntitySubType() );
			
			switch( lGameEntiyType ){
				
			case SCGameEntityTypes.eSCGameEntityTypeDecorative:
				
				uint lEntitySubType =  lUtilityEntity.GetEntitySubType();
				
				// Decorative entities load a prefab only when they use the detail schema and their
				// subtype is one listed below. Any other case falls through to the plain element
				// at the end.
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					// For these subtypes the text after the last underscore is dropped, so an
					// image named "sink_2" loads "<assetPath>/sink". A name with no underscore is
					// used whole.
					if( lEntitySubType == 1 || lEntitySubType == 7 || lEntitySubType == 34 || lEntitySubType == 35 ){
						
						string tmp = String.Empty;
						
						// This will not neccessarily work for anything but toliet style
						// so doing it differently
						int underScoreLoc = lImageName.LastIndexOf( "_", StringComparison.OrdinalIgnoreCase );
						if( underScoreLoc != -1 ){
							tmp = lAssetPath + "/" + lImageName.Substring( 0, underScoreLoc );
						}
						else{
							tmp = lAssetPath + "/" + lImageName;
						}
						
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(tmp, inSortingLayer,
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent),
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
					
					else if( lEntitySubType == 8 || lEntitySubType == 18 || lEntitySubType == 29 || lEntitySubType == 10 
					        || lEntitySubType == 19 || lEntitySubType == 11 || lEntitySubType == 22 || lEntitySubType == 38 ){
						
						// These subtypes use the full image name, so "sink_2" loads
						// "<assetPath>/sink_2".
						string tmp = String.Empty;
						
						// This will not neccessarily work for anything but toliet style
						// so doing it differently
						tmp = (lAssetPath + "/" + lImageName);
						
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(tmp, inSortingLayer, 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
					
					else if( lEntitySubType == 13 ){
						
						string tmp = String.Empty;
						// Subtype 13 and subtypes 9 and 30 strip the underscore suffix the same
						// way as the first group, but use the default string comparison.
						int underScoreLoc = lImageName.LastIndexOf( "_" );
						if( underScoreLoc != -1 ){
							tmp = lAssetPath + "/" + lImageName.Substring( 0, underScoreLoc );
						}
						else{
							tmp = lAssetPath + "/" + lImageName;
						}
						
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(tmp, inSortingLayer, 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
					
					else if( lEntitySubType == 9 || lEntitySubType == 30 ){
						
						string tmp = String.Empty;
						// This will not neccessarily work for anything but toliet style
						// so doing it differently
						int underScoreLoc = lImageName.LastIndexOf( "_" );
						if( underScoreLoc != -1 ){
							tmp = lAssetPath + "/" + lImageName.Substring( 0, underScoreLoc );
						}
						else{
							tmp = lAssetPath + "/" + lImageName;
						}
						
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(tmp, inSortingLayer, 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
					
					else if( lEntitySubType == 36 ){
						// Subtype 36 always loads the fixed "terrain/pool_chair" prefab, whatever
						// its asset path or image name.
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab("terrain/pool_chair",inSortingLayer,
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent),
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
					
					else if( lEntitySubType == 37 ){
						// Subtype 37 joins the asset path and the full image name, the same as the
						// group of subtypes above.
						string tmp = lAssetPath+"/"+lImageName;
						lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(tmp,inSortingLayer,
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent),
						                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
					}
				}
				
				break;
				
			// Storage, farm items, special, appliance, store and parking-lot entities all build
			// the path the same way, as assetPath/imageName.
			case SCGameEntityTypes.eSCGameEntityTypeStorage:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				
				break;
				
			case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				
				break;
				
			case SCGameEntityTypes.eSCGameEntityTypeSpecial:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				break;
				
			case SCGameEntityTypes.eSCGameEntityTypeAppliance:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				
				break;
				
			case SCGameEntityTypes.eSCGameEntityTypeActor:
				
				// Actors get no prefab here, so they always receive the fallback element below.
				SCCharacterEntity lCharEntity = (SCCharacterEntity) inEntity;
				break;
				
			case SCGameEntityTypes.eSCGameEntityTypeStore:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				break;
				
			// Terrain and outside-traffic have empty case labels, so they fall through to the
			// parking-lot handling and share its prefab loading.
			case SCGameEntityTypes.eSCGameEntityTypeTerrain:
				
				
			case SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic:
				

			case SCGameEntityTypes.eSCGameEntityTypeParkingLotPart:
				
				if( lUtilityEntity.UsesDetailSchema() ){
					
					string lImageName = lUtilityEntity.GetImageName(0);
					
					lImageName = lAssetPath+"/"+lImageName;
					
					lElementToReturn = SCSchemaManager.Instance.LoadScenePrefab(lImageName, inSortingLayer, 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchBeginEvent), 
					                                                            new CControlElement.TouchHandler(mTilemapScene.HandleTouchEndEvent));
				}
				break;
				
			default:
				break;
			}
		}
		
		// The fallback is used whenever no prefab was loaded, including for a null entity.
		// isControlEle decides whether the element comes from a control clone.
		if( lElementToReturn == null ){
			if( isControlEle ){
				lElementToReturn = Neuron.SCUnityAnimationController.Instance().GetClonedControlElement( false ).renderElement;
			}
			else{
				lElementToReturn = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement( false );
			}
			// Only the fallback element gets its texture, colour and sorting layer set here; a
			// prefab receives its sorting layer through LoadScenePrefab instead.
			SetTextureForElement( lElementToReturn, inEntity );
			lElementToReturn.SetColor( SCDefaults.SC_WHITE_COLOR );
			lElementToReturn.SortingLayer = inSortingLayer;
		}

		return lElementToReturn;
	}

}

}
