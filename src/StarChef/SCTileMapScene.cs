/*
 * Drives the main tile-map scene. Awake wires the render scene's transition and schema callbacks
 * and the render element's touch and pinch overrides. BuildUIFromSchema resets all state through
 * InitScene and picks zoom limits and a scale factor from the screen size. When the forward
 * transition ends, ScreenForwardTransitionDidEnd loads the base tile map, lays out the frame,
 * bounding rect and starting zoom, and installs UpdateScene as the per-frame delegate.
 * GameUserStateLoadingCompleted and GameLoadingCompleted then spawn characters, refresh storages,
 * place collectibles and trucks and move the camera, branching on whether the player is in their
 * own restaurant or visiting another; many follow-up checks are deferred through CTimeManager
 * delays.
 */
#region Using Directives
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Neuron;
using URandom = UnityEngine.Random;
#endregion

namespace StarChef
{
[RequireComponent(typeof(CRenderScene))]
public partial class SCTileMapScene : MonoBehaviour
{
	#region Member Variables
	/// <summary>
	/// Both are taken from this GameObject in Awake; RequireComponent guarantees only the
	/// CRenderScene.
	/// </summary>
	internal CRenderElement renderElement;
	internal CRenderScene renderScene;
	/// <summary>
	/// Default zoom limits. BuildUIFromSchema copies them into the m*Zoom fields below and swaps in
	/// the iPhone mid and max values for some screens; the minimum zoom is also the starting zoom
	/// set in SetupTileMapScene.
	/// </summary>
	public const float kMinBaseZoomValue = 0.34f;
	public const float kMinZoomValue = 0.44f; 
	public const float kMidZoomValue = 0.7f;
	public const float kMaxZoomValue = 0.9f;
	
	/// <summary>
	/// Only mid and max have iPhone variants, so both minimum values stay the same on every screen.
	/// </summary>
	public const float kMidZoomValueIPhone = 0.84f;
	public const float kMaxZoomValueIPhone = 1.2f;
	
	/// <summary>
	/// Active zoom limits, chosen per screen by BuildUIFromSchema.
	/// </summary>
	protected float mMinBaseZoomValue;
	protected float mMinZoomValue; 
	protected float mMidZoomValue;
	protected float mMaxZoomValue;
	
	protected CPoint mTouchPoint;
	
	protected bool mIsTouchMoved;
	
	protected bool mIsMoving;
	protected bool mIsAnimating;
	public   int mDontUpdate;
	protected CRenderElement mFollowElement;
	protected bool mIsGradually;
	protected bool mIsPinchStarted;
	protected CRenderElement	mSnapElement;
	protected bool mCanPan;
	protected CPoint mRunDelta;
	protected CPoint mDistance;
	
	protected CPoint mPreviousPos;
	protected double mPreviousTouchTime;
	
	protected float	mPrevVelocity;
	protected Vector3 mVelocity;
	protected float	mMoveDeltaTime;
	
	protected CEaseBase mMoveAnimEase;
	protected CEaseBase mPanAnimEase;
	protected CSelectorWithParam mPanEndSelector;
	
	protected float  mInitialDistance;
	/// <summary>
	/// Current zoom: 1.0 after InitScene and mMinZoomValue once SetupTileMapScene runs. The scale
	/// applied to the element is this value times mScaleFactor.
	/// </summary>
	protected float mScreenZoomVal;
	/// <summary>
	/// 1.0 by default, or 0.5 when both screen axes differ from a 1024x768 layout (see
	/// BuildUIFromSchema).
	/// </summary>
	protected float mScaleFactor;
	
	protected float mScreenZoomSpeed;
	protected SCSCeneZoomDirection mZoomDirection;
	protected bool mZoomPinchEnded;

	/// <summary>
	/// Map-space rectangle between the positions of tile coords (6,122) and (255,133), filled in by
	/// SetupTileMapScene.
	/// </summary>
	protected CRect mBoundingRect;
	
	protected bool mIsGameLoadingCompleted;
	protected bool mShowTutorial;
	protected bool mCanRender;
	
	protected CTileMap mTileMapInfo;
	protected SCGameEntity mSelectedGameEntity;
	
	protected float mAchievementDeltaAccum;
	protected float mTerrainUpdateAccum;
	public float mDragUpdateAccum;
	/// <summary>
	/// Holds the PostLoadingCompleted iterator that GameUserStateLoadingCompleted starts as a
	/// coroutine.
	/// </summary>
	public IEnumerator mPostLoadingRoutine;
	
	protected SCGameEntityTypes mPlacableType;
	protected uint mPlacableTypeID;
	protected CPoint mPlacablePrevTileCoord;
	
	protected SCTileMapGameState mCurrentGameState;
	protected SCRedesignStates mCurrentRedesignScene;
	
	protected SCTileMapMode mTMMode;
	protected SCTMModeAddNewType mNewObjectType;
	protected SCTMModeRearrangeType mRearrangeType;

	public readonly int SC_SINGLE_BASE_ELE_TAG = 1111111;
	
