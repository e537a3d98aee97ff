/*
 * Drives app startup. On Android API level 23 and above, unless a stored flag says access was
 * already granted, it first explains and then requests external-storage write permission. After
 * that, Inititialize enables scene objects, starts platform, analytics, Facebook and notification
 * services, and creates the IAP singleton. The last startup step posts device memory figures to
 * the server, and the reply decides which device ID is stored as game_id. A failed post is retried
 * once, and both a completed reply and a second failure mark SCUIDManager as synced.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using StarChef;
using Prime31;
using Facebook.Unity;

public class Initializer : MonoBehaviour
{
	/// <summary>
	/// Counts failed memory-check posts since the last success; reset to zero by Inititialize and
	/// by a completed reply.
	/// </summary>
	private int mCommunicateTryCount;
	public GameObject[] mEnableObjects;

	/// <summary>
	/// Static, so the analytics object is created once per process even if this component starts
	/// again, and its GameObject is kept across scene loads.
	/// </summary>
	static Apsalar mApsalar = null;

	void Start()
	{
		int osVerison = SCUtilities.GetSDKLevel ();
		// Runtime permission requests only apply from API level 23; older devices initialize at
		// once.
		if (osVerison >= 23)
		{
			// The flag is stored as 1 only after a granted request, so a denial (stored as 0)
			// makes the next launch show the alert again.
			if (PlayerPrefs.GetInt ("eWRITE_EXTERNAL_STORAGE", 0) == 0)
			{
				// Handlers are subscribed before the alert is shown; both the button and a cancel
				// lead to the same permission request.
				PermissionRequester.OnPermissionRequestComplete += OnPermissionRequestComplete;
				EtceteraAndroidManager.alertButtonClickedEvent += OnAlertFinish;
				EtceteraAndroidManager.alertCancelledEvent += OnAlertCancel;
				StarChef.SCUtilities.setNativeTheme();
				EtceteraAndroid.showAlert(string.Empty, "Game requires File access permission to Save and recover your game progress. Game save may not work as expected if not authorised.", "OK");
				
			}
			else
			{
				Inititialize();
		}
		}
		else
		{
			Inititialize();
		}
	}

	void OnAlertFinish(string inString)
	{
		PermissionRequester.RequestPermission (eAndroidPermissionType.eWRITE_EXTERNAL_STORAGE);
	}

	void OnAlertCancel()
	{
		PermissionRequester.RequestPermission (eAndroidPermissionType.eWRITE_EXTERNAL_STORAGE);
	}

	/// <summary>
	/// Completions for other permissions are ignored. For the storage permission it removes all
	/// three handlers so a later alert or request cannot start initialization twice, records the
	/// result, and continues startup whether or not access was granted.
	/// </summary>
	void OnPermissionRequestComplete(int permType, bool isSuccess)
	{
		if (permType == (int) eAndroidPermissionType.eWRITE_EXTERNAL_STORAGE)
		{
			EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertFinish;
			EtceteraAndroidManager.alertCancelledEvent -= OnAlertCancel;
			PermissionRequester.OnPermissionRequestComplete -= OnPermissionRequestComplete;
			PlayerPrefs.SetInt ("eWRITE_EXTERNAL_STORAGE", isSuccess ? 1 : 0);
			Inititialize();
		}
	}

	private void Inititialize()
	{
		if (mEnableObjects != null && mEnableObjects.Length > 0)
		{
			for (int i = 0; i < mEnableObjects.Length; i++)
			{
				mEnableObjects[i].SetActive(true);
			}
		}

		mCommunicateTryCount = 0;
		GooglePlayGames.PlayGamesPlatform.Activate ();

		DebugLog.Log("Initialising the singletons..");

		if(mApsalar == null)
		{
			GameObject apsalarGameObject = new GameObject("Apsalar");
			GameObject utilityParent = InterfaceUtility.GetInterfaceUtilityParent();
			apsalarGameObject.transform.parent = utilityParent.transform;
			mApsalar = apsalarGameObject.AddComponent<Apsalar>();
			DontDestroyOnLoad(apsalarGameObject);
		}

		// When the SDK is already initialized, InitCallback never runs, so activation, token
		// loading and deep link handling are done here directly, using the delegate's deep link
		// handler rather than this class's.
		if(!FB.IsInitialized)
		{
			FB.Init(InitCallback);
		}else{
			FB.ActivateApp();
			CFacebookHandler.SharedManager().LoadExistingToken();
			SCStarChefDelegate.Instance().deepLinkActions();
		}

		NotificationInterface.SharedInstance();

		LocalNotifications.SharedInstance();
		LocalNotifications.clearAllNotification();

		SCMainController.Instance();
		IAPInterface.SharedInstance();

		setUpLoclytics();
		FlurryAnalytics.startSession(StarChef.SCDefaults.kFlurryLiveKey, false);

		SCBackKeyController.SharedInstance();
		// Posted last; its reply handlers decide the stored game_id and mark the ID as synced.
		CommunicateForServerWithData();
	}

	void setUpLoclytics()
	{
		string customerID = null;

		Localytics.init(null);
		customerID = StarChef.SCUtilities.GetAndroidADID();	

		if(!string.IsNullOrEmpty(customerID))
		{
			Localytics.setCustomerId( customerID );
		}

		Localytics.startSession();

		SCEventManager.Instance.CheckAndSetInitialLevelCustomDimension();
		SCEventManager.Instance.CheckAndSetInitialIAPCustomDimension();
		SCEventManager.Instance.CheckAndSetInitialIAPPackCustomDimension();
		SCEventManager.Instance.CheckAndSetPlatformCustomDimension();
	}

	/// <summary>
	/// Inits the callback.
	/// </summary>
	private void InitCallback()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
			CFacebookHandler.SharedManager().LoadExistingToken();
			deepLinkActions();
		}
		else
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// Deeps the link actions.
	/// </summary>
	public void deepLinkActions(){
		FB.GetAppLink(DeepLinkCallback);
	}

	/// <summary>
	/// Deeps the link callback.
	/// </summary>
	/// <param name="result">Result.</param>
	private void DeepLinkCallback(IAppLinkResult result){
		
		if (result != null) {
			
			if (string.IsNullOrEmpty (result.TargetUrl) == false) {
				
				Debug.Log (result.TargetUrl);
				
				// Only reward links are handled; any other target URL is just logged.
				if (result.TargetUrl.Contains ("starchefgame://fb_reward")) {
					
					string sendFBCode = string.Empty;
					int index = result.TargetUrl.IndexOf ("fb_rwd_id");
					
					// The code runs from three characters past the end of the key to the end of
					// the URL, e.g. a URL ending fb_rwd_idABC42 yields 42. A code of 0 or an empty
					// one claims nothing.
					if (index != -1) {
						sendFBCode = result.TargetUrl.Substring (index + "fb_rwd_id".Length + 3);
					}
					
					if (string.IsNullOrEmpty (sendFBCode) == false && sendFBCode != "0") {
						
						SCFacebookHandler.Instance.ClaimFBReward (sendFBCode);
						DebugLog.Log ("ClaimFBReward: " + sendFBCode);
					}					
				}				
			}
		}		
	}	

	/// <summary>
	/// Communicates for server with data.
	/// </summary>
	void CommunicateForServerWithData()
	{
		int videoMemory = UnityEngine.SystemInfo.graphicsMemorySize;
		int ramMemory = UnityEngine.SystemInfo.systemMemorySize;
		
		Dictionary<string, object> messageData = new Dictionary<string, object>();
		
		messageData.Add("vram", videoMemory);
		messageData.Add("ram", ramMemory);
		messageData.Add("ncpu", UnityEngine.SystemInfo.processorCount);
		
		StarChef.SCNetworkInterface.Instance().PostRequest(messageData, StarChef.SC_MESSAGE_TYPE.SCM_DEVICE_MEM_CHECK, this, ServerRequestDidStart, 
		                                                   ServerRequestDidComplete, ServerRequestDidFail, true);
	}
	
	public void ServerRequestDidStart(object inObject)
	{
	}
	
	public void ServerRequestDidFail(object inObject)
	{
		// One retry: the first failure posts again, and the second stops and marks the ID as
		// synced so code waiting on it can continue without a server reply.
		mCommunicateTryCount++;
		if(mCommunicateTryCount < 2)
		{
			CommunicateForServerWithData();
		}
		else
		{		
			SCUIDManager.Instance.IsIDSynced = true;
		}
	}
	
	public void ServerRequestDidComplete(object inObject)
	{
		
		mCommunicateTryCount = 0;
		bool isSimilar = false;
		bool isCorrect = false;
		Dictionary<string, object> resposeDictionary = inObject as Dictionary<string, object>;
		if(resposeDictionary.ContainsKey("message_data"))
		{
			int responseType = Convert.ToInt32( resposeDictionary["message_type"]);;
			if(resposeDictionary.ContainsKey("message_data"))
			{
				Dictionary<string, object> DictionaryVal = resposeDictionary["message_data"] as Dictionary<string, object>;
				
				if(DictionaryVal.ContainsKey("status"))
				{
					int statusID = 0;
					statusID = Convert.ToInt32( DictionaryVal["status"] );
					// For a memory-check reply, statuses 301 and 302 are handled alike: is_synched
					// is read and isCorrect records that the server gave an answer. Any other
					// status leaves both flags false.
					if(statusID == 301)
					{
						switch((StarChef.SC_MESSAGE_TYPE)responseType)
						{
						case StarChef.SC_MESSAGE_TYPE.SCR_DEVICE_MEM_CHECK:
							if(DictionaryVal.ContainsKey("is_synched")){
								
								isCorrect = true;
								isSimilar = Convert.ToBoolean(DictionaryVal["is_synched"]);
								
							}
							break;
						default:
							break;
						}
						DebugLog.Log("Successful");
					}else if(statusID == 302)
					{		
						switch((StarChef.SC_MESSAGE_TYPE)responseType)
						{
						case StarChef.SC_MESSAGE_TYPE.SCR_DEVICE_MEM_CHECK:
							if(DictionaryVal.ContainsKey("is_synched")){
								
								isCorrect = true;
								isSimilar = Convert.ToBoolean(DictionaryVal["is_synched"]);
								
							}
							break;
						default:
							break;
						}
						DebugLog.Log("Failed");				
					}else 
					{	
						DebugLog.Log("Failed");				
					}
				}
			}
		}

		// When the server answered and says synched, game_id is overwritten with the advertising
		// ID, or with the Android ID if that is empty. When it says not synched, oldUID stays
		// empty and the stored game_id is kept.
		if(isCorrect)
		{
			string oldUID = string.Empty;
			if(isSimilar)
			{
				oldUID = SCUtilities.GetAndroidADID();
				if(string.IsNullOrEmpty(oldUID))
				{
					oldUID = SCUtilities.GetAndroidID();
				}
			}

			if(!string.IsNullOrEmpty(oldUID))
			{
				// A device ID equal to this fixed value is replaced with the advertising ID before
				// being stored.
				if(oldUID == "cd9e459ea708a948d5c2f5a6ca8838cf")
				{
					oldUID = SCUtilities.GetAndroidADID();
				}

				PlayerPrefs.SetString("game_id", oldUID);
			}

			DebugLog.Log("Synced to ID: " + oldUID);
		}else
		{
			// Without a server answer, an ID is created only when none is stored, so an existing
			// game_id survives failed or unexpected replies.
			string gotID = PlayerPrefs.GetString("game_id", string.Empty);
			if(string.IsNullOrEmpty(gotID) == true)
			{
				string newRUID = SCUtilities.GetAndroidADID();
				if(string.IsNullOrEmpty(newRUID))
				{
					newRUID = SCUtilities.GetAndroidID();
				}

				PlayerPrefs.SetString("game_id", newRUID);
			}
		}


		// Reached on every completed reply, so the crash reporter username is set from the stored
		// UID after the ID decision.
		SCUIDManager.Instance.IsIDSynced = true;

		string deviceFBUID = SCUIDManager.Instance.GetUIDFromStore();
		Crittercism.SetUsername(deviceFBUID);

	}
}
