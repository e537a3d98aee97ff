/*
 * Signs the local user in through Unity's Social API backed by Google Play Games and keeps two ids
 * in step with the server. mCurrentGameCenterId is the id of the signed-in account and
 * mProfileGameCenterId is the id tied to the player's profile. LogInToGameCenter is the usual
 * entry. It checks level, registration and a server switch, then Authenticate signs in, and on
 * success UpdateGameCenterInfo reads the account id, posts achievements and notifies
 * SCGameSyncManager. When the two ids differ, SyncGameCenterId posts SCM_GC_SYNC, and a successful
 * reply copies the current id into the profile id. Friend ids are loaded into mFriendsList, sent
 * to the server, and the lookup helpers search Social.localUser.friends.
 */
using UnityEngine;
using Neuron;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

namespace StarChef
{
	class SCGameCenterManager
	{
		/// <summary>
		/// The only instance is the static field below. The friends list starts empty rather than
		/// null, which LoadFriends relies on when it reads Count.
		/// </summary>
		SCGameCenterManager() {
			mFriendsList = new List<string> ();
			mProfileGameCenterId = string.Empty;
			mCurrentGameCenterId = string.Empty;
		}
		
		private static readonly SCGameCenterManager instance = new SCGameCenterManager();
		public static SCGameCenterManager Instance {
			get {
				return instance;
			}
		}
		
		/// <summary>
		/// True only while a Social.localUser.Authenticate call is pending; Authenticate checks it
		/// so a second call made during sign-in returns at once.
		/// </summary>
		private bool mAuthenticating;
		
		public bool Authenticating {
			get {
				return mAuthenticating;
			}
		}
		
		public bool Authenticated {
			get {
				return UnityEngine.Social.localUser.authenticated;
			}
		}

		public string GameCenterID() {
			return mCurrentGameCenterId;
		}

		public void SetGameCenterID(string gcId)
		{
			mCurrentGameCenterId = gcId;
		}
		
		/// <summary>
		/// An empty string counts as no saved id, the same as null.
		/// </summary>
		public bool IsSavedGameCenterID() {
			bool gcIdExists = false;
			if (!string.IsNullOrEmpty(mProfileGameCenterId)) {
				gcIdExists = true;
			}
			return gcIdExists;
		}

		public string GetProfileGameCenterId()
		{
			return mProfileGameCenterId;
		}
		
		/// <summary>
		/// Detaches this object from SCNetworkInterface, where the post methods below register it
		/// as the target of their callbacks.
		/// </summary>
		~SCGameCenterManager ()
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget (this);
		}
		
		public void UpdateGameCenterInfo()
		{	
			// Overwrites the current id with whatever the platform reports for the signed-in user,
			// which may be empty.
			mCurrentGameCenterId = Social.localUser.id;
			
			// Friends load here only when the account already matches the profile; when the ids
			// differ, SyncGameCenterIdAndLoadFriends or ProfileDoesnotExistForGameCenterId syncs
			// the id before loading.
			if ( mCurrentGameCenterId == mProfileGameCenterId && !string.IsNullOrEmpty(mCurrentGameCenterId) )
				LoadFriends();

			SCGameCenterAcheivementTracker.Instance.PostAllAchievements();

			// The user event is sent only when an account id is known.
			if (!string.IsNullOrEmpty(mCurrentGameCenterId))
			{
				SegTar.STEUserEvent eventItem = new SegTar.STEUserEvent();
				string facebookId = CFacebookHandler.SharedManager().GetUserID();
				eventItem.gcID = mCurrentGameCenterId;
				SegTar.SegTarEventsManager.Instance.SendUserEvent(eventItem); 
			}
		}
		