	/// <summary>
	/// Container for the map's child objects. InitScene creates it on its first call and reuses it
	/// on later schema builds.
	/// </summary>
	private GameObject mTileMapContainerGO;

	/// <summary>
	/// Main camera transform, assigned in SetupTileMapScene; the camera getter and setter need that
	/// method to have run.
	/// </summary>
	private Transform mMainCamera;
	private CPoint mPrevTouchPt;
	
	private CPoint mInitialTouchPt;
	private CPoint mFinalOrigin;
	
	private bool mCanContinueWithTutorial;
	
	private CPoint mPrevMoveCoord;
	#endregion
	
	
	#region Public Interface
	/// <summary>
	/// Writes camPos as the camera's whole local position, z included.
	/// </summary>
	public void SetCameraPos(Vector3 camPos)
	{
		Vector3 pos = mMainCamera.localPosition;
		pos.x = camPos.x;
		pos.y = camPos.y;
		mMainCamera.localPosition = camPos;		
	}
	
	/// <summary>
	/// Returns only the x and y of the camera's local position; z is dropped.
	/// </summary>
	public CPoint GetCameraPos()
	{		
        Vector3 pos = mMainCamera.localPosition;
		return CGeometry.CPointMake(pos.x , pos.y);
	}
	
	public bool IsGameLoadingCompleted()
	{
		return mIsGameLoadingCompleted;
	}
	public CTileMap GetTileMapInfo()
    {
        return mTileMapInfo;
    }
	
	public bool IsRendering()
    {
        return mCanRender;
    }
	
	public CRenderElement GetFollowElement()
	{
		return mFollowElement;
	}
	#endregion


	#region Lifecycle


	private void Awake()
	{
		// Gets the CRenderElement and CRenderScene attached to this shared instance.
		this.renderElement = gameObject.GetComponent<CRenderElement>();
		this.renderScene = gameObject.GetComponent<CRenderScene>();
		
		// Registers the delegate to be called when the animation event happens.
		this.renderScene.m_ScreenForwardTransitionWillBegin = new ScreenForwardTransition(this.ScreenForwardTransitionWillBegin);
		this.renderScene.m_ScreenForwardTransitionDidEnd = new ScreenForwardTransition(this.ScreenForwardTransitionDidEnd);
		this.renderScene.m_BuildUIFromSchemaHandler = new BuildUIFromSchemaHandler(this.BuildUIFromSchema);
		
		// Touch and pinch callbacks on the render element are pointed at this class's handlers.
		this.renderElement.m_TouchesBeganOverride = new TouchHandlerOverride(touchesBegan);
		this.renderElement.m_TouchesEndedOverride = new TouchHandlerOverride(touchesEnded);
		this.renderElement.m_TouchesMovedOverride = new TouchHandlerOverride(touchesMoved);
		this.renderElement.m_TouchesCancelledOverride = new TouchHandlerOverride(touchesCancelled);
		
		this.renderElement.m_PinchGestureOverride = new PinchGestureOverride(PinchGestureDetected);		
		
		// The three accumulators start at 1.0; GameLoadingCompleted sets mDragUpdateAccum back to
		// 1.0 again.
		mAchievementDeltaAccum      = 1.0f;
		mTerrainUpdateAccum = 1.0f;
		mDragUpdateAccum = 1.0f;
		 
		mSnapElement = null;
	}
	
	/// <summary>
	/// Resets pan, zoom, placement, mode and tutorial state to their starting values.
	/// BuildUIFromSchema calls it first, so every schema build starts from the same state; it also
	/// turns rendering and segmented animations on through CanRender.
	/// </summary>
	void InitScene()
    {
		mCanPan = true;
		mIsAnimating = false;
		mDontUpdate = 0;
		
		
		mScreenZoomVal = 1.0f;
		mInitialDistance = 0.0f;

		mTileMapInfo = null;
		mPanEndSelector = null;
		
		mSelectedGameEntity = null;
				
		mPlacableType = SCGameEntityTypes.eSCGameEntityTypeNone;
		mPlacableTypeID = 0;
		mPlacablePrevTileCoord = CGeometry.CPointMake(0.0f, 0.0f);
		
		mCurrentGameState = SCTileMapGameState.eGameplayState;
		
		mTMMode = SCTileMapMode.eTMModeNone;
		mNewObjectType = SCTMModeAddNewType.eTMAddNone;
		mRearrangeType = SCTMModeRearrangeType.eTMRearrangeNone;
		
		mZoomPinchEnded = false;
		mShowTutorial = true;
		mIsGameLoadingCompleted = false;
		
		mScreenZoomSpeed = 1.02f;
		mZoomDirection = SCSCeneZoomDirection.eSCSCeneZoomDirectionNone;
		mCanContinueWithTutorial = true;
		
		CanRender(true, false);
		mFollowElement = null;
		// Clearing mSnapElement here means the next TilemapSnapshot clones a new element.
		mSnapElement = null;
		mMoveAnimEase = new CEaseQuintOut();
		mPanAnimEase = new CEaseQuartOut();
		
		// The container is built only on the first call. It gets an empty TileMapBaseGO child,
		// becomes renderElement.mContainerTransform and is parented under the element with
		// worldPositionStays false, so it takes on the parent's space.
		if(mTileMapContainerGO == null)
		{
			mTileMapContainerGO = new GameObject("TileConGO");
			
			GameObject baseGO = new GameObject("TileMapBaseGO");
			renderElement.mContainerTransform = mTileMapContainerGO.transform;
			baseGO.transform.SetParent(renderElement.mContainerTransform);
			renderElement.mContainerTransform.SetParent(this.renderElement.gameObject.transform, false);
		}
		
		mVelocity = Vector3.zero;
		
		mPrevMoveCoord = CGeometry.CPointZero;
	}

