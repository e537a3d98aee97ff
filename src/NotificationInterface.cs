/*
 * Registers the device with Google Cloud Messaging through the Prime31 plugin, reports the
 * registration ID once to the game server and SegTar, and reacts to incoming push payloads. A
 * lazily created singleton survives scene loads. Enabling it subscribes to the plugin events and
 * then starts registration, and disabling it unsubscribes. Update picks up the ID stored by
 * registrationSucceededEvent and also times the five-second window opened by
 * checkForNotifications. A payload that arrives inside that window refreshes game data by type;
 * any other payload can only show the help-request UI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;
using StarChef;
using SegTar;

/// <summary>
/// Connects to GCM and listens/responds to notifications
/// </summary>
public class NotificationInterface : MonoBehaviour
{
	public const string kProductPlayStoreID = "YOUR_GCM_SENDER_ID";
	
	/// <summary>
	/// Awake overwrites this with whichever instance wakes last, so SharedInstance builds a new
	/// object only when no instance has woken yet.
	/// </summary>
	private static NotificationInterface s_globalRef = null;
#region state checkers

public string regDeviceID
{
	get { return mRegDeviceID; }
}


public int segtarPushCampainID
{
	get { return mSegtarPushCampainID; }
	set { mSegtarPushCampainID = value; }
}
#endregion

# region MonoBehaviour
void Awake()
{
	s_globalRef = this;
	m_isTokenSent = false;
	// Nothing in this class reads the campaign ID; it is only stored and exposed through
	// segtarPushCampainID.
	mSegtarPushCampainID = -1;
	mIsFromBackgroundCheck = false;
}


void Start()
{
}


void OnEnable()
{
	// Listen to all GCM events
	GoogleCloudMessagingManager.notificationReceivedEvent += notificationReceivedEvent;
	GoogleCloudMessagingManager.registrationSucceededEvent += registrationSucceededEvent;
	GoogleCloudMessagingManager.unregistrationFailedEvent += unregistrationFailedEvent;
	GoogleCloudMessagingManager.registrationFailedEvent += registrationFailedEvent;
	GoogleCloudMessagingManager.unregistrationSucceededEvent += unregistrationSucceededEvent;
	
	// Handlers are attached before registering, so the success callback has a listener when the
	// plugin reports back.
	registerForGCM();
}

void OnDisable()
{
	// Remove all event handlers
	GoogleCloudMessagingManager.notificationReceivedEvent -= notificationReceivedEvent;
	GoogleCloudMessagingManager.registrationSucceededEvent -= registrationSucceededEvent;
	GoogleCloudMessagingManager.unregistrationFailedEvent -= unregistrationFailedEvent;
	GoogleCloudMessagingManager.registrationFailedEvent -= registrationFailedEvent;
	GoogleCloudMessagingManager.unregistrationSucceededEvent -= unregistrationSucceededEvent;
	
	
}
#endregion

#region Public Functions
public static NotificationInterface SharedInstance()
{
	if (s_globalRef == null)
	{
		GameObject timeTravelParent = InterfaceUtility.GetInterfaceUtilityParent();
		GameObject timeObj = new GameObject("NotificationInterface");
		timeObj.transform.parent = timeTravelParent.transform;
		s_globalRef = timeObj.AddComponent<NotificationInterface>();
		DontDestroyOnLoad(timeObj);
	}
	return s_globalRef;
}
#endregion
#region Google Cloud Messaging

public void notificationReceivedEvent(Dictionary<string,object> dict)
{
	// Set by checkForNotifications and cleared either at the end of this branch or by Update after
	// five seconds. Only the first payload inside the window takes this path.
	if(mIsFromBackgroundCheck)
	{
		bool isFriendRequest = false;
		bool isChefStoreUpdate = false;
		bool isHelpRequest = false;
		
		if (dict != null)
		{
			foreach(KeyValuePair<string, object> entry in dict)
			{
			    object itemValue = entry.Value;
				
				if(entry.Key == "typ")
				{
					//parse as if int
					int type = Convert.ToInt32(itemValue);
					if(!isFriendRequest && (type == (int)eSCRemoteNotifType.eSCRemoteNotifTypeFrndGift))
					{
						//The user received a push for a friend request
						isFriendRequest = true;
						
					}
					else if(!isChefStoreUpdate && (type == (int)eSCRemoteNotifType.eSCRemoteNotifTypeChfStrPurc))
					{
						//The user received a push for an item sold
						isChefStoreUpdate = true;
						
					}
					else if(!isHelpRequest && (type == (int)eSCRemoteNotifType.eSCRemoteNotifTypeFriendHlpd))
					{
						// Help requests count only while the player's own scene is shown, in both
						// branches.
						if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
						{
							//The user received a push for a help request
							isHelpRequest = true;	
						}
						
					}
				}
			}
		}
		
		
		if(isFriendRequest)
		{
			SCFriendInfoManager.Instance.GetRequestOrGiftFromFriend();	
		}
		
		if(isChefStoreUpdate)
		{
			SCChefStoreManager.Instance.FetchAllItemsKeptForSale(null);	
		}
		
		if(isHelpRequest)
		{
			SCHelpRequestManager.Instance.CheckAllHelpRequests();
		}
		// Closing the window here sends later pushes through the foreground branch.
		mIsFromBackgroundCheck = false;
	}
	
	else
	{
		bool toShowHelpRequest = false;
		
		// Stays empty when the payload has no "subtitle" key, and the empty text is passed to
		// ShowHelperInfoUI.
		string subtitle = string.Empty;
		if (dict != null)
		{
			foreach(KeyValuePair<string, object> entry in dict)
			{
				object itemValue = entry.Value;
				if(entry.Key == "typ")
				{
					int type = Convert.ToInt32(itemValue);
					if(type == (int)eSCRemoteNotifType.eSCRemoteNotifTypeFriendHlpd
						&& SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
					{
						//The user received a push for a help request
						toShowHelpRequest = true;
					
					}
				}
				if(entry.Key == "subtitle")
				{
					subtitle = Convert.ToString(entry.Value);
				}
			}			
		}
		
		if(toShowHelpRequest)
		{
			SCHelpRequestManager.Instance.CheckAllHelpRequests();
			SCUserInterfaceScene userIntScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			userIntScene.ShowHelperInfoUI(subtitle);		
			
		}
	}
}

public void unregistrationFailedEvent(string error)
{
}

public void registrationFailedEvent(string error)
{
}

public void unregistrationSucceededEvent()
{
}
	
public void registerForGCM()
{
	// kProductPlayStoreID is the number found next to the word Project Number on your Google API console's main screen
	GoogleCloudMessaging.register( kProductPlayStoreID );
}

public void checkForNotifications()
{
	GoogleCloudMessaging.checkForNotifications();
	// Restarting the timer makes the window last five seconds from the latest call.
	mIsFromBackgroundCheck = true;
	mDeltaAccum = 0f;	
}

public void unRegisterWithGCM()
{
	GoogleCloudMessaging.unRegister();
}

public void cancelAllNotification()
{
	GoogleCloudMessaging.cancelAll();
}

public void registrationSucceededEvent( string regId )
{
	mRegDeviceID = regId;
}

public bool IsRegisteredDeviceID()
{
	// Only a non-null, non-empty ID counts as registered.
	if(mRegDeviceID != null && mRegDeviceID.Length > 0)
		return true;
	
	return false;
}
#endregion

void Update()
{
	// m_isTokenSent allows this block to run only once per instance, so an ID delivered by a later
	// registration success is stored but not posted again.
	if(m_isTokenSent == false && mRegDeviceID != null)
	{
		//Send Device Registration ID
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("devicetoken", mRegDeviceID);
		
		SCNetworkInterface.Instance().PostRequest(dict, SC_MESSAGE_TYPE.SCM_REGISTER_DEVICETOKEN
			, null, null, null, null, true);
		
		DebugLog.Log(mRegDeviceID);
		
	    if(StarChef.SCStarChefDelegate.Instance() != null)
		{
			// The SegTar call needs the delegate to have initialized SegTar and not yet sent a
			// token. If that is not true on the frame the ID first appears, this class does not
			// try again, because m_isTokenSent is still set below.
			if(StarChef.SCStarChefDelegate.Instance().hasSentDeviceRegToken == false 
				&& StarChef.SCStarChefDelegate.Instance().segTarInitialized == true)
			{
				//SegTar
				STEAutoSingletonManager<SegTarEventsManager>.Instance.RegisterRemoteNotificationsWithDeviceToken(mRegDeviceID);
				StarChef.SCStarChefDelegate.Instance().hasSentDeviceRegToken = true;
			}			
		}
		

		m_isTokenSent = true;
	}
	
	if(mIsFromBackgroundCheck == true)
	{
		mDeltaAccum += Time.deltaTime;
		// Time.deltaTime is added every frame. At 60 fps the window therefore closes after about
		// 300 frames, when the total reaches 5.
		if(mDeltaAccum >= 5f) //5 second timeout
		{
			mIsFromBackgroundCheck = false;
			mDeltaAccum = 0f;
		}		
	}
}

private bool m_isTokenSent;

private string mRegDeviceID;

private int mSegtarPushCampainID;

private bool mIsFromBackgroundCheck;

private float mDeltaAccum;
}