		/// <summary>
		/// If already signed in it only refreshes the ids. Otherwise it signs in first and, only on
		/// success, refreshes and lets SCGameSyncManager check for a server game to sync; a failed
		/// sign-in does nothing further.
		/// </summary>
		public void AuthenticateGameCenter()
		{
			if(!Authenticated)
			{
				Authenticate(success => 
				{
					if(success)
					{
						UpdateGameCenterInfo();				
						SCGameSyncManager.Instance.GameCenterAuthenticationDidChanged(null);
					}
				});
			}
			else
			{
				UpdateGameCenterInfo();
			}
		}
		
		/// <summary>
		/// During a game sync it skips sign-in and instead reconciles the ids and saves user state.
		/// Otherwise it signs in only if the player has reached SC_GAME_CENTER_LOGIN_LEVEL or the
		/// device is already registered, and the server switch is on.
		/// </summary>
		public void LogInToGameCenter()
		{	
			if (!SCGameSyncManager.Instance.IsSyncingGame())
			{
				int currentLevelNumber = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				
				if( currentLevelNumber >= SCDefaults.SC_GAME_CENTER_LOGIN_LEVEL || 
					SCDeviceProfileManager.Instance.GetIsRegisteredToGameCenter() )
				{
					if(SCGameCenterConfig.Instance.IsGameCenterEnabledInOurServer())
					{
						AuthenticateGameCenter();
					}
				}
			}
			else
			{
				SyncGameCenterIdAndLoadFriends();
				SCUserStateManager.Instance.SaveUserStateForPlayer(true, true);
			}
		}
		
		public void SetProfileGameCenterId(string inProfileGameCenterId)
		{
			mProfileGameCenterId = inProfileGameCenterId;			
		}
		
		/// <summary>
		/// Callback of LoadFriends. On success it replaces mFriendsList with the platform's friend
		/// ids, sends a non-empty list to the server, refreshes SCFriendInfoManager and flags an
		/// open like-chef dialog to rebuild its list. On failure nothing changes, so the list stays
		/// empty and the next LoadFriends asks again.
		/// </summary>
		public void GCFriendsInfosLoaded(bool isLoadSuccess)
		{
			if(isLoadSuccess)
			{
				List<string> friendsGCIDList = new List<string>();
		
				for (int index = 0; index < Social.localUser.friends.Length; index++) 
				{
					string gcID = Social.localUser.friends[index].id;
					friendsGCIDList.Add(gcID);
		        }
		
				mFriendsList = friendsGCIDList;
				if (mFriendsList.Count > 0)
					AddGameCenterFriendListToServer(mFriendsList);
					
				SCFriendInfoManager.Instance.UpdateGCFriendsList();
		
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				if (userInterfaceScene != null)
				{			
					SCRestaurantLikeDialog likeChefsDialog = 
						userInterfaceScene.renderElement.ChildWithTag<SCRestaurantLikeDialog>((int)SCDialogTag.TAG_LIKE_CHEF_DIALOG, false);
					
					if (likeChefsDialog != null)
					{
						likeChefsDialog.SetNeedsToUpdateList(true);
					}
				}
			}
		}
		
		public void SyncGameCenterIdAndLoadFriends()
		{
			// A sync is posted only when the account id is known and differs from the profile id;
			// friends are then loaded whenever signed in, whether or not a sync was sent.
			if(!string.IsNullOrEmpty(mCurrentGameCenterId) && mCurrentGameCenterId != mProfileGameCenterId)
			{
				SyncGameCenterId(mCurrentGameCenterId);
			}
			
			if(Instance.Authenticated)
				Instance.LoadFriends();
		}
		
		/// <summary>
		/// Unlike SyncGameCenterIdAndLoadFriends, this syncs without comparing ids or checking
		/// sign-in.
		/// </summary>
		public void ProfileDoesnotExistForGameCenterId()
		{
			SyncGameCenterId(mCurrentGameCenterId);
			LoadFriends();
		}
		