	/// <summary>
	/// Resets scene state, sets the scene manager's visible rect to the full screen size at the
	/// element's current origin, and picks the zoom limits and scale factor.
	/// </summary>
	public void BuildUIFromSchema(string inSchemaName)
    {
		InitScene();

		CSize screenSize = CGameManagerWrapper.GetScreenSize();

        CRect oldFrame = this.renderElement.GetFrame();
		oldFrame.size.width = screenSize.width;
		oldFrame.size.height = screenSize.height;

        CSceneManager.Instance().SetVisibleRect(oldFrame);

		mScaleFactor = 1.0f;
		mMaxZoomValue = kMaxZoomValue;
		mMidZoomValue = kMidZoomValue;
		mMinZoomValue = kMinZoomValue;
		mMinBaseZoomValue = kMinBaseZoomValue;
		
		// Ratio of the screen to a 1024x768 layout. For example, 2048x1536 gives (2,2) and takes
		// the branch below, while 1024x768 gives (1,1) and keeps the defaults. Both axes must
		// differ, so a screen 1024 wide but of another height also keeps the defaults.
		CPoint screenByStaticDesignToGameScale = CGeometry.CPointMake(screenSize.width / 1024.0f 
		                                                              ,screenSize.height/ 768.0f);
		// Iphone
		if( screenByStaticDesignToGameScale.x != 1.0f && screenByStaticDesignToGameScale.y != 1.0f )
		{
			mScaleFactor = 0.5f;
			mMaxZoomValue = kMaxZoomValueIPhone;
			mMidZoomValue = kMidZoomValueIPhone;
		}
	}
	
	
	/// <summary>
	/// Leaves segmented animations switched on in the shared animation manager when the scene is
	/// destroyed.
	/// </summary>
	public void OnDestroy()
	{
		CanRender(true, false);
	}

	/// <summary>
	/// Keeps CAnimationManager's segmented-animation flag in step with mCanRender, which
	/// IsRendering reports.
	/// </summary>
	public void CanRender(bool inVal, bool shouldDisable = false)
	{
		if(inVal)
		{
			CAnimationManager.Instance().PlaySegmentedAnims = true;
		}
		else
		{
			CAnimationManager.Instance().PlaySegmentedAnims = false;
		}

        mCanRender = inVal;
	}
	
	/// <summary>
	/// Captures the current screen into a cloned render element. The element is cloned once and
	/// sized to the screen, with its frame origin at the screen centre; later calls only reactivate
	/// it.
	/// </summary>
	public void TilemapSnapshot(bool inVal, bool shouldDisable = false)
	{

        if(mSnapElement == null)
		{
			mSnapElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
			CSize screenSize = CGameManagerWrapper.GetScreenSize();
			mSnapElement.SetFrame( CGeometry.CRectMake( screenSize.width/2, screenSize.height/2, screenSize.width, screenSize.height), false );
			mSnapElement.SetScaleValue( CGeometry.CPointMake( 1.0f, 1.0f ) );	
		}
		else 
		{
			if(!mSnapElement.gameObject.activeSelf)
			{
				mSnapElement.gameObject.SetActive(true);
			}
		}


		CRenderElement.UpdateElement(mSnapElement);

		// If no texture comes back, the element keeps its previous texture, and only its
		// visibility and parent below still change.
		Texture tex = RenderTextureHelper.Instance.CreateScreenShotTexure();

		// Texture converts to bool through UnityEngine.Object, so a destroyed texture also counts
		// as missing.
		if(tex)
		{
			tex.name       = "TilemapSnapshot";
			// Start is run by hand on first use, so the element is set up before UseTexture.
			if(!mSnapElement.mIsStarted)
			{
				mSnapElement.Start();
			}
			mSnapElement.UseTexture(tex);
			mSnapElement.SetIsDirty(true);
			CRenderElement.UpdateElement(mSnapElement);
		}
		
		// Visibility follows shouldDisable. The snapshot is shown only when it is also moved under
		// the SCStarChefDelegate transform below.
		mSnapElement.SetIsVisible(shouldDisable);

        if(shouldDisable)
        {
			// When the element uses a pivot parent object, that pivot is the object moved, so the
			// element stays under its pivot.
			if ( mSnapElement.mParGONeeded )
			{
				mSnapElement.GetPivotGameObject().transform.SetParent( SCStarChefDelegate.Instance().transform );
			}
			else
			{
				mSnapElement.gameObject.transform.SetParent( SCStarChefDelegate.Instance().transform );
			}
        }
	}
	
