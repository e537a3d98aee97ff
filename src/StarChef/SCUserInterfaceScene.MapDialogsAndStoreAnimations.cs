using UnityEngine;
using System.Collections.Generic;
using Neuron;

#if UNITY_IOS
#if (UNITY_4_6 || UNITY_4_7)
using NativeAlert;
#endif
#endif

using CodeStage.AntiCheat.ObscuredTypes;

#if USE_SQLITE
#if !(UNITY_ANDROID || UNITY_IPHONE || UNITY_WEBGL)
using Mono.Data.Sqlite;
#endif
#endif

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		/*
		 * When an user performs a touch event with an item that needs to be unlocked
		 * at a certain level this method is invoked.
		 */
		public void ShowTerrainLockedDialog( int inText , CPoint inPosition , int inState =0 )
		{
			if( SCTutorialManager.Instance().GetTutorialHandler ().TerrainInfoCallback () ) {
				string stringShownToUser = string.Empty;

				if( inState == 0 ) { //Indicates that the complete plot is locked and needs to be unlocked at a particular level number
					string additionalInfoStr = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLOCKS_AT_LEVEL" );
					stringShownToUser = CUtilities.CStringWithFormat( additionalInfoStr, inText );
				} else { 
					string additionalInfoStr = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLOCKS_AT_STAR" );
					stringShownToUser = CUtilities.CStringWithFormat( additionalInfoStr, inText );
				}

				int plotId = SCTerrainPlotConfigManager.Instance ().GetTerrainPlotIdForTerrainPosition ( inPosition );
				string header = string.Empty;
				if( plotId == 1 )
				{
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "WINE_COUNTER" );
				}
				else if ( plotId == 18 ) {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "PARKING_LOT" );
				} else if( plotId == 20 ) {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "GARDEN_RESTAURANT" );
				} else if( plotId == 21 ) {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "POOL_PARTY" );
					int unlockLevelNumber = SCTerrainPlotConfigManager.Instance ().GetUnlockLevelNumberForTerrainPlot ( 21 );

					string additionalInfoStr = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLOCKS_AT_LEVEL" );
					stringShownToUser = CUtilities.CStringWithFormat( additionalInfoStr, unlockLevelNumber );

				} else if( plotId == 33 ) {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "NEW_CATER_PLOT" );
				} else if( plotId == 34 ) {
					bool isNewCaterArea = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked( 33 );
					if( isNewCaterArea ) {
						header =CLocalizationManager.Instance().GetLocalizedStringForKey( "NEW_CATER_PLOT" );
						string additionalInfoStr = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLK_ON_ORD" );
						int numberOfOrdersToCompleteToUnlockTerrain = SCGameVariablesConfigManager.Instance ().GetCateringCountToUnlockExtendedArea ();
						int numberOfOrderCompletedByUser = SCUserDetailsManager.Instance.GetCompletedCateringOrderCount ( );
						int numberOfOrdersPending = numberOfOrdersToCompleteToUnlockTerrain - numberOfOrderCompletedByUser;
						stringShownToUser = CUtilities.CStringWithFormat( additionalInfoStr, numberOfOrdersPending );

					} else {
						header = CLocalizationManager.Instance().GetLocalizedStringForKey( "NEW_CATER_PLOT" );

						int unlockLevelNumber = SCTerrainPlotConfigManager.Instance ().GetUnlockLevelNumberForTerrainPlot ( 33 );

						string additionalInfoStr = CLocalizationManager.Instance().GetLocalizedStringForKey( "UNLOCKS_AT_LEVEL" );
						stringShownToUser = CUtilities.CStringWithFormat( additionalInfoStr, unlockLevelNumber );
					}

				} else if( plotId == 35 ) {
					//Charity box
					header = CUtilities.CStringWithFormat (CLocalizationManager.Instance ().GetLocalizedStringForKey ( "CHARITY_BOX_CS" ) );
					stringShownToUser = CUtilities.CStringWithFormat (CLocalizationManager.Instance ().GetLocalizedStringForKey ( "COMING_SOON" ) );


				} else if( plotId == 10 || plotId == 11 ) {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "NEW_BACKYARD" );
				} else {
					header = CLocalizationManager.Instance().GetLocalizedStringForKey( "NEW_PLOT" );
				}
					

				bool shouldTerrainInfoBeShown = false;
				int currentUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();

				int caterUnlockLevel = SCTerrainPlotConfigManager.Instance ().GetUnlockLevelNumberForTerrainPlot ( 33 );
				int charityUnlockLevel = SCTerrainPlotConfigManager.Instance ().GetUnlockLevelNumberForTerrainPlot ( 35 );

				if (plotId == 34 && !SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked ( 33 ) && currentUserLevel < caterUnlockLevel) {
					shouldTerrainInfoBeShown = true;
				}else if ( plotId == 34 && !SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked ( 33 ) && currentUserLevel >= caterUnlockLevel  ) {
					shouldTerrainInfoBeShown = false;
				} else if ( plotId == 35 && currentUserLevel >= charityUnlockLevel ) {
					shouldTerrainInfoBeShown = false;
				}else if( plotId != 2 && plotId != 3 && plotId != 8 ) {
					shouldTerrainInfoBeShown = true;
				}

				if( shouldTerrainInfoBeShown ) {
					SCTerrainItemInfoScene terrainInfoScene = renderElement.ChildWithTag< SCTerrainItemInfoScene >( 22001 , false );
					if( terrainInfoScene == null ) {
						CRenderElement terrainInfoElement =  SCSchemaManager.Instance.LoadScenePrefab ( "main_ui/plot_lock" , "StoreScenes", null, HandleTouchEndEvent );
						terrainInfoScene = terrainInfoElement.gameObject.AddComponent< SCTerrainItemInfoScene >();
						renderElement.AddChild( terrainInfoScene.renderElement , false );

						CRect settingSceneFrame = terrainInfoScene.renderElement.GetFrame ();
						settingSceneFrame.origin.x = ( SCUserInterfaceManager.Instance ().GetUIScreenSize ().width - settingSceneFrame.size.width )/2.0f ;
						settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f - settingSceneFrame.size.height ;
						terrainInfoScene.renderElement.SetFrame( settingSceneFrame , true );

						terrainInfoScene.renderElement.SetZOrder( 30 );
						terrainInfoScene.renderElement.SetTag( 22001 );
						terrainInfoScene.SetupScene( renderScene );
						terrainInfoScene.SetNameAndDescription( header, stringShownToUser );

						terrainInfoScene.renderElement.UpdateSortingLayer ("StoreScenes", true);
						terrainInfoScene.renderElement.Release ();

					} else {
						terrainInfoScene.SetNameAndDescription( header, stringShownToUser );
					}
					SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
					tileMapScene.MoveToPoint ( inPosition , null, false );
				}

			}
		}	

		/*
		 * When an user performs a touch event with an item that needs to be unlocked
		 * at a certain difficulty this method is invoked.
		 */
		public void ShowLockedDialog( string inHeader ,  string inDescription , CPoint inPosition , bool shouldShowBig = false )
		{
			if( SCTutorialManager.Instance().GetTutorialHandler ().TerrainInfoCallback () ) {
				SCTerrainItemInfoScene terrainInfoScene = renderElement.ChildWithTag< SCTerrainItemInfoScene >( 22001 , false );
				if( terrainInfoScene == null ) {
					string plotLockSpriteData = "main_ui/plot_lock";
					if( shouldShowBig ){
						plotLockSpriteData = "main_ui/plot_lock_big";
					}
					CRenderElement terrainInfoElement = SCSchemaManager.Instance.LoadScenePrefab ( plotLockSpriteData , "StoreScenes", null,  HandleTouchEndEvent );
					terrainInfoScene = terrainInfoElement.gameObject.AddComponent< SCTerrainItemInfoScene >();
					terrainInfoElement.UpdateChildList ( null, HandleTouchEndEvent );
					renderElement.AddChild( terrainInfoScene.renderElement , false );

					CRect settingSceneFrame = terrainInfoScene.renderElement.GetFrame ();
					settingSceneFrame.origin.x = SCUserInterfaceManager.Instance ().GetUIScreenSize ().width/2.0f - settingSceneFrame.size.width/2.0f ;
					settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f - settingSceneFrame.size.height  ;
					terrainInfoScene.renderElement.SetFrame( settingSceneFrame , true );

					terrainInfoScene.renderElement.SetZOrder( 30 );
					terrainInfoScene.renderElement.SetTag( 22001 );	

					terrainInfoScene.SetupScene( renderScene );
					terrainInfoScene.SetNameAndDescription( inHeader, inDescription );

					terrainInfoScene.renderElement.UpdateSortingLayer ("StoreScenes", true);
					terrainInfoScene.renderElement.Release ();
				} else {
					terrainInfoScene.SetNameAndDescription( inHeader, inDescription );
				}

				SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
				tileMapScene.MoveToPoint ( inPosition , null, false );
			}
		}	

		/*
		 * Show OrderDelivery break scene when the delivery scene wake up button
		 * is pressed.
		 */
		public void ShowOrderDeliveryBreakScene( )
		{
			SCOrderDeliveryBreakScene orderBreakNotificationScene = renderElement.ChildWithTag< SCOrderDeliveryBreakScene >( (int)UserInterfaceSceneTags.eOrderDeliveryBreakScene , false );
			if( orderBreakNotificationScene == null ) {
				CRenderElement workInProgressElement =  SCSchemaManager.Instance.LoadScenePrefab ( "main_ui/delivery_wake_up" , "StoreScenes" , null, HandleTouchEndEvent );
				orderBreakNotificationScene = workInProgressElement.gameObject.AddComponent< SCOrderDeliveryBreakScene >();
				renderElement.AddChild( orderBreakNotificationScene.renderElement , false );

				CRect settingSceneFrame = orderBreakNotificationScene.renderElement.GetFrame ();
				settingSceneFrame.origin.x = SCUserInterfaceManager.Instance ().GetUIScreenSize ().width/2.0f - settingSceneFrame.size.width/2.0f ;
				settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f - settingSceneFrame.size.height  ;
				orderBreakNotificationScene.renderElement.SetFrame( settingSceneFrame , true );

				orderBreakNotificationScene.renderElement.SetZOrder( 30 );
				orderBreakNotificationScene.renderElement.SetTag( 15050 );	

				orderBreakNotificationScene.SetupScene( );

				orderBreakNotificationScene.renderElement.UpdateSortingLayer ("StoreScenes", true);
				orderBreakNotificationScene.renderElement.Release ();

			}

			List <SCGameObject> foundGameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId( 10095u );
			if( foundGameObjects.Count > 0 ) {
				SCGameObject inGameObject = foundGameObjects[0];
				CPoint tilePosition = inGameObject.GetTilePosition();

				SCTiledGameEntity inTerrainEntity = (SCTiledGameEntity)inGameObject.GetGameEntityRef ();
				CSize tileDimension = inTerrainEntity.GetDimension ();
				tilePosition.x -= (tileDimension.width + 1.0f) / 2.0f;
				tilePosition.y -= (tileDimension.height + 1.0f) /2.0f ;

				CTileMap tileMap = SCUserInterfaceManager.Instance ().GetGameScene ().GetTileMapInfo ();

				CPoint topOfTerrain = tileMap.PositionForTileCoord ( tilePosition );
				CSize imageSize = inTerrainEntity.GetImageSize ( 0 );
				topOfTerrain.y -= imageSize.height ;

				tilePosition = tileMap.TileCoordForPosition ( topOfTerrain );
				SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
				tileMapScene.MoveToPoint ( tilePosition , null, false );
			}
		}

	
		/*
		 * This method will be invoked when you need to show the catering order dialog
		 * on the main UI.
		 */
		public void ShowCateringCoolDownScene( int inTerrainGroupId )
		{			 
			SCCateringCoolDownScene cateringCooldownScene = renderElement.ChildWithTag< SCCateringCoolDownScene >( (int)UserInterfaceSceneTags.eCateringCoolDownScene , false );
			if ( cateringCooldownScene == null ) {
				cateringCooldownScene =     SCDialogManager.Instance.LoadDialogFor< SCCateringCoolDownScene >( "main_ui/catering_van_status" ,  75 , null, HandleTouchEndEvent);
				cateringCooldownScene.SetTerrainGroupId ( inTerrainGroupId );

				SCDialogManager.Instance.SetupAndShowDialog( cateringCooldownScene.dialogScene , renderScene , renderElement , 15059u,75u,SCDialogScene.SC_DIALOG_DEFAULT_PT, 0, 0);
				cateringCooldownScene.renderElement.Release ();
			}
			else
			{		
				cateringCooldownScene.renderElement.SetIsVisible( true );
			}
		}

		/*
		 * Show special decorative item main scene.
		 */
		public void ShowSpecialDecorativeStatusScene ( uint inObjectID )
		{
			SCSplDecorativeStatusScene splDecStatusScene = renderElement.ChildWithTag< SCSplDecorativeStatusScene >( 15073 , false );

			if ( splDecStatusScene == null ) {

				CRenderElement splDecStatusScreenRE =  SCSchemaManager.Instance.LoadScenePrefab ( "main_ui/decor_xp_status" , "StoreScenes" , null, HandleTouchEndEvent );

				splDecStatusScene = splDecStatusScreenRE.gameObject.AddComponent < SCSplDecorativeStatusScene >();
				SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId ( inObjectID );
				SCGameEntity gameEntity =  gameObj.GetGameEntityRef ();
				renderElement.AddChild( splDecStatusScene.renderElement , false );

				CRect settingSceneFrame = splDecStatusScene.renderElement.GetFrame ();
				settingSceneFrame.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width/2.0f - settingSceneFrame.size.width/2.0f ;
				settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f - (settingSceneFrame.size.height -  settingSceneFrame.size.height /4.0f) ;
				splDecStatusScene.renderElement.SetFrame( settingSceneFrame , true );
				SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
				CPoint tilePosition = gameObj.GetTilePosition ();
				SCTileMapScene gameScene = SCGameObjectManager.Instance.GetTileMapScene();
				CPoint topOfGameObject = gameScene.GetTileMapInfo ().PositionForTileCoord ( tilePosition );
				topOfGameObject.y = topOfGameObject.y -  gameObj.GetRenderElementRef ().GetFrame ().size.height;
				tilePosition = gameScene.GetTileMapInfo ().TileCoordForPosition ( topOfGameObject );
				CSize dimension =  ((SCTiledGameEntity)gameEntity).GetDimension() ;
				//if the decor item is flipped, then the dimensions are reversed so change x, y accordingly
				if ( gameObj.GetIsObjectFlipped () ){
					tilePosition.x -= dimension.height ;
					tilePosition.y -= dimension.width ;
				} else {	
					tilePosition.x -= dimension.width ;
					tilePosition.y -= dimension.height ;
				}
			
				tileMapScene.MoveToPoint ( tilePosition , null );

				splDecStatusScene.renderElement.SetZOrder( 30 );
				splDecStatusScene.renderElement.SetTag( 15073 );	
				splDecStatusScene.SetupScene( renderScene, (int)inObjectID );

				splDecStatusScene.renderElement.UpdateSortingLayer ("StoreScenes", true);
				splDecStatusScene.renderElement.Release ();
			}
		}

		/*
		 * Show special decorative renew dialog
		 */
		public void ShowSpecialDecorativeRenewDialog( uint inObjectID )
		{
			SCSplDecorativeRenewDialog splDecRenewDialog = renderElement.ChildWithTag< SCSplDecorativeRenewDialog >( 15074 , false );
			if ( splDecRenewDialog == null ) {

				CRenderElement splRenewElement =  SCSchemaManager.Instance.LoadScenePrefab ( "main_ui/maintenance_pop_up" , "StoreScenes" , null, HandleTouchEndEvent );
				splDecRenewDialog = splRenewElement.gameObject.AddComponent < SCSplDecorativeRenewDialog >();
				renderElement.AddChild( splDecRenewDialog.renderElement , false );

				SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId ( inObjectID );
				SCGameEntity gameEntity =  gameObj.GetGameEntityRef ();
				CRect settingSceneFrame = splDecRenewDialog.renderElement.GetFrame ();
				settingSceneFrame.origin.x = SCUserInterfaceManager.Instance().GetUIScreenSize().width/2.0f - settingSceneFrame.size.width/2.0f ;
				settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f  - (settingSceneFrame.size.height -  settingSceneFrame.size.height /4.0f ) ;
				splDecRenewDialog.renderElement.SetFrame( settingSceneFrame , true );

				SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();

				CPoint tilePosition = gameObj.GetTilePosition ();
				SCTileMapScene gameScene = SCGameObjectManager.Instance.GetTileMapScene();
				CPoint topOfGameObject = gameScene.GetTileMapInfo ().PositionForTileCoord ( tilePosition );
				topOfGameObject.y = topOfGameObject.y -  gameObj.GetRenderElementRef ().GetFrame ().size.height;
				tilePosition = gameScene.GetTileMapInfo ().TileCoordForPosition ( topOfGameObject );
				CSize dimension =  ((SCTiledGameEntity)gameEntity).GetDimension() ;
				//if the decor item is flipped, then the dimensions are reversed so change x, y accordingly
				if ( gameObj.GetIsObjectFlipped () ){
					tilePosition.x -= dimension.height ;
					tilePosition.y -= dimension.width ;
				} else {	
					tilePosition.x -= dimension.width ;
					tilePosition.y -= dimension.height ;
				}
				tileMapScene.MoveToPoint ( tilePosition , null );
				
				splDecRenewDialog.renderElement.SetZOrder( 30 );
				splDecRenewDialog.renderElement.SetTag( 15074 );	
				splDecRenewDialog.SetupScene( (int)inObjectID );
				splDecRenewDialog.renderElement.UpdateSortingLayer ("StoreScenes", true);

				splDecRenewDialog.renderElement.Release ();
			}
		}

		public void CreateOrderForTable( uint inTableObjectID )
		{
			SCOrder generatedOrder = SCOrderManager.Instance.GenerateOrderForTable( inTableObjectID );
			SCOrderManager.Instance.AddOrderToPendingList( generatedOrder );
			if( renderElement.ChildWithTag( 5202 , false ).IsVisible () ) {
				SCOrderViewScene orderViewScene = renderElement.ChildWithTag< SCOrderViewScene >( (int)UserInterfaceSceneTags.eOrderView , false );
				orderViewScene.UpdateOrders();
			}
			SCTileMapScene gameScene = SCUserInterfaceManager.Instance ().GetGameScene ();
			gameScene.UpdateOrderWheelOnTerrain();
		}

		/*
		 * Responsible to show the order view dialog when the order wheel is 
		 * touched. The orderWheelType will indicate the type of appliance based 
		 * on which the order items will be displayed.
		 */
		public void ShowOrderView( SCApplianceSubTypes inOrderWheelType )
		{
			SCOrderViewScene orderViewScene = renderElement.ChildWithTag< SCOrderViewScene >( (int)UserInterfaceSceneTags.eOrderView , false );
			if( orderViewScene != null && !orderViewScene.renderElement.IsVisible() ) {
				SCTutorialManager.Instance().GetTutorialHandler ().OrderWheelTappedCallback();
				orderViewScene.SetOrderWheelType( inOrderWheelType );
				orderViewScene.ShowOrderView ();
				orderViewScene.UpdateOrders();
			}
		}

		//This method will check if the cuisine intro is shown for the cuisine Id.
		public void CheckAnyCuisineIntroForNewLevel( object inObj ) {
			SCCuisineIntroDialog cuisineIntroDialog = CheckAnyCuisineIntroForOrders();
			if ( cuisineIntroDialog != null ) {
				cuisineIntroDialog.SetShowFBLevelUpShareDialog ( true );
			}
		}

		public void CheckAnyCuisineIntroForOrdersDel( object inObj ) {
			CheckAnyCuisineIntroForOrders();
		}

		//This method will check if the cuisine intro is shown for the cuisine Id.
		public SCCuisineIntroDialog CheckAnyCuisineIntroForOrders() {
			SCCuisineIntroDialog cuisineDialog = null;
			List < int > newRecipes = SCGameStateManager.Instance.GetNewRecipes(); 
			bool isCuisineShown = false;
			for( int i=0 ; i< newRecipes.Count ; i++ ) {
				int recipeId = newRecipes[i];
				SCCuisineIntroConfig cuisineIntroDetails = SCCuisineIntroConfigManager.Instance.GetCuisineIntroForRecipeId((uint)recipeId ) ;
				if ( cuisineIntroDetails != null && !SCUserDetailsManager.Instance.IsCuisinIntroShownForId ( (uint)cuisineIntroDetails.GetCuisineIntroId() ) ) {
					cuisineDialog = ShowCuisineIntroDialogUI( (uint)recipeId );
					isCuisineShown = true;
					break;
				}
			}

			if ( !isCuisineShown ) {
				ShowChefStoreTutorial ();
			}

			return cuisineDialog;
		}		
		/*
		 * Display the terrain is under construction dialog when the
		 * user taps the terrain item
		 */
		public void ShowTerrainUnderConstructionDialog( uint inObjectID )
		{
			SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId ( inObjectID );
			SCGameEntity gameEntity =  gameObj.GetGameEntityRef ();
			SCTerrainConstructingScene terrainUnderConstructionScene = renderElement.ChildWithTag< SCTerrainConstructingScene >( 15021 , false );
			if ( terrainUnderConstructionScene == null ) {

				CRenderElement terrainUnderConstructionElement =  SCSchemaManager.Instance.LoadScenePrefab ( "main_ui/construction_status" , "StoreScenes" , null, HandleTouchEndEvent );

				terrainUnderConstructionScene = terrainUnderConstructionElement.gameObject.AddComponent< SCTerrainConstructingScene >();
				renderElement.AddChild( terrainUnderConstructionScene.renderElement , false );

				CRect settingSceneFrame = terrainUnderConstructionScene.renderElement.GetFrame ();
				settingSceneFrame.origin.x = SCUserInterfaceManager.Instance ().GetUIScreenSize ().width/2.0f - settingSceneFrame.size.width/2.0f ;
				settingSceneFrame.origin.y = SCUserInterfaceManager.Instance().GetUIScreenSize().height/2.0f - settingSceneFrame.size.height  ;
				terrainUnderConstructionScene.renderElement.SetFrame( settingSceneFrame , true );

				SCTileMapScene tileMapScene = SCUserInterfaceManager.Instance ().GetGameScene ();
                CPoint tilePosition = gameObj.GetTilePosition ();
				CSize dimension =  ((SCTiledGameEntity)gameEntity).GetDimension() ;
				tilePosition.x -= dimension.width ;
				tilePosition.y -= dimension.height  ;
				tileMapScene.MoveToPoint ( tilePosition , null, false );
				
				terrainUnderConstructionScene.renderElement.SetZOrder( 30 );
				terrainUnderConstructionScene.renderElement.SetTag( 15021 );	


				terrainUnderConstructionScene.SetupScene( renderScene , (int)inObjectID );

				terrainUnderConstructionScene.renderElement.UpdateSortingLayer ("StoreScenes", true);
				terrainUnderConstructionScene.renderElement.Release ();
			}
		}

		/*
		 * Display an item sliding animation in the direction of UI storage items.
		 */
		public void ShowAddingToStoreAnimation( CRect inElementFrame , SCGameObject inGameObject )
		{
			ShowStoreElement();
			bool useHighRes = !SCUtilities.IsDeviceIPad();

			float gameItemBorder = SCUtilities.IsDeviceIPad () ? 30.0f : 0 ;

			SCGameEntity inGameEntity = inGameObject.GetGameEntityRef();
			CRenderElement gameObjectRE = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
			CSize startSize = CGeometry.CSizeMake( 100.0f , 100.0f );
			gameObjectRE.SetColor( SCDefaults.SC_CLEAR_COLOR ); // Set clear Texture or Default Texture to avoid Rendering issue 
			renderElement.AddChild(gameObjectRE , false );
			gameObjectRE.SetFrame( CGeometry.CRectMake( inElementFrame.origin.x , inElementFrame.origin.y , startSize.width , startSize.height ) , false );
			SCGameObjectManager.Instance.FillItemForElement ( gameObjectRE , inGameEntity.GetEntityType () ,  (int)inGameEntity.GetEntityID () , useHighRes, false );

			gameObjectRE.SetInfo( inGameObject );
			CRenderElement toolbarScale = renderElement.ChildWithTag ( 1002 , false );
			CRect scaleRect = toolbarScale.GetFrame ();
			CPoint localtoolbarScale = CGeometry.CPointMake ( scaleRect.origin.x +  gameItemBorder, scaleRect.origin.y +  gameItemBorder ) ;
			float animationDistance = CGeometry.CDistanceBetweenPoints ( localtoolbarScale, inElementFrame.origin );
			float animationDuration = animationDistance / GetCollectAnimDuration ();
			CBezierCurveMoveAnimation anim = new CBezierCurveMoveAnimation ();
			anim.Init ( animationDuration , localtoolbarScale );
			CEaseBase easeEffect = new CEaseQuadIn();
			anim.SetEase ( easeEffect );
			anim.SetHandlerTarget( this );
			anim.SetAnimationDidEndSelector( AddingToStoreAnimationDidComplete );
			gameObjectRE.AddAnimation( anim );
			gameObjectRE.Release();
		}

		public void AddingToStoreAnimationDidComplete( object inElement )
		{
			HideStoreElement();
			CRenderElement gameEntityRE = ((CAnimation)inElement).GetAnimationReceiver();
			SCGameObject gameObject = (SCGameObject)gameEntityRE.GetInfo();
			SCGameObjectManager.Instance.RemoveStoredGameObject( gameObject ); // Remove game object from Stored GameObjects
			gameEntityRE.SetInfo( null );
			gameEntityRE.RemoveFromParent();
		}

		/*
		 * Display an item sliding animation in the direction of UI storage items.
		 */
		public void ShowAddingToStoreAnimationForReplaceableGameObject( CRect inElementFrame , SCGameEntity inGameEntity )
		{
			ShowStoreElement();
			bool useHighRes = !SCUtilities.IsDeviceIPad();

			float gameItemBorder = SCUtilities.IsDeviceIPad () ? 30.0f : 0 ;
			CRenderElement gameObjectRE = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
			renderElement.AddChild(gameObjectRE , false );
			CSize startSize = CGeometry.CSizeMake( 100.0f , 100.0f );			
			gameObjectRE.SetColor( SCDefaults.SC_CLEAR_COLOR ); // Set clear Texture or Default Texture to avoid Rendering issue 
			gameObjectRE.SetFrame( CGeometry.CRectMake( inElementFrame.origin.x , inElementFrame.origin.y , startSize.width , startSize.height ) , false );
			SCGameObjectManager.Instance.FillItemForElement ( gameObjectRE , inGameEntity.GetEntityType () ,  (int)inGameEntity.GetEntityID () , useHighRes, true );

			gameObjectRE.SetTextureSizeToTex( true );
			CRenderElement toolbarStorageElement = renderElement.ChildWithTag ( 1002 , false );
			CRect storageElementRect = toolbarStorageElement.GetFrame ();
			CPoint localtoolbarStorageElement = CGeometry.CPointMake ( storageElementRect.origin.x  +  gameItemBorder, storageElementRect.origin.y +  gameItemBorder ) ;
			float animationDistance = CGeometry.CDistanceBetweenPoints ( localtoolbarStorageElement , inElementFrame.origin );
			float animationDuration = animationDistance / GetCollectAnimDuration();
			CBezierCurveMoveAnimation anim = new CBezierCurveMoveAnimation ();

			anim.Init ( animationDuration , localtoolbarStorageElement );
			CEaseBase easeEffect = new CEaseQuadIn();
			anim.SetEase ( easeEffect );
			anim.SetHandlerTarget( this );
			anim.SetAnimationDidEndSelector( AddingToStoreAnimationDidComplete );
			gameObjectRE.AddAnimation( anim );
			gameObjectRE.Release();
		}

		public void AddingToStoreAnimationForReplaceableGameObjectDidComplete( object inElement )
		{
			HideStoreElement();
			CRenderElement gameEntityRE = ((CAnimation)inElement).GetAnimationReceiver();
			gameEntityRE.RemoveFromParent();
		}

		/*
		 * Display an item sliding animation in the direction of UI storage items.
		 */
		public void ShowCropAddingToStoreAnimation( CPoint inScreenPoint , string inCropPath )
		{
			ShowCropStorageElement();
						
			CRenderElement fruitNvegAnimationElement = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
			

			renderElement.AddChild(fruitNvegAnimationElement , false );

			fruitNvegAnimationElement.SetFrame ( CGeometry.CRectMake ( inScreenPoint.x , inScreenPoint.y , 80.0f , 60.0f ) , false );
			fruitNvegAnimationElement.SetGraphics( SCUtilities.GetStringArray ( inCropPath ) );
			fruitNvegAnimationElement.SetColor( SCDefaults.SC_WHITE_COLOR );

			CRect storageRect = renderElement.ChildWithTag ( 4271 , false ).GetFrame ();
			CPoint cropStoragePoint = CGeometry.CPointMake ( storageRect.origin.x , storageRect.origin.y );
			float animationDistance = CGeometry.CDistanceBetweenPoints ( cropStoragePoint , inScreenPoint );
			float animationDuration = animationDistance / GetCollectAnimDuration();

			CBezierCurveMoveAnimation anim = new CBezierCurveMoveAnimation ();
			anim.Init ( animationDuration , cropStoragePoint );
			anim.SetHandlerTarget( this );
			anim.SetAnimationDidEndSelector( CropAddingToStoreAnimationDidComplete );
			fruitNvegAnimationElement.AddAnimation( anim );
			fruitNvegAnimationElement.Release();
		}

		public void CropAddingToStoreAnimationDidComplete( object inElement )
		{
			HideCropStorageElement();
			CRenderElement cropElement = ((CAnimation)inElement).GetAnimationReceiver();			
			cropElement.RemoveFromParent();
		}

		public void SetUpCropStorageElement()
		{
		}

		public void ShowCropStorageElement()
		{
			CRenderElement cropStorageElement = renderElement.ChildWithTag ( 4271 , false );
			CTextImageElement cropCounterTextImageElement = cropStorageElement.ChildWithTag< CTextImageElement > ( 4272 , true );

			// Update Count of Crop Text
			int numberOfCropInStorage = GetAvailableFarmItemCount ();
			int maxNumberOfCropsInStorage = GetFarmItemStorageCapacity ();
			cropCounterTextImageElement.SetText ( numberOfCropInStorage.ToString () + "/" + maxNumberOfCropsInStorage.ToString ());

			CPoint animationEndPoint;
			animationEndPoint.x = cropStorageElement.GetFrame ().origin.x;
			animationEndPoint.y = SCUserInterfaceManager.Instance ().GetUIScreenSize ().height - cropStorageElement.GetFrame ().size.height - 20;
			CMoveAnimation moveAnim = new CMoveAnimation ();
			moveAnim.Init ( 0.5f , animationEndPoint );
			cropStorageElement.AddAnimation ( moveAnim );
		}

		public void HideCropStorageElement()
		{
			CRenderElement cropStorageElement = renderElement.ChildWithTag ( 4271 , false );
			CTextImageElement cropCounterTextImageElement = cropStorageElement.ChildWithTag< CTextImageElement > ( 4272 , true );

			// Update Count of Crop Text
			int numberOfCropInStorage = GetAvailableFarmItemCount ();
			int maxNumberOfCropsInStorage = GetFarmItemStorageCapacity ();
			cropCounterTextImageElement.SetText ( numberOfCropInStorage.ToString () + "/" + maxNumberOfCropsInStorage.ToString ());

			CPoint animationEndPoint;
			animationEndPoint.x = cropStorageElement.GetFrame ().origin.x;
			animationEndPoint.y = SCUserInterfaceManager.Instance ().GetUIScreenSize ().height;
			CMoveAnimation moveAnim = new CMoveAnimation ();
			moveAnim.Init ( 0.5f , animationEndPoint );
			cropStorageElement.AddAnimation ( moveAnim );
		}

		public int GetAvailableFarmItemCount ()
		{
			int numberOfFarmCrops = 0;
			Dictionary <uint , uint> allFarmCrops = SCGameStateManager.Instance.GetAvailableIngredients ();
			foreach ( KeyValuePair< uint, uint > availableCropsItem in allFarmCrops ){
				numberOfFarmCrops += (int)availableCropsItem.Value;
			}
			return numberOfFarmCrops;
		}

		public int GetFarmItemStorageCapacity ()
		{
			int SC_MAX_CROP_CAPACITY = 100;
			return SC_MAX_CROP_CAPACITY;
		}

		public void ShowGoodiesCollectionAnimation( int inGoodiesCount )
		{
			CPoint startPoint = CGeometry.CPointMake ( SCUserInterfaceManager.Instance ().GetUIScreenSize ().width/2.0f , SCUserInterfaceManager.Instance ().GetUIScreenSize ().height/2.0f );
			CRect goodiesButtonRect = SCUserInterfaceManager.Instance ().GetUIRect ( renderElement.ChildWithTag( 1001 , false ).ChildWithTag( 4580 ).GetTouchRect () );

			CRenderElement goodiesCollectionAnimationElement = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
			goodiesCollectionAnimationElement.SetFrame ( CGeometry.CRectMake ( startPoint.x , startPoint.y , goodiesButtonRect.size.width , goodiesButtonRect.size.height ) , false );
			goodiesCollectionAnimationElement.SetIsVisible( true );
			goodiesCollectionAnimationElement.SetZOrder( 130 );
			string goodiesNormalIconPath = "assets/images/ui_graphics/gameplay_scene/goodies_icon.png"; 
			List<string> tempFilePath = new List<string>(); 
			tempFilePath.Add ( goodiesNormalIconPath );
			goodiesCollectionAnimationElement.SetGraphics( tempFilePath );

			int goodiesCountShownInCollectionAnimation = 0;
			if ( inGoodiesCount > 0 )
			{
				CTextImageElement goodiesAnimCountTextImageElement = (new GameObject()).AddComponent<CTextImageElement>();
				CRect goodiesTextFrame = CGeometry.CRectMake ( 0 ,  goodiesButtonRect.size.height / 6.0f , goodiesButtonRect.size.width / 2.0f , goodiesButtonRect.size.height / 2.0f );
				goodiesAnimCountTextImageElement.renderElement.SetFrame( goodiesTextFrame , false);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement ( goodiesAnimCountTextImageElement , "top_menu_goodies" );
				goodiesAnimCountTextImageElement.SetFontWithSize( "Helvetica-Bold", goodiesAnimCountTextImageElement.GetFontSize()+2 , true );
				goodiesAnimCountTextImageElement.SetText( string.Format("+{0}", inGoodiesCount ));

				goodiesAnimCountTextImageElement.renderElement.SetIsVisible ( true );
				goodiesAnimCountTextImageElement.renderElement.SetZOrder ( 2 );
				goodiesCollectionAnimationElement.AddChild( goodiesAnimCountTextImageElement.renderElement , false);
				goodiesAnimCountTextImageElement.renderElement.BringToFront();
				goodiesAnimCountTextImageElement.renderElement.Release();
			}


		    goodiesCountShownInCollectionAnimation = inGoodiesCount;


			goodiesCollectionAnimationElement.SetInfo( goodiesCountShownInCollectionAnimation );
			// End frame calculated, as per the Blueprint Document provided
			CPoint endPoint = CGeometry.CPointMake ( goodiesButtonRect.origin.x + ( goodiesButtonRect.size.width * 19.25f / 82.0f ) , goodiesButtonRect.origin.y + ( goodiesButtonRect.size.height * 23.0f / 82.0f ) );
			CBezierCurveMoveAnimation animation = new CBezierCurveMoveAnimation ();
			animation.Init ( 1.5f , endPoint );

			CEaseBase easeEffect = new CEaseQuadIn();
			animation.SetEase ( easeEffect );

			animation.SetHandlerTarget( this );
			animation.SetAnimationDidEndSelector( GoodiesCollectionAnimationDidComplete );
			goodiesCollectionAnimationElement.AddAnimation( animation );

			renderElement.AddChild( goodiesCollectionAnimationElement , false );
			goodiesCollectionAnimationElement.UpdateSortingLayer("CollectionAnimTop", true);
			goodiesCollectionAnimationElement.Release();
		}

		public void GoodiesCollectionAnimationDidComplete( object inElement )
		{
			CRenderElement goodiesAnimationElement = ((CAnimation)inElement).GetAnimationReceiver();
			int goodiesCountFromInfo = (int)goodiesAnimationElement.GetInfo();

			UpdateTopMenuGoodiesUI ( 1, goodiesCountFromInfo, true );
			goodiesAnimationElement.SetInfo( null );
			goodiesAnimationElement.RemoveFromParent();
		}
	}
}