		/// <summary>
		/// Sends the id with the signed-in user's display name. The profile id changes only later,
		/// when GameCenterRequestDidComplete sees a successful SCR_GC_SYNC reply.
		/// </summary>
		public void SyncGameCenterId(string inGameCenterId)
		{
			Dictionary<string, object> postWithGCData = new Dictionary<string, object>();
			postWithGCData.Add("gc_id", inGameCenterId);
			
			string gcDisplayName = Social.localUser.userName;
			postWithGCData.Add("gc_name", gcDisplayName);
			
			SCNetworkInterface.Instance().PostRequest(postWithGCData, SC_MESSAGE_TYPE.SCM_GC_SYNC, this, 
				GameCenterRequestDidStart, GameCenterRequestDidComplete, GameCenterRequestDidFail, true);
		}
		
		public void AddGameCenterFriendListToServer(List<string> inFriendList)
		{
			if (inFriendList != null)
			{
				// Copies the list so the request holds its own snapshot rather than mFriendsList
				// itself.
				List<string> friendsList = new List<string>();
				for (int index = 0; index < inFriendList.Count; index++)
				{
					friendsList.Add(inFriendList[index]);
				}
				
				Dictionary<string, object> dataWithFBInfo = new Dictionary<string, object>();
				dataWithFBInfo.Add("friends", friendsList);
								
				string postData = SCUtilities.Serialize(dataWithFBInfo);
				
				SCNetworkInterface.Instance().PostRequest(dataWithFBInfo, 
					SC_MESSAGE_TYPE.SCM_ADD_GC_FRIENDS, this, GameCenterRequestDidStart, GameCenterRequestDidComplete, GameCenterRequestDidFail, true);
			}
		}
		
		/// <summary>
		/// With the current id emptied, SyncGameCenterIdAndLoadFriends posts no further sync until
		/// UpdateGameCenterInfo or SetGameCenterID sets a new current id.
		/// </summary>
		public void GameCenterIdSyncSuccessful() 
		{
			mProfileGameCenterId = mCurrentGameCenterId;
			mCurrentGameCenterId = string.Empty;
		}
		
		/// <summary>
		/// Handles replies to both posts above and expects message_data whenever message_type is
		/// present. On a success status, SCR_GC_SYNC makes the current id the profile id and
		/// SCR_ADD_GC_FRIENDS has SCFriendInfoManager fetch friend info from the server. A failure
		/// status changes no state.
		/// </summary>
		void GameCenterRequestDidComplete( object inObject )
		{
			Dictionary<string, object> returnData = (Dictionary<string, object>)inObject;
			
			if(returnData.ContainsKey("message_type"))
			{
				int messageType = System.Convert.ToInt32(returnData["message_type"]);
				
				Dictionary<string, object> messageData = (Dictionary<string, object>)returnData["message_data"];
				if (messageData.ContainsKey("status"))
				{
					int requestStatus = System.Convert.ToInt32(messageData["status"]);
					if (requestStatus == (int)SC_INT_CONSTANTS.SC_REQUEST_SUCCESS)
					{
						switch (messageType)
						{
							case (int)SC_MESSAGE_TYPE.SCR_GC_SYNC :
								GameCenterIdSyncSuccessful();
								break;
							case (int)SC_MESSAGE_TYPE.SCR_ADD_GC_FRIENDS :
								SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
								break;
							default:
								break;
						}
					}
					else if (requestStatus == (int)SC_INT_CONSTANTS.SC_REQUEST_FAIL)
					{
						switch ((SC_MESSAGE_TYPE)messageType)
						{
							case SC_MESSAGE_TYPE.SCR_GC_SYNC :
								break;
							default:
								break;
						}
					}
				}
			}
		}
		
		void GameCenterRequestDidFail( object inObject )
		{
			return;
		}
		
		void GameCenterRequestDidStart( object inObject )
		{	
			return;	
		}
		
		
		private bool mAskForLoginOnLoad = true;
		
		public void SetAskForLoginOnLoad(bool askLogin)
		{
			mAskForLoginOnLoad = askLogin;
		}
		