	/// <summary>
	/// Leaves redesign mode before the forward transition starts.
	/// </summary>
	public void ScreenForwardTransitionWillBegin()
	{	
		SCGameObjectManager go_manager = SCGameObjectManager.Instance;
		go_manager.ExitRedesignMode();
	}	
	
	/// <summary>
	/// Order matters: SetupTileMapScene reads mTileMapInfo, which LoadInitialTileMap sets, and
	/// UpdateScene is installed only after the map is laid out.
	/// </summary>
	public void ScreenForwardTransitionDidEnd()
	{
		this.LoadInitialTileMap();
		this.SetupTileMapScene();        
        CTimeManager.Instance().SetUpdateDelegate(new UpdateDelegate(this.UpdateScene));      
	}	
	
	/// <summary>
	/// Each of the three storage updates acts only on the first object of its subtype and does
	/// nothing when none exists.
	/// </summary>
	public void UpdateStorages()
	{
		UpdateRefrigeratorStorage();
		UpdateBackYardStorage();
		UpdateRecipeStorage();
	}
	
	public void UpdateRefrigeratorStorage()
	{
		// The object is cast to SCStorageObject, so an object of this subtype that is of another
		// class makes the cast throw.
		List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageEntitySubTypes.eSCStorageEntitySubTypeRefrigerator,false);
		if(list.Count > 0)
		{
			SCGameObject go = list[0];
			if(go != null)
			{
	            ((SCStorageObject)go).UpdateStorage(go.GetGameEntityRef());
			}
		}		
	}
	
