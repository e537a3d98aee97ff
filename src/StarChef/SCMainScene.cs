/*
 * Runs the game's main scene: it builds a tile-map render scene and a UI render scene beneath
 * itself, shows a loading overlay, and steps startup through server time, game config and user
 * state. UpdateMainScene, registered as the CTimeManager update delegate, polls manager flags
 * together with mLoadUnloadConfig, mLoadUnloadScene, mIsRequestedForConfig and
 * mIsInitialLoadStageDone to decide the next step. SyncToServerTimeAndWaiteForID resets those same
 * fields to restart loading after a resume or a time difference. Once everything is loaded,
 * GameUserStateLoadingCompleted and then LoadingComplete run; the latter fades the overlay, and
 * LoaderDidFaded releases it. Touch and pinch input goes to CRenderMultipleScene, and native alert
 * results are dispatched by their stored tag.
 */
using UnityEngine;
using System.Collections;
using System;
using Neuron;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent(typeof(CRenderMultipleScene))]
	public class SCMainScene : MonoBehaviour
	{
		/// <summary>
		/// Render components of this GameObject, fetched in Awake; renderScene is also where the
		/// schema-build hook is installed.
		/// </summary>
		internal CRenderElement renderElement;
		internal CRenderScene renderScene;
		internal CRenderMultipleScene renderMultipleScene;

		/// <summary>
		/// Loading overlay built by LoadIntroScene. It stays non-null while loading is shown, and
		/// LoaderDidFaded clears it once the fade-out ends. Several methods check it against null
		/// before touching the progress bar or text.
		/// </summary>
		protected CControlElement mInitialLoadingElelment = null;
		/// <summary>
		/// Set once the profile or config request has been issued, so UpdateMainScene does not send
		/// it again on every tick. It is cleared again when the initial load stage completes.
		/// </summary>
		protected bool mIsRequestedForConfig = false;
		/// <summary>
		/// Set by ShowLoadScene and on a time difference. UpdateMainScene then waits until the user
		/// state is saved and calls LoadUnloadScene(false). While it is set, the completion branch
		/// is blocked.
		/// </summary>
		protected bool mLoadUnloadScene = false;
		/// <summary>
		/// Starts true in Awake. It allows exactly one LoadUnloadScene(true) per load cycle when a
		/// config update is pending. Sync paths set it back to true to permit another cycle.
		/// </summary>
		protected bool mLoadUnloadConfig;
		/// <summary>
		/// One-shot request for an interstitial ad; LoadingComplete consumes and clears it.
		/// </summary>
		protected bool mCanShowAd = false;
		protected bool mIsLaunch = false;
		protected bool mIsFromBackground = false;
		protected string mMsg;
		protected string mLoadingStr;
		/// <summary>
		/// Guards the whole startup state machine in UpdateMainScene. Once true, only the
		/// progress-bar update runs until a sync or ShowLoadScene resets it.
		/// </summary>
		bool mIsInitialLoadStageDone = false;

		/// <summary>
		/// True while the topmost dialog's lists are disabled by LoadIntroScene. LoadingComplete
		/// re-enables them and clears the flag.
		/// </summary>
		protected bool isListElementDisabled = false;

		bool mIsFTUEPlayed;
		/// <summary>
		/// Current loading stage and its rounded percentage; SetLoadingStage keeps the two in step.
		/// Both drive the text in ShowLoadingText and the progress bar in UpdateMainScene.
		/// </summary>
		SCGameLoadingStage mLoadingStage;
		float mLoadingPercent;

		void Awake ()
		{
			renderElement = GetComponent<CRenderElement> ();
			renderScene = GetComponent<CRenderScene> ();
			renderMultipleScene = GetComponent<CRenderMultipleScene> ();
			// Lets the render scene call back into this class when it builds its UI, which creates
			// the child scenes below.
			renderScene.m_BuildUIFromSchemaHandler = BuildUIFromSchema;

			mIsRequestedForConfig = false;
			mInitialLoadingElelment = null;
			mLoadUnloadScene = false;
			mLoadUnloadConfig = true;
			mCanShowAd = false;		
			mIsLaunch = false;
			mIsFromBackground = false;
			mIsInitialLoadStageDone = false;
			mCanShowAd = false;
			isListElementDisabled = false;
			renderElement.SetIsDirty (true);

			//FTUE PLAY
			mIsFTUEPlayed = false;
			mLoadingStage = SCGameLoadingStage.eSCGameLoadingStageNone;
			mLoadingPercent = 0.0f;

			// Input arriving at this element is routed through the handlers below, which forward
			// it to the multiple-scene renderer.
			renderElement.m_TouchesBeganOverride = touchesBegan;
			renderElement.m_TouchesEndedOverride = touchesEnded;
			renderElement.m_TouchesMovedOverride = touchesMoved;
			renderElement.m_TouchesCancelledOverride = touchesCancelled;
			renderElement.m_PinchGestureOverride = PinchGestureDetected;
			// The native alerts' answers come to the main scene's alert handlers.
			Prime31.EtceteraAndroidManager.alertButtonClickedEvent += OnAlertFinish;
			// Registered for the lifetime of the object; no matching unsubscribe appears in this
			// class.
			Prime31.EtceteraAndroidManager.alertCancelledEvent += OnAlertCancel;
		}

		/// <summary>
		/// Creates the two child scenes in a fixed order: the tile map first at index 0, then the
		/// UI at index 1. GetTileMapScene and GetUIScene depend on those indices. The UI scene
		/// loads its schema, wires touch-end handling, clears its own graphics and gets a clear
		/// colour so only its children draw.
		/// </summary>
		public void BuildUIFromSchema (string inSchemaName)
		{
			SCTileMapScene mTileMapScene = new GameObject ().AddComponent <SCTileMapScene>();
			mTileMapScene.BuildUIFromSchema (string.Empty);
			renderMultipleScene.mRenderSceneList.Add (mTileMapScene.renderElement);
			mTileMapScene.renderElement.SetName ("SCTileMapScene");
			mTileMapScene.renderElement.SetParentElement (renderElement);
			mTileMapScene.renderElement.SetColor (CGeometry.CRectMake (0f, 0f, 0f, 0f));
			string sceneLayerStr = "MainUILevel";

			//UI Scene
			SCUserInterfaceScene mUIScene =  new GameObject ().AddComponent <SCUserInterfaceScene>();			
			mUIScene.renderElement.SortingLayer = sceneLayerStr;
			SCSchemaManager.Instance.LoadSceneSchemaForElement (mUIScene.renderElement, mUIScene.renderScene, "main_ui/main_menu");
			mUIScene.renderElement.UpdateChildList (null, mUIScene.HandleTouchEndEvent);
			mUIScene.renderElement.ClearGraphics ();
			mUIScene.renderElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
			mUIScene.BuildUIFromSchema (string.Empty);
			renderMultipleScene.mRenderSceneList.Add (mUIScene.renderElement);
			mUIScene.renderElement.SetName ("SCUserInterfaceScene");
			mUIScene.renderElement.SetParentElement (renderElement);
			renderElement.SetName ("SCMainScene");
			renderElement.ClearGraphics ();
			renderElement.SetColor (SCDefaults.SC_CLEAR_COLOR);

			//set parent name for tilemap scene
			CRenderScene mTileMapRenderScene = null;
			// Only runs once both child scenes exist. The tile-map scene, or its pivot parent when
			// one is needed, is moved under the object tagged "TileMap" if such an object is
			// present.
			if (renderMultipleScene.mRenderSceneList.Count > 1) {
				GameObject mTileMapRenderObj = GameObject.FindWithTag ("TileMap");
				if (null != mTileMapRenderObj) {
					mTileMapRenderScene = renderMultipleScene.mRenderSceneList [0].gameObject.GetComponent<CRenderScene> ();
					if (mTileMapRenderScene.renderElement.mParGONeeded) {
						mTileMapRenderScene.renderElement.mParGameObject.transform.SetParent (mTileMapRenderObj.transform);
					} else {
						mTileMapRenderScene.renderElement.gameObject.transform.SetParent (mTileMapRenderObj.transform);
					}					
				}
			}

			// A stored value above zero means the first-time tutorial has already been played on
			// this device.
			mIsFTUEPlayed = PlayerPrefs.GetInt ("is_played_ftue", 0) > 0;

			bool mIsRetina =  SCDeviceManager.Instance.IsRetina();
			bool mIsIPad = SCUtilities.IsDeviceIPad();
			// Extension-named textures are used only on devices that are both retina and iPad.
			CGameManagerWrapper.SetUseExtensionNameTextures ( mIsRetina && mIsIPad );

			mMsg = string.Empty;
			mLoadingStr =  CLocalizationManager.Instance ().GetLocalizedStringForKey ("LOADING");
			// From here on, UpdateMainScene runs on every time-manager tick and drives the loading
			// state machine.
			CTimeManager.Instance ().SetUpdateDelegate (this.UpdateMainScene);

		}

		/// <summary>
		/// Builds the loading overlay the first time it is called. Later calls only reactivate the
		/// existing overlay. In both cases the overlay is refreshed, and unused resources are
		/// released and collected afterwards.
		/// </summary>
		public void LoadIntroScene ()
		{
			if (null == mInitialLoadingElelment) {
				CRenderElement mLoadingIntroElement = SCSchemaManager.Instance.LoadScenePrefab ("main_ui/intro_scene", "Loading");
				mInitialLoadingElelment = mLoadingIntroElement.gameObject.AddComponent <CControlElement> ();
				mInitialLoadingElelment.SetIsActive (true);
				mLoadingIntroElement.SetScaleValue (CGeometry.CPointMake (1.0f, 1.0f));

				GameObject mParGO = renderElement.gameObject;


				// A copy of the dialog list is taken only for its count. If a dialog is showing,
				// the lists of the last one are taken out with depth 10, and isListElementDisabled
				// records that LoadingComplete must restore them.
				List<SCDialogScene> mDialogList = new List<SCDialogScene> (SCDialogManager.mDialogList);
				int mShowDialogCount = mDialogList.Count;
				if (mShowDialogCount > 0) {
					SCDialogManager.Instance.ExtractGameObjectsFromDialog (SCDialogManager.mDialogList [mShowDialogCount - 1], 10);
					isListElementDisabled = true;
				}
				// The overlay is attached to the same parent as this scene's pivot object, or as
				// this object when no pivot is needed, so it sits beside the scene instead of
				// inside it.
				if (renderElement.mParGONeeded) {
					mParGO = renderElement.GetPivotGameObject ();
				}

				if (mInitialLoadingElelment.renderElement.mParGONeeded) {
					mInitialLoadingElelment.renderElement.GetPivotGameObject ().transform.SetParent (mParGO.transform.parent);
				} else {
					mInitialLoadingElelment.renderElement.gameObject.transform.SetParent (mParGO.transform.parent);
				}

				// The overlay is scaled from UI space to screen space. For example, a 2048x1536
				// screen over a 1024x768 UI size gives a scale of 2 on each axis. The anchor is at
				// the origin so the scaled overlay grows from its corner.
				CSize mScreenSize = CGameManagerWrapper.GetScreenSize ();
				CSize mScaledSize =  SCUserInterfaceManager.Instance().GetUIScreenSize() ;
				CSize mScaleVal = new CSize{
					width = mScreenSize.width / mScaledSize.width, 
					height = mScreenSize.height / mScaledSize.height 
				};
				mInitialLoadingElelment.renderElement.SetScaleValue (CGeometry.CPointMake (mScaleVal.width, mScaleVal.height));
				mInitialLoadingElelment.renderElement.SetAnchorPoint (CGeometry.CPointZero);

				CRenderElement mBackElement = mInitialLoadingElelment.renderElement.ChildWithTag (11408, false);
				if (null != mBackElement) {
					mBackElement.SetIsVisible (false);
				}

				//Need to show localized value for the texts
				string mSelectedLang = SCUtilities.GetSelectedLanguage();
				// For Chinese or Japanese selection, the first image path of each listed child is
				// prefixed with the language folder. Children that are missing are skipped, and
				// elements without graphics are left unchanged.
				if (mSelectedLang.Contains ("zh-")) {
					int[] mTagLists = { 
						11400, 
						11401, 
						11425, 
						11424, 
						11405,
						11418,
						11281,
						11276,
						11280,
						11402,
						11417
					};
					for (int lIter = 0; lIter < mTagLists.Length; lIter++) {
						CRenderElement mTempElement = mInitialLoadingElelment.renderElement.ChildWithTag (mTagLists [lIter], false);
						if ( null != mTempElement) {
							List<string> mTempImgPath = mTempElement.GetGraphics ();
							if ( mTempImgPath.Count > 0 ) {
								mTempImgPath [0] = "zh-Hans.lproj/" + mTempImgPath [0] ;
							}
							mTempElement.SetGraphics ( mTempImgPath );
						}
					}
				} else if (mSelectedLang.Contains ("ja")) {
					int[] mTagLists = { 
						11400, 
						11401, 
						11404,
						11418,
						11281,
						11276,
						11280,
						11402,
						11417
					};
					for (int lIter = 0; lIter < mTagLists.Length; lIter++) {
						CRenderElement mTempElement = mInitialLoadingElelment.renderElement.ChildWithTag (mTagLists [lIter], false);
						if ( null != mTempElement) {
							List<string> mTempImgPath = mTempElement.GetGraphics ();
							if ( mTempImgPath .Count > 0) {
								mTempImgPath [0] = "ja.lproj/" + mTempImgPath [0];
							}
							mTempElement.SetGraphics ( mTempImgPath );
						}
					}
				}

				// mLoadingStr is the base text that ShowLoadingText appends the percentage to.
				// When visiting another chef it becomes the visit message, formatted with the
				// friend's name or the random-visit text if no name is known.
				mLoadingStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("LOADING");
				CTextImageElement connectingIndicator = mInitialLoadingElelment.renderElement.ChildWithTag<CTextImageElement> (6957, true);
				if (!SCUserStateManager.Instance.IsVisitingOthersRestaurent ()) {
					connectingIndicator.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("LOADING"));
				} else if ( SCUserStateManager.Instance.IsVisitingOthersRestaurent () && ! SCUserStateManager.Instance.IsReturningFromOthersRestaurent () ) {
					string mFriendName = SCUserStateManager.Instance.GetFriendName ();
					if ( mFriendName != string.Empty ) {
						string mTempLocalizationStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("VSIT_CHF");
						connectingIndicator.SetText ( CUtilities.CStringWithFormat (mTempLocalizationStr, mFriendName));
						mLoadingStr = CUtilities.CStringWithFormat (mTempLocalizationStr , mFriendName);
					} else {
						connectingIndicator.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("VSIT_CHF_RAND"));
						mLoadingStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("VSIT_CHF_RAND");
					}
				} else {
						connectingIndicator.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey("LOADING"));
				}
				connectingIndicator.SetFontWithSize ("Helvetica-Bold", (uint)(SCUtilities.IsDeviceIPad ()?20 : 12), true);
				connectingIndicator.SetFgColor (CGeometry.CRectMake (255.0f, 192.0f, 0.0f, 255.0f));
				// Whatever text was set above, the indicator now shows the connecting text.
				// mLoadingStr keeps the loading or visit string for the next ShowLoadingText call.
				string mConnectingStr = CLocalizationManager.Instance().GetLocalizedStringForKey("CONNECTING"); ;
				connectingIndicator.SetText (mConnectingStr +"...");

				CTextImageElement mAlertTipTittle = mInitialLoadingElelment.renderElement.ChildWithTag<CTextImageElement> (6958, true);

				string mTipsListStr = CLocalizationManager.Instance ().GetLocalizedStringForKey ("TIPS");
				// If the "TIPS" key comes back as itself, no tip list exists and TIP_1 is shown.
				// Otherwise the value is split on ", " into tip keys, and one is chosen at random;
				// Random.Range with ints excludes the upper bound, so every index is valid.
				if (mTipsListStr == "TIPS") {
					mAlertTipTittle.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("TIP_1"));
				} else {
					string[] mSeperator = { ", " };
					List<string> mTipsList = new List<string> (mTipsListStr.Split (mSeperator, StringSplitOptions.None));
					if ( mTipsList.Count > 0 ) {
						mAlertTipTittle.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (mTipsList [UnityEngine.Random.Range ( 0 , mTipsList.Count )]));
					}
				}

				mAlertTipTittle.SetFontWithSize ("ArialRounded", (uint)(SCUtilities.IsDeviceIPad()?20 : 12), true);
				mAlertTipTittle.SetFgColor (CGeometry.CRectMake (255.0f, 255.0f, 255.0f, 255.0f));

				// The progress bar starts at zero for each new overlay; UpdateMainScene advances
				// it afterwards.
				CProgressElement mAlertLoader = mInitialLoadingElelment.renderElement.ChildWithTag<CProgressElement> (11280, true);
				if (null != mAlertLoader) {
					mAlertLoader.SetValue (0.0f);
				}

				CTextImageElement mElement = mInitialLoadingElelment.renderElement.ChildWithTag<CTextImageElement> (6969, true);
				if ( null != mElement ) {
					mElement.SetText (string.Empty);
					mElement.renderElement.SetIsVisible ( false );
				}
			} else {
				mInitialLoadingElelment.renderElement.SetActive (true);
			}
			CRenderElement.UpdateElement (mInitialLoadingElelment.renderElement);
			// Assets are not unloaded while visiting another restaurant.
			if ( ! SCUserStateManager.Instance.IsVisitingOthersRestaurent () ) {
				Resources.UnloadUnusedAssets ();
			}
			GC.Collect ();
		}

		#region FTUE PLAY
		/// <summary>
		/// The percentage is the stage's integer value over 8 stages, rounded up. For example, a
		/// stage value of 3 gives 300/8 = 37.5, shown as 38.
		/// </summary>
		public void SetLoadingStage ( SCGameLoadingStage inStage)
		{
			mLoadingStage = inStage;
			mLoadingPercent = (float)System.Math.Ceiling ((int)mLoadingStage * 100.0 / 8.0);
			ShowLoadingText ();
		}

		public void SetLoadingText ( string str )
		{
			mLoadingStr = str;
			ShowLoadingText ();
		}

		/// <summary>
		/// The text shows a stage-specific localized string when the key "SC_LOADING_STAGE_n" has a
		/// translation, that is, when the lookup differs from the key ignoring case. Otherwise it
		/// shows mLoadingStr with the percentage, such as "Loading ( 38% ) ...". It does nothing
		/// until the overlay exists.
		/// </summary>
		public void ShowLoadingText ()
		{
			if (null != mInitialLoadingElelment) {
				CTextImageElement mAlertTipTittle = mInitialLoadingElelment.renderElement.ChildWithTag<CTextImageElement> (6957, true);
				if (null != mAlertTipTittle) {
					string stageString = "SC_LOADING_STAGE_" + ((int)mLoadingStage).ToString();
					string text = CLocalizationManager.Instance().GetLocalizedStringForKey(stageString);
					if ( !string.Equals(stageString, text, StringComparison.OrdinalIgnoreCase) )
						mAlertTipTittle.SetText(text);
					else
						mAlertTipTittle.SetText(mLoadingStr + " ( " + mLoadingPercent.ToString() + "% ) ...");
				}
			}
		}


		/// <summary>
		/// Called every tick. The branches are checked in order, so a pending config update is
		/// handled before completion, and completion before a required profile refetch. Each branch
		/// is skipped once mIsInitialLoadStageDone is set.
		/// </summary>
		public void UpdateMainScene (double inDeltaTime)
		{
			if (!mIsInitialLoadStageDone && SCGameConfigManager.Instance ().IsGameConfigLoaded () && SCGameConfigManager.Instance ().NeedsConfigUpdate() && SCGameTimeManager.Instance ().IsServerTimeFetchComplete ()) {
				// mLoadUnloadConfig limits this reload to once per cycle. Loaded user state is
				// dropped first when the profile has to be fetched again.
				if ( mLoadUnloadConfig ) {
					if ( SCUserStateManager.Instance.IsUserStateLoaded() && SCGameTimeManager.Instance ().IsRequiredProfileFetch () ) {
						SCUserStateManager.Instance.UnloadUserState ( false );
						SCGameTimeManager.Instance ().RequestedProfileFetch ();
					}
					SCUserInterfaceManager.Instance ().LoadUnloadScene ( true );
					mLoadUnloadConfig = false;
					ShowLoadingText ();
				}

			} else if (!mIsInitialLoadStageDone && SCGameConfigManager.Instance ().IsGameConfigLoaded () && SCUserStateManager.Instance.IsUserStateLoaded () && SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && ! SCGameTimeManager.Instance ().IsRequiredProfileFetch () && ! mLoadUnloadScene ) {
				mIsRequestedForConfig = false;
				SetLoadingStage( SCGameLoadingStage.eSCGameLoadingStageLoadMisc);
				renderElement.PerformSelectorAfterDelay ( GameUserStateLoadingCompleted , 0.1f );
				renderElement.PerformSelectorAfterDelay ( LoadingComplete , 0.2f );
				mLoadUnloadConfig = false;
				renderElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
				mIsInitialLoadStageDone = true;
			} else if ( ! mIsInitialLoadStageDone &&  SCGameConfigManager.Instance ().IsGameConfigLoaded () && SCUserStateManager.Instance.IsUserStateLoaded () && SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && SCGameTimeManager.Instance ().IsRequiredProfileFetch ()  ) {
				if (SCGameTimeManager.Instance ().IsRequiredProfileFetch ()) {
					if ( ! SCUserStateManager.Instance.IsVisitingOthersRestaurent ()  ) {
						SCUserStateManager.Instance.UnloadUserState ( false );
						SCUserInterfaceManager.Instance().LoadUnloadScene ( false );
						ShowLoadingText ();
					}
					SCGameTimeManager.Instance ().RequestedProfileFetch ();
				}
			} else if ( ! mIsInitialLoadStageDone ) {
				// The first request goes out once the server time is known and config is not
				// loaded. The profile request is deferred through a tiny delay, and
				// mIsRequestedForConfig blocks repeats.
				if ( ! mIsRequestedForConfig &&  SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && ! SCGameConfigManager.Instance ().IsGameConfigLoaded () ) { 
					SCGameTimeManager.Instance ().RequestedProfileFetch();
					renderElement.PerformSelectorAfterDelay (this.RequestForUserGameProfile, 0.001f);
					mIsRequestedForConfig = true;	
				} else if ( ! mIsRequestedForConfig && mLoadUnloadConfig && SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && SCGameConfigManager.Instance ().IsGameConfigLoaded () ) {
					if ( SCUserStateManager.Instance.IsUserStateLoaded() && SCGameTimeManager.Instance ().IsRequiredProfileFetch () ) {
						SCUserStateManager.Instance.UnloadUserState ( false );
						SCGameTimeManager.Instance ().RequestedProfileFetch ();
					}
					SCUserInterfaceManager.Instance ().LoadUnloadScene ( true );
					ShowLoadingText ();
					mIsRequestedForConfig = true;
					mLoadUnloadConfig = false;
				}
				// The scene reload requested by ShowLoadScene or a time difference waits until the
				// user state has been saved.
				if (mLoadUnloadScene && SCUserStateManager.Instance.IsUserStateSaved ()) {
					SCUserInterfaceManager.Instance().LoadUnloadScene ( false );
					mLoadUnloadScene = false;
					ShowLoadingText ();
				}
			}
			// The bar is raised to at least the current stage's percentage, then crept up by 1 per
			// tick, but never past the next stage's percentage. For example, at stage 3 it starts
			// from 38 and moves toward the cap of ceil(4*100/8) = 50.
			if ( null != mInitialLoadingElelment ) {
				CProgressElement mAlertLoader = mInitialLoadingElelment.renderElement.ChildWithTag<CProgressElement> (11280, true);
				float mLoadingVal = mAlertLoader.GetValue ();
				float mActualLoadingPercent = (float)System.Math.Ceiling (((int)mLoadingStage + 1) * 100.0 / 8.0);
				if ( mLoadingVal < mLoadingPercent ) {
					mLoadingVal = mLoadingPercent;
				}
				mLoadingVal += (1.0f);
				if ( mLoadingVal > mActualLoadingPercent) {
					mLoadingVal = mActualLoadingPercent;
				}
				mAlertLoader.SetValue (mLoadingVal);
			}		
		}

		/// <summary>
		/// Used as the delayed action scheduled by UpdateMainScene when no config is loaded yet.
		/// </summary>
		public void RequestForUserGameProfile () {
			ShowLoadingText ();
			SCUserStateManager.Instance.LoadUserStateForPlayer (string.Empty);
		}

		public void RequestForGameConfig ()
		{
			SCGameConfigManager.Instance ().LoadGameConfig ();
		}


		public void GameUserStateFetchCompleted () 
		{
			RequestForGameConfig ();
		}

		/// <summary>
		/// Polls every 0.1 s until the tutorial has finished, and only then builds the game objects
		/// from the loaded state.
		/// </summary>
		public void GameConfiLoadingCompleted () 
		{
			if (!SCFTUEPlayScene.Instance().IsFinishedFTUE()) {
				renderElement.PerformSelectorAfterDelay (this.GameConfiLoadingCompleted, 0.1f);
			} else {
				LoadUserGameProfile ();
			}
		}

		public void LoadUserGameProfile ()
		{
			SCUserStateManager.Instance.SetupGameObjectsFromGameState ();
		}

		public void GameUserFriendStateFetchCompleted () 
		{
			LoadUserGameProfile ();
		}

		/// <summary>
		/// Runs only when the user state manager asks for post-load work. It tells the tile map
		/// and, if present, the UI scene, completes a pending return from another restaurant, and
		/// then marks the work done so it is not repeated.
		/// </summary>
		public void GameUserStateLoadingCompleted() {
			if ( SCUserStateManager.Instance.NeedsToPerformUserStatePostLoadingOperation () ) {
				GetTileMapScene ().gameObject.GetComponent <SCTileMapScene> ().GameUserStateLoadingCompleted ();
				if (null != SCUserInterfaceManager.Instance().GetUserInterfaceScene()) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().GameUserStateLoadingCompleted();
				}
				if ( SCUserStateManager.Instance.IsReturningFromOthersRestaurent () ) {
					SCUserStateManager.Instance.ReturnedFromOthersProfileVisit ();
				}
				SCUserStateManager.Instance.DonePerformingUserStatePostLoadingOperation ();
			}
		}

		public void FTUEPlayStarted (System.Object inObj)
		{
			SCAudioManager.SC_PLAY_MUSIC ("skipping_stones_30_48k");
		}
		/// <summary>
		/// Once the tutorial finishes, loading resumes: a server-time sync starts if the time is
		/// still unknown, otherwise the loading overlay is shown.
		/// </summary>
		public void FTUEPlayComplete (System.Object inObj)
		{
			SCAudioManager.SC_STOP_MUSIC ();
			if (null != mInitialLoadingElelment) {
				CRenderElement.UpdateElement (mInitialLoadingElelment.renderElement);
			}

			if (!SCGameTimeManager.Instance ().IsServerTimeFetchComplete ()) {
				SyncToServerTime ();
			} else {
				LoadIntroScene ();
			}
		}

		/// <summary>
		/// Scheduled by UpdateMainScene after the post-load work. It restores any dialog lists
		/// disabled by LoadIntroScene, tells the UI and game scenes that loading is done, handles
		/// ads and rewards, and fades the overlay out. mIsLaunch is cleared at the end, so
		/// launch-only steps run once per launch.
		/// </summary>
		public void LoadingComplete ()
		{
			if ( isListElementDisabled ) {
				List<SCDialogScene> mDialogList = new List<SCDialogScene> (SCDialogManager.mDialogList);
				int mShowDialogCount = mDialogList.Count;
				if (mShowDialogCount > 0) {
					mDialogList [mShowDialogCount - 1].CheckAndEnableListsOfPreviousDialog (10);
					isListElementDisabled = false;
				}
			}

			// Create interstitial incentivized ad if the user has reached queue level
			if (mIsLaunch) {
				SCGameVariablesConfigManager mGameConfig = SCGameVariablesConfigManager.Instance ();
				uint mLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
				// Unsigned comparison with a lead of two levels. For example, if the video ad
				// level is 10, a user at level 8 or higher qualifies.
				if (mLevelNumber + 2 >= mGameConfig.GetVideoAdShowLevel ()) {
					CTapjoyManager.Instance ();
				}
			}

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().GameLoadingCompleted();
			SCUserInterfaceManager.Instance().GetGameScene().GameLoadingCompleted(false);

			// The placement depends on the level band: 16–25 gives 14, 26–35 gives 15, 36–45 gives
			// 16, 46 and above gives 17, and lower levels keep 10. A level-30 user gets 15.
			if ( mCanShowAd ) {
				//check for reaching intersitial level
				System.Int32 mPlacementId = 10;
				uint mCurrentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber ();
				if ( mCurrentLevel >= 16 && mCurrentLevel <= 25 ) {
					mPlacementId = 14;
				} else if ( mCurrentLevel >= 26 && mCurrentLevel <= 35 ) {
					mPlacementId = 15;
				} else if ( mCurrentLevel >= 36 && mCurrentLevel <= 45 ) {
					mPlacementId = 16;
				} else if ( mCurrentLevel >= 46 ) {
					mPlacementId = 17;
				}

				SCAdManager.Instance.ShowFBInterstitialWithPlacement (mPlacementId);
				mCanShowAd = false;
			}

			SCFacebookHandler.Instance.ClaimPendingFBRewards ();
			if (null != SCUserInterfaceManager.Instance().GetUserInterfaceScene() && SCUserDetailsManager.Instance.CanShowFBLikeDialogOnUpdate() && SCGameStateManager.Instance.IsFacebookEnabled()) {
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFBLikeDialog();
				SCUserDetailsManager.Instance.SetShowFBLikeDialogOnUpdate(false);
			}

			if ( mIsLaunch) {
				SCGameCenterAcheivementTracker.Instance.CheckForCompletedAchievements ();
			}

			// A level session is counted only when coming back from the background into the player's own
			// scene.
			if ( mIsFromBackground && SCUserSceneManager.Instance ().GetCurrentUserScene () == SCUserSceneTag.eSCUserSceneSelf) {
				SCUserDetailsManager.Instance.SetLevelSessions(SCUserDetailsManager.Instance.GetLevelSessions()+1);
			}

			// Earlier animations are removed so the fade is the only one running. When it ends,
			// LoaderDidFaded releases the overlay and resets the loading stage.
			if (null != mInitialLoadingElelment) {
				mInitialLoadingElelment.renderElement.RemoveAllAnimations ();

				CFadeAnimation mFadeOutAnim = new CFadeAnimation ();
				mFadeOutAnim.Init (0.6f, 0.0f);
				mFadeOutAnim.SetAnimationDidEndSelector (LoaderDidFaded);
				mInitialLoadingElelment.renderElement.AddAnimation (mFadeOutAnim);
				mFadeOutAnim.Release ();
			}

			SCFacebookHandler.Instance.ClaimPendingFBShareRewards();
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) {
				// Special rewards are checked 0.7 s later, after the 0.6 s loader fade, and only
				// in the player's own scene.
				renderElement.PerformSelectorAfterDelay(ClaimSpecialRewards, 0.7f);
			}

			mIsLaunch = false;
		}
		/// <summary>
		/// Shows at most one special reward, and only when no child tagged 30005 is on the UI
		/// scene. The first unclaimed reward whose start–end window, converted to local time,
		/// contains the current time is used. It must also have an entry for the selected language,
		/// unless no language is selected.
		/// </summary>
		public void ClaimSpecialRewards()
		{
			List<SCRewardInfo> mSpecialRewardInfos = SCFestiveRewardConfigManager.Instance.GetSpecialRewardInfos();
			double mServerTime = CTimeManager.Instance().GetCurrentTime();
			SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement mDialog = mUIScene.renderElement.ChildWithTag(30005, false);
			if (null == mDialog)
			{
				string mLang = SCUtilities.GetSelectedLanguage();
				for (int i = 0; i < mSpecialRewardInfos.Count; i++)
				{
					var mRewardInfo = mSpecialRewardInfos[i];
					if (!SCUserDetailsManager.Instance.HasClaimedSpecialReward(mRewardInfo.GetId()) && 
						SCUtilities.GetLocalTime(mRewardInfo.GetStartTime()) <= mServerTime && mServerTime <= SCUtilities.GetLocalTime(mRewardInfo.GetEndTime()))	
					{
						if ((mLang.Length == 0) || mRewardInfo.DoesKeyExists(mLang))
						{
							mUIScene.ShowChristmasGiftDialog(mRewardInfo);
							break;
						}
					}
				}
			}
		}

		public void PauseScreen ()
		{
			renderScene.PauseScreen ();
		}

		public void ResumeScreen ()
		{
			renderScene.ResumeScreen ();
		}

		/// <summary>
		/// On launch, the game-exists check runs and the tutorial flag is re-read. The tutorial
		/// starts only for a fresh game at launch when it has not been played, and the flag is
		/// stored before it starts so it cannot repeat. The sync then runs with the
		/// long-time-difference flag set, which makes the time fetch wait.
		/// </summary>
		public void ResumeGame ()
		{
			if (mIsLaunch) {
				SCUserStateManager.Instance.CheckForGameExists ();
				mIsFTUEPlayed = PlayerPrefs.GetInt ("is_played_ftue", 0) > 0;
			}

			if ( SCUserStateManager.Instance.IsFreshGamePlay () && mIsLaunch && ! mIsFTUEPlayed ) {
				mIsFTUEPlayed = true;
				PlayerPrefs.SetInt ("is_played_ftue", 1);
				//For dinamically adding localization language for ftue scene
				SCGameConfigManager.Instance ().LoadTextDetails ();
				string mSelectedLang = SCUtilities.GetSelectedLanguage ();
				SCGameConfigManager.Instance ().LoadAndExtractLocalization (mSelectedLang);
				SCFTUEPlayScene.Instance ().StartFTUEAnmiation (renderScene, FTUEPlayStarted, FTUEPlayComplete);
			}
			SyncToServerTime (false, true);
		}

		/// <summary>
		/// If startup is already fully loaded, the scenes are only told loading is complete.
		/// Otherwise a retrying time sync starts, unless a game sync is already running.
		/// </summary>
		public void ResumeGameWithCurrentTime ()
		{
			if ( ! mIsRequestedForConfig && SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && SCGameConfigManager.Instance ().IsGameConfigLoaded () && SCUserStateManager.Instance.IsUserStateLoaded () && ! SCGameTimeManager.Instance ().IsRequiredProfileFetch () ) {
				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().GameLoadingCompleted ();
				SCUserInterfaceManager.Instance ().GetGameScene ().GameLoadingCompleted (true);
			} else {
				bool mIsSyncingGame = SCGameSyncManager.Instance.IsSyncingGame();
				if(!mIsSyncingGame)
				{
					SyncToServerTime(true);
				}
			}
		}

		/// <summary>
		/// Runs the sync as a coroutine so it can wait for the ID sync without blocking.
		/// </summary>
		public void SyncToServerTime(bool shouldRetry = false, bool hasLongTimeDiff = false)
		{
			CCoroutineCreator.Instance ().MakeCoroutine (this.SyncToServerTimeAndWaiteForID(shouldRetry, hasLongTimeDiff));
		}

		/// <summary>
		/// First waits until the ID is synced. Without retry, the loading overlay is shown and the
		/// load cycle reset before the wait. With retry, it only refetches server time. Otherwise
		/// it decides from the time difference, any pending config update and whether the game is
		/// already fully loaded whether to wait for the time. It then either completes loading
		/// directly or restarts the load cycle.
		/// </summary>
		IEnumerator SyncToServerTimeAndWaiteForID(bool shouldRetry, bool hasLongTimeDiff)
		{
			bool isWaitedForIdSync = false;
			if (!SCUIDManager.Instance.IsIDSynced) {
				DebugLog.Log("Waiting for Sync to complete.....");

				if (!shouldRetry) {
					if (SCFTUEPlayScene.Instance().IsFinishedFTUE()) {
						LoadIntroScene();
					}

					mLoadUnloadConfig = true;
					mIsInitialLoadStageDone = false;
					isWaitedForIdSync = true;
				}

				yield return new WaitUntil(()=> {bool a = true; return (SCUIDManager.Instance.IsIDSynced == a);});

				DebugLog.Log("Sync to complete.....");
			}

			if (shouldRetry) {
				SCGameTimeManager.Instance ().FetchServerTime (shouldRetry);
			} 
			else 
			{
				bool mGameConfigUpdateValue = SCGameConfigManager.Instance().NeedsConfigUpdate();
				// Same condition as the completion test in ResumeGameWithCurrentTime: everything
				// is loaded and no request is pending.
				bool isGamePlaying = !mIsRequestedForConfig && SCGameTimeManager.Instance ().IsServerTimeFetchComplete () && SCGameConfigManager.Instance ().IsGameConfigLoaded () && SCUserStateManager.Instance.IsUserStateLoaded () && !SCGameTimeManager.Instance ().IsRequiredProfileFetch ();
				bool hasTimeDiff = SCGameTimeManager.Instance().HasTimeDifference();
				if(hasTimeDiff)
				{
					// On a time difference, any parallel load and the game scene's post-loading
					// coroutine are stopped before the reload.
					if(SCUserStateManager.Instance.IsParallelLoadingStarted())
					{
						SCUserStateManager.Instance.StopLoading();
					}
					
					// StopCoroutine matches the iterator instance that was started.
					IEnumerator postLoadingRoutine = SCUserInterfaceManager.Instance().GetGameScene().mPostLoadingRoutine;
					if(postLoadingRoutine != null)
					{
						CCoroutineCreator.Instance().StopCoroutine(postLoadingRoutine);
					}
				}
				
				// The fetch waits if there is a long time difference, a pending config update, or
				// the game is not fully loaded. Only when none applies are the scenes told loading
				// is complete right away.
				bool isWaitingForTime = hasLongTimeDiff || mGameConfigUpdateValue || !isGamePlaying;
				SCGameTimeManager.Instance ().FetchServerTime (isWaitingForTime);

				if (!isWaitingForTime) {
					SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().GameLoadingCompleted ();
					SCUserInterfaceManager.Instance ().GetGameScene ().GameLoadingCompleted (true);
				}

				// The load cycle restarts unless every condition is clear. For example, with no
				// time difference, no config update and the game fully loaded, nothing is
				// reloaded.
				isWaitedForIdSync = !hasLongTimeDiff && !mGameConfigUpdateValue && !hasTimeDiff && !isWaitingForTime;

				if(hasTimeDiff)
				{
					mLoadUnloadScene = true;
				}

				if (!isWaitedForIdSync) {
					if (SCFTUEPlayScene.Instance().IsFinishedFTUE()) {
						LoadIntroScene();
					}
					mLoadUnloadConfig = true;
					mIsInitialLoadStageDone = false;
				}
				
				// The update delegate is re-registered so the restarted cycle is polled.
				CTimeManager.Instance().SetUpdateDelegate(this.UpdateMainScene);
			}
			yield return true;
		}
		#endregion
		/// <summary>
		/// Restarts the loading overlay and marks the scene for a reload, which UpdateMainScene
		/// performs once the user state is saved.
		/// </summary>
		public void ShowLoadScene() {
			mIsInitialLoadStageDone = false;
			LoadIntroScene ();

			CRenderElement.UpdateElement (mInitialLoadingElelment.renderElement);
			mLoadUnloadScene = true;
		}
		/// <summary>
		/// Destroys the "GroundBase" child of the base tile map's ground layer if present. Then
		/// every child scene has its animations, children and textures removed; the scene elements
		/// themselves remain for LoadScene to rebuild.
		/// </summary>
		public void UnloadScene ()
		{
			CTileMap mTileMap = SCSchemaManager.Instance.GetBaseTileMap();
			CRenderElement mRenderElement = mTileMap.GetTileMapLayerRenderElement("GroundBase");
			if( mRenderElement != null)
			{
				Transform mTransform =  mRenderElement.gameObject.transform.Find("GroundBase");
				if(mTransform != null)
				{
					Destroy(mTransform.gameObject);
				}
			}
			
			for (int i = 0; i < renderMultipleScene.mRenderSceneList.Count; i++) {
				renderMultipleScene.mRenderSceneList[i].RemoveAllAnimations();
				renderMultipleScene.mRenderSceneList[i].RemoveAllChilds (false);
				renderMultipleScene.mRenderSceneList[i].ReleaseTextures ();
			}
		}

		/// <summary>
		/// Rebuilds the content of both existing child scenes, in tile-map then UI order, and runs
		/// their forward transitions. The UI steps match the first build in BuildUIFromSchema.
		/// Polling resumes afterwards.
		/// </summary>
		public void LoadScene ()
		{
			SCTileMapScene mTileMapScene = GetTileMapScene ().gameObject.GetComponent <SCTileMapScene> ();
			mTileMapScene.BuildUIFromSchema (string.Empty);
			mTileMapScene.ScreenForwardTransitionWillBegin ();
			mTileMapScene.ScreenForwardTransitionDidEnd ();

			SCUserInterfaceScene mUIScene = GetUIScene ().gameObject.GetComponent <SCUserInterfaceScene> ();
			SCSchemaManager.Instance.LoadSceneSchemaForElement (mUIScene.renderElement, mUIScene.renderScene, "main_ui/main_menu");
			mUIScene.renderElement.UpdateChildList (null, mUIScene.HandleTouchEndEvent);
			mUIScene.renderElement.ClearGraphics ();
			mUIScene.renderElement.SetColor (SCDefaults.SC_CLEAR_COLOR);			
			mUIScene.BuildUIFromSchema (string.Empty);
			mUIScene.ScreenForwardTransitionWillBegin ();
			mUIScene.ScreenForwardTransitionDidEnd ();
			CTimeManager.Instance ().SetUpdateDelegate (this.UpdateMainScene);
		}

		public void HandleTouchEndEvent ( CControlElement inTarget )
		{
			renderScene.HandleTouchEndEvent (inTarget);
		}

		/// <summary>
		/// Runs when the overlay fade ends. The overlay is released and the stage and percentage
		/// are reset only if the animation's receiver is the overlay. The neighbour menu is then
		/// told loading has completed.
		/// </summary>
		public void LoaderDidFaded (CAnimation inAimation)
		{
			if (null != inAimation) {
				CAnimation mCurAnim = inAimation;
				CRenderElement mDelegate = mCurAnim.GetAnimationReceiver ();
				if (mInitialLoadingElelment.renderElement == mDelegate) {
					mInitialLoadingElelment.renderElement.Release ();
					mInitialLoadingElelment = null;
					CTextureManager.Instance().UnloadUnusedTextures();
					mLoadingStage = SCGameLoadingStage.eSCGameLoadingStageNone;
					mLoadingPercent = 0.0f;
				}
				if (null != mDelegate) {
					mDelegate = null;
				}
				SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
				if (null != mUIScene) {
					SCNeighbourMenuHud mNeighbourHud = mUIScene.renderElement.ChildWithTag<SCNeighbourMenuHud> ((int)UserInterfaceSceneTags.eNeighbourMenuHud, false);
					if (null != mNeighbourHud) {
						mNeighbourHud.GameLoadingCompleted();
					}
				}
			}
		}

		/// <summary>
		/// The tile-map scene is the first entry added by BuildUIFromSchema; null when the list is
		/// empty.
		/// </summary>
		public CRenderScene GetTileMapScene () 
		{
			CRenderScene mTileMapScene = null;
			if (renderMultipleScene.mRenderSceneList.Count > 0) {
				mTileMapScene = renderMultipleScene.mRenderSceneList [0].gameObject.GetComponent <CRenderScene> ();
			}
			return mTileMapScene;
		}

		/// <summary>
		/// The UI scene is the second entry; null until both child scenes exist.
		/// </summary>
		public CRenderScene GetUIScene () 
		{
			CRenderScene mUIScene = null;
			if (renderMultipleScene.mRenderSceneList.Count > 1) {
				mUIScene = renderMultipleScene.mRenderSceneList [1].gameObject.GetComponent <CRenderScene> ();
			}
			return mUIScene;
		}

		/// <summary>
		/// Each touch handler forwards to the multiple-scene renderer and returns false whatever
		/// that call does.
		/// </summary>
		public bool touchesEnded (List <CTouch> inTouches, CEvent inEvent)
		{
			bool mStatus = false;
			renderMultipleScene.touchesEnded (inTouches, inEvent);
			return mStatus;
		}
		
		public bool touchesMoved (List <CTouch> inTouches, CEvent inEvent)
		{
			bool mStatus = false;
			renderMultipleScene.touchesMoved (inTouches, inEvent);
			return mStatus;
		}
		
		public bool touchesBegan (List <CTouch> inTouches, CEvent inEvent)
		{
			bool mStatus = false;
			// A new touch resumes any paused animations before the touch is forwarded.
			CAnimationManager.Instance().SetPaused(false);
			renderMultipleScene.touchesBegan (inTouches, inEvent);
			return mStatus;
		}


		public bool touchesCancelled (List <CTouch> inTouches, CEvent inEvent)
		{
			bool mStatus = false;
			renderMultipleScene.touchesCancelled (inTouches, inEvent);
			return mStatus;
		}

		public bool PinchGestureDetected (CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity)
		{
			bool mStatus = false;
			// Unlike the touch handlers, the pinch handler returns the renderer's own result.
			mStatus = renderMultipleScene.PinchGestureDetected (inState, inTouchPoint, inScale, inVelocity);
			return mStatus;
		}
		
		public void SetShowAd (bool inVal)
		{
			mCanShowAd = inVal;
		}
		public void SetLaunch (bool inVal)
		{
			mIsLaunch = inVal;
		}
		public void SetFromBackground (bool inVal)
		{
			mIsFromBackground = inVal;
		}

		public bool IsLoadUnloadConfig () {
			return mLoadUnloadConfig;
		}
		public void MoveAnimationEnded()
		{

		}

		#region Alert Response
		/// <summary>
		/// Takes the newest stored alert info off the stack and reads its tag; the tag stays 0 if
		/// there is no info or no "tag" entry. When the stack becomes empty, the delayed back
		/// switch is cleared. Tags 129, 121 and 125 start follow-up actions on cancel.
		/// </summary>
		public void OnAlertCancel()
		{
			int mTag = 0;

			if(SCUtilities.mAlertInfo.Count > 0)
			{
				Dictionary<string, object> mCurrDialogInfo = SCUtilities.mAlertInfo[SCUtilities.mAlertInfo.Count-1];
				SCUtilities.mAlertInfo.RemoveAt(SCUtilities.mAlertInfo.Count-1);
				if(mCurrDialogInfo.ContainsKey("tag"))
				{
					mTag = Convert.ToInt32(mCurrDialogInfo["tag"]);
				}
			}

			if(SCUtilities.mAlertInfo.Count == 0)
			{
				SCUtilities.mDelayedBackSwitch = false;
			}

			DebugLog.Log("Alert Cancelled");
			if(mTag == 129)
			{
				SCGameTimeManager.Instance ().CheckAndShowHasTimeDiffAlert ();
			} 
			else if ( mTag == 121 ) {
				SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
				if ( null != mMainScene ) {
					mMainScene.SyncToServerTime ( true );					
				} 
			}
			else if(mTag == 125)
			{
				if(!SCNetworkInterface.Instance().IsConnectedToNetwork())
				{
					SCGameTimeManager.Instance().CheckForInet(true);
				}
			}
		}

		private void delayedQuit() {
			Application.Quit();
		}

		/// <summary>
		/// Handles the newest stored alert. The status is 0 when the pressed button's text equals
		/// the stored "ok_text", otherwise 1. The entry is removed before dispatching, and the
		/// delayed back switch is cleared once none remain. With no stored alerts it returns at
		/// once.
		/// </summary>
		public void OnAlertFinish(string inString)
		{
			if(SCUtilities.mAlertInfo.Count <= 0)
			{
				return;
			}

			Dictionary<string, object> mCurrDialogInfo = SCUtilities.mAlertInfo[SCUtilities.mAlertInfo.Count-1];
			int mTag = Convert.ToInt32(mCurrDialogInfo["tag"]);
			int mCancelStatus = 0;
			if(Convert.ToString(mCurrDialogInfo["ok_text"]).CompareTo(inString) != 0)
			{
				mCancelStatus = 1;
			}
			SCUtilities.mAlertInfo.RemoveAt(SCUtilities.mAlertInfo.Count-1);

			if(SCUtilities.mAlertInfo.Count == 0)
			{
				SCUtilities.mDelayedBackSwitch = false;
			}

			switch (mTag) {
			//Exit button
			case 1000:
				if ( mCancelStatus == 0 ) {
					// The user state is saved first, and the quit runs 0.2 s later.
					SCUserStateManager.Instance.SaveUserStateForPlayer ( true , true ) ;
					renderElement.PerformSelectorAfterDelay ( delayedQuit , 0.2f);		
				}
				break;
			case 100: 
				break;
			case 101: 
			{		
				// Passes 1 for the OK button and 2 otherwise.
				SCUserStateManager.Instance.RequestForUserState (mCancelStatus+1);
				break;
			}
			case 121:
				if ( mCancelStatus == 0 ) {
					SCUtilities.OpenURL (SCDefaults.SC_ANDROID_APP_LINK);	
				} 
				break;				
			case 122:
				if ( mCancelStatus == 0 ) {
					SCUserStateManager.Instance.AddRewardValues ();
				} 						
				break;
			case 123:
				if ( mCancelStatus == 0 ) {
					SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
					if ( null != mMainScene ) {
						mMainScene.SyncToServerTime ( true );					
					} 
				}				
				break;
			case 124:	
				SCChefCircleScene mChefCircleHud = SCUserInterfaceManager.Instance().GetUserInterfaceScene ().renderElement.ChildWithTag<SCChefCircleScene> ((int)UserInterfaceSceneTags.eChefCircleScene,
					true);

				// The chef-circle screen is only updated while it exists and is visible.
				if (mCancelStatus == 1) {
					if (null != mChefCircleHud && mChefCircleHud.renderElement.IsVisible ()) {					    		
						mChefCircleHud.NotLoggedInToFacebook ();
				 	}
				} else {	
					if (null != mChefCircleHud && mChefCircleHud.renderElement.IsVisible ()) {					    		
						mChefCircleHud.LoginInToFacebook ();
				 	}			
				}								
				break;
			case 125:
				if ( mCancelStatus == 0 ) {
					// Without a network, the connection check runs again; with one, a non-retrying
					// sync restarts loading.
					if (!SCNetworkInterface.Instance().IsConnectedToNetwork()) {
						SCGameTimeManager.Instance ().CheckForInet (true);
					} else {
						SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
						if ( null != mMainScene ) {
							mMainScene.SyncToServerTime ( false );					
						} 
					}
				} 
				break;

			case 126:
				break;
				
			case 201:		
				// Leaving another chef's restaurant: the visited state is unloaded, the friend
				// restaurant removed and the return started.
				SCUserStateManager.Instance.UnloadUserState ( true );
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().RemoveFriendRestaurant();
				SCUserStateManager.Instance.ReturnFromOthersProfileVisit();
				break;

			case 127: 
			{
				if ( mCancelStatus == 0 ) {
					if ( mCancelStatus == 0 ) {					
						SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
						if ( null != mMainScene ) {
							mMainScene.SyncToServerTime ( false );					
						} 
					}
				}
				break;
			}
			case 128: 
			{
				if ( mCancelStatus == 0 ) {
					SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
					if ( null != mMainScene ) {
						mMainScene.SyncToServerTime ( true );					 
					} 
				}
				
				break;
			}
			case 129:
			{
				if ( mCancelStatus == 0 ) {
					SCMainScene mMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
					if ( null != mMainScene ) {
						mMainScene.SyncToServerTime ( false );					
					} 
				}
				
				break;
			}
			case 131:
				SCMainScene mCurrentMainScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
				if ( null != mCurrentMainScene ) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateUserProfileWithServerCredit( );
				}
				break;
			case 132:
				// Pending share rewards are applied only once the game scene exists and has
				// finished loading. Cash is added and animated from a 100x64 rectangle, scaled to
				// the UI, centred on the screen; for a 1024x768 UI at scale 1 the origin is (462,
				// 352). Both pending counts are then reset, while the dialog-shown flag is cleared
				// in every case.
				if(SCFacebookHandler.Instance.GetPendingFBShareRewardCash() > 0 || SCFacebookHandler.Instance.GetPendingFBShareRewardGoodies() > 0)
				{
					if(null != SCUserInterfaceManager.Instance ().GetGameScene () && SCUserInterfaceManager.Instance ().GetGameScene().IsGameLoadingCompleted())
					{
						CSize mUiScreenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
						CSize mMovementRectSize = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(100, 64));
						if(SCFacebookHandler.Instance.GetPendingFBShareRewardCash() > 0)
						{
							CRect mStartRect = CGeometry.CRectMake((mUiScreenSize.width/2) - (mMovementRectSize.width/2), (mUiScreenSize.height/2) - (mMovementRectSize.height/2), mMovementRectSize.width, mMovementRectSize.height);
							SCUserDetailsManager.Instance.AddToCashCount(SCFacebookHandler.Instance.GetPendingFBShareRewardCash());
							SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowCashCollectingAnimation(mStartRect, SCFacebookHandler.Instance.GetPendingFBShareRewardCash());
							SCEventManager.Instance.SendCashSourcesByLevel((int)SCEventCashSourcesByLevel.eSCEventCashSourcesByLevelAttributeSourceFacebookShares, SCFacebookHandler.Instance.GetPendingFBShareRewardCash());
						}
						if(SCFacebookHandler.Instance.GetPendingFBShareRewardGoodies() > 0)
						{
							SCUserDetailsManager.Instance.AddToPurchasedGoodies(SCFacebookHandler.Instance.GetPendingFBShareRewardGoodies(), true);
						}
						SCFacebookHandler.Instance.SetPendingFBShareRewardCash(0);
						SCFacebookHandler.Instance.SetPendingFBShareRewardGoodies(0);
					}
				}
				SCFacebookHandler.Instance.SetFBShareRewardClaimDialogShown(false);
				break;
			case 133:
				if(mCancelStatus == 0)
				{
					SCMainScene mScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <SCMainScene> ();
					if ( null != mScene ) {
						// Credits returned by the delegate are applied to the profile, then reset
						// so they are not applied twice.
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateUserProfileGMECredit(
							SCStarChefDelegate.Instance().getSTECashValue(),
							SCStarChefDelegate.Instance().getSTECoinValue(),
							SCStarChefDelegate.Instance().getSTEGoodiesValue(),
							SCStarChefDelegate.Instance().getSTEStandardChefHatValue(),
							SCStarChefDelegate.Instance().getSTEPremiumChefHatValue());
					}
					SCStarChefDelegate.Instance().resetSTECreditValue();
				}
				break;
			case 161:
				if(mCancelStatus == 0)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().PurchaseGoodyPack();
				}
				break;
			case 162:
				SCUserInterfaceScene mUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				if ( null != mUIScene ) {
					// The slots are unlocked only if the chef store is currently a child of the UI
					// scene.
					SCChefStoreScene mChefScene = mUIScene.renderElement.ChildWithTag <SCChefStoreScene> ( (int)UserInterfaceSceneTags.eChefStoreScene , false );
					if ( null != mChefScene ) {
						mChefScene.UnlockFBSlots();
					}
				}
				break;
			case 163:
				if(mCancelStatus == 0)
				{
					SCFacebookHandler.Instance.PublishOpenGraphStory();
				}
				else
				{
					SCFacebookHandler.Instance.ResetFBOGInfos();
				}
				break;
			case 164:	
			{
				SCInappPurchaseManager.Instance.ShowCollectionAnimation();
				break;
			}
			case 165:
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoodyPackPurchaseAnimation();
				break;
			case 166:
				if(mCancelStatus == 0)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().PurchaseChefHatsPack();
				}
				break;
			case 167:
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefHatsPurchaseAnimation();
				break;
			case 168:
				if(mCancelStatus == 0)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().PurchasedDailyCalendarKey();
				}
				break;
			default:
				break;
			}
		}
		#endregion
	}
}
