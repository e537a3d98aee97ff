/*
 * Singleton that finds out whether the server holds another saved game for the player's linked
 * account ids and, if that game is further ahead, offers to switch to it. CheckForGameSyncs
 * compares the current ids from SCGameCenterManager and CFacebookHandler with the profile's ids.
 * On a mismatch, CheckForGameWithIds posts them with local level and XP, and
 * GameInfoRequestDidComplete parses the reply into the remote schema, profile data and old game
 * id. GameExists shows the sync dialog only for a game that is ahead, and SyncGame then rebuilds
 * the session from the remote data. While syncing, the next CheckForGameSyncs sends the
 * acknowledgement instead of another check.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
public class SCGameSyncManager
{
	/// <summary>
	/// A schema of -1 means no schema came in the last reply; checks and alerts start enabled.
	/// </summary>
	public SCGameSyncManager() 
	{
		mGameSchema = -1;
		mShowGameSyncAlert = true;
		mIsSyncingGame = false;
		mCanCheckForGames = true;
		mOldGameId = string.Empty;
		mUserData = new Dictionary<string, object>();
	}
		
	~SCGameSyncManager()
	{
		if (mUserData != null)
			mUserData.Clear();
	}
	
	private static readonly SCGameSyncManager instance = new SCGameSyncManager();
	public static SCGameSyncManager Instance
	{
		get {
			return instance;
		}
	}
	
	
	
	private bool CanCheckForGames()
	{
		return mCanCheckForGames;
	}
	
	private void SetCheckForGames(bool inVal)
	{
		mCanCheckForGames = inVal;
	}
	
	private void SetShowGameSyncAlert(bool inVal)
	{
		mShowGameSyncAlert = inVal;
	}
	
	private bool CanShowGameSyncAlert()
	{
		return mShowGameSyncAlert;
	}
	
	private void SetSyncingGame(bool inVal)
	{
		mIsSyncingGame = inVal;
	}
	
	public bool IsSyncingGame()
	{
		return mIsSyncingGame;
	}
	
	private int GetGameSchema()
	{
		return mGameSchema;
	}
	
	private Dictionary<string, object> GetUserData()
	{
		return mUserData;
	}
	
	/// <summary>
	/// Outside a sync, a check is sent only if some id is non-empty and differs from its profile
	/// counterpart. For example, current id "A" with profile id "A" and no CFacebookHandler id
	/// sends nothing. During a sync it sends the completion acknowledgement instead, and with
	/// alerts off and no sync it does nothing.
	/// </summary>
	public void CheckForGameSyncs()
	{
		if (CanShowGameSyncAlert() && !IsSyncingGame())
		{
			string gameCenterId = SCGameCenterManager.Instance.GameCenterID();
			string facebookId = CFacebookHandler.SharedManager().GetUserID();
			
			if ((!string.IsNullOrEmpty(gameCenterId) && gameCenterId != SCGameCenterManager.Instance.GetProfileGameCenterId())
				|| (!string.IsNullOrEmpty(facebookId) && facebookId != SCFacebookHandler.Instance.GetProfileFacebookId()))
			{
				CheckForGameWithIds(gameCenterId, facebookId);
			}
		}
		else if (IsSyncingGame())
		{
			SendSyncCompleteAcknowledgement();
		}
	}
	
	/// <summary>
	/// Posts only the non-empty ids, plus level as "l" and XP. It then closes mCanCheckForGames
	/// until a reply or a failure reopens it, so repeated calls cannot stack requests.
	/// </summary>
	private void CheckForGameWithIds(string inGameCenterId, string inFacebookId)
	{
		if (CanShowGameSyncAlert() && CanCheckForGames() && !IsSyncingGame())
		{
			Dictionary<string, object> postData = new Dictionary<string, object>();
			if (!string.IsNullOrEmpty(inGameCenterId))
			{
				string gameCenterId = inGameCenterId;
				postData.Add("gc_id", gameCenterId);
			}
			
			if (!string.IsNullOrEmpty(inFacebookId))
			{
				string facebookId = inFacebookId;
				postData.Add("fb_id", facebookId);
			}
			
			postData.Add("l", SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			postData.Add("xp", SCUserDetailsManager.Instance.GetXpCount());
			
			
			SCNetworkInterface.Instance().PostRequest(postData, SC_MESSAGE_TYPE.SCM_CHECK_FOR_SYNC_GAMES, this, 
				RequestDidStart, GameInfoRequestDidComplete, GameInfoRequestDidFail, true);
			
			SetCheckForGames(false);
		}
	}
	
	/// <summary>
	/// The post, clearing the syncing flag and the state save happen only when an "old_id" came in
	/// a SCR_SYNC_GAME_DETECTED reply; without it mIsSyncingGame stays true. The SegTar event is
	/// sent either way.
	/// </summary>
	public void SendSyncCompleteAcknowledgement()
	{
		Dictionary<string, object> postData = new Dictionary<string, object>();
		if (!string.IsNullOrEmpty(mOldGameId))
		{
			postData.Add("old_id", mOldGameId);
			SCNetworkInterface.Instance().PostRequest(postData, SC_MESSAGE_TYPE.SCM_GAME_SYNC_ACK, this, 
								RequestDidStart, GameInfoRequestDidComplete, GameInfoRequestDidFail, true);
			SetSyncingGame(false);					
			SCUserStateManager.Instance.SaveUserStateForPlayer(false, true);
		}		
		
		SegTar.SegTarEventsManager.Instance.GameSyncCompleted(mOldGameId);
	}
	
	/// <summary>
	/// Current state is saved before the managers are removed. The local schema id is stored under
	/// "old_schema" before SCGameTimeManager is told to require the schema from the last reply (-1
	/// if none). The syncing flag is raised before the scene switch, so the next CheckForGameSyncs
	/// acknowledges instead of checking.
	/// </summary>
	public void SyncGame(int inGameSyncType)
	{
		//Save latest game player state to the local disk
		SCUserStateManager.Instance.SaveUserStateForPlayer(true, true);
		
		//Remove all the current game managers
		SCUserStateManager.Instance.RemoveAllManagers();
		
		// Turn off the tutorial
		SCTutorialManager.Instance().SetIsTutorialActive(false);

		//Save current game schema on the device
		int currentGameSchema	= SCGameConfigManager.Instance().GetConfigId();
		
		PlayerPrefs.SetInt("old_schema", currentGameSchema);

		SCGameTimeManager.Instance().SetRequiredSchema(mGameSchema);		
		SetSyncingGame(true);
						
		// Any other sync type only does the steps above and switches no scene.
		if (inGameSyncType == (int)SC_INT_CONSTANTS.SC_GAME_SYNC_GC)
		{
			SyncGameCenterGame();
		}
		else if (inGameSyncType == (int)SC_INT_CONSTANTS.SC_GAME_SYNC_FB)
		{
			SyncFacebookGame();
		}
	}
	
	/// <summary>
	/// Uses the profile data from the last detection reply if there is any, else asks for the user
	/// scene by the current id.
	/// </summary>
	private void SyncGameCenterGame()
	{
		if (mUserData != null && mUserData.Count > 0)
			SCUserInterfaceManager.Instance().ShowUserScene("", mUserData);
		else
			SCUserInterfaceManager.Instance().ShowUserScene(SCGameCenterManager.Instance.GameCenterID(), null);
	}
	
	private void SyncFacebookGame()
	{	
		SCUserInterfaceManager.Instance().ShowUserScene("", mUserData);
	}
	
	/// <summary>
	/// Offers the sync only when the remote game is ahead. Local level 12 against remote 14 shows
	/// the dialog, and so does level 14 with 300 XP against 14 with 500. Level 14 with 500 XP
	/// against 14 with 500 goes to GameDoesNotExist, which keeps the local game and syncs the
	/// current id.
	/// </summary>
	private void GameExists(int inGameSyncType, string inUserName, int inLevel, int inXP)
	{
		int currentLevel 	= (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		int currentXP 		= SCUserDetailsManager.Instance.GetXpCount();
		
		if (currentLevel < inLevel)
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			userInterfaceScene.ShowGameSyncAlertDialog(inGameSyncType, inUserName, inLevel.ToString());
		}
		else if (currentLevel == inLevel && currentXP < inXP)
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			userInterfaceScene.ShowGameSyncAlertDialog(inGameSyncType, inUserName, inLevel.ToString());
		}
		else
		{
			GameDoesNotExist();
		}
	}
	
	private void GameDoesNotExist()
	{
		SCGameCenterManager.Instance.SyncGameCenterIdAndLoadFriends();
	}
	
	private void RequestDidStart( object inObject )
	{
		return;
	}
	
	/// <summary>
	/// mUserData is cleared first, so profile data from an earlier reply survives only if this
	/// reply brings new data. Whatever the message type or status, checking is reopened at the end.
	/// </summary>
	private void GameInfoRequestDidComplete(object inObject)
	{
		Dictionary<string, object> returnData = (Dictionary<string, object>)inObject;
		
		mUserData.Clear();
		
		if(returnData.ContainsKey("message_type"))
		{
			int messageType = 0;
			if(returnData.ContainsKey("message_type"))
				messageType = System.Convert.ToInt32(returnData["message_type"]);
			if(returnData.ContainsKey("message_data"))
			{
				Dictionary<string, object> messageData = (Dictionary<string, object>)returnData["message_data"];
				
				if (messageData.ContainsKey("status"))
				{
					int requestStatus = 0;

					if(messageData.ContainsKey("status"))
						requestStatus = System.Convert.ToInt32(messageData["status"]);
					
					if (requestStatus == (int)SC_INT_CONSTANTS.SC_REQUEST_SUCCESS)
					{
						switch (messageType)
						{							
							case (int)SC_MESSAGE_TYPE.SCR_GC_SYNC_CHECK_FOR_SYNC_GAMES :
								{
									
									if (messageData.ContainsKey("u_details"))
									{
										Dictionary<string, object> userDetails = (Dictionary<string, object>)messageData["u_details"];

										int level = 0;
										int xp = 0;
										// Reset so a reply without "schema" leaves -1 rather than
										// an earlier reply's value.
										mGameSchema = -1;

										if(userDetails.ContainsKey("level"))
											level = System.Convert.ToInt32(userDetails["level"]);
										
										if(userDetails.ContainsKey("xp"))
											xp = System.Convert.ToInt32(userDetails["xp"]);
										
										if(userDetails.ContainsKey("schema"))
											mGameSchema = System.Convert.ToInt32(userDetails["schema"]);
										
										// Only this branch turns the alert off after use, so a
										// later reply of this type shows no second dialog.
										if (CanShowGameSyncAlert())
										{
											GameExists((int)SC_INT_CONSTANTS.SC_GAME_SYNC_GC, 
												SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(SCGameCenterManager.Instance.GetProfileGameCenterId()), level, xp);
											SetShowGameSyncAlert(false);
										}
									}
								}
								break;
							case (int)SC_MESSAGE_TYPE.SCR_SYNC_GAME_DETECTED:
								{
									int level = 0;
									int xp = 0;
									mGameSchema = -1;

									if (messageData.ContainsKey("profile_data"))
									{
										Dictionary<string, object> profileData = (Dictionary<string, object>)messageData["profile_data"];
										// The received dictionary replaces mUserData outright;
										// SyncGameCenterGame and SyncFacebookGame later pass it to
										// the user scene.
										mUserData = profileData;

										if (mUserData.Count > 0)
										{
											if (messageData.ContainsKey("level"))
												level = System.Convert.ToInt32(messageData["level"]);
											
											if (messageData.ContainsKey("xp"))
												xp = System.Convert.ToInt32(messageData["xp"]);
											
											if (messageData.ContainsKey("schema"))
												mGameSchema = System.Convert.ToInt32(messageData["schema"]);
											
											if (CanShowGameSyncAlert())
											{
												// "fb_id" selects the CFacebookHandler sync type,
												// named after that user's profile name; otherwise
												// "gc_id" selects the other type. With neither key,
												// no dialog is shown.
												if (messageData.ContainsKey("fb_id"))
													GameExists((int)SC_INT_CONSTANTS.SC_GAME_SYNC_FB,
													CFacebookHandler.SharedManager().GetProfileNameFromID(CFacebookHandler.SharedManager().GetUserID()), level, xp);
												
												else if (messageData.ContainsKey("gc_id"))
													GameExists((int)SC_INT_CONSTANTS.SC_GAME_SYNC_GC,
													SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(SCGameCenterManager.Instance.GetProfileGameCenterId()), level, xp);
											}
										}
									}

									// Stored even when profile data is missing or empty, because
									// SendSyncCompleteAcknowledgement needs it to finish a sync.
									if (messageData.ContainsKey("old_id"))
									{
										mOldGameId = messageData["old_id"] as string;
									}
								}
								break;
							case (int)SC_MESSAGE_TYPE.SCR_GAME_SYNC_ACK:
								{
									
								}
								break;
						}
					}
					else if (requestStatus == (int)SC_INT_CONSTANTS.SC_REQUEST_FAIL)
					{
						// A failure status for a check or a detection is treated as no remote
						// game, so the current id is synced and friends are loaded.
						switch (messageType)
						{
							case (int)SC_MESSAGE_TYPE.SCR_GC_SYNC_CHECK_FOR_SYNC_GAMES :
								{
									GameDoesNotExist();
								}
								break;
							case (int)SC_MESSAGE_TYPE.SCR_SYNC_GAME_DETECTED:
								{
									GameDoesNotExist();
								}
								break;
						}
					}
				}
			}
		}
			
		SetCheckForGames(true);
	}
	
	/// <summary>
	/// A failed request only reopens checking; no alert or sync follows.
	/// </summary>
	private void GameInfoRequestDidFail(object inObject)
	{
		SetCheckForGames(true);
	}
	
	/// <summary>
	/// Called by SCGameCenterManager after a successful sign-in.
	/// </summary>
	public void GameCenterAuthenticationDidChanged( object inObject )
	{
		CheckForGameSyncs();		
	}
	
	private void FacebookLoginDidComplete( object inObject )
	{
		CheckForGameSyncs();
	}
	
	private void FacebookLoginDidFail( object inObject )
	{
		CheckForGameSyncs();
	}
	
	private int mGameSchema;
	
	private bool mShowGameSyncAlert;
	private bool mIsSyncingGame;
	/// <summary>
	/// False while a check request is outstanding.
	/// </summary>
	private bool mCanCheckForGames;
	/// <summary>
	/// Value of "old_id" from a detection reply; sent back in the acknowledgement.
	/// </summary>
	private string mOldGameId;
	
	/// <summary>
	/// Profile data of the detected remote game; cleared at the start of each reply.
	/// </summary>
	Dictionary<string, object> mUserData;
}
}
