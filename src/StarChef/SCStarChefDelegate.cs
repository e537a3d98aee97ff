/*
 * Runs the game's top-level Unity lifecycle. On Start it sets up localization, the orthographic
 * camera and screen size, loads the main scene, starts a network check that repeats every five
 * seconds, registers a pinch recognizer and subscribes to SegTar callbacks. Each frame, Update
 * forwards input, map panning, timers and animations, but only while mIsFromBackground is false;
 * Start sets that flag and the Init coroutine clears it once a current scene exists. Unity pause
 * and resume are turned into resign/background and foreground/active steps, which record the time
 * away, freeze Time.timeScale and, on return, decide whether to resync with the server. SegTar
 * messages that arrive later are parsed into offer, booster, credit, event and order settings, and
 * credit amounts are kept in fields for other code to read and reset.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Neuron;
using Prime31;

using SegTar;

namespace StarChef
{
    public class SCStarChefDelegate : MonoBehaviour
    {
        static Apsalar mApsalar = null;
        /// <summary>
        /// True while the game is starting or returning from the background. Update does nothing
        /// while it is set, and applicationDidBecomeActive passes it to the main scene and then
        /// clears it.
        /// </summary>
        bool mIsFromBackground = false;
        /// <summary>
        /// Separates the first recognized pinch callback, reported as Began, from later ones,
        /// reported as Changed; the complete handler resets it.
        /// </summary>
        bool mPinchStarted = false;
        /// <summary>
        /// CTimeManager time taken when the app last went to the background. Zero means no check is
        /// pending, and applicationDidBecomeActive measures the time away only while this is
        /// positive.
        /// </summary>
        double mBGEnterTime;

        NetworkReachability mNetworkReachable;
        bool mCanShowCachedInterstitialAd;
        /// <summary>
        /// Last dictionary handed over by SegTar, replaced on each delivery including a null one;
        /// getCurrentSegTarMsgID reads its id key.
        /// </summary>
        Dictionary<string, object> mSegTarMsgDict = null;
        /// <summary>
        /// Counts activations while bot liking is enabled, so the restaurant is liked only on every
        /// third one.
        /// </summary>
        int mMultitaskCount = 0;
        /// <summary>
        /// Makes initSegTar run once per session; it is set even when no valid UID was available.
        /// </summary>
        bool mIsSegTarInitCalled = false;
        /// <summary>
        /// Set only by a successful SDK initialization callback; SendPushCampainId sends nothing
        /// until it is true.
        /// </summary>
        bool mSegTarInitialized = false;
        /// <summary>
        /// Keeps the push device token from being sent to SegTar more than once; other code can set
        /// or clear it through hasSentDeviceRegToken.
        /// </summary>
        bool mHasSentDeviceRegToken = false;

        public bool hasSentDeviceRegToken
        {
            get
            {
                return mHasSentDeviceRegToken;
            }

            set
            {
                mHasSentDeviceRegToken = value;
            }
        }

        public bool segTarInitialized
        {
            get
            {
                return mSegTarInitialized;
            }
        }

        static SCStarChefDelegate _instance;
        string mDeviceTokenStr;

        /// <summary>
        /// Returns null until Start has run on this component; a later Start on another instance
        /// replaces it.
        /// </summary>
        public static SCStarChefDelegate Instance()
        {
            return _instance;
        }

        public void SetupCamera()
        {
            // Requires an object tagged MainCamera in the loaded scene.
            GameObject cameraGO = GameObject.FindWithTag("MainCamera");
            Camera camera = cameraGO.GetComponent<Camera>();

            // Logical screen size in points: 1024x768 by default, 568x320 for the iPhone 5/6/6
            // Plus group and 480x320 for iPhone 4. Start repeats the same table for
            // CGameManagerWrapper, so both must change together.
            float w = 1024; float h = 768;
            if (SCUtilities.IsDeviceIPhone5() || SCUtilities.IsDeviceIPhone6() || SCUtilities.IsDeviceIPhone6Plus())
            {
                w = 568; h = 320;
            }
            else if (SCUtilities.IsDeviceIPhone4())
            {
                w = 480; h = 320;
            }

            // Passing h as bottom and 0 as top flips the y axis, so (0,0) is the top-left corner
            // and y grows downward; on a 1024x768 screen the point (0,768) is the bottom-left
            // corner.
            camera.projectionMatrix = Matrix4x4.Ortho(0, w, h, 0, 0.3f, 10000000f);
            camera.orthographicSize = h / 2;
            camera.orthographic = true;
            camera.backgroundColor = Color.gray;

            camera.depth = 0;
            camera.enabled = true;
            // A mask of 1 renders only layer 0.
            camera.cullingMask = 1;

            // The Canvas on the camera object draws in the Hud sorting layer.
            Canvas canvas = cameraGO.AddComponent<Canvas>();
            canvas.sortingLayerName = "Hud";

        }

        void Update()
        {
            // Skipped while starting or coming back from the background, so input, timers and
            // animations stay frozen until Init or applicationDidBecomeActive clears the flag.
            if (!mIsFromBackground)
            {
                CEventManager.Instance().UpdateInputEvents();

                // One frame delta drives map panning, timers and animations, so they all advance
                // by the same amount.
                float time = Time.deltaTime;
                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                if (tileMapScene != null)
                {
                    if (tileMapScene.NeedsUpdatePaning())
                    {
                        tileMapScene.UpdatePaning(time);
                    }
                }

                // Open dialogs count the same as out-of-box animations, and the flag goes to both
                // the time manager and the animation manager.
                bool anyOutOfBoxAnimations = false;
                if (CAnimationManager.mTotalOutOfBoxAnims > 0 || SCDialogManager.mDialogList.Count > 0)
                {
                    anyOutOfBoxAnimations = true;
                }

                CTimeManager.Instance().Update(time, anyOutOfBoxAnimations);
                CAnimationManager.Instance().PerformAnimations(time, anyOutOfBoxAnimations);
            }
        }


        /// <summary>
        /// Picks a layout schema by device (iPad, the iPhone 5/6/6 Plus group, or other iPhones).
        /// This must happen before the main scene builds its UI from the schema.
        /// </summary>
        IEnumerator LoadInitialScene()
        {
            if (SCUtilities.IsDeviceIPad())
            {
                SCSchemaManager.SetSchemaType(SCSchemaType.eSCSchemaTypeIPad);
            }
            else if (SCUtilities.IsDeviceIPhone5() || SCUtilities.IsDeviceIPhone6() || SCUtilities.IsDeviceIPhone6Plus())
            {
                SCSchemaManager.SetSchemaType(SCSchemaType.eSCSchemaTypeIPhon5);
            }
            else
            {
                SCSchemaManager.SetSchemaType(SCSchemaType.eSCSchemaTypeIPhone);
            }

            SCSchemaManager.SetAnimationSchemaPath("assets/animations");
            CSceneManager.Instance().RegisterNameSpace("StarChef");
            // The main scene is created on a fresh GameObject and navigated to. The current scene
            // is then read back from the scene manager and parented under this object, through its
            // pivot object when the render element needs one, or directly otherwise.
            SCMainScene mainScene = new GameObject().AddComponent<SCMainScene>();
            mainScene.BuildUIFromSchema("");
            CSceneManager.Instance().NavigateToScreen(mainScene.renderScene);
            gameObject.name = "StarChef";
            SCMainScene curScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>();
            if (null != curScene)
            {
                if (curScene.renderElement.mParGONeeded)
                {
                    curScene.renderElement.GetPivotGameObject().transform.SetParent(gameObject.transform);
                }
                else
                {
                    curScene.gameObject.transform.SetParent(gameObject.transform);
                }
                curScene.SetLaunch(true);
            }

            // The single yield makes this a coroutine; everything above runs synchronously inside
            // StartCoroutine, before Start continues.
            yield return null;
        }

        IEnumerator CheckConnection()
        {
            // LAN or carrier data counts as possibly online. Any other reachability reports
            // offline at once, without a ping.
            bool internetPossiblyAvailable = false;
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    internetPossiblyAvailable = true;
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    internetPossiblyAvailable = true;
                    break;
                default:
                    internetPossiblyAvailable = false;
                    break;
            }
            if (internetPossiblyAvailable)
            {
                Ping pingServer = new Ping("8.8.8.8");
                // Polls the ping every 0.1 seconds for up to 5 seconds. A finished ping means
                // connected; a timeout means a link exists but gives no access. Because
                // CheckNetwork starts a new check every 5 seconds, one check may still be polling
                // when the next begins.
                float startTime = Time.time;
                while (!pingServer.isDone && Time.time < startTime + 5f)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                if (pingServer.isDone)
                {
                    ConnectedToNetwork();
                }
                else
                {
                    Disconnected(true); //has connection but no access
                }
            }
            else
            {
                Disconnected(false);
            }
        }

        void ConnectedToNetwork()
        {
            // Both arguments are true: the network is reachable and a connection exists.
            SCNetworkInterface.Instance().NetworkReachable(true, true);
        }

        void Disconnected(bool hasConnection)
        {
            // hasConnection tells the network interface whether a link exists even though the ping
            // did not complete.
            SCNetworkInterface.Instance().NetworkReachable(false, hasConnection);
            int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            // Only players above level 4 start the game time manager's internet check; level 4
            // stops here, and level 5 calls CheckForInet(false).
            if (level > 4)
            {
                SCGameTimeManager.Instance().CheckForInet(false);
            }
        }

        public void CheckNetwork()
        {
            // Called by name through InvokeRepeating from Start, so renaming this method silently
            // stops the periodic check.
            StartCoroutine(CheckConnection());
        }

        #region IGameManager
        void Start()
        {
            // Set first so that Instance() works for anything called during the rest of Start.
            _instance = this;
            // The first check runs immediately, then every 5 seconds for the life of this
            // component.
            InvokeRepeating("CheckNetwork", 0, 5);

            // GAME_SERVER_URL points the game at another server (the stand-in on this machine).
            string serverURL = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            // The URL must be settled before InitNetworkInteface, which receives
            // SCDefaults.SC_SERVER_URL as it stands at that moment.
            if (!string.IsNullOrEmpty(serverURL))
            {
                SCDefaults.SC_SERVER_URL = serverURL;
            }
            SCNetworkInterface.Instance().InitNetworkInteface(SCDefaults.SC_SERVER_URL);

            CLocalizationManager LocalizationMgr = CLocalizationManager.Instance();
            LocalizationMgr.ShouldLocalize(true);
            LocalizationMgr.ShouldCheckBaseDictionary(true);
            // A language chosen earlier is applied. Otherwise the system language is stored as the
            // selection for later launches.
            if (SCUtilities.IsSelectedLanguage())
            {
                LocalizationMgr.SetSelectedLanguage(SCUtilities.GetSelectedLanguage());
            }
            else
            {
                string defaultLang = LocalizationMgr.GetSystemLanguage();
                SCUtilities.SetSelectedLanguage(defaultLang);
            }

            float width = 1024;
            float height = 768;
            if (SCUtilities.IsDeviceIPhone5() || SCUtilities.IsDeviceIPhone6() || SCUtilities.IsDeviceIPhone6Plus())
            {
                width = 568;
                height = 320;
            }
            else if (SCUtilities.IsDeviceIPhone4())
            {
                width = 480;
                height = 320;
            }
            // Uses the same size table as SetupCamera.
            CGameManagerWrapper.SetScreenSize(CGeometry.CSizeMake(width, height));
            SetupCamera();

            // Order matters here. LoadInitialScene runs up to its yield inside StartCoroutine, so
            // the main scene is current before Init looks it up. mIsFromBackground is set in
            // between, so Update stays idle and Init reports a background return to the main
            // scene.
            StartCoroutine(LoadInitialScene());
            mIsFromBackground = true;
            // A positive value, so the first applicationDidBecomeActive still runs its time-away
            // check against it.
            mBGEnterTime = 1;
            SCGameTimeManager.Instance().CheckForPreviosGame();
            StartCoroutine(Init());

            // TouchKit pinches are forwarded to CEventManager with a scale of deltaScale + 1, so
            // an unchanged pinch reports 1.0.
            TKPinchRecognizer pinchGesture = new TKPinchRecognizer();
            pinchGesture.gestureRecognizedEvent += (r) =>
            {

                // On the first callback of a pinch, the touches in progress are cancelled so the
                // fingers stop acting as taps or drags; then Began is sent.
                if (!mPinchStarted)
                {
                    List<CTouch> activeTouches = CEventManager.Instance().GetTouchSet();// Get active touches from manager
                    CEvent touchEvent = CEventManager.Instance().GetTouchEvent(); //Get touch event from manager
                    CEventManager.Instance().touchesCancelled(activeTouches, touchEvent);


                    CEventManager.Instance().PinchGestureDetected(CGestureState.CGestureStateBegan, CEventManager.Instance().GetTouchPoint(), pinchGesture.deltaScale + 1.0f, 0.0f);
                }
                else
                {
                    CEventManager.Instance().PinchGestureDetected(CGestureState.CGestureStateChanged, CEventManager.Instance().GetTouchPoint(), pinchGesture.deltaScale + 1.0f, 0.0f);
                }

                mPinchStarted = true;
            };

            pinchGesture.gestureCompleteEvent += (r) =>
            {
                // Completion always sends Ended and rearms the Began path for the next pinch.
                CEventManager.Instance().PinchGestureDetected(CGestureState.CGestureStateEnded, CEventManager.Instance().GetTouchPoint(), pinchGesture.deltaScale + 1.0f, 0.0f);
                mPinchStarted = false;
            };

            TouchKit.addGestureRecognizer(pinchGesture);

            SCEventManager.Instance.SendNanigansInstallEvent();

            //Segtar Code
            mIsSegTarInitCalled = false;
            // SegTar state is reset before the handlers are subscribed and before the SDK is told
            // that the app has launched.
            mSegTarInitialized = false;
            mHasSentDeviceRegToken = false;
            mDeviceTokenStr = string.Empty;
            SegTarEventsManager.OnDidRecieveSegTarData += OnDidRecieveSegTarData;
            SegTarEventsManager.OnSDKInitalizationComplete += OnSDKInitalizationComplete;
            SegTarEventsManager.DeviceRegisteredForPushNotification += DeviceRegisteredForPushNotification;
            SegTarEventsManager.Instance.AppDidFinishLaunch();
            SegTarEventsManager.Instance.SetGameLanguage(LocalizationMgr.GetSelectedLanguage());
        }

        IEnumerator Init()
        {
            // Loads Prefab/SCUnityCharacter_iPad or Prefab/SCUnityCharacter_iPh from Resources,
            // depending on the device.
            string objPath = "Prefab/SCUnityCharacter";
            if (SCDeviceManager.Instance.IsIpad())
            {
                objPath += "_iPad";
            }
            else
            {
                objPath += "_iPh";
            }
            GameObject unityCharacterObj = Instantiate(Resources.Load(objPath) as GameObject);

            CRenderScene scene = CSceneManager.Instance().CurrentScene();
            // When a scene is current, tells the main scene whether this is a background return
            // (true on first launch, as set by Start), resumes it, and clears mIsFromBackground so
            // that Update starts running.
            if (null != scene)
            {
                SCMainScene mainScne = scene.gameObject.GetComponent<SCMainScene>();
                mainScne.SetFromBackground(mIsFromBackground);
                mainScne.ResumeGame();
                mIsFromBackground = false;
            }

            yield return null;
        }

        //iGameManager interface callbacks

        void OnApplicationPause(bool pauseStatus)
        {
            // Supersonic is paused and resumed on every change. The lifecycle steps below run only
            // after the first-time tutorial is finished, so pausing during it neither records the
            // background time nor triggers a resync.
            if (pauseStatus)
            {
                Supersonic.Agent.onPause();
            }
            else
            {
                Supersonic.Agent.onResume();
            }

            if (SCFTUEPlayScene.Instance().IsFinishedFTUE())
            {
                if (!pauseStatus)
                {
                    // Foreground must come before DidBecomeActive, because it sets
                    // mIsFromBackground, which applicationDidBecomeActive reads to decide on a
                    // server sync.
                    applicationWillEnterForeground();
                    applicationDidBecomeActive();
                    NotificationInterface.SharedInstance().checkForNotifications();
                }
                else
                {
                    // Pauses the current screen first, then stores the time and freezes
                    // Time.timeScale at 0.
                    applicationWillResignActive();
                    applicationDidEnterBackground();
                }
            }
        }

        void cacheInterstitial()
        {
            // Retries itself once a second through Invoke until the game scene exists and has
            // finished loading, then caches native ads. Invoke looks the method up by name, so
            // renaming it stops the retry.
            if ((SCUserInterfaceManager.Instance().GetGameScene() != null
                 && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted()))
            {
                if (SCUserDetailsManager.Instance.CanShowChartboostAds())
                {
                }
                SCAdManager.Instance.CacheNativeAds();
            }
            else
            {
                Invoke("cacheInterstitial", 1.0f);
            }
        }

        //Freshdesk Custom Data
        public void sendCustomGameDataforAnalysis()
        {
            // Fills Freshdesk custom data with eight keys: player id, level, language, config id,
            // segment number, segment name, total spend and bundle id.
            string uidSCPassValue = SCUIDManager.Instance.GetUIDFromStore();
            string levSCPassValue = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber().ToString();

            string lanSCPassValue;
            CLocalizationManager LocalizationMgr = new CLocalizationManager();
            lanSCPassValue = LocalizationMgr.GetSelectedLanguage();

            bool isIAP = SCUserDetailsManager.Instance.HasMadeInApp();
            // Segment is 11 for players who made an in-app purchase and 22 otherwise.
            int segSCPassValue = 22;
            if (isIAP)
            {
                segSCPassValue = 11;
            }

            // Total spend is truncated to int before bucketing: 0 or less is Non_Payer, up to 3 is
            // Minnow, up to 10 is Dolphin, up to 300 is Whale, and anything above is Super_Whale.
            // For example, 5.9 becomes 5 and lands in Dolphin, and 300 is still Whale.
            int totalCost = (int)SCUserDetailsManager.Instance.GetTotalCostOfAllInApp();

            string segNameSCPassValue = null;
            if (totalCost <= 0)
            {
                segNameSCPassValue = "Non_Payer";
            }
            else if (totalCost <= 3)
            {
                segNameSCPassValue = "Minnow";
            }
            else if (totalCost <= 10)
            {
                segNameSCPassValue = "Dolphin";
            }
            else if (totalCost <= 300)
            {
                segNameSCPassValue = "Whale";
            }
            else
            {
                segNameSCPassValue = "Super_Whale";
            }

            int configId = SCGameConfigManager.Instance().GetConfigId();

            FreshdeskSupport.Instance.addCustomDataKeyValue("Player ID", uidSCPassValue);
            FreshdeskSupport.Instance.addCustomDataKeyValue("Player Level", levSCPassValue);
            FreshdeskSupport.Instance.addCustomDataKeyValue("Game Language", lanSCPassValue);
            FreshdeskSupport.Instance.addCustomDataKeyValue("Config Version", configId.ToString());
            FreshdeskSupport.Instance.addCustomDataKeyValue("Segment", segSCPassValue.ToString());
            FreshdeskSupport.Instance.addCustomDataKeyValue("SegmentName", segNameSCPassValue);
            FreshdeskSupport.Instance.addCustomDataKeyValue("Total Purchase", totalCost.ToString());
            FreshdeskSupport.Instance.addCustomDataKeyValue("Bundle ID", Application.bundleIdentifier);
        }

        /// <summary>
        /// Amounts set by a SegTar type 2 message. Each keeps its last value until
        /// resetSTECreditValue, and a later message that lacks a position leaves that amount
        /// unchanged.
        /// </summary>
        int mSTECashCredit = 0;
        int mSTECoinCredit = 0;
        int mSTEGoodiesCredit = 0;
        int mSTEStandardChefHatCredit = 0;
        int mSTEPremiumChefHatCredit = 0;

        public int getSTECashValue()
        {
            return mSTECashCredit;
        }

        public int getSTECoinValue()
        {
            return mSTECoinCredit;
        }

        public int getSTEGoodiesValue()
        {
            return mSTEGoodiesCredit;
        }

        public int getSTEStandardChefHatValue()
        {
            return mSTEStandardChefHatCredit;
        }

        public int getSTEPremiumChefHatValue()
        {
            return mSTEPremiumChefHatCredit;
        }

        public void resetSTECreditValue()
        {
            mSTECashCredit = 0;
            mSTECoinCredit = 0;
            mSTEGoodiesCredit = 0;
            mSTEStandardChefHatCredit = 0;
            mSTEPremiumChefHatCredit = 0;
        }

        public void updateUnreadNotesCount()
        {
            // The count is requested asynchronously, using the listener object and method names.
            // The value read next is whatever FreshDeskEventListener holds at that moment, so it
            // may come from an earlier request.
            FreshdeskSupport.Instance.getUnreadCountAsynchronous("FreshDeskEventListener", "FDGetCount");
            int unreadCount = FreshDeskEventListener._instance._fdCount;

            Debug.Log("Frsh desk unread count :" + unreadCount);
            // The badge is updated only for a positive count; a count of 0 leaves any badge
            // already shown as it is.
            if (unreadCount > 0)
            {
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
                if (uiScene != null)
                {
                    uiScene.ShowTalkTousUnreadCountOverIcon(unreadCount);
                }
            }
        }

        public void showInterstitial(SCAdTierPlacementIds inAddType)
        {
            // Acts only while the game scene is missing or still loading; once loading has
            // completed, it returns without flagging an ad. The main scene is found by its
            // registered name, SCMainScene.
            if ((SCUserInterfaceManager.Instance().GetGameScene() != null
                 && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted()))
            {
                return;
            }
            SCMainScene mainScene = CSceneManager.Instance().SceneNamed("SCMainScene").gameObject.GetComponent<SCMainScene>();
            if (null != mainScene)
            {
                mainScene.SetShowAd(true);
            }
        }

        void applicationWillResignActive()
        {
            CSceneManager.Instance().CurrentScene().PauseScreen();
        }

        void applicationDidEnterBackground()
        {
            // Stored so that applicationDidBecomeActive can measure the time away; a timeScale of
            // 0 stops Time-scaled updates while in the background.
            mBGEnterTime = CTimeManager.Instance().GetCurrentTime();
            Time.timeScale = 0;
        }

        void applicationWillEnterForeground()
        {
            // Marks the next activation as a return from the background and restores normal time.
            mIsFromBackground = true;
            Time.timeScale = 1;
        }

        public void ApplicationDidReceiveMemoryWarning(string message)
        {
            // The message text is ignored; any warning unloads assets that are no longer
            // referenced.
            Resources.UnloadUnusedAssets();
        }

        public void deepLinkActions()
        {
            // Asks the Facebook SDK for the app link that opened the app; the result arrives in
            // DeepLinkCallback.
            FB.GetAppLink(DeepLinkCallback);
        }

        void DeepLinkCallback(IAppLinkResult result)
        {
            if (result != null && !string.IsNullOrEmpty(result.TargetUrl) == true)
            {
                Debug.Log(result.TargetUrl);
                // Only fb_reward links are handled. The id starts 3 characters after the end of
                // fb_rwd_id, 12 characters past the key's start (9 + 3), and runs to the end of
                // the URL. A missing key, an empty id or an id of 0 claims nothing.
                if (result.TargetUrl.Contains("starchefgame://fb_reward"))
                {
                    string rewardId = string.Empty;
                    int index = result.TargetUrl.IndexOf("fb_rwd_id");
                    if (index != -1)
                    {
                        rewardId = result.TargetUrl.Substring((index + ("fb_rwd_id".Length + 3)));
                    }
                    if (!string.IsNullOrEmpty(rewardId) && rewardId != "0")
                    {
                        SCFacebookHandler.Instance.ClaimFBReward(rewardId);
                        Debug.Log("ClaimFBReward: " + rewardId);
                    }
                }
            }
        }

        void applicationDidBecomeActive()
        {

            // Ad caching starts first and keeps retrying by itself until the game scene has
            // loaded.
            cacheInterstitial();

            // The registration event is tried once per install: the PlayerPrefs key is written
            // even when the UID is empty or 0 and no event was sent.
            if (!PlayerPrefs.HasKey("registered_user_id"))
            {
                string tempUID = SCUIDManager.Instance.GetUIDFromStore();
                if (tempUID.Length > 0 && tempUID != "0")
                    Apsalar.SendEvent("registration", new object[] {
                        "registered_user_id", tempUID
                    });
                PlayerPrefs.SetInt("registered_user_id", 1);
            }

            // Facebook activation and deep-link handling happen only once the SDK is initialized.
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
                deepLinkActions();
            }

            SCDialogManager.multiplicationFactor = 0;

            // Resumes the screen that applicationWillResignActive paused.
            CRenderScene scene = CSceneManager.Instance().CurrentScene();
            if (null != scene)
            {
                scene.ResumeScreen();
            }

            SCMainScene mainScene = scene.gameObject.GetComponent<SCMainScene>();

            if (null != mainScene)
            {
                bool syncToServer = false;
                bool serverSyncForReward = false;
                mainScene.SetShowAd(true);
                mainScene.SetFromBackground(mIsFromBackground);

                // A delta above 3, or a negative one when the clock moved back, requests a server
                // sync; a delta above 7200 also requests the reward sync. For example, 5 gives a
                // sync without the reward, 8000 gives both, and 2 gives neither. A pending delayed
                // back switch with a delta below SCDefaults.DELAYED_BACK_SWITCH_LIMIT, negative
                // deltas included, cancels the sync.
                if (mBGEnterTime > 0)
                {
                    double curTime = CTimeManager.Instance().GetCurrentTime();
                    double delta = curTime - mBGEnterTime;
                    if (delta < 0
                        || delta > 3)
                        syncToServer = true;

                    if (delta > 7200)
                        serverSyncForReward = true;

                    if (SCUtilities.mDelayedBackSwitch && delta < SCDefaults.DELAYED_BACK_SWITCH_LIMIT)
                        syncToServer = false;
                }
                // The sync runs only on a return from the background while no automatic sync is
                // already running; otherwise the game resumes with the current time. Both flags
                // are cleared afterwards, so the next activation needs a new background entry.
                bool autoSyncInprogress = SCGameSyncManager.Instance.IsSyncingGame();
                if (mIsFromBackground && syncToServer && !autoSyncInprogress)
                {
                    mainScene.SyncToServerTime(false, serverSyncForReward);
                    SCAdManager.Instance.HideNativeAds();
                }
                else
                {
                    mainScene.ResumeGameWithCurrentTime();
                }
                mIsFromBackground = false;
                mBGEnterTime = 0;
            }

            // Cleared on every activation, so a delayed switch affects only the activation right
            // after it was set.
            SCUtilities.mDelayedBackSwitch = false;

            SCEventManager.Instance.SendNanigansLaunchEvent();
            Prime31.Localytics.startSession();
            //check config for automatic like restarant if any notification comes ..
            // also make sure we dont like too many time ...in this game session which we are tracking by application become active ..
            if (PlayerPrefs.GetInt("can_like_rest_by_bot") == 1)
            {
                // While the pref is 1, bot liking runs on every third counted activation, such as
                // the 3rd, 6th and 9th; the count lives only in this component.
                mMultitaskCount++;
                if (mMultitaskCount % 3 == 0)
                {
                    SCRestaurantLikeManager.Instance.CheckAndLikeRestaurantByBot();
                }
            }
        }

        public void initSegTar()
        {
            // Initializes SegTar at most once per session when the config enables it. The SDK
            // starts only with a UID that is non-empty and not 0, but the call is marked done
            // either way, so a later call does not retry. The outcome arrives in
            // OnSDKInitalizationComplete.
            if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled() && mIsSegTarInitCalled == false)
            {
                string uidSCPassValue = SCUIDManager.Instance.GetUIDFromStore();
                
                if (uidSCPassValue.Length > 0 && uidSCPassValue != "0")
                {
                    SegTarEventsManager.Instance.SetCustomUserID(uidSCPassValue);
                    SegTarEventsManager.Instance.Init("YOUR_SEGTAR_APP_ID", "YOUR_SEGTAR_APP_SECRET");
                }

                mIsSegTarInitCalled = true;
            }
        }

        Dictionary<string, object> getSegTarMsgDict()
        {
            return mSegTarMsgDict;
        }

        public int getCurrentSegTarMsgID()
        {
            // Returns the message's id, or -1 when no message is held, the message is empty, or it
            // has no id; Convert.ToInt32 accepts numbers and numeric strings.
            if (mSegTarMsgDict != null && mSegTarMsgDict.Count > 0 && mSegTarMsgDict.ContainsKey("id"))
            {
                int segtarMsgID = 0;
                segtarMsgID = Convert.ToInt32(mSegTarMsgDict["id"]);
                return segtarMsgID;
            }

            return -1;
        }

        public bool isSegTarInitialized()
        {
            return mSegTarInitialized;
        }

        //SegTar delegates
        public void DeviceRegisteredForPushNotification(bool isRegisterd)
        {
            // Only a successful registration is recorded; false leaves the device profile
            // unchanged.
            if (isRegisterd == true)
            {
                SCDeviceProfileManager.Instance.SetIsRegisteredForRobinhoodPushNotifications(true);
            }
        }

        public void OnDidRecieveSegTarData(Dictionary<string, object> segtarDataDict)
        {
            bool reloadOfferOnUI = false;
            bool reloadBoosterOnUI = false;
            bool reloadRewardSchedule = false;
            // The stored dictionary is replaced before the null check, so a null delivery also
            // clears what getCurrentSegTarMsgID sees.
            mSegTarMsgDict = segtarDataDict;

            if (mSegTarMsgDict == null)
            {
                
                return;
            }
            // Reached is reported for every non-null delivery, even an empty one, in which case
            // the id sent is -1.
            int tarMsgID = getCurrentSegTarMsgID();
            // Report that the campaign is reached to backend. 
            SegTarEventsManager.Instance.SegtarReached(tarMsgID);

            
            // Expected shape is what -> message -> type and text. The type decides how text is
            // read: 0 for offers, 1 for boosters, 2 for a credit list, 3 for config by sub-type,
            // and 4 for festive rewards.
            if (mSegTarMsgDict.Count > 0)
            {
                bool canParseOverridenOfferPack = true;
                // When grow-offer checking is enabled and an offer store exists for the selected
                // language, type 0 offer packs from SegTar are not loaded; boosters and the other
                // types are unaffected.
                if (SCGameVariablesConfigManager.Instance().CanCheckAndDisableGrowOffers())
                {
                    string lang = CLocalizationManager.Instance().GetSelectedLanguage();
                    SCInAppOfferStoreInfo growOfferWithLang = SCInAppOfferConfigManager.Instance.GetOfferStoresWithLanguageKey(lang);
                    if (growOfferWithLang != null)
                    {
                        canParseOverridenOfferPack = false;
                    }
                }

                if (mSegTarMsgDict.ContainsKey("what"))
                {
                    Dictionary<string, object> whatDict = mSegTarMsgDict["what"] as Dictionary<string, object>;
                    if (whatDict.ContainsKey("message"))
                    {
                        Dictionary<string, object> messageDict = whatDict["message"] as Dictionary<string, object>;
                        if (messageDict.ContainsKey("type"))
                        {
                            int msgType = Convert.ToInt32(messageDict["type"]);
                            if (messageDict.ContainsKey("text"))
                            {
                                if (msgType == 0)
                                {
                                    if (canParseOverridenOfferPack)
                                    {
                                        Dictionary<string, object> textOffersDict = messageDict["text"] as Dictionary<string, object>;
                                        // The offer and booster loaders both receive the text
                                        // dictionary, the value 4 and the message id.
                                        SCInAppOfferConfigManager.Instance.LoadOfferPacksFromJson(textOffersDict, 4, tarMsgID);
                                    }
                                }
                                else if (msgType == 1)
                                {
                                    Dictionary<string, object> textBoostersDict = messageDict["text"] as Dictionary<string, object>;
                                    SCInAppOfferConfigManager.Instance.LoadBoosterPacksFromJson(textBoostersDict, 4, tarMsgID);
                                }
                                else if (msgType == 2)
                                {
                                    bool didSetFromSTE = false;
                                    List<object> textWinList = messageDict["text"] as List<object>;
                                    // Type 2 text is a positional list: cash, coin, goodies,
                                    // standard chef hat, premium chef hat. For example, [100,
                                    // "50"] sets cash to 100 and coin to 50 and leaves the other
                                    // three as they were; items past the fifth are ignored.
                                    for (int i = 0; i < textWinList.Count; i++)
                                    {
                                        if (i == 0)
                                        {
                                            string argAmount = textWinList[i].ToString();
                                            mSTECashCredit = Convert.ToInt32(argAmount);
                                            didSetFromSTE = true;
                                        }
                                        else if (i == 1)
                                        {
                                            string argAmount = textWinList[i].ToString();
                                            mSTECoinCredit = Convert.ToInt32(argAmount);
                                            didSetFromSTE = true;
                                        }
                                        else if (i == 2)
                                        {
                                            string argAmount = textWinList[i].ToString();
                                            mSTEGoodiesCredit = Convert.ToInt32(argAmount);
                                            didSetFromSTE = true;
                                        }
                                        else if (i == 3)
                                        {
                                            string argAmount = textWinList[i].ToString();
                                            mSTEStandardChefHatCredit = Convert.ToInt32(argAmount);
                                            didSetFromSTE = true;
                                        }
                                        else if (i == 4)
                                        {
                                            string argAmount = textWinList[i].ToString();
                                            mSTEPremiumChefHatCredit = Convert.ToInt32(argAmount);
                                            didSetFromSTE = true;
                                        }
                                    }

                                    // The credit dialog appears only when at least one value was
                                    // set and both the game and UI scenes are ready; otherwise the
                                    // values wait in the fields.
                                    if (didSetFromSTE && SCUserInterfaceManager.Instance().GetGameScene() != null
                                        && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted()
                                        && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
                                    {
                                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGMESupportCreditDialog();
                                    }
                                }
                                // CrossPromotion, Community Events, ...
                                else if (msgType == 3)
                                {
                                    Dictionary<string, object> textWinList = messageDict["text"] as Dictionary<string, object>;

                                    // Type 3 text carries its own type: 1 marks the user as
                                    // targeted for community events, 2 loads chef challenge data,
                                    // 3 loads a goody booster pack, and 4 loads order, order-now
                                    // and sales overrides. Sub-types 2 and 3 pass the whole text
                                    // dictionary, not just the matching entry.
                                    if (textWinList.ContainsKey("type"))
                                    {
                                        int configType = Convert.ToInt32(textWinList["type"]);

                                        if (configType == 1)
                                        {
                                            SCCommunityEventManager.Instance().SetAsTargetedUser();
                                        }
                                        else if (configType == 2)
                                        {
                                            if (textWinList.ContainsKey("chef_chlnge"))
                                            {
                                                Dictionary<string, object> configDictionary = messageDict["text"] as Dictionary<string, object>;
                                                SCDailyCalendarEventManager.Instance.LoadEasyPercentageFromJson(configDictionary);
                                                SCDailyCalendarEventManager.Instance.SetUpChefChallengeInfo(configDictionary);
                                            }
                                        }
                                        else if (configType == 3)
                                        {
                                            if (textWinList.ContainsKey("booster_p_info"))
                                            {
                                                Dictionary<string, object> configDictionary = messageDict["text"] as Dictionary<string, object>;
                                                SCOfferManager.Instance.LoadSegmentTargetGoodyBoosterPack(configDictionary);
                                            }
                                        }
                                        else if (configType == 4)
                                        {
                                            if (textWinList.ContainsKey("order_ai_info"))
                                            {
                                                // Each override is written as UTF-8 serialized text
                                                // to a file named after its key in the documents
                                                // directory, replacing any earlier file. The loader
                                                // is called even when the entry is not a dictionary
                                                // and therefore arrives as null.
                                                string configPath = CPathUtilities.GetApplicationDocumentsDirectory() + "/" + "order_ai_info";
                                                var aiOrderConfig = textWinList["order_ai_info"] as Dictionary<string, object>;
                                                if (aiOrderConfig != null)
                                                {
                                                    string dictStr = SCUtilities.Serialize(aiOrderConfig);
                                                    File.WriteAllBytes(configPath, Encoding.UTF8.GetBytes(dictStr));
                                                }
                                                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderLogic(aiOrderConfig);
                                            }

                                            if (textWinList.ContainsKey("joe_service_info"))
                                            {
                                                string configPath = CPathUtilities.GetApplicationDocumentsDirectory() + "/" + "joe_service_info";
                                                var joeOrderConfig = textWinList["joe_service_info"] as Dictionary<string, object>;
                                                if (joeOrderConfig != null)
                                                {
                                                    string dictStr = SCUtilities.Serialize(joeOrderConfig);
                                                    File.WriteAllBytes(configPath, Encoding.UTF8.GetBytes(dictStr));
                                                }
                                                // joe_service_info goes to two managers: the
                                                // order-now config and the game variables.
                                                SCOrderNowConfigManager.Instance.LoadSegTarOverrideForOrderNow(joeOrderConfig);
                                                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderNow(joeOrderConfig);
                                            }
                                            if (textWinList.ContainsKey("sales_info"))
                                            {
                                                string configPath = CPathUtilities.GetApplicationDocumentsDirectory() + "/" + "sales_info";
                                                var salesConfig = textWinList["sales_info"] as Dictionary<string, object>;
                                                if (salesConfig != null)
                                                {
                                                    string dictStr = SCUtilities.Serialize(salesConfig);
                                                    File.WriteAllBytes(configPath, Encoding.UTF8.GetBytes(dictStr));
                                                }
                                                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForSales(salesConfig);
                                            }
                                        }
                                    }
                                }
                                else if (msgType == 4)
                                {
                                    Dictionary<string, object> textWinList = messageDict["text"] as Dictionary<string, object>;
                                    if (textWinList != null)
                                    {
                                        // Setting reloadRewardSchedule makes the current main
                                        // scene claim special rewards after parsing finishes.
                                        SCFestiveRewardConfigManager.Instance.LoadRewardInfos(textWinList);
                                        reloadRewardSchedule = true;
                                    }
                                }
                            }
                        }

                    }
                }
            }

            if (reloadOfferOnUI && SCUserInterfaceManager.Instance().GetGameScene() != null
                && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted() && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowOfferPack();
            }

            if (reloadBoosterOnUI && SCUserInterfaceManager.Instance().GetGameScene() != null
                && SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted() && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowBoosterPack();
            }

            if (reloadRewardSchedule)
            {
                // Rewards are claimed only after the whole message is processed, and only when the
                // current scene has an SCMainScene.
                SCMainScene mainScne = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>();
                if (null != mainScne)
                {
                    mainScne.ClaimSpecialRewards();
                }
            }
        }

        private void OnSDKInitalizationComplete(bool success)
        {
            // A failed initialization changes nothing, so mSegTarInitialized stays false and a
            // pending push campaign id is not sent.
            if (success == true)
            {
                mSegTarInitialized = true;
                if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
                {
                    // The user event carries the UID and the advertising id only when each is
                    // non-empty and not 0, plus the level info dictionary with the config id added
                    // under schema.
                    STEUserEvent userData = new STEUserEvent();
                    string uidSCPassValue = SCUIDManager.Instance.GetUIDFromStore();
                    if (uidSCPassValue.Length > 0 && uidSCPassValue != "0")
                    {
                        userData.mongoID = uidSCPassValue;
                    }
                    string ADIDString = SCUtilities.GetAndroidADID();
                    if (ADIDString.Length > 0 && ADIDString != "0")
                    {
                        userData.idfa = ADIDString;//idfa
                    }

                    uint currentLevel =  SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
                    var levelInfoDict = SCEventManager.Instance.GetLevelInfoDict(currentLevel);
                    int schemaVersion = SCGameConfigManager.Instance().GetConfigId();
                    // Dictionary.Add throws if the level info already holds a schema key.
                    levelInfoDict.Add("schema", schemaVersion);
                    userData.details = levelInfoDict;
                    SegTarEventsManager.Instance.SendUserEvent(userData);

                    // Send device token if exist
                    if (!mHasSentDeviceRegToken && !string.IsNullOrEmpty(NotificationInterface.SharedInstance().regDeviceID))
                    {
                        // Sends the registered device token only once, and only if one has already
                        // arrived; the flag records that it was sent.
                        SegTarEventsManager.Instance.RegisterRemoteNotificationsWithDeviceToken(NotificationInterface.SharedInstance().regDeviceID);
                        mHasSentDeviceRegToken = true;
                    }

                    // We should try to send Push code ID here
                    SendPushCampainId();

                }

            }

        }

        public void SendPushCampainId()
        {
            // Sends a pending push campaign id, where -1 means none is pending, then resets it to
            // -1 so it is not sent again. Called before initialization, it does nothing and leaves
            // the id pending for OnSDKInitalizationComplete.
            if (NotificationInterface.SharedInstance() != null
                && NotificationInterface.SharedInstance().segtarPushCampainID != -1
                && mSegTarInitialized == true)
            {
                SegTarEventsManager.Instance.segtarPushReceived(NotificationInterface.SharedInstance().segtarPushCampainID);
                NotificationInterface.SharedInstance().segtarPushCampainID = -1;
            }
        }

        #endregion
    }
}