	public void UpdateBackYardStorage()
	{
		List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageEntitySubTypes.eSCStorageEntitySubTypeBackYard,false);
		if(list.Count > 0)
		{	
			SCGameObject go = list[0];
			if(go != null)
			{
	            ((SCStorageObject)go).UpdateStorage(go.GetGameEntityRef());
			}		
		}
	}
	
	public void UpdateRecipeStorage()
	{
		List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageEntitySubTypes.eSCStorageEntitySubTypeRecipe,false);
		if(list.Count > 0)
		{		
			SCGameObject go = list[0];
			if(go != null)
			{			
				((SCStorageObject)go).UpdateStorage(go.GetGameEntityRef());
			}
		}
	}	
	public void LoadInitialTileMap()
    {
        mTileMapInfo = SCSchemaManager.Instance.GetBaseTileMap();
    }
	public void SetupTileMapScene()
    {
		mMainCamera = Camera.main.transform;
        
        CRect visibleRect = CGeometry.CRectZero;
        // The frame covers the whole map in pixels plus one tile-object height. For example, 10x10
        // tiles of 64x32 with an object height of 100 give a 640x420 frame.
        visibleRect.size = CGeometry.CSizeMake(mTileMapInfo.GetMapWidth() * mTileMapInfo.GetMapTileWidth(),
                                               mTileMapInfo.GetMapHeight() * mTileMapInfo.GetMapTileHeight() + mTileMapInfo.GetTileObjectHeight());
        this.renderElement.SetFrame(visibleRect, true);
        
		CPoint t1 =  mTileMapInfo.PositionForTileCoord(CGeometry.CPointMake(6,122));

		CPoint t2 = mTileMapInfo.PositionForTileCoord(CGeometry.CPointMake(255,133));
		
		mBoundingRect.origin = t1;
		mBoundingRect.size = CGeometry.CSizeMake(t2.x-t1.x , t2.y - t1.y);

		CRect cameraRect = GetPanableViewRect();
		CRect renderframe = this.renderElement.GetFrame();
		
		// Centres the map frame in the panable view. For example, a 1024-wide view and a 640-wide
		// frame give an x origin of 192; a frame wider than the view gives a negative origin.
		CPoint p = CGeometry.CPointMake(( cameraRect.size.width - renderframe.size.width ) / 2.0f , ( cameraRect.size.height - renderframe.size.height ) / 2.0f );
		
		renderframe.origin = p;	
			
		this.renderElement.SetFrame(renderframe, false);
		
		// Starts at the minimum zoom, so the applied scale is 0.44 times mScaleFactor: 0.44 by
		// default, or 0.22 with the half scale factor.
		mScreenZoomVal = mMinZoomValue;
		
		this.renderElement.SetScaleValue(CGeometry.CPointMake(mScreenZoomVal * mScaleFactor , mScreenZoomVal * mScaleFactor) );
		
		// The anchor point is the centre of the panable view rect.
		this.renderElement.SetAnchorPoint(CGeometry.CPointMake(cameraRect.size.width * 0.5f , cameraRect.size.height*0.5f));
		
    }
			
	/// <summary>
	/// These three methods only forward to the SCMainScene component on the current scene, which
	/// must have one.
	/// </summary>
	public void GameConfiLoadingCompleted()
	{
		CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GameConfiLoadingCompleted();
	}
	
	public void GameUserStateFetchCompleted()
	{
		CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GameUserStateFetchCompleted();
	}
	
	public void GameUserFriendStateFetchCompleted()
	{
		CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GameUserFriendStateFetchCompleted();
	}
	
	/// <summary>
	/// The iterator is stored before it is started, so mPostLoadingRoutine refers to the running
	/// routine.
	/// </summary>
	public void GameUserStateLoadingCompleted()
	{
		mPostLoadingRoutine = PostLoadingCompleted();
		CCoroutineCreator.Instance().MakeCoroutine(mPostLoadingRoutine);
	}
	
	/// <summary>
	/// All work runs on the coroutine's first step. Its only yield is at the end, so every call
	/// below happens in one frame, in this order.
	/// </summary>
	public IEnumerator PostLoadingCompleted()
	{
		SCBackYardManager.Instance.InstanceInitialise();
		SCWaiterManager.Instance.SpawnNewWaiter(0);
		SCCleanerManager.Instance.CheckAndSpawnCleaners();
		SCGameObjectManager.Instance.CheckAndSpownWaiters();
		SCGameObjectManager.Instance.CheckAndSpownLinecooks();
		
		
		// Any exception from spawning the gardener is swallowed, so the unlocks, storages and ad
		// setup below still run.
		try
		{
			SCGardenerManager.Instance.SpawnNewGardener(0); 
		}
		catch(Exception)
		{
		}
	
		SCGameObjectManager.Instance.CheckAndSpownGardener();
		SCGameObjectManager.Instance.UnlockObjectsFromDefaultList();
		SCGameObjectManager.Instance.CheckAndUnlockSpecialObjects();
		SCGameObjectManager.Instance.CheckAndUnlockFortuneHut();
		SCGameObjectManager.Instance.ApplyZodersForObjects();
		
		SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetupUIControls();
		
		UpdateOrderWheelOnTerrain();
		// Adds a restaurant separator for each unlocked terrain group.
		List<int> terrainGroupList = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
        foreach(int terrainId in terrainGroupList)
		{
			AddRestaurantSeperatorForTerrainID(terrainId);
		}
		
		UpdateStorages();
		
		SCUserSceneTag sceneTag =  SCUserSceneManager.Instance().GetCurrentUserScene();
		if(sceneTag == SCUserSceneTag.eSCUserSceneSelf)
		{
		
			// Set Garden restaurant unlock level if not already done
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			// Records the garden restaurant level only once: when terrain group 20 is unlocked and
			// no positive level has been stored yet.
			if(SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20) && SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() <= 0)
			{
				SCGameStateManager.Instance.SetGardenRestaurantContructedLevel((int)currentLevel);
			}
			
			SCGameObjectManager.Instance.UpdateStorageCapacityToGameState();
			// The cuisine intro check is deferred by 8 seconds.
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAnyCuisineIntroForOrdersDel),SCUserInterfaceManager.Instance().GetUserInterfaceScene(),8.0f);
			
		}
		
		SCAdManager.Instance.SetupNativeAds();
		SCAdManager.Instance.CheckAndShowNativeAds();
		SCPoolPartyManager.Instance.Setup();
		
		// The level-up check runs 0.5 seconds later when the player returns from another player's
		// restaurant.
		if(SCUserStateManager.Instance.IsReturningFromOthersRestaurent())
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserDetailsManager.Instance.CheckForLevelUp) , SCUserDetailsManager.Instance, 0.5f);
		}
		yield return null;
	}
	
	/// <summary>
	/// Finishes loading the scene. The player's own restaurant (eSCUserSceneSelf) runs bonuses,
	/// reminders, credits and trucks; a friend's restaurant only places a visit collectible and the
	/// catering truck. An instant load skips the collectible for friends, the camera move and the
	/// zoom-in.
	/// </summary>
	public void GameLoadingCompleted(bool isInstant = false)
	{
		// Set first, so IsGameLoadingCompleted reports true to everything this method triggers.
		mIsGameLoadingCompleted = true;
		mDragUpdateAccum = 1.0f;
		

		SCStarChefDelegate.Instance().initSegTar(); 
		// Segment data is sent only if its init succeeded, and only in the player's own
		// restaurant.
		if(SCStarChefDelegate.Instance().isSegTarInitialized() && 
		   SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{
			SCEventManager.Instance.SendSegTarVirtualCurrencyData();
		}
		
		// Generate traffic 
		SCTrafficManager.Instance.PopulateOutsideTraffic(false);
		
		SCGameObjectManager.Instance.GetAllWallDecorativeAreaTiles();
		
		SCGameObjectManager.Instance.ShowRestaurentNameInBoard(false);
		
		SCGameObjectManager.Instance.ShowRestaurentChefStore(false);
		
		SCGameObjectManager.Instance.ShowRestaurantLikeTrophy(false);
		
		//Load the Help Requests
		SCHelpRequestManager.Instance.GetAllHelpRequests();
		
		SCAudioManager.SC_PLAY_MUSIC("main-street");

		
		int userScene =  (int)SCUserSceneManager.Instance().GetCurrentUserScene();
		uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
        
		CheckAndShowCateringBoard();		

		if(userScene == (int)SCUserSceneTag.eSCUserSceneSelf)
		{
		
			
			if(SCGameVariablesConfigManager.Instance().GetShouldCheckHelpAndChefStorePurOnMultitask() == 1)
			{	
				// Check Completed Help Requests
				SCHelpRequestManager.Instance.CheckAllHelpRequestsOnMultitask();
			}
			
			if(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowAndroidGiftDialog())
			{
				mShowTutorial = false;				
			}
						
			SCUserDetailsManager.Instance.UpdateCollectiblesFromFriendVisit();
			
			SCEventManager.Instance.SendGrowToolVirtualCurrencyData();
			SCEventManager.Instance.SendGameLaunchedEvent();
			SCEventManager.Instance.SendGrowToolSpecificData();
			
			// Collectible and reminder checks start above level 6, while the server credit dialog
			// and newsletters below start at level 6.
			if(currentLevel > 6)
			{
				bool hasTutorialCollectible = false;
				// Objects of terrain subtypes 14 and 17 are merged. If either subtype has any
				// object, no daily-login collectible is placed.
				List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 14,false);
				List<SCGameObject> list1 = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 17,false);
				list.InsertRange(list.Count,list1);
				if(list.Count > 0)
				{
					hasTutorialCollectible = true;
				}
				
				if(!hasTutorialCollectible)
				{
					uint collectibId = SCCollectiblesConfigManager.Instance().CanShowCollectible(SCCollectibleTasks.eSCCollectibleDailyLogin);
					if(collectibId != 0)
					{
						
						// URandom.value lies in [0,1], so this is 0, 1 or 2, and 3 only when value
						// is exactly 1. Any result above 0 picks plot 17, which gives it about two
						// chances in three.
						int arbitaryCheck = (int)(URandom.value * 3.0f);
						if(arbitaryCheck  > 0)
						{
							// Central Background Plot to be used : 17	
							ShowCollectible( 17, 3 , collectibId);
						}
						else
						{
							// Central Foreground Plot to be used : 14
							ShowCollectible( 14, 3 , collectibId);
						}
					}
				}
				
				if(SCGameReminderManager.Instance.IsThereAnyReminderToShow())
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGameReminderDialogUI();
				}
				else
				{
					SCGameReminderManager.Instance.CheckForReminder();
				}
			}	
						
			SCRestaurentManager.Instance.PlaceAnyMissingOrders();
			SCBackYardManager.Instance.PlaceAnyMissingCrops();
			// Locked recipes in orders are checked only on non-instant loads.
			if(!isInstant)
			{
				SCRestaurentManager.Instance.CheckForLockedRecipesInOrders();
			}
		
				
			SCServerDownCreditInfo creditInfo = SCGameTimeManager.Instance().GetCreditInfo();
			// The credit dialog shows only from level 6, for a positive credit id that differs
			// from the last one stored. Otherwise a pending server credit goes through
			// CommunicateForServerCreditFromSupport.
			if(currentLevel >= 6 && creditInfo.serverDownCreditId > 0 && creditInfo.serverDownCreditId != SCUserDetailsManager.Instance.GetLastServerDownCreditId())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowServerDownCreditDialog();	
			}
			else if(SCGameTimeManager.Instance().HasServerCredit())
			{
				SCUserStateManager.Instance.CommunicateForServerCreditFromSupport(false);
			}
			
			if(currentLevel >= 9 && SCTutorialManager.Instance().GetTutorialHandler().CanShowFoodTruck())
			{
				SCFoodTruckManager.Instance.CreateAFoodTruckInTerrain();
			}
			
			// Follow-up creation is staggered: the delivery guy after 5 s, the community truck
			// after 3 s and the catering truck after 2 s.
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndCreateDeliveryGuy),this,5.0f);
			
			SCGameObjectManager.Instance.RefreshGameObjects();
			
			CheckAndShowDailyLoginBox();
			
			if(currentLevel >= 6)
			{
				SCNewsLetterManager.Instance.LoadNewsLettersFromServer();
			}
			
			CheckAndUnlockCommunityTruckPlot();
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckToCreateCommunityTruck),this,3.0f);
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndCreateCateringTruck),this,2.0f);
		}
		else
		{
			bool hasTutorialCollectible = false;
			List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 14,false);
			List<SCGameObject> list1 = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 17,false);
			list.InsertRange(list.Count,list1);
			if(list.Count > 0)
			{
				hasTutorialCollectible = true;
			}
				
			// A visit places a collectible only on non-instant loads and only when neither plot
			// subtype has an object. The stored id is cleared afterwards, so the collectible is
			// shown once.
			if(!hasTutorialCollectible && !isInstant)
			{
				int collectId = SCUserStateManager.Instance.GetCollectibleToShowWhileFriendVisit();
				if (collectId != 0)
				{
					// The first visit to the bot always uses plot 17; other visits use the same
					// two-in-three split as the player's own restaurant.
					if(SCUserStateManager.Instance.CheckIsFirstVisitToBot())
					{
						ShowCollectible( 17, 4 , (uint)collectId);
					}
					else
					{
						int arbitaryCheck = (int)(URandom.value * 3.0f);
						if(arbitaryCheck != 0)
						{
							// Central Background Plot to be used : 17	
							ShowCollectible( 17, 4 , (uint)collectId);
						}
						else
						{
							// Central Foreground Plot to be used : 14
							ShowCollectible( 14, 4 , (uint)collectId);
						}
					}
					
					SCUserStateManager.Instance.SetCollectibleToShowWhileFriendVisit(0);
				}
			}
			
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndCreateCateringTruck),this,2.0f);
			
		}
		
		// Default camera target in tile coords. ChefStoreItemsUpdated is first called with null.
		CPoint focusPoint = CGeometry.CPointMake(109,139);
		SCGameObject gameObj = null;
		
		ChefStoreItemsUpdated(gameObj);
		// In the player's own restaurant from level 9, the camera moves only on non-instant loads
		// with the chef store enabled, and it focuses on the chef store when new items have sold.
		// Own restaurants below level 9 and visits fall through to the else-if and move unless the
		// load is instant.
		if(currentLevel >= 9 && userScene == (int)SCUserSceneTag.eSCUserSceneSelf)
		{
			if(!isInstant && !SCGameVariablesConfigManager.Instance().IsChefStoreDisabled())
			{
				SCChefStoreManager.Instance.FetchAllItemsKeptForSale(new CSelectorWithParam(ChefStoreItemsUpdated));			
				if(SCChefStoreManager.Instance.IsDataUpdated() && SCChefStoreManager.Instance.AnyNewSoldItems())
				{
					List<SCGameObject> list = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStore, 3,false);
					// Without a store object, the default focus point is kept.
					if(list.Count > 0)
					{
						gameObj = list[0];
						if(gameObj != null)
						{
							SCTiledGameEntity chefStoreEntity = ((SCTiledGameEntity)gameObj.GetGameEntityRef());
				
							CSize chefStoreSize = chefStoreEntity.GetDimension();
							// Shifts the store's tile position back by half its size. For example,
							// tile (50,60) with dimension 4x2 gives a focus of (48,59).
							CPoint offSets = CGeometry.CPointMake(-(chefStoreSize.width / 2 ), -(chefStoreSize.height / 2));
							focusPoint = SCUtilities.AddCPoints(gameObj.GetTilePosition(), offSets);
						}
					}
					MoveToPoint(focusPoint,new CSelectorWithParam(SceneMoveDone));
				}
                else
                {
 					MoveToPoint(focusPoint,new CSelectorWithParam(SceneMoveDone));
				}		
			}
		}
		else if (!isInstant)
		{
			MoveToPoint(focusPoint,new CSelectorWithParam(SceneMoveDone));
		}
		
		CheckAndCallTutorialCallback();
		
		if( SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf )
		{
			// The player's own restaurant zooms in only after tutorial step 3 is done; visits zoom
			// in unless the load is instant.
			if ( !isInstant && SCTutorialManager.Instance().IsTutorialStepCompleted( 3 ) )
			{
				ZoomInAnimating( true, 3.0f );
			}
		}
		else if ( !isInstant )
		{
			ZoomInAnimating( true, 3.0f );
		}
		
		ShowAllLockedTerrainForSale();
		
		SCEventManager.Instance.SendVersionNumber();
		SCEventManager.Instance.SendDeviceTypeEvent();

		CSuperSonicManager.Instance().CheckAndShowVideoAd();
		SCUnityAnimationController.Instance().CanCloneNewObjectInUpdate = true;
		
		//Handle Claim via Super Sonic or similar events.
		SCGameVariablesConfigManager gvm = SCGameVariablesConfigManager.Instance();
		uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		// The reward claim is deferred by 3 s, and the ad-ended flag is cleared at once, so the
		// claim is scheduled only once.
		if (userLevel >= gvm.GetVideoAdShowLevel() && CSuperSonicManager.Instance().mDidVideoAdEnd)
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(ClaimOnSceenRewardVideoIfAny), this, 3.0f);
			CSuperSonicManager.Instance().mDidVideoAdEnd = false;
		}
	}
	public void SetCanContinueWithTutorial(bool inVal)
	{
		mCanContinueWithTutorial = inVal;
	}
	
	/// <summary>
	/// Polls every 3 seconds through the render element while any dialog is showing or queued, then
	/// reports the current scene tag to the tutorial handler.
	/// </summary>
	public void CheckAndCallTutorialCallback()
	{
		if(SCDialogManager.Instance.IsShowingOrQueuedAnyDialog())
		{
			renderElement.PerformSelectorAfterDelay( new CSelector(this.CheckAndCallTutorialCallback), 3.0f);
		}
		else
		{
			SCUserSceneTag userScene =  SCUserSceneManager.Instance().GetCurrentUserScene(); 
			SCTutorialManager.Instance().GetTutorialHandler().RestaurantLoadedCallback((uint)userScene);
		}
	}
	
	/// <summary>
	/// Acts only in the player's own restaurant. It logs in when asking is allowed; otherwise it
	/// syncs profiles if already authenticated and at the login level. Either way it stops asking
	/// on later loads.
	/// </summary>
	private void AuthenticateGameCenter()
	{
		int currentLevel = (int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == (int) SCUserSceneTag.eSCUserSceneSelf )
		{
			if(SCGameCenterManager.Instance.CanAskForLogin())
			{
				 SCGameCenterManager.Instance.LogInToGameCenter();
			}
			else if(SCGameCenterManager.Instance.Authenticated && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCDefaults.SC_GAME_CENTER_LOGIN_LEVEL)
			{
				SCGameCenterManager.Instance.SyncGameCenterProfiles();
			}

			SCGameCenterManager.Instance.SetAskForLoginOnLoad(false);
		}				
	}
	
	/// <summary>
	/// The claim type is reset to none whatever it was, so a reward is handled at most once; only
	/// the SuperSonic type shows the end dialog.
	/// </summary>
	private void ClaimOnSceenRewardVideoIfAny()
	{
		eSCVideo type = SCUserDetailsManager.Instance.GetClaimVideoRewardType();
		
		if (type == eSCVideo.eSCVideoAdSuperSonic)
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetSuperSonicVideAdRewardAlreadyClaimed(true);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowVideoAdEndDialog(4,true);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().DoVideoAdReleatedCleanupOperations();
		}
		
		SCUserDetailsManager.Instance.SetClaimVideoRewardType(eSCVideo.eSCVideoAdNone);
	}
	
	/// <summary>
	/// Runs only when a daily login bonus may be shown.
	/// </summary>
	private void CheckAndShowDailyLoginBox()
	{
		if(SCUserDetailsManager.Instance.CanShowDailyLoginBonus())
		{
			double currentTimeMS = SCUtilities.GetLocalTime(SCGameTimeManager.Instance().GetCurrentTime());
			double lastLoginTimeMS = SCUserDetailsManager.Instance.GetDailyBonusLoginTime();
			int loginDayStatus = SCLoginBonusManager.Instance.CheckLoginDayStatus(lastLoginTimeMS,currentTimeMS);
			
			// Statuses 2 and 3 both store the new login time, clear the credited flag and arm the
			// mystery reward. Status 2 adds one to the consecutive count, while status 3 sets it
			// back to 1; status 1 changes nothing.
			if(loginDayStatus == 1)
			{
				// Do Nothing				
			}
			else if(loginDayStatus == 2)
			{
				SCUserDetailsManager.Instance.SetDailyBonusLoginTime(currentTimeMS);
                SCUserDetailsManager.Instance.SetDailyBonusCredited(false);
                SCUserDetailsManager.Instance.SetCheckForMysteryReward(true);
				SCUserDetailsManager.Instance.AddDailyBonusConsecutiveLoginCount();
			}
			else if (loginDayStatus == 3)
			{
				SCUserDetailsManager.Instance.SetDailyBonusLoginTime(currentTimeMS);
                SCUserDetailsManager.Instance.SetDailyBonusCredited(false);
                SCUserDetailsManager.Instance.SetCheckForMysteryReward(true);
				SCUserDetailsManager.Instance.SetDailyBonusConsecutiveLoginCount(1);
			}
				
			// The mystery reward is generated once per armed login, then disarmed.
			if(!SCUserDetailsManager.Instance.IsDailyBonusCredited() && SCUserDetailsManager.Instance.CanCheckForMysteryReward())
			{
				SCLoginBonusManager.Instance.CheckAndGenerateMysteryReward();
				SCUserDetailsManager.Instance.SetCheckForMysteryReward(false);
			}
			
			// Entity 10103 is placed at the default position only when no object of it exists and
			// the bonus is not credited, so repeated loads do not stack boxes.
			List<SCGameObject> goList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10103);
			if(goList.Count == 0 && !SCUserDetailsManager.Instance.IsDailyBonusCredited())
			{
				CPoint pos = SCDefaults.SC_DAILY_LOGIN_BOX_POSITION;
				SCUtilityItem entity = ((SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(10103));
				if(entity != null)
				{
					SCGameObject gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(pos,entity.GetEntityType(),entity.GetEntityID(),0,SCGameObjectStates.eSCGameObjectStateZero,false);
					if(gameObject != null)
					{
						gameObject.Release();
					}	
				}
			}
			// UpdateDailyLoginBox runs whenever the bonus may be shown, including when a box
			// already existed.
			UpdateDailyLoginBox();
		}		
	}
	#endregion
}
}
