/*
 * Loads a dialog layout into the attached render element and gives it a full-screen background
 * control (tag 101909) that blocks touches behind the dialog and can close it on an outside tap.
 * Showing runs in a coroutine one frame later, either through a custom SCAnimator or a built-in
 * scale animation from a small start scale, while the background fades to mBGColor. Closing goes
 * through the tutorial handler, pops SCDialogManager's dialog list, plays the reverse scale and
 * ends in DialogHideComplete, which removes the element and resumes tile-map rendering once no
 * dialog is left. The static SCDialogManager.multiplicationFactor is raised on each load and
 * lowered on each close, and keys the lists that CheckAndEnableListsOfPreviousDialog re-enables.
 * The delegates set in Awake let other components replace setup, background-tap, can-close and
 * close behaviour. LoadEntityImageToElement fills item cells with entity textures and greys out
 * locked entities.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Neuron;
namespace StarChef
{
	/// <summary>
	/// Unity adds a CRenderElement alongside this component, so the GetComponent call in Awake can
	/// find one.
	/// </summary>
	[ RequireComponent( typeof( CRenderElement) ) ]
	public class SCDialogScene : MonoBehaviour
	{
		/// <summary>
		/// Sentinel for "no custom start point": while mDialogShowStartPoint equals (-1,-1), no
		/// anchor point and no scale path are applied on show or hide.
		/// </summary>
		public static readonly CPoint SC_DIALOG_DEFAULT_PT = new CPoint( -1, -1 );
		/// <summary>
		/// The built-in show animation scales from this value up to SC_DIALOG_SHOW_END_SCALE, and
		/// the hide scales back down; it is the default for mDialogStartScale.
		/// </summary>
		public static readonly CPoint SC_DIALOG_SHOW_START_SCALE = new CPoint( 0.3f, 0.3f );
		public static readonly CPoint SC_DIALOG_SHOW_END_SCALE =new CPoint( 1, 1 ); 

		public static readonly float SC_ITEM_LOAD_START_DELAY = 0.7f;
		public static readonly float SC_ITEM_LOAD_OFFSET_DELAY = 0.1f;
		public static readonly float SC_ITEM_LOAD_OFFSET_DELAY_SKIP = 1.3f;	
		/// <summary>
		/// Default show duration; the background fade uses 95% of it, so 0.55 s gives a 0.5225 s
		/// fade.
		/// </summary>
		public static readonly float SC_DIALOG_SHOW_SPEED = 0.55f;
		/// <summary>
		/// Default hide duration, and also the threshold in CloseDialog: a longer hide is advanced
		/// by this amount at once.
		/// </summary>
		public static readonly float SC_DIALOG_HIDE_SPEED = 0.001f;
		public static readonly float SC_DIALOG_BG_HIDE_SPEED = 0.01f;		
		internal CRenderElement renderElement;
		/// <summary>
		/// Names of textures loaded asynchronously by LoadEntityImageToElement;
		/// ReleaseLoadedTextures unloads them when the component is destroyed.
		/// </summary>
		protected internal List< string > mLoadedTextureNames;		
		protected CPoint mDialogShowStartPoint;
		/// <summary>
		/// Set in ShowDialog to the centre of the parent frame; CloseDialog reuses it as the start
		/// of the reversed scale path.
		/// </summary>
		protected CPoint mDialogShowEndPoint;		
		protected bool mAnimateShowHide;
		protected float mHideAnimDuration;
		/// <summary>
		/// True from Awake until DialogShowComplete runs.
		/// </summary>
		protected internal bool mIsDialogLoading;
		/// <summary>
		/// Read only when the background control is built in LoadSchemaForScene or SetupChilds, so
		/// it has to be set before those calls to attach the tap handlers.
		/// </summary>
		protected bool mCanCloseDialogForOutsideTap;
		protected bool mPauseRenderMapOnDialogDisplay;
		/// <summary>
		/// Colour that the background control animates toward in DialogShowWillStart.
		/// </summary>
		protected CRect mBGColor;
		protected internal CRenderScene mParentScene;
		/// <summary>
		/// When set, ShowDialog starts this animator instead of building its own scale animation.
		/// </summary>
		protected SCAnimator mShowAnimator;
		protected CPoint mDialogStartScale;
		protected float mShowAnimDuration;
		internal event Neuron.AniamtionHandler m_DialogShowWillStart;
		internal event Neuron.AniamtionHandler m_DialogShowComplete;
		internal event Neuron.AniamtionHandler m_DialogHideComplete;			
		internal CControlElement.TouchHandler m_TouchBeginHandler;
		internal CControlElement.TouchHandler m_TouchEndHandler;
		/// <summary>
		/// Replaceable behaviours; Awake points setup at SetupScene and both background tap and
		/// close at CloseDialog.
		/// </summary>
		internal SetupSceneOverride m_SetupScene;
		internal DialogBGTapHandleOverrride m_BGTapHandle;
		/// <summary>
		/// Left null by Awake, which makes CanCloseDialog return true.
		/// </summary>
		internal CanCloseDialogOverride m_CanCloseDialog;	
		internal CloseDialogOverride m_CloseDialog;
		/// <summary>
		/// Changing this after the background control exists does not add or remove its tap
		/// handlers.
		/// </summary>
		public bool CanCloseDialogForOutsideTap {
			get { return mCanCloseDialogForOutsideTap; }
			set { mCanCloseDialogForOutsideTap = value; }
		}
		public bool PauseRenderMapOnDialogDisplay {
			get { return mPauseRenderMapOnDialogDisplay; }
			set { mPauseRenderMapOnDialogDisplay = value; }
		}		
		/// <summary>
		/// Sets every default before any other method runs, and routes the element's touch-began
		/// check to CanHandleTouchesBegan.
		/// </summary>
		void Awake()
		{
			renderElement = this.GetComponent<CRenderElement>();
			mLoadedTextureNames = new List<string>();
			mDialogShowStartPoint = CGeometry.CPointMake( -1, -1 );
			mDialogShowStartPoint = CGeometry.CPointMake( -1, -1 );
			mBGColor = CGeometry.CRectMake( 0, 0, 0, 0.725f );
			mIsDialogLoading = true;			
			mHideAnimDuration = SC_DIALOG_HIDE_SPEED;
			mCanCloseDialogForOutsideTap = false;
			mPauseRenderMapOnDialogDisplay = true;
			mShowAnimator = null;
			mShowAnimDuration = SC_DIALOG_SHOW_SPEED;
			mDialogStartScale = SC_DIALOG_SHOW_START_SCALE;
			
			m_DialogShowWillStart = null;
			m_DialogShowComplete = null;
			m_DialogHideComplete = null;		
			
			renderElement.m_CanHandleTouchBegninOverride = new TouchHandlerOverride(CanHandleTouchesBegan);
			m_SetupScene = new SetupSceneOverride(SetupScene);
			m_BGTapHandle = new DialogBGTapHandleOverrride(CloseDialog);
			m_CanCloseDialog = null;
			m_CloseDialog = new CloseDialogOverride(CloseDialog);
		}	
		public void SetBGColor( CRect inColor )
		{
			mBGColor = inColor;
		}
		public CRect GetBGColor( )
		{
			return mBGColor;
		}
		/// <summary>
		/// Toggles the background control; with it inactive, touches are no longer blocked by it.
		/// Does nothing if no background exists yet.
		/// </summary>
		public void SetModal( bool inVal )
		{
			CControlElement control = renderElement.ChildWithTag<CControlElement>( 101909 );
			if ( control != null )
			{
				control.SetIsActive( inVal );
			}
		}
		/// <summary>
		/// Reports true when no background control exists.
		/// </summary>
		public bool IsModal( )
		{
			bool toReturn = true;
			CControlElement control = renderElement.ChildWithTag<CControlElement>( 101909 );
			if ( control != null )
			{
				toReturn = control.GetIsActive( );
			}
			return toReturn;
		}				
		/// <summary>
		/// The animator is pointed at this dialog's render element, so its animations act on the
		/// dialog itself.
		/// </summary>
		public void SetShowAnimator( SCAnimator inAnimator )
		{
			mShowAnimator = inAnimator;
			if ( mShowAnimator != null )
			{
				mShowAnimator.SetAnimationReceiver( renderElement );
			}
		}
		public SCAnimator GetShowAnimator( )
		{
			return mShowAnimator;
		}	
		/// <summary>
		/// Picks the z order and sorting layer, loads the schema into this element and adds the
		/// background control. On non-iPad devices the z order is offset by the top menu's z order;
		/// z orders of 40 and below then use "AboveTopMenu", and higher ones use the mapped name.
		/// For example, inZOrder 30 gives "AboveTopMenu" on a phone but "StoreScenes" on an iPad,
		/// while 75 gives "DefaultUIDialog" on both.
		/// </summary>
		public void LoadSchemaForScene( CRenderScene inParentElement, string inSchemaName, int inTag, int inZOrder )
		{
			float actualZOrder = inZOrder;
			string sortingLayerName = "StoreScenes";
			if( !SCUtilities.IsDeviceIPad( ) )
			{
				/*
				 * For the iPhone we want to ensure that all the dialog that are spawned don't use the 
				 * Sorting Layer: TopMenu1, TopMenu2/AboveTopMenu. This was not possible to enforce for the IPad since 
				 * we are using the same ZOrder as the IPhone. So we fudge the ZOrders on the IPhone.
				 */
				actualZOrder = actualZOrder + SCUserInterfaceManager.Instance( ).GetUITopMenuZOrder( );
				if( !SCDialogScene.IsSortingLayerAboveTopMenuLayer( inZOrder ) )
				{
					sortingLayerName = "AboveTopMenu";
				}
				else
				{
					sortingLayerName = GetSortingLayerNameForZorder( inZOrder );
				}
			}
			else
			{
				sortingLayerName = GetSortingLayerNameForZorder( inZOrder );
				/*
				 * Since on the IPad we have separate Sorting layers for the different dialogs we don't perform any
				 * of the ZOrder fudging that we do on the iPhone. So we simply load off the ZOrder that was passed in.
				 */
			}
			
			mParentScene = inParentElement;
			// The schema fills the element first; the following calls then clear its own graphics
			// and colour so the root draws nothing, and overwrite its tag and z order.
			SCSchemaManager.Instance.LoadSceneSchemaForElement( renderElement, inParentElement, inSchemaName );
			renderElement.ClearGraphics( );
			renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
			renderElement.SetTag( inTag );
			renderElement.SetZOrder( actualZOrder );
			// Each load raises this shared counter by one; CloseDialog lowers it after re-enabling
			// the lists stored under the old value.
			SCDialogManager.multiplicationFactor = SCDialogManager.multiplicationFactor + 1;
			bool foundEle = false;
			// A background is built only when the schema did not already supply a control tagged
			// 101909.
			CControlElement modalControl = renderElement.ChildWithTag<CControlElement>( 101909 );
			if ( modalControl == null && !foundEle )
			{
				CSize screenSize = SCUserInterfaceManager.Instance( ).GetUIScreenSize( );
				CRect frame = renderElement.GetFrame( );
				modalControl = SCUnityAnimationController.Instance().GetClonedControlElement( false );
				// Screen-sized and centred on the dialog: a 600x400 dialog on a 1024x768 screen
				// gives origin (-212, -184) and size 1024x768.
				modalControl.renderElement.SetFrame( CGeometry.CRectMake( ( frame.size.width - screenSize.width ) / 2, ( frame.size.height - screenSize.height ) / 2, screenSize.width, screenSize.height ), false ); 
				// Here the background sits at z order 1, while SetupChilds uses -10.
				modalControl.renderElement.SetZOrder( 1f );
				modalControl.renderElement.SetTag( 101909 );				
				modalControl.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
				modalControl.SetIsActive( true );
				// Handlers are attached only if outside-tap closing is already enabled at this
				// moment.
				if ( mCanCloseDialogForOutsideTap == true )
				{
					modalControl.AddTarget( new CControlElement.TouchHandler( HandleTouchBeginEvent ), CTouchEventType.CTouchBegin );
					modalControl.AddTarget( new CControlElement.TouchHandler( HandleTouchEndEvent ), CTouchEventType.CTouchEnd );
				}

				modalControl.renderElement.SetName( "DLG_BG" );
				renderElement.AddChild( modalControl.renderElement );
				modalControl.renderElement.Release( );
			}
			renderElement.UpdateSortingLayer( sortingLayerName );
		}
		/// <summary>
		/// Adds the same background control as LoadSchemaForScene, without loading a schema,
		/// changing the counter or setting a sorting layer; this version places the background at z
		/// order -10.
		/// </summary>
		public void SetupChilds( CRenderScene inParentElement )
		{
			bool foundEle = false;
			CControlElement modalControl = renderElement.ChildWithTag<CControlElement>( 101909 );
			if ( modalControl == null && !foundEle )
			{
				CSize screenSize = SCUserInterfaceManager.Instance( ).GetUIScreenSize( );
				CRect frame = renderElement.GetFrame( );
				modalControl = SCUnityAnimationController.Instance().GetClonedControlElement( false );
				modalControl.renderElement.SetFrame( CGeometry.CRectMake( ( frame.size.width - screenSize.width ) / 2, ( frame.size.height - screenSize.height ) / 2, screenSize.width, screenSize.height ), false ); 
				modalControl.renderElement.SetZOrder( -10f );
				modalControl.renderElement.SetTag( 101909 );
				modalControl.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
				modalControl.SetIsActive( true );
				if ( mCanCloseDialogForOutsideTap == true )
				{
					modalControl.AddTarget( new CControlElement.TouchHandler( HandleTouchBeginEvent ), CTouchEventType.CTouchBegin );
					modalControl.AddTarget( new CControlElement.TouchHandler( HandleTouchEndEvent ), CTouchEventType.CTouchEnd );
				}
				modalControl.renderElement.SetName( "DLG_BG" );
				renderElement.AddChild( modalControl.renderElement );
				modalControl.renderElement.Release( );
			}
		}		
		/// <summary>
		/// Runs SetupScene unless another component has replaced or cleared the delegate.
		/// </summary>
		public void CallSetupSceneOverride( )
		{
			if ( m_SetupScene != null )
			{
				m_SetupScene( );
			}
		}		
		/// <summary>
		/// Unloads the textures recorded by LoadEntityImageToElement.
		/// </summary>
		public void OnDestroy( )
		{
			renderElement = null;
			ReleaseLoadedTextures( );
		}
		/// <summary>
		/// Hides the dialog and centres it on screen, keeping its existing origin as an offset: a
		/// 600x400 frame at (0,0) on a 1024x768 screen moves to (212,184).
		/// </summary>
		public void SetupScene( )
		{			
			renderElement.SetIsVisible( false );
			CSize screenSize = SCUserInterfaceManager.Instance( ).GetUIScreenSize( );
			CRect currentFrame = renderElement.GetFrame( );
			currentFrame.origin = CGeometry.CPointMake( ( screenSize.width - currentFrame.size.width ) / 2 + currentFrame.origin.x,
			                                            ( screenSize.height - currentFrame.size.height ) / 2 + currentFrame.origin.y );
			renderElement.SetFrame( currentFrame, false );
		}				
		/// <summary>
		/// The anchor point comes from mDialogShowStartPoint, set through SetDialogShowStartPoint.
		/// The map is paused here with CanRender(false, false), and DialogShowWillStart pauses it
		/// again with CanRender(false, true) when the dialog becomes visible.
		/// </summary>
		public void ShowSceneFromPoint( bool shouldAnimate, CPoint inStartPoint )
		{			
			mAnimateShowHide = shouldAnimate;
			renderElement.SetIsVisible( false );
			if ( CGeometry.CPointEqualToPoint( mDialogShowStartPoint, SC_DIALOG_DEFAULT_PT ) == false )
			{
				renderElement.SetAnchorPoint( mDialogShowStartPoint );
			}
			if ( mPauseRenderMapOnDialogDisplay == true )
			{
				SCGameObjectManager.Instance.GetTileMapScene( ).CanRender( false, false );
			}
			CCoroutineCreator.Instance( ).MakeCoroutine( ShowDialog( ) );
		}
		/// <summary>
		/// Animates by default.
		/// </summary>
		public void ShowSceneFromPoint( )
		{
			ShowSceneFromPoint( true, new CPoint( -1, -1 ) );
		}
		public void ShowSceneFromPoint( bool shouldAnimate )
		{
			ShowSceneFromPoint( shouldAnimate, new CPoint( -1, -1 ) );
		}
		public void HandleButtonAction( int inButtonTag )
		{
		}
		/// <summary>
		/// Returns true unless an override says otherwise.
		/// </summary>
		public bool CanCloseDialog( )
		{
			bool canCloseResult = true;
			if ( m_CanCloseDialog != null )
			{
				canCloseResult = m_CanCloseDialog( );
			}
			return canCloseResult;
		}
		/// <summary>
		/// Goes through the replaceable delegate, which Awake sets to CloseDialog.
		/// </summary>
		public void CloseTheDialog( )
		{
			if ( m_CloseDialog != null )
			{
				m_CloseDialog( );
			}
		}
		/// <summary>
		/// Does nothing unless the tutorial handler allows it. It re-enables the lists hidden for
		/// the current counter value, then lowers the counter and removes one entry from the dialog
		/// list before hiding. The entry is chosen by position, not by matching this dialog.
		/// </summary>
		public void CloseDialog( )
		{
			bool canCloadeResult = SCTutorialManager.Instance( ).GetTutorialHandler().CanCloseDialog(this);
			if (canCloadeResult)
			{						
				CheckAndEnableListsOfPreviousDialog (SCDialogManager.multiplicationFactor); 
				SCDialogManager.multiplicationFactor = SCDialogManager.multiplicationFactor - 1;
				if ( SCDialogManager.mDialogList.Count > 0 ) {
					uint tutorialStep = SCTutorialManager.Instance( ).mCurrentTutorialStep;
					// Usually the last, most recently added entry is removed. In these tutorial
					// steps, and in two of them only with more than one dialog listed and a check
					// on the dialog's component type, the first entry is removed instead.
					if ( tutorialStep == (uint)SCTutorialNumbers.TUTORIAL_STEP_DAILY_BONUS_SHOWN ||
						tutorialStep == (uint)SCTutorialNumbers.TUTORIAL_STEP_TOP_MENU_GUIDE_CLOSED ||
					    ( tutorialStep == (uint)SCTutorialNumbers.TUTORIAL_COLLECT_REWARD_CLOSED && SCDialogManager.mDialogList.Count > 1 && ( !renderElement.HasComponent<SCOutOfCurrencyDialog>( ) && !renderElement.HasComponent<SCStorageFullDialog>( ) ) ) ||
					    ( tutorialStep == (uint)SCTutorialNumbers.TUTORIAL_DUMPSTER_BUTTON_ENABLED && SCDialogManager.mDialogList.Count > 1 && renderElement.HasComponent<SCOutOfCurrencyDialog>( ) ) ) {
						SCDialogManager.mDialogList.RemoveAt( 0 );
					} else {
						SCDialogManager.mDialogList.RemoveAt( SCDialogManager.mDialogList.Count - 1 );
					}
				}
				// Clears any animation still running, such as an unfinished show, so the hide
				// starts from a clean state.
				renderElement.RemoveAllAnimations( );
				if ( mAnimateShowHide == true )
				{
					// The dialog and its background become transparent at once; only the scale is
					// animated on hide.
					renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
					CRenderElement modalControl = renderElement.ChildWithTag( 101909 );
					if ( modalControl != null )
					{
						modalControl.SetColor( SCDefaults.SC_CLEAR_COLOR );
					}
					CScaleAnimation scaleAnim = new CScaleAnimation( );
					// Reverse of the show animation, from full size down to the start scale; with
					// the default 0.001 s duration this is effectively instant.
					scaleAnim.Init( mHideAnimDuration, SC_DIALOG_SHOW_END_SCALE, mDialogStartScale );
					if ( CGeometry.CPointEqualToPoint( mDialogShowStartPoint, SC_DIALOG_DEFAULT_PT ) == false )
					{
						scaleAnim.SetScalePaths( mDialogShowEndPoint, mDialogShowStartPoint );
					}
					scaleAnim.SetHandlerTarget( this );
					scaleAnim.SetAnimationDidEndSelector( new Neuron.AniamtionHandler( DialogHideComplete ) );
					CEaseQuintOut easeObj = new CEaseQuintOut( );
					scaleAnim.SetEase( easeObj );
					scaleAnim.AlwaysPlay = true;
					renderElement.AddAnimation( scaleAnim );
					// For a longer hide, one small step is applied at once and the element is
					// updated, so the first frame of the hide shows without waiting for the next
					// update.
					if ( mHideAnimDuration > SC_DIALOG_HIDE_SPEED )
					{
						scaleAnim.UpdateAnimation( SC_DIALOG_HIDE_SPEED );
						CRenderElement.UpdateElement( renderElement );
					}
				}
				else
				{
					// Without animation the hide completes immediately, with no animation object.
					DialogHideComplete( null );
				}
			}
		}
		/// <summary>
		/// Waits until the end of the frame so the closed dialog is gone before checking whether
		/// any dialog is still showing; the tile map renders again only when none is.
		/// </summary>
		public IEnumerator DelayedCanRenderForClose( )
		{
			yield return new WaitForEndOfFrame( );
			SCUserInterfaceManager.Instance().GetUserInterfaceScene( ).UpdateBottomBarControl( );
			if ( SCDialogManager.Instance.IsAnyDialogShowing( ) == false )
			{
				SCGameObjectManager.Instance.GetTileMapScene( ).CanRender( true, false );
			}
			yield return null;
		}
		/// <summary>
		/// Claims a touch only while the dialog is visible, and tests only the first touch.
		/// </summary>
		public bool CanHandleTouchesBegan( List< CTouch > inTouches, CEvent events )
		{
			bool toReturn = false;
			if ( ( inTouches.Count > 0 ) && ( renderElement.IsVisible( ) ) )
			{
				CRect rect = renderElement.GetTouchRect( );
				CSize screenSize = CGameManagerWrapper.GetScreenSize( );
				// These lines reduce to the screen size: width + screenWidth - width =
				// screenWidth. The origin stays that of the touch rect, so a rect at (212,184) on
				// a 1024x768 screen becomes (212,184,1024,768).
				rect.size.width = rect.size.width + screenSize.width - rect.size.width;
				rect.size.height = rect.size.height + screenSize.height - rect.size.height;
				toReturn = CGeometry.CRectContainsPoint( rect, inTouches[ 0 ].currentPoint );
			}
			return toReturn;
		}
		public void UpdateScene( object inObject = null )
		{
		}
		/// <summary>
		/// Expects a CRenderElement whose info holds an SCGameEntity. The info is cleared straight
		/// away, so a second call on the same element does nothing.
		/// </summary>
		public void LoadEntityImageToElement( object inObj )
		{			
			CRenderElement ele = (CRenderElement) inObj;
			if ( ele != null && ele.GetInfo() != null) {
				ele.SetColor( SCDefaults.SC_CLEAR_COLOR );
				SCGameEntity entity =(SCGameEntity) ele.GetInfo( );
				ele.SetInfo(null);
				ele.SetName("ELE");				
				uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				int entityUnlockStarRatingLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel((int)entity.GetEntityID());
				int currentStarRatingLevel = (int)SCUserDetailsManager.Instance.GetStarRating(); 
				int entityUnlockLevel = (int)SCGameStateManager.Instance.GetGameEntityUnlockLevel(entity);
				bool isUnlocked = false;
				// A non-zero star-rating unlock level takes priority over the level requirement; a
				// zero star level falls back to comparing the entity unlock level with the user
				// level.
				if(entityUnlockStarRatingLevel!=0 && entityUnlockStarRatingLevel<=currentStarRatingLevel)
				{
					isUnlocked = true;
				}
				else if(entityUnlockStarRatingLevel==0 && entityUnlockLevel<=currentLevelNumber)
				{
					isUnlocked = true;
				}
				
				// For actors of subtype 5 the earlier result is replaced: these ids stay locked
				// until their conditions hold, and any other such actor counts as unlocked.
				if(entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor && entity.GetEntitySubType() == 5)
				{
					List<SCGameObject> waiterGameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
					if(entity.GetEntityID() == 6025 && waiterGameObjects.Count < SCGameVariablesConfigManager.Instance().GetTableCntToUnlktirdWaiter())
					{
						isUnlocked = false;
					}
					else if(entity.GetEntityID() == 6015 && waiterGameObjects.Count < 4)
					{
						isUnlocked = false;
					}
					else if(entity.GetEntityID() == 6020 && SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() <= 0)
					{
						isUnlocked = false;
					}
					else
					{
						isUnlocked = true;
					}
				}
				
				// Constructed level minus one, so a constructed level of 0 or 1 keeps entity 1021,
				// or an entity whose first associated item is 1021, locked.
				int gardenlevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel()-1;
				if(gardenlevel <= 0)
				{
					if((entity.GetAssociatedItems().Count > 0 && entity.GetAssociatedItems()[0].mItemID == 1021) || entity.GetEntityID() == 1021)
					{
						isUnlocked=false;
					}
				}
				
				// Removes any child tagged 101910 left from an earlier fill.
				CRenderElement modalControl = ele.ChildWithTag( 101910 );
				if ( modalControl != null)
				{
					modalControl.RemoveFromParent( );
				}
				if ( entity.GetEntityType( ) != SCGameEntityTypes.eSCGameEntityTypeRecipe )
				{
					// Builds a name of the form "a_<type>_<id>_<image>.texture"; recipes skip this
					// and are drawn by FillRecipeForElement instead.
					string textureName =  CUtilities.CStringWithFormat( "a_%d_%d_%s.texture", entity.GetEntityType( ), entity.GetEntityID( ), entity.GetImageName(0) );
					Texture2D texObj = CTextureManager.Instance( ).LoadTextureWithFile( textureName, TextureAlpha.TextureAlphaHigh );
					if ( texObj == null )
					{
						// When the texture is not loaded, a transparent placeholder of the cell's
						// size is added and the texture is fetched in a coroutine.
						CRect elementFrame = ele.GetFrame( );
						elementFrame.origin.x = 0;
						elementFrame.origin.y = 0;
						CRenderElement snapEle = SCUnityAnimationController.Instance().GetClonedRenderElement( false );
						snapEle.SetFrame( elementFrame, false );
						snapEle.SetTextureSizeToTex( false );
						snapEle.SetName( "snapEle" );
						snapEle.UpdateSortingLayer( ele.SortingLayer );
						snapEle.UpdateSortingOrder( 2 );
						snapEle.SetColor( SCDefaults.SC_CLEAR_COLOR );
						bool setVal = false;
						// If extension-named textures are already on, "_100" is inserted before
						// the extension, so "a_2_300_img.texture" becomes
						// "a_2_300_img_100.texture". Otherwise the global flag is switched on for
						// retina or iPad devices and turned back off in the callback.
						if ( CGameManagerWrapper.IsExtensionNameTexturesSet( ) == true )
						{
							textureName = CUtilities.StringByDeletingPathExtenstion( textureName ) + "_100." + CUtilities.PathExtension( textureName );
						}
						else
						{
							setVal = ( SCUtilities.IsRetina( ) || SCUtilities.IsDeviceIPad( ) );
							CGameManagerWrapper.SetUseExtensionNameTextures( setVal );
						}

						CCoroutineCreator.Instance( ).StartCoroutine( SCGameObjectManager.Instance.GetTextureForGameObject( (Texture2D outTexObj) =>
						                                                                       	{
							// Recorded so ReleaseLoadedTextures can unload it later.
							mLoadedTextureNames.Add( outTexObj.name );
							if ( setVal == true )
							{
								CGameManagerWrapper.SetUseExtensionNameTextures( false );
							}
							// The placeholder is discarded once the real texture arrives.
							snapEle.RemoveAllChilds( false );
							snapEle.Release( );
							if ( ele != null )
							{
								ele.SetColor( SCDefaults.SC_WHITE_COLOR );
								ele.UseTexture( outTexObj );
								ele.SetGrayScale( !isUnlocked );
							}
							return;
						}, snapEle, entity, textureName, isUnlocked, false ) );
					}
					else
					{
						ele.SetColor( SCDefaults.SC_WHITE_COLOR );
						ele.UseTexture( texObj );
						ele.SetGrayScale( !isUnlocked );
					}
				} 
				else
				{
					// Recipes are drawn in their completed cook state through FillRecipeForElement
					// rather than from a single texture.
					ele.ReduceSubZorderLevel( );
					ele.SetColor( SCDefaults.SC_CLEAR_COLOR );
					SCGameObjectManager.Instance.FillRecipeForElement( ele, ( int )entity.GetEntityID( ), SCCookStates.eSCCookStateComplete, true );
					ele.SetGrayScale( !isUnlocked );
				}
			}
		}		
		/// <summary>
		/// Same teardown as DialogHideComplete, but it raises no hide event and does not start the
		/// coroutine that resumes tile-map rendering.
		/// </summary>
		public void DialogBgHideComplete( )
		{
			SCDialogManager.Instance.EndedHidingDialogWithTag( renderElement.GetTag( ) );
			renderElement.SetIsVisible( false );
			renderElement.RemoveFromParent( );
			CTextureManager.Instance( ).UnloadUnusedTextures( );	
			SCUserInterfaceManager.Instance().GetUserInterfaceScene( ).UpdateBottomBarControl( );
		}
		public void HandleTouchBeginEvent( CControlElement inTarget )
		{
		}
		/// <summary>
		/// Acts only when the tapped control is the background (tag 101909); the default handler is
		/// CloseDialog, which still asks the tutorial handler first.
		/// </summary>
		public void HandleTouchEndEvent( CControlElement inTarget )
		{
			CControlElement touched = inTarget.gameObject.GetComponent< CControlElement >( );
			int tag = touched.renderElement.GetTag( );		
			if ( tag == 101909 )
			{
				m_BGTapHandle( );
			}
		}		
		public void SetAnimateShowHide( bool inVal )
		{
			mAnimateShowHide = inVal;
		}
		public void SetHideAnimDuration( float inVal )
		{
			mHideAnimDuration = inVal;
		}		
		public void SetShowAnimDuration( float inVal )
		{
			mShowAnimDuration = inVal;
		}
		public void SetCloseDialogForOutsideTap( bool inVal )
		{
			mCanCloseDialogForOutsideTap = inVal;
		}
		public void SetDialogShowStartPoint( CPoint inPoint )
		{
			mDialogShowStartPoint = inPoint;
		}
		public void SetDialogShowStartScale( CPoint inPoint )
		{
			mDialogStartScale = inPoint;
		}
		/// <summary>
		/// Makes the dialog visible and starts the background fade. The background is scaled by 3
		/// divided by the start scale: with 0.3 it is scaled about 10x, so against the dialog's 0.3
		/// scale it still covers three screens.
		/// </summary>
		public void DialogShowWillStart( object inObject )
		{
			if ( renderElement != null )
			{
				renderElement.SetIsVisible( true );
				if ( mPauseRenderMapOnDialogDisplay == true )
				{
					SCGameObjectManager.Instance.GetTileMapScene( ).CanRender( false, true );
				}
				CRenderElement modalControl = renderElement.ChildWithTag( 101909 );
				if ( modalControl != null )
				{
					CPoint startScale = mDialogStartScale;
					modalControl.SetScaleValue( CGeometry.CPointMake( 1 / startScale.x * 3, 1 / startScale.y * 3 ) );
					CColorAnimation colorAnim = new CColorAnimation( );
					colorAnim.Init( mShowAnimDuration * 0.95f, mBGColor );
					colorAnim.SetEase( new CEaseQuadIn( ) );
					modalControl.AddAnimation( colorAnim );
					colorAnim.AlwaysPlay = true;
				}
				if ( m_DialogShowWillStart != null )
				{
					m_DialogShowWillStart( (CAnimation) inObject );
				}
			}
		}
		/// <summary>
		/// Resets the background to scale 1 now that the dialog is at full size, and marks loading
		/// as finished.
		/// </summary>
		public void DialogShowComplete( object inObject )
		{
			if ( renderElement != null )
			{
				CRenderElement modalControl = renderElement.ChildWithTag( 101909 );
				if ( modalControl != null )
				{
					modalControl.SetScaleValue( CGeometry.CPointMake( 1, 1 ) );
				}
				mIsDialogLoading = false;
				if ( m_DialogShowComplete != null )
				{
					m_DialogShowComplete( (CAnimation) inObject );
				}
			}
		}	
		/// <summary>
		/// The hide event fires before the element is removed, so handlers still see it in place;
		/// the tag is read before RemoveFromParent.
		/// </summary>
		public void DialogHideComplete( CAnimation cAnimation )
		{					
			if ( m_DialogHideComplete != null )
			{
				m_DialogHideComplete( cAnimation );
			}
			SCDialogManager.Instance.EndedHidingDialogWithTag( renderElement.GetTag( ) );
			renderElement.SetIsVisible( false );
			renderElement.RemoveFromParent( );
			CCoroutineCreator.Instance( ).MakeCoroutine( DelayedCanRenderForClose( ) );
			CTextureManager.Instance( ).UnloadUnusedTextures( );
		}
		/// <summary>
		/// Runs at the end of the frame after ShowSceneFromPoint. The manager is told the dialog is
		/// showing before any animation starts.
		/// </summary>
		IEnumerator ShowDialog( )
		{
			yield return new WaitForEndOfFrame( );
			if ( renderElement != null )
			{
				SCDialogManager.Instance.StartedShowingDialogWithTag( renderElement.GetTag( ) );
				if ( mAnimateShowHide == true )
				{
					if ( mShowAnimator != null )
					{
						mShowAnimator.SetWillStartSelector( new SCAnimator.AniamtorHandler( DialogShowWillStart ) );
						mShowAnimator.SetDidEndSelector( new SCAnimator.AniamtorHandler( DialogShowComplete ) );
						mShowAnimator.Start( );
					}
					else
					{
						CScaleAnimation scaleAnim = new CScaleAnimation( );
						scaleAnim.Init( mShowAnimDuration, mDialogStartScale, SC_DIALOG_SHOW_END_SCALE );
						CEaseBase easeObj = new CEaseQuintIn( );
						scaleAnim.SetEase( easeObj );	
						if ( CGeometry.CPointEqualToPoint( mDialogShowStartPoint, SC_DIALOG_DEFAULT_PT ) == false )
						{
							// The scale path ends at the centre of the parent frame, or of the
							// dialog's own frame when it has no parent.
							CSize sceenSize = renderElement.GetFrame( ).size;
							if (renderElement.GetParentElement() != null) {
								sceenSize = renderElement.GetParentElement().GetFrame().size;
							}
							mDialogShowEndPoint = CGeometry.CPointMake( sceenSize.width / 2, sceenSize.height / 2 );
							scaleAnim.SetScalePaths( mDialogShowStartPoint, mDialogShowEndPoint );
						}
						scaleAnim.SetHandlerTarget( this );
						scaleAnim.SetAnimationWillStartSelector( new Neuron.AniamtionHandler( DialogShowWillStart ) );
						scaleAnim.SetAnimationDidEndSelector( new Neuron.AniamtionHandler( DialogShowComplete ) );
						scaleAnim.AlwaysPlay = true;
						renderElement.AddAnimation( scaleAnim );
					}
				}
				else
				{
					// Without animation both callbacks run at once, so the background jumps
					// straight to its final state.
					DialogShowWillStart( null );
					DialogShowComplete( null );
				}
			}
		}
		/// <summary>
		/// Each recorded name is unloaded as a texture and as a sprite, then the list is emptied.
		/// </summary>
		public void ReleaseLoadedTextures( )
		{
			for ( int i = 0; i < mLoadedTextureNames.Count; i++ )
			{
				CTextureManager.Instance( ).UnloadTextureWithFileName( mLoadedTextureNames[ i ], true );
				CTextureManager.Instance().UnloadSpriteByName( mLoadedTextureNames[ i ] );
			}
			mLoadedTextureNames.Clear( );
		}

		/// <summary>
		/// Deactivates the objects stored under this counter value but keeps the entry, so
		/// CheckAndEnableListsOfPreviousDialog can restore them.
		/// </summary>
		public void CheckAndHideListsOfPreviousDialog( int zOrderMultiplicationFactor) {
			if (SCDialogManager.mLists.ContainsKey (zOrderMultiplicationFactor)) {
				foreach ( UnityEngine.GameObject gameObject in SCDialogManager.mLists[zOrderMultiplicationFactor]) {
					gameObject.SetActive(false);
				}
			}
		}
		/// <summary>
		/// Reactivates the stored objects, skipping destroyed ones, marks their render elements
		/// dirty so they redraw, then drops the entry.
		/// </summary>
		public void CheckAndEnableListsOfPreviousDialog( int zOrderMultiplicationFactor) {
			if (SCDialogManager.mLists.ContainsKey (zOrderMultiplicationFactor)) {
				foreach( UnityEngine.GameObject gameObject in SCDialogManager.mLists[zOrderMultiplicationFactor]) {
					if(gameObject != null) 
					{
						gameObject.SetActive(true);
						CRenderElement renderElement = gameObject.gameObject.GetComponent< CRenderElement >( );
						if(renderElement!=null) {
							renderElement.SetIsDirty(true);
						}
					}
				}
				SCDialogManager.mLists.Remove(zOrderMultiplicationFactor);
			}
		}
		/// <summary>
		/// Values not listed fall back to "TopMenu"; for example 35 maps to "TopMenu".
		/// </summary>
		public static string GetSortingLayerNameForZorder( int inZOrder )
		{
			string sortingLayerName = "TopMenu";
			switch( inZOrder )
			{
			case 10:
				sortingLayerName = "MainUILevel";
				break;
				
			case 20:
				sortingLayerName = "BottomMenu";
				break;

			case 29:
				sortingLayerName = "BelowStoreScenes";
				break;

			case 30:
				sortingLayerName = "StoreScenes";
				break;

			case 39:
				sortingLayerName = "BelowTopMenu";
				break;

			case 40:
				sortingLayerName = "TopMenu";
				break;

			case 50:
				sortingLayerName = "AboveTopMenu";
				break;
		
			case 60:
				sortingLayerName = "CollectionUI";
				break;

			case 70:
				sortingLayerName = "FBNativeAdDialog";
				break;
				
			case 75:
				sortingLayerName = "DefaultUIDialog";
				break;
				
			case 77:
				sortingLayerName = "ChildUIDialog";
				break;
				
			case 80:
				sortingLayerName = "TutorialDialog";
				break;
				
			case 90:
				sortingLayerName = "InAppScene";
				break;
				
			case 95:
				sortingLayerName = "AboutScene";
				break;
				
			case 100:
				sortingLayerName = "InMaskElement";
				break;
			
			case 120:
				sortingLayerName = "CollectionAnim";
				break;
				
			case 130:
				sortingLayerName = "CollectionAnimTop";
				break;

			case 140:
				sortingLayerName = "AnimationElement";
				break;
			}
			return sortingLayerName;
		}
		/// <summary>
		/// Strictly greater: 40 itself returns false.
		/// </summary>
		public static bool IsSortingLayerAboveTopMenuLayer( int inZOrder )
		{
			bool isAboveTopMenu = false;
			if( inZOrder > 40 )
			{
				isAboveTopMenu = true;
			}
			return isAboveTopMenu;
		}

		/// <summary>
		/// Kinds of dialogs by how they load; the value is the z order they load at.
		/// </summary>
		public enum DialogType
		{
			/// <summary>
			/// 90 is the z order that GetSortingLayerNameForZorder maps to "InAppScene".
			/// </summary>
			eSCDialogTypeNoReset = 90
		}
	}
}