		public bool CanAskForLogin()
		{
			return mAskForLoginOnLoad;
		}
		
		public void ShowAchievementsUI()
		{
			UnityEngine.Social.ShowAchievementsUI();
		}
		
		/// <summary>
		/// Returns without calling the callback when already signed in, when a sign-in is pending,
		/// or when there is no network, so in those cases callers get no result.
		/// </summary>
		public void Authenticate(System.Action<bool> OnCompleteCallback = null)
		{
			if(Authenticated || mAuthenticating || UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
				return;
			
			PlayGamesPlatform.DebugLogEnabled = false;
			// The platform is configured with saved games, initialized and activated so that the
			// localUser.Authenticate call below goes through Google Play Games.
			var config = new PlayGamesClientConfiguration.Builder()
				.EnableSavedGames().Build();
			
			// Activate the Google Play Games platform
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.Activate();
			
			// Both flags are raised before the asynchronous sign-in and cleared in its callback
			// whatever the result.
			mAuthenticating = true;
			SCUtilities.mDelayedBackSwitch = true;
			UnityEngine.Social.localUser.Authenticate( (bool success) => 
			{
				mAuthenticating = false;
				
				if (OnCompleteCallback != null)
					OnCompleteCallback(success);
				SCUtilities.mDelayedBackSwitch = false;
			});
		}
		
		public void SyncGameCenterProfiles()
		{	
			LogInToGameCenter();
		}
		
		/// <summary>
		/// Asks for friends only while the cached list is empty. Once a non-empty list has loaded,
		/// later calls do nothing.
		/// </summary>
		public void LoadFriends()
		{
			if (mFriendsList.Count == 0)
				UnityEngine.Social.localUser.LoadFriends((bool success) => 
				{
					this.GCFriendsInfosLoaded(success);
				});
		}
		
		/// <summary>
		/// These three lookups scan Social.localUser.friends in order for an exact id match and
		/// return null when not signed in or not found; they do not use mFriendsList.
		/// </summary>
		public string GetPlayerDisplayNameFromID(string inGameCenterID)
		{
			
			if (UnityEngine.Social.localUser.authenticated)
			{
				for (int index = 0; index < UnityEngine.Social.localUser.friends.Length; index++)
				{
					if (UnityEngine.Social.localUser.friends[index].id.Equals(inGameCenterID))
						return UnityEngine.Social.localUser.friends[index].userName;
				}
			}
			
			return null;
		}
		
		public Texture2D GetPlayerPhotoImageRefFromID(string inGameCenterID)
		{
			if (UnityEngine.Social.localUser.authenticated)
			{
				for (int index = 0; index < UnityEngine.Social.localUser.friends.Length; index++)
				{
					if (UnityEngine.Social.localUser.friends[index].id.Equals(inGameCenterID))
						return (UnityEngine.Social.localUser.friends[index].image);
				}
			}
			
			return null;
		}
		
		public string GetPlayerPhotoImageURLForID(string inGameCenterID)
		{
			if (UnityEngine.Social.localUser.authenticated)
			{
				for (int index = 0; index < UnityEngine.Social.localUser.friends.Length; index++)
				{
					// The cast expects the friend profile to be a PlayGamesUserProfile, as it is
					// when the Play Games platform is active.
					if (UnityEngine.Social.localUser.friends[index].id.Equals(inGameCenterID))
						return (((PlayGamesUserProfile)UnityEngine.Social.localUser.friends[index]).AvatarURL);
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Id tied to the player's profile; set by SetProfileGameCenterId or by a successful sync.
		/// </summary>
		private string			mProfileGameCenterId;
		/// <summary>
		/// Id of the signed-in account, read in UpdateGameCenterInfo or set by SetGameCenterID;
		/// emptied after a successful sync.
		/// </summary>
		private string			mCurrentGameCenterId;
		private List<string> 	mFriendsList;
	}
}
