/*
 * Keeps the player's restaurant profile, and the profile of a visited friend, bot or random chef,
 * as serialized JSON text. It moves that text between an encrypted local file, the server and the
 * game's many managers. Saving asks each manager to add its part to one profile_data dictionary,
 * checks object counts, writes the file and, depending on timers and flags, posts a
 * gzip-compressed copy. Loading picks a source, lands the text in mUserGameState or
 * mFriendGameState (often through network callbacks), then a coroutine builds the tile map and
 * feeds profile_data back to the managers in a fixed order. All flags live on the single shared
 * instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic ;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Fields are shared by the save path, the loading coroutine and the network callbacks, so a
	/// flag set in one of them (for example mIsUserStateLoaded or mIsUserStateFetched) decides
	/// whether the others run.
	/// </summary>
	public class SCUserStateManager
	{
		#region USERSTATE_VARIABLES
		/// <summary>
		/// Each use prefixes the application documents directory, except one: on a fresh install
		/// with no account, the loader reads this same relative path under the bundle's "assets"
		/// resource path.
		/// </summary>
		public const string SC_PROFILE_PATH = "/assets/game/mygame_1.json";
		/// <summary>
		/// The temp file is only touched on failure paths, where it is moved over SC_PROFILE_PATH
		/// before a retry or a fall back to local save.
		/// </summary>
		public const string SC_PROFILE_PATH_TEMP = "/assets/game/mygame_1.tmp";
		public const string PROFILE_PATH_F = "/assets/game/mygame_1_f.json";
		/// <summary>
		/// The directory is created only when the profile file is missing, just before the first
		/// encrypted write.
		/// </summary>
		public const string SC_PROFILE_DIR = "/assets/game/";
		private const string SC_STORE_KEY = "**1__";

		/// <summary>
		/// Set when no local profile exists or the server answers with new_user. If it is still set
		/// when the loading coroutine ends without issues, starting values are written and server
		/// loading is switched on.
		/// </summary>
		protected bool mIsFreshGamePlay;
		/// <summary>
		/// Becomes true only at the end of a successful profile load in the coroutine. While it is
		/// false, saving does nothing. While it is true, the coroutine skips building layers,
		/// reading saved walls and floors, and running the manager loaders again.
		/// </summary>
		protected bool mIsUserStateLoaded;
		/// <summary>
		/// Makes the new_user branch go through ChooseProfile only once; later new_user responses
		/// call UserStateFetchComplete directly.
		/// </summary>
		protected bool mAskedForProfile;
		/// <summary>
		/// Set by both fetch-complete methods and cleared by RequestForUserState; saving requires
		/// it to be true.
		/// </summary>
		protected bool mIsUserStateFetched;
		protected bool mIsVisitingOthersRestaurent;
		protected bool mIsFromOthersRestaurent;
		/// <summary>
		/// False while a server save request is in flight. Set true on a 301 response, on a
		/// local-only save, on the bad-data branch, after a load issue and after a handled save
		/// failure.
		/// </summary>
		protected bool mIsUserStateSaved;
		/// <summary>
		/// Raised at the end of a load that had no issue; cleared by
		/// DonePerformingUserStatePostLoadingOperation, by each new request and by unloading or
		/// resetting.
		/// </summary>
		protected bool mNeedsToPerformUserStatePostLoadingOperation;
		/// <summary>
		/// Set when creating a tiled object throws or when the game object loader reports a
		/// problem. In the player's own scene with an existing profile file, it ends the load by
		/// showing the load scene and deleting that file.
		/// </summary>
		protected bool mHasLoadIssue = false;
		protected bool mIsFirstVisitToBot;
		protected bool mRandomChefAlreadyFriend;

		/// <summary>
		/// Both timers accumulate the seconds passed to UpdateUserState. The local timer is reset
		/// after every save attempt. The server timer is reset only when an upload is posted, so it
		/// measures time since the last upload.
		/// </summary>
		protected float mAutoSaveTime;
		protected float mAutoSaveToServerTime;
		/// <summary>
		/// Makes the next UpdateUserState tick save regardless of the local interval; it is cleared
		/// after that save and when a fresh game is initialized.
		/// </summary>
		protected bool mNeedImmediateSave = false;

		/// <summary>
		/// JSON text of a document whose only top-level key is profile_data. Its Length is used
		/// throughout as the "have own state" test, so an empty string means nothing has been
		/// fetched.
		/// </summary>
		protected string mUserGameState;
		/// <summary>
		/// Same document shape as mUserGameState, but for the profile being visited; the loading
		/// coroutine reads it whenever the current scene is not the player's own.
		/// </summary>
		protected string mFriendGameState;
		/// <summary>
		/// Non-empty while the visited profile came from SaveRandomUserProfileDetails, or after
		/// message type 252 copies mChefId in. When LoadUserStateForPlayer is asked for this id, it
		/// reuses mFriendGameState without a network request.
		/// </summary>
		protected string mRandomChefId;
		/// <summary>
		/// Cleared whenever the player's own state is fetched. If it is still non-empty when the
		/// coroutine finishes loading managers, the chef store is loaded for this id instead of the
		/// player's own items.
		/// </summary>
		protected string mFriendGameId;
		protected string mChefId;
		protected string mFriendName;
		protected List<string> mSocialFriendIdList;
		protected int mFriendType;
		protected string mChefStoreItems;
		protected string mDefaultFoodTruckItems;
		/// <summary>
		/// Set to 16 whenever a server response carries no foodtruck_items_count, and passed to the
		/// food truck manager with mDefaultFoodTruckItems.
		/// </summary>
		protected int mFoodTruckItemDispalyCount;
		/// <summary>
		/// Last id sent for a friend or game center request. A retry with an empty or null argument
		/// reuses it, and any completed response clears it.
		/// </summary>
		protected string mRequestUserID;
		/// <summary>
		/// Serialized {server_u_details: ...} document from the latest response. The coroutine
		/// consumes it once, after all loaders run, and then clears it.
		/// </summary>
		protected string mServerUserDetails;
		/// <summary>
		/// Created once during type initialization; every caller shares this instance and all of
		/// its flags.
		/// </summary>
		private static readonly SCUserStateManager instance = new SCUserStateManager();
		protected double mLastUpdateTime;
		protected int mCollectibleToShowWhileFriendVisit;
		/// <summary>
		/// Amounts reported by the credit-info response. They are zeroed before each credit-info
		/// request, and any positive amount triggers the credited follow-up after a successful
		/// save.
		/// </summary>
		protected int mServerCreditCash = 0;
		protected int mServerCreditCoins = 0;
		protected int mServerCreditGoodies = 0;
		protected int mServerCreditStandardChefHats = 0;
		protected int mServerCreditPremiumChefHats = 0;
		protected bool mIsServerCreditDialogDisplayed = false;
		/// <summary>
		/// Decides whether a successful save sends the credited follow-up; the credit-info response
		/// always clears it back to false.
		/// </summary>
		protected bool mIsServerValuesCredited = false;
		/// <summary>
		/// Counts keyed by entity subtype rather than by item id, so different items of one subtype
		/// share a single count.
		/// </summary>
		protected Dictionary<uint, int> mCollectibleCollectedFromFriendSceneMap;
		protected SCFriendVisitSource mVisitSource = SCFriendVisitSource.eSCFriendVisitSourceNone;
		protected int mVisitSourceSubValue;
		/// <summary>
		/// Consecutive network failure count, read and reset by CheckAndShowAlert and
		/// UserStateSaveDidFail to choose between retrying and showing an alert.
		/// </summary>
		protected int mNumTries = 0;
		protected bool mIsParallelLoadingStarted;
		/// <summary>
		/// The iterator instances are kept so StopLoading can pass the same objects to
		/// StopCoroutine.
		/// </summary>
		private IEnumerator mParallelLoadRoutine;
		private IEnumerator mDelayedLoadRoutine;
		#endregion

		/// <summary>
		/// Starts in a not-loaded, not-visiting, not-fresh state with empty own state.
		/// mFriendGameId, mFriendGameState, mFriendName, mChefStoreItems and the food truck fields
		/// stay null until a response fills them.
		/// </summary>
		public SCUserStateManager ()
		{
			mIsFreshGamePlay = false;
			mAskedForProfile = false;
			mIsUserStateLoaded = false;
			mAutoSaveTime = 0.0f;
			mAutoSaveToServerTime = 0.0f;
			mIsUserStateFetched = false;
			mIsFromOthersRestaurent = false;
			mLastUpdateTime = 0;
			mRandomChefId = string.Empty;
			mChefId = string.Empty;
			mSocialFriendIdList = new List<string> ();
			mFriendType = 0;
			mIsVisitingOthersRestaurent = false;
			mIsFirstVisitToBot = false;
			mRandomChefAlreadyFriend = false;
			mCollectibleCollectedFromFriendSceneMap = new Dictionary<uint, int>();
			mCollectibleToShowWhileFriendVisit = 0;
			mIsUserStateSaved = false;
			mHasLoadIssue = false;
			mVisitSource = SCFriendVisitSource.eSCFriendVisitSourceNone;
			mNumTries = 0;
			mNeedImmediateSave = false;
			mUserGameState = string.Empty;
			mRequestUserID = string.Empty;
			mServerCreditCash = 0;
			mServerCreditCoins = 0;
			mServerCreditGoodies = 0;
			mServerCreditStandardChefHats = 0;
			mServerCreditPremiumChefHats = 0;
			mIsServerValuesCredited = false;
			mIsServerCreditDialogDisplayed = false;
			mServerUserDetails = string.Empty;
			mIsParallelLoadingStarted = false;
		}

		public static SCUserStateManager Instance
		{
			get { return instance; }
		}

		public bool IsFreshGamePlay ()
		{
			return mIsFreshGamePlay;
		}

		public void SetProfileAlreadyExists ()
		{
			mIsFreshGamePlay = false;
		}

		public int GetCollectibleToShowWhileFriendVisit()
		{
			return mCollectibleToShowWhileFriendVisit;
		}

		public void SetCollectibleToShowWhileFriendVisit(int inCollectible)
		{
			mCollectibleToShowWhileFriendVisit = inCollectible;
		}

		public bool IsUserStateLoaded ()
		{
			return mIsUserStateLoaded;
		}

		public bool IsUserStateSaved ()
		{
			return mIsUserStateSaved;
		}

		public double GetLastUpdateTime()
		{
			return mLastUpdateTime;
		}

		/// <summary>
		/// Only sets a flag; the save itself runs on the next UpdateUserState tick. That save is
		/// sent to the server only if the config allows instant saves or server game is in use,
		/// unless another server condition already holds.
		/// </summary>
		public void DoImmediateSave()
		{
			mNeedImmediateSave = true;
		}

		public bool IsVisitingOthersRestaurent()
		{
			return mIsVisitingOthersRestaurent;
		}

		public void SetIsVisitingOthersRestaurent(bool inState)
		{
			mIsVisitingOthersRestaurent = inState;
		}

		public bool IsReturningFromOthersRestaurent()
		{
			return mIsFromOthersRestaurent;
		}

		public bool NeedsToPerformUserStatePostLoadingOperation()
		{
			return mNeedsToPerformUserStatePostLoadingOperation;
		}

		public void DonePerformingUserStatePostLoadingOperation()
		{
			mNeedsToPerformUserStatePostLoadingOperation = false;
		}
		
		public SCFriendVisitSource GetVisitSource()
		{
			return mVisitSource;
		}
		
		public void SetVisitSource(SCFriendVisitSource inSource)
		{
			mVisitSource = inSource;
		}
		
		public int GetVisitSourceSubValue()
		{
			return mVisitSourceSubValue;
		}
		
		public void SetVisitSourceSubValue(int inSource)
		{
			mVisitSourceSubValue = inSource;
		}
		
		public string GetChefId()
		{
			return mChefId;
		}
		
		public void SetChefId(string inId)
		{
			mChefId = inId;
		}
		
		public void SetFriendType(int inFriendType)
		{
			mFriendType = inFriendType;
		}
		
		public int GetFriendType()
		{
			return mFriendType;
		}
		
		public void SetFriendName(string inName)
		{
			mFriendName = inName;
		}
		
		public string GetFriendName()
		{
			return mFriendName;
		}

		public int GetServerCreditCash()
		{
			return mServerCreditCash;
		}
		
		public int GetServerCreditCoins()
		{
			return mServerCreditCoins;
		}
		
		public int GetServerCreditGoodies()
		{
			return mServerCreditGoodies;
		}

		public int GetServerCreditStandardChefHats()
		{
			return mServerCreditStandardChefHats;
		}
		
		public int GetServerCreditPremiumChefHats()
		{
			return mServerCreditPremiumChefHats;
		}

		public void SetServerValuesCredited(bool inVal)
		{
			mIsServerValuesCredited = inVal;
		}

		public bool IsServerCreditDialogDisplayed()
		{
			return mIsServerCreditDialogDisplayed;
		}
		
		public void SetServerCreditDialogDisplayed(bool inVal)
		{
			mIsServerCreditDialogDisplayed = inVal;
		}

		/// <summary>
		/// Returns the live dictionary, so changes made by a caller change the counts this manager
		/// reports.
		/// </summary>
		public Dictionary<uint, int> GetCollectiblesCollectedFromFriendMap()
		{
			return mCollectibleCollectedFromFriendSceneMap;
		}


		/// <summary>
		/// Checks the is first visit to bot.
		/// </summary>
		/// <returns><c>true</c>, if first visit to bot was checked, <c>false</c> otherwise.</returns>
		public bool CheckIsFirstVisitToBot()
		{
			return mIsFirstVisitToBot;
		}

		/// <summary>
		/// Checks the game exists.
		/// </summary>
		public void CheckForGameExists()
		{
			// Steps to check the game exists or not
			// 1. Check for file path
			// Should not work with temp and f profile here.

			string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
			
			// Only the main profile path decides a fresh game; the temp and _f files are ignored
			// here. A missing file sets mIsFreshGamePlay, which later selects the bundled profile
			// and the fresh-game setup in the coroutine.
			if (!CPathUtilities.IsFileExistsAtPath(objectPath))
			{
				mIsFreshGamePlay = true;
				if (PlayerPrefs.GetInt("is_played_ftue", 0) == 0)
				{
					PlayerPrefs.SetInt("is_played_ftue", 0);
				}
			}
	
		}
		
		public bool IsParallelLoadingStarted()
		{
			return mIsParallelLoadingStarted;
		}

		/// <summary>
		/// Parameterless form so the save can be wrapped in a CSelector and retried after a delay
		/// from UserStateSaveDidFail.
		/// </summary>
		public void SaveUserStateForPlayerDelegate()
		{
			SaveUserStateForPlayer(false, false);	
		}
		
		/// <summary>
		/// Runs only in the player's own scene and only when the UID store allows saving. Once
		/// state is fetched and loaded and no time check is pending, the profile is written to the
		/// local encrypted file. It is also posted to the server when forServer is set or the local
		/// write failed, provided the stored UID is longer than one character.
		/// </summary>
		public void SaveUserStateForPlayer(bool isInstant = false, bool forceServerSave = false)
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				if(SCUIDManager.Instance.CanSaveToUID())
				{
					bool forServer = false;
					bool hasServerCredit = SCGameTimeManager.Instance().HasServerCredit();
					bool isSaveInstantly = SCGameVariablesConfigManager.Instance().ShouldSaveDataInstantly();
					// Example: with a save interval of 300 and 310 seconds on the server timer,
					// isServerSave is true and the next save uploads.
					bool isServerSave = (mAutoSaveToServerTime >= SCGameVariablesConfigManager.Instance().GetGameSaveInterval());
					// Server game mode counts as "save instantly", so isInstant or a pending
					// immediate save then forces an upload.
					isSaveInstantly = isSaveInstantly || SCGameTimeManager.Instance().ShouldUseServerGame();

					// The presence of this preference forces an upload; the key is deleted after
					// the local write, so it forces at most one successful save pass.
					bool isOldSchema = PlayerPrefs.HasKey ("old_schema");

					//put it on server
					if(((isInstant || mNeedImmediateSave) && isSaveInstantly) || hasServerCredit || isServerSave || forceServerSave || isOldSchema){
						forServer = true;
					} 

					bool hasTimeDifference = SCGameTimeManager.Instance().HasTimeDifference();
					bool isServerTimeFetching = SCGameTimeManager.Instance().IsServerTimeFetchingInBackground();
					// Nothing is saved, locally or remotely, while the game time manager reports a
					// time difference or is still fetching time in the background.
					bool isPerformSave = (!hasTimeDifference && !isServerTimeFetching);

					// An empty state string, an unfinished fetch or an unfinished load all skip
					// the save silently, so saving cannot run before the first successful load.
					if(mUserGameState.Length > 0 &&  mIsUserStateFetched == true && mIsUserStateLoaded == true && isPerformSave)
					{
						//Handle Expansion
						bool isExpanding = false;

						double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
						
						// Each manager adds its own keys to this one dictionary. The count checks
						// below read 'objects', 'object_ids', 'appl_cnt' and 'tables_cnt'; a
						// writer that leaves one of them out yields a 0 count and sends the save
						// into the bad-data branch.
						Dictionary<string, object> profileData = new Dictionary<string, object>();

						SCTutorialManager.Instance().SaveTutorialInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCTerrainUnlockManager.Instance.SaveTerrainUnlockInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCGameObjectManager.Instance.SaveGameObjectsToJSONWriter(profileData);
						SCRestaurentManager.Instance.SaveTablesInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCOrderManager.Instance.SaveOrdersInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCGameStateManager.Instance.SaveStates(profileData, isExpanding, currentTime);
						SCUserDetailsManager.Instance.SaveScoreInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCBotInfoManager.Instance.SaveBotInfoToJSONWriter(profileData, isExpanding, currentTime);
						SCLocalNotificationManager.Instance.SaveLocalNotificationsStateToJSONWriter(profileData, isExpanding, currentTime);
						SCChefStoreManager.Instance.SaveChefStoreInfo(profileData, isExpanding, currentTime);
						SCOrderNowManager.Instance.SaveOrderNowDetailsToJSONWriter(profileData, isExpanding, currentTime);
						SCHelpRequestManager.Instance.SaveHelpRequestInfo(profileData, isExpanding, currentTime);
						SCCateringOrderManager.Instance.SaveCateringOrderDetailsToJSONWriter(profileData, isExpanding, currentTime);
						SCSpecialEventGoalManager.Instance.SaveSpecialEventGoalDetailsToJSONWriter(profileData, isExpanding, currentTime);
						SCDailyCalendarEventManager.Instance.SaveDailyCalendarEventDetailsToJSONWriter(profileData, isExpanding, currentTime);
						SCCommunityEventManager.Instance().SaveToJSONWriter(profileData);
						SCDailyChallengeGoalManager.Instance.SaveDailyChallengeGoalDetailsToJSONWriter(profileData, isExpanding, currentTime);
						SCNewsLetterManager.Instance.SaveNewsLetterInfo(profileData, isExpanding, currentTime);

						// The same currentTime also goes out as the upload's token, and the save
						// response's token is passed to each manager's UpdatedToServer.
						profileData.Add("token", currentTime);
						
						Dictionary<string, object> documentData = new Dictionary<string, object>();
						documentData.Add("profile_data", profileData);
						// This single string becomes the local file contents, the upload payload
						// and, when a UID exists, the new mUserGameState.
						string userData = SCUtilities.Serialize(documentData);

						// These counts of live objects are compared below against the counts the
						// writers stored in profileData.
						List<SCGameObject> applianceObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1, true);
						List<SCGameObject> decoratives = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, true);

						int objCount = 0;
						int objCnt = 0;
						int applCnt = 0;
						int tblsCnt = 0;
						
						if(profileData.ContainsKey("objects"))
						{
							List<Dictionary<string, object>> objStatesList = profileData["objects"] as List<Dictionary<string, object>>;
							if(objStatesList != null)
							{
								objCount = objStatesList.Count;
							}
						}
						if(profileData.ContainsKey("object_ids"))
						{
							List<int> objIds = profileData["object_ids"] as List<int>;
							if(objIds != null)
							{
								objCnt = objIds.Count;
							}
						}
						if(profileData.ContainsKey("appl_cnt"))
						{
							applCnt = Convert.ToInt32(profileData["appl_cnt"]);
						}
						if(profileData.ContainsKey("tables_cnt"))
						{
							tblsCnt = Convert.ToInt32(profileData["tables_cnt"]);
						}

						//Added to handle bad data created due to absence of unique_id entity for a long time :: Begins.
						if(applianceObjects.Count == 0 || decoratives.Count == 0 || objCount == 0 || objCnt == 0 || applCnt == 0 || tblsCnt == 0 || applianceObjects.Count != applCnt || decoratives.Count != tblsCnt)
						{
							// Errors while deleting the file or reporting are caught and ignored,
							// so this branch always ends by marking the state saved and returning.
							try
							{
								string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
								if (CPathUtilities.IsFileExistsAtPath(objectPath))
								{
									File.Delete(objectPath);
								}

								Crittercism.SetValue ("HasDefectInData", string.Format ("{0} {1} {2} {3} {4} {5}", applianceObjects.Count,  decoratives.Count, objCount, objCnt, applCnt, tblsCnt));
								Crittercism.LogHandledException(new Exception("Blank"));
							}
							catch(Exception)
							{
								
							}

							// Reported as saved even though no data was written, so
							// IsUserStateSaved does not stay false after this branch.
							mIsUserStateSaved = true;
							
							return;
						}
						//Added to handle bad data created due to absence of unique_id entity for a long time :: Ends.

						bool isWrittenOnLocal = false;
						{
							try
							{
								string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
								// The directory is created only when the file is missing;
								// File.WriteAllBytes then creates or overwrites the file.
								if(!CPathUtilities.IsFileExistsAtPath(objectPath))
								{
									CPathUtilities.CreateDirectory(CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_DIR);
								}
								// The UTF-8 bytes are encrypted with D3Encoding;
								// LoadUserStateForPlayer reverses this with Decrypt followed by a
								// UTF-8 decode.
								File.WriteAllBytes(objectPath, D3Encoding.Encrypt(System.Text.Encoding.UTF8.GetBytes(userData)));
								isWrittenOnLocal = true;
							}
							catch(Exception ex)
							{
								// A failed local write forces the upload below whenever a UID
								// exists, even if forServer is false.
								isWrittenOnLocal = false;
								Crittercism.LogHandledException(ex);
							}
						}
						
						if(isOldSchema) {
							PlayerPrefs.DeleteKey("old_schema");
						}

						// A UID of length 0 or 1 means no account: only the local file is kept,
						// mUserGameState is not replaced, and the save counts as done.
						string uniqueUID = SCUIDManager.Instance.GetUIDFromStore();
						
						if(uniqueUID.Length > 1)
						{
							if(forServer || !isWrittenOnLocal)
							{
								Dictionary<string, object> userDetails = new Dictionary<string, object>();
								string compressedUserData = string.Empty;
								// Compressed at level 9, then URL-encoded. The load paths reverse
								// this by URL-decoding, padding to base64, decoding and inflating.
								SCUtilities.GzipCompress_For_Server(userData, out compressedUserData, 9);

								string finalData = SCUtilities.GetURLEncode(compressedUserData);
								userDetails.Add("game_data", finalData);
								
								Dictionary<string, object> auxDatas = new Dictionary<string, object>();
								SCUserDetailsManager.Instance.SaveScoreInfoToAuxJSONWriter(auxDatas);
								userDetails.Add("aux_data", auxDatas);
								userDetails.Add("token", currentTime);
								
								// Stays false until the save response arrives with status 301 or
								// UserStateSaveDidFail handles a failure.
								mIsUserStateSaved = false;
								SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_COMPRESSED_SAVE_GAME, 
								                                          this, UserStateRequestDidStart, UserStateRequestDidComplete, UserStateSaveDidFail, true);	
								
								// The server timer restarts when the request is posted, not when
								// it succeeds; UserStateSaveDidFail adds most of an interval back
								// on failure.
								mAutoSaveToServerTime = 0;
							}
							else
							{
								mIsUserStateSaved = true;
							}
							
							// Caching the saved text lets RequestForUserState(0) reuse it without
							// asking the server.
							mUserGameState = userData;
						} else {
							mIsUserStateSaved = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// inODIN selects the source. Empty in the own scene loads the player's profile; non-empty
		/// in the own scene requests one by game center id. In any other scene, an id containing
		/// "bot" reads the bundled bot config, and any other id requests that friend, unless it
		/// equals mRandomChefId.
		/// </summary>
		public void LoadUserStateForPlayer(string inODIN = "")
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) 
			{
				if(inODIN == string.Empty)
				{
					string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
					
					// The local file is tried when it exists or the time manager reports
					// local-save mode; otherwise the server copy is requested.
					if (SCGameTimeManager.Instance().IsInLocalSave() || CPathUtilities.IsFileExistsAtPath(objectPath)) 
					{
						// Local data is used only when server game is not forced and UID saving is
						// allowed; otherwise RequestForUserState(0) goes to the server.
						if (!SCGameTimeManager.Instance().ShouldUseServerGame() && SCUIDManager.Instance.CanSaveToUID()) 
						{
							string uniqueUID = SCUIDManager.Instance.GetUIDFromStore();
							
							// Fresh install with no account: mIsFreshGamePlay is set and the
							// profile is read from the bundled assets path instead of the
							// documents directory.
							if(!CPathUtilities.IsFileExistsAtPath(objectPath) && uniqueUID.Length <= 1)
							{
								mIsFreshGamePlay = true;
								objectPath = CPathUtilities.GetPathForBundleResource("assets") + SC_PROFILE_PATH;
							}

							byte[] bytes = File.ReadAllBytes(objectPath);		            			

							if (bytes != null) 
							{
								bool hasGameData = false;
								byte[] myBytes = null;
								try
								{
									// A decrypt failure is only logged; myBytes then stays null,
									// hasGameData stays false, and the code falls through to the
									// server request.
									myBytes = D3Encoding.Decrypt(bytes);
								}
								catch(Exception ex)
								{
									DebugLog.Log("Exception :: "+ex.Message);
								}
								if(myBytes != null)
								{
									string data = System.Text.Encoding.UTF8.GetString(myBytes);
									
									if(data != null)
									{
										// Stored before validation. If profile_data is present but
										// 'objects' is missing or empty, the text is kept, and the
										// RequestForUserState(0) below finds it non-empty and
										// completes the fetch without a network request.
										mUserGameState = data;
										
										Dictionary<string, object> documentData = (Dictionary<string, object>) SCUtilities.Deserialize (data);
										
										if (documentData != null && documentData.ContainsKey("profile_data"))
										{
											Dictionary<string, object> profileData = documentData["profile_data"] as Dictionary<string, object>;
											
											if (profileData != null && profileData.ContainsKey("objects"))
											{
												List<object> objStates = profileData["objects"] as List<object>;
												
												if (objStates != null && objStates.Count > 0) 
												{
													hasGameData = true;
												}
											}
										}
										else
										{
											// Only a document without profile_data clears the
											// state, so only that case makes
											// RequestForUserState(0) actually contact the server.
											mUserGameState = string.Empty;
										}
									}
								}
								
								if(!hasGameData)
								{
									RequestForUserState (0);
									return;
								}
							}
							
							// Clearing cached store items makes the coroutine fetch the chef store
							// from the server instead of reading stale items.
							mChefStoreItems = string.Empty;

							UserStateFetchComplete();
						} 
						else 
						{
							RequestForUserState (0);
						}
					} 
					else
					{
						RequestForUserState (0);
					}
				}
				else
				{
					RequestForUserGameCenterState(inODIN);
				}
			} 
			else if(inODIN.IndexOf("bot") != -1)
			{
				string uncompressed = string.Empty;
				Dictionary<string, object> configData = new Dictionary<string, object>();
				
				//Bot will not come from Server. Changes will come only from BotInfoConfig

				// Changed to local config file to not to depend on server for bot data. 
				string objectPath = CPathUtilities.GetEffectivePathForPath("assets/config/example1.gz", false);
				// Bot profiles are read from a gzip config inside the app, not from the server; a
				// failed inflate is only logged and leaves configData empty.
				byte[] configDataBytes = CFileManager.GetFileContentAsByteArray(objectPath);
				bool nok = SCUtilities.GzipInflate(configDataBytes, out uncompressed, false);
				if (!nok)
				{
					DebugLog.Log(string.Format("Uncompress error occured for {0}", objectPath));
				}

				if (uncompressed.Length > 0)
				{
					configData = (Dictionary<string, object>) SCUtilities.Deserialize (uncompressed);
				}

				string botKey = "bot1_profile";
				// The default key "bot1_profile" is replaced by the language's bot key only when
				// that key exists in the config. If neither key is present, mFriendGameState keeps
				// its previous value.
				SCLanguageInfo langInfo = SCLanguageConfigManager.Instance().GetLanguageInfo(SCUtilities.GetSelectedLanguage());
				if (langInfo != null && langInfo.mBotProfileKey.Length > 0 && configData.ContainsKey(langInfo.mBotProfileKey))
				{
					botKey = langInfo.mBotProfileKey;
				}

				if (configData.ContainsKey(botKey))
				{
					Dictionary<string, object> resultsData = configData[botKey] as Dictionary<string, object>;
					
					Dictionary<string, object> documentData = new Dictionary<string, object>();
					documentData.Add("profile_data", resultsData);
					
					mFriendGameId = "bot";
					// The bot entry is wrapped under profile_data so the coroutine reads it in the
					// same shape as any friend profile.
					string data = SCUtilities.Serialize (documentData);
					mFriendGameState = data;
				}
				else
				{
					DebugLog.Log(string.Format("\nError : ...Loading Virtual item details from JSON....\n %s \n"));
				}
				
				// The bot path completes through a selector delayed by 0.01 seconds rather than by
				// a direct call.
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(FriendStateFetchComplete), this, 0.01f);
			}		
			else
			{
				if(mRandomChefId == inODIN)
				{
					// The random chef's state was already stored in mFriendGameState by
					// SaveRandomUserProfileDetails, so no request is sent.
					FriendStateFetchComplete();
				}
				else
				{
					RequestForFriendState(inODIN);
				}
			}
		}
		
		public void StopLoading()
		{
			// StopCoroutine gets the iterator instances that were started, so the running
			// coroutines are matched by these calls.
			if(mParallelLoadRoutine != null)
			{
				CCoroutineCreator.Instance().StopCoroutine(mParallelLoadRoutine);
				mParallelLoadRoutine = null;
			}
			if(mDelayedLoadRoutine != null)
			{
				CCoroutineCreator.Instance().StopCoroutine(mDelayedLoadRoutine);
				mDelayedLoadRoutine = null;
			}
			// Clearing the flag lets the next SetupGameObjectsFromGameState start a new load.
			mIsParallelLoadingStarted = false;
		}
		
		public void SetupGameObjectsFromGameState()
		{
			// Only one load coroutine may run; a second call while mIsParallelLoadingStarted is
			// true just logs.
			if(!mIsParallelLoadingStarted)
			{
				mParallelLoadRoutine = SetupGameObjectsFromGameState_Parallel();
				CCoroutineCreator.Instance().MakeCoroutine(mParallelLoadRoutine);
			}
			else
			{
				Debug.Log("Loading is in progress...");
			}
		}

		/// <summary>
		/// Loading coroutine. It validates the state string for the current scene, reads saved
		/// floor and wall ids, builds map layers and their objects, then runs each manager's loader
		/// with short yields between them. It finishes by applying server details, the chef store,
		/// recipe and appliance checks and fresh-game setup, or by handling a load issue.
		/// </summary>
		IEnumerator SetupGameObjectsFromGameState_Parallel() 
		{
			mIsParallelLoadingStarted = true;

			bool isDocumentExist = false;
			
			mHasLoadIssue = false;
			Dictionary<string, object> document = new Dictionary<string, object> ();
			
			(CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene)) as SCMainScene).SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageReadProfile);

			SCUnityAnimationController.Instance().CanCloneNewObjectInUpdate = false;
			//Blocking Read
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) 
			{
				// The own scene reads mUserGameState; other scenes read mFriendGameState. Either
				// one must deserialize to a dictionary with a profile_data dictionary.
				document = (Dictionary<string, object>) SCUtilities.Deserialize (mUserGameState);
				Dictionary<string, object> checkProfileData = null;
				if (document != null && document.ContainsKey("profile_data"))
				{
					checkProfileData = document["profile_data"] as Dictionary<string, object>;
				}
				
				if (mUserGameState.Length > 0 && checkProfileData != null)
				{
					isDocumentExist = true;
				}
				else
				{
					// An unusable own profile is dropped. With no account (UID length 1 or less)
					// local save is tried next, otherwise the server game is used; the flag is
					// cleared before LoadUserStateForPlayer restarts the fetch.
					DebugLog.Log(string.Format("\nError : ...Loading User Profile JSON....\n %s \n"));
					mUserGameState = string.Empty;

					string uniqueUID = SCUIDManager.Instance.GetUIDFromStore();
					if(uniqueUID.Length <= 1)
					{
						SCGameTimeManager.Instance().SetShouldTryLocalSave(true);
					}
					else
					{
						SCGameTimeManager.Instance().SetUseAndLoadServerGame(true);
					}
					mIsParallelLoadingStarted = false;
					LoadUserStateForPlayer();
					yield break;
				}
			}
			else 
			{
				document = (Dictionary<string, object>) SCUtilities.Deserialize (mFriendGameState);
				Dictionary<string, object> checkProfileData = null;
				if (document != null && document.ContainsKey("profile_data"))
				{
					checkProfileData = document["profile_data"] as Dictionary<string, object>;
				}
				
				if (mFriendGameState.Length > 0 && checkProfileData != null)
				{
					isDocumentExist = true;
				}
				else
				{
					DebugLog.Log(string.Format("\nError : ...Loading Friend Profile JSON....\n %s \n"));
					// A bad friend profile is handled by picking another random chef when the
					// failed id was the random chef, or by requesting the same chef id again.
					if(mRandomChefId == mChefId)
					{
						SCFriendInfoManager.Instance.GetRandomChef();
	
					}
					else
					{
						LoadUserStateForPlayer(mChefId);
					}
					mIsParallelLoadingStarted = false;
					yield break;
				}
			}

			yield return new WaitForSeconds(0.01f);

			Dictionary<string, object> profileData = document["profile_data"] as Dictionary<string, object>;
			
			Dictionary<int, int> floorProperties	= new Dictionary<int, int>();
			Dictionary<int, int> wallProperties 	= new Dictionary<int, int>();
			Dictionary<int, int> smallWallProperties= new Dictionary<int, int>();
			// These three tables map a TileSpec tile index to the saved floor, wall or small-wall
			// entity id. Example: an entry {tile_index: 7, floor_id: 3014} maps 7 to 3014.
			// Dictionary.Add throws if two entries share a tile_index.
			if(isDocumentExist && mIsUserStateLoaded == false)
			{
				// Terrian Group and Terrian Ids
				SCTerrainUnlockManager.Instance.LoadSavedTerrainUnlockInfo(profileData);
				
				if (profileData != null)
				{
					if (profileData.ContainsKey("basic_floors"))
					{
						
						List<object> floorIds = profileData["basic_floors"] as List<object>;
						
						for (int i_f = 0; i_f < floorIds.Count; i_f++)
						{
							Dictionary<string, object> floorId = floorIds[i_f] as Dictionary<string, object>;
							floorProperties.Add(Convert.ToInt32(floorId["tile_index"]), Convert.ToInt32(floorId["floor_id"]));
						}
					}
					
					if (profileData.ContainsKey("basic_walls"))
					{
						List<object> wallIds = profileData["basic_walls"] as List<object>;
						
						for (int i_w = 0; i_w < wallIds.Count; i_w++)
						{
							Dictionary<string, object> wallId = wallIds[i_w] as Dictionary<string, object>;
							wallProperties.Add(Convert.ToInt32(wallId["tile_index"]), Convert.ToInt32(wallId["wall_id"]));
						}
					}
					
					if (profileData.ContainsKey("basic_small_walls"))
					{
						List<object> smallWallIds = profileData["basic_small_walls"] as List<object>;
						
						for (int i_sw = 0; i_sw < smallWallIds.Count; i_sw++)
						{
							Dictionary<string, object> wallId = smallWallIds[i_sw] as Dictionary<string, object>;
							smallWallProperties.Add(Convert.ToInt32(wallId["tile_index"]), Convert.ToInt32(wallId["wall_id"]));
						}
					}
				}
			}

			yield return new WaitForSeconds(0.001f);

			(CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene)) as SCMainScene).SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageLoadTerrain);

			//Create a TileMapScene from TileMap
			SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();

			CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();

			List<CTileMapLayer> visibleLayerInfos = new List<CTileMapLayer>();

			// Layers and map objects are built only while the profile is not yet loaded, so a
			// second pass over a loaded profile skips the whole tile map.
			if (tileMapInfo != null && ! mIsUserStateLoaded) 
			{
				List<string> layers = tileMapInfo.GetLayerNames();
				for (int _lid=0; _lid<layers.Count; _lid++) 
				{
					CTileMapLayer layerInfo = tileMapInfo.GetMapLayerByName(layers[_lid]);
					if (layerInfo.IsVisible()) 
					{
						// Each visible layer gets a render element with z-order 100 plus its
						// index. Layer 0 only receives the ground quad and is not scanned for
						// objects; every later visible layer is scanned below. Example: visible
						// layers Ground and Objects give z-orders 100 and 101, and only Objects is
						// scanned.
						CRenderElement layerEle = new GameObject().AddComponent<CRenderElement>();
						layerEle.SetColor(CGeometry.CRectMake(0,0,0,0));
						layerEle.SetName(layers[_lid]);
						layerEle.SortingLayer = GetLayerName(layers[_lid]);
						  
						CSize layerSize = layerInfo.GetLayerSize();

						CSize layerRenderSize = CGeometry.CSizeMake(layerSize.width * tileMapInfo.GetMapTileWidth(), layerSize.height*tileMapInfo.GetMapTileHeight());
						// The layer is made one tile-object height taller than its tile grid.
						layerRenderSize.height += tileMapInfo.GetTileObjectHeight();
						layerEle.SetFrame(CGeometry.CRectMake(layerInfo.GetLayerOrigin().x, layerInfo.GetLayerOrigin().y, layerRenderSize.width, layerRenderSize.height), false);
						layerEle.SetIsVisible(layerInfo.IsVisible());
						layerEle.SetZOrder(100 + _lid);

						tileMapScene.renderElement.AddChild(layerEle, true);
			
						tileMapInfo.MapRenderElementForLayer(layerInfo, layerEle);
						if(_lid == 0)
						{
							GameObject grassBaseTile = UnityEngine.Object.Instantiate(Resources.Load("Prefab/Quad")as GameObject);
							grassBaseTile.name = "GroundBase";
							grassBaseTile.transform.SetParent(layerEle.gameObject.transform,false);
							grassBaseTile.transform.localPosition = new Vector3(layerRenderSize.width/2,layerRenderSize.height/2 ,0);
						}
						else
						{
							visibleLayerInfos.Add(layerInfo);
						}
						layerEle.Release();

					}
				}

				// The TileSpec layer is only read here for coordinate lookups, converting a tile
				// position into the tile index used by the saved floor and wall tables and by the
				// group ids.
				CTileMapLayer tilePropertiesLayer = tileMapInfo.GetMapLayerByName("TileSpec"); 
				//Now iterate for the game objects

				for (int lid=0; lid<visibleLayerInfos.Count; lid++) 
				{		
					CTileMapLayer layerInfo = visibleLayerInfos[lid];
					CRenderElement layerEle = tileMapInfo.GetTileMapLayerRenderElement(layerInfo.GetLayerName());

					Dictionary<int, uint> layerData = layerInfo.GetTileData();
					List<int> indexList = layerData.Keys.ToList();
					int indexCount = indexList.Count;

					for(int i=0;i<indexCount;i++)
					{
						int dataIndex = indexList[i];
						CPoint objectPos = layerInfo.GetTileIndexForDataIndex(dataIndex);
						uint tileId = layerData[dataIndex];
					
						// Tile ids of 0 are skipped.
						if(tileId > 0)
						{
							CTileSet tileSet = tileMapInfo.GetTileSetForGID(tileId);
							int tileIndex = tileSet.GetTileIndexForGID(tileId);
							Dictionary<string, string> properties = tileSet.GetTileProperties(tileIndex);

							// Tiles whose properties carry an "id" become game entities; tiles
							// without one become plain touchable render elements in the else
							// branch.
							if(properties.ContainsKey("id"))
							{
								int entityId = Convert.ToInt32(properties["id"]);
								// The entity type is the id divided by 1000 using integer
								// division, so id 2015 gives type value 2. Ids that map to
								// eSCGameEntityTypeCount are skipped.
								SCGameEntityTypes entityType = (SCGameEntityTypes)(entityId/1000);

								if(entityType == SCGameEntityTypes.eSCGameEntityTypeCount)
								{
									continue;
								}

								SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(entityType, (uint)entityId);

								if(gameEntity != null)
								{
									// The top bit of the tile id is read as the rotation flag and
									// is later applied with SetIsObjectFlipped.
									bool isRotated = ((tileId&0x80000000) != 0);

									uint decorativeEntitySubType = 0;
									uint gameEntitySubType = gameEntity.GetEntitySubType();

									if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
									{
										decorativeEntitySubType = gameEntitySubType;
									}
									
									// Decides which map-placed entities are built from the map.
									// With no saved document, all are built. Terrain, store and
									// parking parts always are. Decoratives whose ids are swapped
									// from the floor (3, 14, 25), wall (2, 16, 27) or small-wall
									// (13) tables are, and so is subtype 5, when a document
									// exists. Decoratives 36 to 40 and appliances 2 and 6 always
									// are; fresh games also add a starter set. The rest go to the
									// rejected branch.
									if(!isDocumentExist || 
									   entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain ||
									   entityType == SCGameEntityTypes.eSCGameEntityTypeStore ||
									   entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart ||
									   (isDocumentExist && entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									    (decorativeEntitySubType == 3 ||
									     decorativeEntitySubType == 5 ||
									     decorativeEntitySubType == 14 ||
									     decorativeEntitySubType == 25)) ||
									   (isDocumentExist && entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									    (decorativeEntitySubType == 2 ||
									     decorativeEntitySubType == 16 ||
									     decorativeEntitySubType == 27)) ||
									   (isDocumentExist && entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									   (decorativeEntitySubType == 13)) ||
		                                (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
		                                 (decorativeEntitySubType == 36 || 
		                                  decorativeEntitySubType == 39 || 
		                                  decorativeEntitySubType == 40 || 
		                                  decorativeEntitySubType == 38 || 
		                                  decorativeEntitySubType == 37 ) ) || 
										(entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance &&
											(gameEntitySubType == 2 || 
									                gameEntitySubType == 6)) ||
									   (mIsFreshGamePlay && entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance &&
									    (gameEntitySubType == 3 || 
									     gameEntitySubType == 4 || 
									     gameEntitySubType == 5)) ||
									   (mIsFreshGamePlay && entityType == SCGameEntityTypes.eSCGameEntityTypeSpecial) ||
									   (mIsFreshGamePlay && entityType == SCGameEntityTypes.eSCGameEntityTypeStorage &&
									         (gameEntitySubType == 2 || 
									          gameEntitySubType == 1 || 
									          gameEntitySubType == 3 || 
									          gameEntitySubType == 4 || 
									          gameEntitySubType == 5)) ||
									   (mIsFreshGamePlay && entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&( 
											  decorativeEntitySubType == 9 ||
											  decorativeEntitySubType == 12 ||
											  decorativeEntitySubType == 22 || 
											  decorativeEntitySubType == 8 || 
									  		  decorativeEntitySubType == 11 ||
									  		  decorativeEntitySubType == 24 ||
									  		  decorativeEntitySubType == 18 ||
									  		  decorativeEntitySubType == 29 ||
									  		  decorativeEntitySubType == 6 ||
									          decorativeEntitySubType == 21 ||
									  		  decorativeEntitySubType == 32)))
									{
										uint terrainGroupId = (uint)(SCTerrainUnlockManager.Instance.GetTerrainGroupID(objectPos));
										// With a saved document, a decorative's map id is replaced
										// by the saved id for its TileSpec tile index. Example:
										// TileSpec index 7 with floorProperties[7] = 3014 creates
										// entity 3014 instead of the map's id. Small walls skip
										// tile indices 34 and 10.
										if (isDocumentExist && entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
										{
											//To get the saved Floor, Wall, SmallWall Object ids for the tile.
											uint gidAtCoord = tilePropertiesLayer.GetGIDAtTileCoord(objectPos);
											CTileSet tileSetInfo = tileMapInfo.GetTileSetForGID (gidAtCoord);
											if (tileSetInfo != null)
											{
												int tileIndexForObj = tileSetInfo.GetTileIndexForGID (gidAtCoord);
												if  (decorativeEntitySubType == 3 ||
													decorativeEntitySubType == 14 ||
													decorativeEntitySubType == 25)
												{
													if (floorProperties.ContainsKey(tileIndexForObj)){
														entityId = floorProperties[tileIndexForObj];	
													}
												}
												else if(decorativeEntitySubType == 2 ||
														decorativeEntitySubType == 16 ||
														decorativeEntitySubType == 27)
												{
													if (wallProperties.ContainsKey(tileIndexForObj)){
														entityId = wallProperties[tileIndexForObj];	
													}
												}
												else if(decorativeEntitySubType == 13 && 
													   tileIndexForObj != 34 && 
													   tileIndexForObj != 10 && 
													   smallWallProperties.ContainsKey(tileIndexForObj))
												{
													entityId = smallWallProperties[tileIndexForObj];	
												}
											}
										}

										SCGameObject gameObject = null;

										if(entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance &&
										   (gameEntitySubType == 2 || 
										    gameEntitySubType == 6))
										{
											// Appliance subtype 6 is built only when terrain group
											// 20 is unlocked; otherwise it is put in the rejected
											// default list with its position and rotation.
											if(gameEntitySubType == 6 && 
											   !SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
											{
												SCGameObjectManager.Instance.AddRejectedObjectToDefaultList((uint)entityId, objectPos, isRotated);
											}
											else
											{
												try
												{
													gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(objectPos, entityType, (uint)entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
												}
												catch(Exception)
												{
													gameObject = null;
													mHasLoadIssue = true;
												}
												if(gameObject != null)
												{
													SCGameObjectManager.Instance.PlaceGameObject(gameObject, true);
													gameObject.Release();
												}
											}
										}
										else if(entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && 
										   (gameEntitySubType == 9 ||
										    gameEntitySubType == 4 ||
										    gameEntitySubType == 10 ||
										    ((gameEntitySubType == 21 || gameEntitySubType == 5 || gameEntitySubType == 18) && 
										    	(terrainGroupId == 33 || 
										    	 terrainGroupId == 34 || 
										    	 terrainGroupId == 35 || 
										    	 terrainGroupId == 21)) ||
										    (gameEntitySubType == 18 && 
										     	terrainGroupId == 18) ||
										    ((gameEntitySubType == 20 || gameEntitySubType == 5) && 
										     	terrainGroupId == 20)) ||
										   entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart && 
										   gameEntitySubType == 3)
										{
											// Loading is just adding the default object. To save time skipping the default objects.
											bool shouldCreate = true;
											// When a saved document exists and the tile lies in an
											// unlocked terrain group, these default terrain pieces
											// are not created at all.
											if(isDocumentExist && SCTerrainUnlockManager.Instance.IsInTerrainGroup(objectPos) && SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(objectPos))
											{
												shouldCreate = false;
											}
											if(shouldCreate)
											{
												try
												{
													gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(objectPos, entityType, (uint)entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
												}
												catch(Exception)
												{
													gameObject = null;
													mHasLoadIssue = true;
												}
												if(gameObject != null)
												{
													gameObject.SetIsObjectFlipped(isRotated);
													CheckAndAddGroupIDIfWallAndFloor(gameObject);
													AddBasePatternIDIfWallAndFloor(gameObject);
													SCGameObjectManager.Instance.PlaceGameObject(gameObject, true);
													gameObject.Release();
												}
											}
										}
										else if(entityType == SCGameEntityTypes.eSCGameEntityTypeSpecial || 
										        (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
												(decorativeEntitySubType == 9 || 
												decorativeEntitySubType == 12 || 
										     	decorativeEntitySubType == 22 || 
										     	decorativeEntitySubType == 8 || 
										     	decorativeEntitySubType == 11 || 
										     	decorativeEntitySubType == 24 || 
										     	decorativeEntitySubType == 18 || 
										     	decorativeEntitySubType == 29 || 
										     	decorativeEntitySubType == 6 || 
										     	decorativeEntitySubType == 21 || 
										     	decorativeEntitySubType == 32)) )
										{
											// Special entities and the fresh-game decorative set
											// are created only on unlocked tiles; on locked tiles
											// they go to the default list with their position and
											// rotation instead.
											if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(objectPos)) 
											{
												try
												{
													gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(objectPos, entityType, (uint)entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
												}
												catch(Exception)
												{
													gameObject = null;
													mHasLoadIssue = true;
												}
												if(gameObject != null)
												{
													gameObject.SetIsObjectFlipped(isRotated);
													CheckAndAddGroupIDIfWallAndFloor(gameObject);
													AddBasePatternIDIfWallAndFloor(gameObject);
													SCGameObjectManager.Instance.PlaceGameObject(gameObject, true);
													gameObject.Release();
												}
											} 
											else 
											{
												SCGameObjectManager.Instance.AddObjectToDefaultList ((uint)entityId, objectPos, isRotated);
											}
										}
										else
										{
											// Any other accepted entity is created
											// unconditionally. A throw from creation marks a load
											// issue instead of stopping the coroutine.
											try
											{
												gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(objectPos, entityType, (uint)entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
											}
											catch(Exception)
											{
												gameObject = null;
												mHasLoadIssue = true;
											}
											if(gameObject != null)
											{
												gameObject.SetIsObjectFlipped(isRotated);
												CheckAndAddGroupIDIfWallAndFloor(gameObject);
												AddBasePatternIDIfWallAndFloor(gameObject);
												SCGameObjectManager.Instance.PlaceGameObject(gameObject, true);
												gameObject.Release();
											}
										}
										// The terrain group is set only on objects that were
										// actually created, never on entries that went to the
										// default lists.
										if(gameObject != null)
										{
											gameObject.SetTerrainGroupID((int)terrainGroupId);
										}
									}
									else if(gameEntity != null)
									{
										// Rejected entities are not created. Appliance subtype 5
										// and decorative subtype 34 are still recorded in the
										// rejected default list; the rest are only logged.
										if((entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance && 
										    gameEntitySubType == 5) ||
										   (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
										    decorativeEntitySubType == 34))
										{
											SCGameObjectManager.Instance.AddRejectedObjectToDefaultList((uint)entityId, objectPos, isRotated);
										}
										
										DebugLog.Log(string.Format("Rejected: Object with ID : {0} \n  Name : {1},\n   Point({2}, {3})\n", entityId, CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()), objectPos.x, objectPos.y));
									}
								}
							}
							else
							{	
								 
								// A tile with no entity id still becomes a touchable element,
								// forwarding touch begin and end to the tile map scene.
								CControlElement re = new GameObject().AddComponent<CControlElement>();
								tileMapInfo.PrepareRenderElement(re.renderElement, layerInfo, tileId, (int)objectPos.x, (int)objectPos.y, string.Empty);
								re.AddTarget(tileMapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
								re.AddTarget(tileMapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

								re.SetIsActive(true);
								layerEle.AddChild(re.renderElement, false);
								re.renderElement.Release();
							}
						}

						// Yields every 300 tiles, at i = 0, 300, 600 and so on, so a large layer
						// is built across several frames.
						if(i%300 == 0)
						{
							yield return new WaitForSeconds(0.00001f);
						}
					}
				}
			}
			(CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene)) as SCMainScene).SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageLoadProfile);
			yield return new WaitForSeconds(0.00001f);

			// A load issue only stands in the own scene when the profile file exists; in a friend
			// scene, or with no file, it is cleared and loading continues.
			if(mHasLoadIssue)
			{
				if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend)
				{
					mHasLoadIssue = false;
				}
				else
				{
					string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
					if(!CPathUtilities.IsFileExistsAtPath(objectPath))
					{
						mHasLoadIssue = false;
					}
				}
			}

			// Manager loaders run in this fixed order, each followed by a short yield except the
			// special-event, daily-challenge and daily-calendar loaders. The community event state
			// is loaded only in the player's own scene.
			if(isDocumentExist && mIsUserStateLoaded == false && ! mHasLoadIssue)
			{
				// Local Values
				
				// Tutorial and FTUE
				SCTutorialManager.Instance().LoadTutorialsInfoFromJSONObject(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Game Objects
				mHasLoadIssue = SCGameObjectManager.Instance.LoadGameObjectsFromJSONObject(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Table and State Management
				SCRestaurentManager.Instance.LoadSavedTablesInfo(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Order and Order Management
				SCOrderManager.Instance.LoadSavedOrdersInfo(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Unlocked States Load need doing after objects are loaded for refreshing waiter logic
				SCGameStateManager.Instance.LoadStates(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Score Details
				SCUserDetailsManager.Instance.LoadSavedScoreInfo(profileData);
				yield return new WaitForSeconds(0.0001f);

				// Bot Profile Visits
				SCBotInfoManager.Instance.LoadSavedBotInfo(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// LocalNotifications
				SCLocalNotificationManager.Instance.LoadSavedLocalNotificationsState(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// ChefStore Values
				SCChefStoreManager.Instance.LoadSavedChefStoreInfo(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Order Now Values
				SCOrderNowManager.Instance.LoadSavedOrderNowDetails(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Help Request Values
				SCHelpRequestManager.Instance.LoadSavedHelpRequestInfo(profileData);
				yield return new WaitForSeconds(0.0001f);

				// Catering Order
				SCCateringOrderManager.Instance.LoadSavedCateringOrderDetails(profileData);
				yield return new WaitForSeconds(0.0001f);

				// Special Event Catering Order
				SCSpecialEventGoalManager.Instance.LoadSavedSpecialEventGoalDetails(profileData);

				//Daily Challenge
				SCDailyChallengeGoalManager.Instance.LoadSavedDailyChallengeGoalDetails(profileData);

				//Daily Event
				SCDailyCalendarEventManager.Instance.LoadSavedDailyCalendarEventDetails(profileData);
				if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf )
				{
					SCCommunityEventManager.Instance().LoadFromJson(profileData);
				}

				// NewsLetter
				SCNewsLetterManager.Instance.LoadSavedNewsLetterInfo(profileData);
				yield return new WaitForSeconds(0.0001f);
				
				// Server Backed up Score Details. Very important to call it after loading below objects chain. 
				// But, should be called well before the mIsUserStateLoaded = true. (as part of the 'if')
				// other objects take their share to compare backedup server item and local contextually. So, if the player visits later than they need to have the server copies to have a immediate restoration.
				if (!String.IsNullOrEmpty (mServerUserDetails)) {
					document = (Dictionary<string, object>) SCUtilities.Deserialize (mServerUserDetails);
					if (document != null) 
					{
						SCUserDetailsManager.Instance.LoadServerScoreInfo (document);
					}
					mServerUserDetails = string.Empty;
				}
				yield return new WaitForSeconds(0.0001f);

				if (!SCGameVariablesConfigManager.Instance().IsChefStoreDisabled())
				{
					// A friend id left from the visit loads that friend's store. Otherwise, own
					// cached items from the last response are used, or the store is fetched. The
					// food truck defaults are loaded only on that non-friend path.
					if(!string.IsNullOrEmpty(mFriendGameId) &&  mFriendGameId.Length > 0)
					{
						//Don't want duplicate calls for friend's store, as in that case chefstore will have the list in profile object
						SCChefStoreManager.Instance.LoadChefStoreInfo(mFriendGameId);
						SCChefStoreManager.Instance.FetchAllItemsKeptForSale(null);
					}
					else
					{
						if(!string.IsNullOrEmpty(mChefStoreItems) &&  mChefStoreItems.Length > 0)
						{
							SCChefStoreManager.Instance.LoadChefStoreInfoFrom(mChefStoreItems);
						}
						else
						{
							SCChefStoreManager.Instance.FetchAllItemsKeptForSale(null);
						}
						
						//To get customParam key of foodtruck for Friend's restaurant.
						SCFoodTruckManager.Instance.LoadFoodTruckDefaultItemsFrom(mDefaultFoodTruckItems, mFoodTruckItemDispalyCount);
						
					}
				}

				SCRestaurentManager.Instance.CheckAndUnlockApplianceSlots();
				yield return new WaitForSeconds(0.0001f);
				
				SCGameObjectManager.Instance.GetTileMapScene().UpdateOrderWheelOnTerrain ();
				yield return new WaitForSeconds(0.0001f);

				if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					SCGameStateManager.Instance.CheckForUnlockedRecipes();
				}
				else
				{
					SCRestaurentManager.Instance.SetAppliancesAsWorking();
				}
				yield return new WaitForSeconds(0.0001f);

				int valueCount = 0;
				bool versionChanged = false;
				// The update message needs a stored asked-version that differs from the current
				// app version and a count from the first of the three reward keys present.
				// Example: a stored version that differs from the current one and a count of 50
				// show the alert with 50 filled into SC_UPDATE_MSG.
				if(PlayerPrefs.HasKey("f_update_asked_ver"))
				{
					string versionNo = PlayerPrefs.GetString("f_update_asked_ver");
					
					string curVer = SCUtilities.GetAndroidAPKAppVersion();
					
					if(!versionNo.Equals(curVer)){
						versionChanged = true;
					}
				}
				
				if(PlayerPrefs.HasKey("ysthd"))
				{
					valueCount = PlayerPrefs.GetInt("ysthd");
				}
				else if(PlayerPrefs.HasKey("ytsnd"))
				{
					valueCount= PlayerPrefs.GetInt("ytsnd");
				}
				else if(PlayerPrefs.HasKey("jhsdf"))
				{
					valueCount= PlayerPrefs.GetInt("jhsdf");
				}
				
				if(valueCount > 0 && versionChanged && !mHasLoadIssue){
					string messageString = CLocalizationManager.Instance().GetLocalizedStringForKey("SC_UPDATE_MSG");
					string temp = messageString;
					messageString = CUtilities.CStringWithFormat(temp, valueCount);
					
					SCUtilities.ShowAlertDialogForString("SC_UPDATE_TITLE",messageString,122,"OK", "");
				}
				
				mIsParallelLoadingStarted = false;
				// Marking the profile loaded enables saving and stops any later pass from
				// rebuilding layers or running the loaders again.
				mIsUserStateLoaded = true;
			}
			// Cleared on every path that reaches here, including documents that skipped the
			// manager block.
			mIsParallelLoadingStarted = false;
			yield return new WaitForSeconds(0.0001f);
			if(!mHasLoadIssue)
			{
				// The follow-up detail load is started only when no issue is pending, and is kept
				// so StopLoading can stop it.
				mDelayedLoadRoutine = SCGameObjectManager.Instance.DelayedLoadDetails();
				CCoroutineCreator.Instance().MakeCoroutine(mDelayedLoadRoutine);
			}

			// Fresh-game setup. It writes start values, applies any A/B starting resources and
			// starts the save timers part-way (5 local, 25 server) instead of at zero, then
			// switches on server game loading.
			if (mIsFreshGamePlay && !mHasLoadIssue)
			{
				// Resetting the Chartboost ads when the local profile doesn't exist. 
				SCUserDetailsManager.Instance.SetShowChartboostAds (true);
				
				// Set Initial Score Values, Old Game Start Time
				SaveInitialValues ();

				// AB Test
				OverrideStartPositionValuesBySwrveABTest();
				
				// User must not start conflict
				mAutoSaveTime = 5f;
				mAutoSaveToServerTime = 25f;
				mNeedImmediateSave = false;

				SCGameTimeManager.Instance().SetUseAndLoadServerGame(true);
			}

			// In the own scene, a load issue deletes the local profile file and shows the load
			// scene. The state is marked not loaded but saved, so no save runs until the next full
			// load.
			if(mHasLoadIssue)
			{
				SCMainScene mainScene = (CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene))) as SCMainScene;
				mainScene.ShowLoadScene();
				mIsUserStateLoaded = false;
				mIsUserStateSaved = true;
				mHasLoadIssue = false;
				try
				{
					string objectPath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
					if (CPathUtilities.IsFileExistsAtPath(objectPath))
					{
						File.Delete(objectPath);
					}
				}
				catch(Exception)
				{
					
				}
			}
			else
			{
				mNeedsToPerformUserStatePostLoadingOperation = true;
			}
		}
		
		/// <summary>
		/// Applies at most one reward per call: the first of the three keys found, in a fixed
		/// order. Each key is deleted once applied, so a reward is never granted twice; any change
		/// triggers a save.
		/// </summary>
		public void AddRewardValues()
		{
			bool shouldSave = false;
			if(PlayerPrefs.HasKey("ysthd"))
			{
				int addCash = PlayerPrefs.GetInt("ysthd");
				SCUserDetailsManager.Instance.AddToCashCount(addCash,true);
				PlayerPrefs.DeleteKey("ysthd");
				shouldSave = true;
				
				//Bonus Cash from Redeem Codes
				SCEventManager.Instance.SendCashSourcesByLevel((int)SCCashSources.REFERRAL_REWARDS,addCash);
			}
			else if(PlayerPrefs.HasKey("ytsnd"))
			{
				int addCoins = PlayerPrefs.GetInt("ytsnd");
				SCUserDetailsManager.Instance.AddToCoinsCount(addCoins,true);
				PlayerPrefs.DeleteKey("ytsnd");
				shouldSave = true;
			}
			else if(PlayerPrefs.HasKey("jhsdf"))
			{
				int addGoodies = PlayerPrefs.GetInt("jhsdf");
				SCUserDetailsManager.Instance.AddToPurchasedGoodies(addGoodies, true);
				PlayerPrefs.DeleteKey("jhsdf");
				shouldSave = true;
			}
			
			if(PlayerPrefs.HasKey("f_update_asked_ver"))
			{
				PlayerPrefs.DeleteKey("f_update_asked_ver");
				shouldSave = true;
			}
			
			if(shouldSave){
				SaveUserStateForPlayer(false, false);
			}
		}

		public void OverrideStartPositionValuesBySwrveABTest()
		{
			int cashTest = SCEventManager.Instance.GetSwrveABTestStartingPositionResourceInt((int)SCCurrencyType.eSCCurrencyCash);
			// -9999 is the sentinel for "no test value", so that currency keeps its current count.
			if(cashTest != -9999)
			{
				SCUserDetailsManager.Instance.SetCashCount(cashTest);
			}
			
			int coinsTest = SCEventManager.Instance.GetSwrveABTestStartingPositionResourceInt((int)SCCurrencyType.eSCCurrencyCoins);
			if(coinsTest != -9999)
			{
				SCUserDetailsManager.Instance.SetCoinsCount (coinsTest);
			}
			
			int goodiesTest = SCEventManager.Instance.GetSwrveABTestStartingPositionResourceInt((int)SCCurrencyType.eSCCurrencyGoodies);
			if(goodiesTest != -9999)
			{
				SCUserDetailsManager.Instance.SetGoodiesCount(goodiesTest);
			}
		}
		
		/// <summary>
		/// Returns true once per version change and stores the new version. Example: stored "1.2"
		/// and current "1.3" return true and store "1.3", and the next call returns false. With no
		/// stored key, GetString returns an empty string, so the first call returns true.
		/// </summary>
		public bool IsJustUpdatedAppAPK()
		{
			bool needForceDataSave = false;
			
			string previousVersion = PlayerPrefs.GetString("curr_user_versn");
			
			string curVer = SCUtilities.GetAndroidAPKAppVersion();
			
			if (!previousVersion.Equals(curVer))
			{
				needForceDataSave = true;
				UpdateAndroidAPKAppVersion(curVer);
			}
			return needForceDataSave;
		}
		
		public void UpdateAndroidAPKAppVersion(string curVer)
		{
			PlayerPrefs.SetString("curr_user_versn", curVer);
		}
		
		/// <summary>
		/// Called only for fresh games from the loading coroutine; the start time comes from the
		/// game time manager's current time.
		/// </summary>
		public void SaveInitialValues()
		{
			// Redesign coins credited as the initial game config is loaded from the download
			SCUserDetailsManager.Instance.SetIsRedesignCoinsCredited(true);

			// Assinging this as local time. Server time will over write this on game came through the network.
			SCUserDetailsManager.Instance.SetGameStartTime(SCGameTimeManager.Instance().GetCurrentTime());
		}

		
		/// <summary>
		/// Chooses the profile on Player Wants to see picking operation. Can be used with the Config or with the server.
		/// </summary>
		public void ChooseProfile()
		{
			// Setting the flag first means later new_user responses skip ChooseProfile and
			// complete the fetch directly.
			mAskedForProfile = true;
			UserStateFetchComplete();
		}

		/// <summary>
		/// needProfile comes from inObj, and Convert.ToInt32 turns a null retry argument into 0.
		/// Values 0 and 1 reuse a non-empty mUserGameState without a request. Values above 1 always
		/// request from the server with need_profile. Example: RequestForUserState(2) sends
		/// need_profile 2 even when state is cached.
		/// </summary>
		public void RequestForUserState(object inObj)
		{
			int needProfile = Convert.ToInt32(inObj);
			mIsUserStateLoaded = false;
			mIsUserStateFetched = false;
			mIsFreshGamePlay = false;
			mNeedsToPerformUserStatePostLoadingOperation = false;
			
			Dictionary<string, object> userDetails = new Dictionary<string, object>();

			if(needProfile > 0)
			{
				if(needProfile == 1 && mUserGameState.Length > 0)
				{
					mChefStoreItems = string.Empty;
					UserStateFetchComplete();
					return;
				}
				userDetails.Add("need_profile", needProfile);
			}
			else if(mUserGameState.Length > 0)
			{
				mChefStoreItems = string.Empty;
				UserStateFetchComplete();
				return;
			}
			// The cached state is cleared before the request, so a failed request leaves nothing
			// to save and nothing to reuse.
			mUserGameState = string.Empty;
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_COMPRESSED_GET_GAME, 
			                                          this, UserStateRequestDidStart, UserStateRequestDidComplete, UserStateRequestDidFail, true);	

		}

		public void RequestForFriendState(object inObj)
		{
			string uniqueID = inObj as string;
			mIsUserStateLoaded = false;
			mIsFreshGamePlay = false;
			mNeedsToPerformUserStatePostLoadingOperation = false;
			
			// An empty or null argument, as from a delayed retry, keeps the previous
			// mRequestUserID so the same friend is requested again.
			if(!string.IsNullOrEmpty(uniqueID))
			{
				mRequestUserID = uniqueID;
			}
			
			Dictionary<string, object> userDetails = new Dictionary<string, object>();
			
			//Unique id is not revalidated in server as FRIEND_VISIT request is only sent as friend lists contain valid unique id.
			if(SCFriendInfoManager.Instance.CheckIsFriendForId(mRequestUserID))
			{
				userDetails.Add("friend_id", mRequestUserID);
			}
			else
			{
				userDetails.Add("unique_id", mRequestUserID);
			}
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_FRIEND_GAME, 
			                                          this, UserStateRequestDidStart, UserStateRequestDidComplete, UserStateRequestForFriendDidFail, true);	
		}

		/// <summary>
		/// Requests for user game center state.
		/// </summary>
		/// <param name="inObj">Game center id of the user whose state is requested. If empty, the last requested id is used.</param>
		public void RequestForUserGameCenterState(object inObj)
		{
			string gameCenterID = inObj as string;
			mIsUserStateLoaded = false;
			mIsFreshGamePlay = false;
			mNeedsToPerformUserStatePostLoadingOperation = false;
			
			if(!string.IsNullOrEmpty(gameCenterID))
			{
				mRequestUserID = gameCenterID;
			}
			
			Dictionary<string, object> userDetails = new Dictionary<string, object>();
			userDetails.Add("gc_id", mRequestUserID);
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_COMPRESSED_GET_GAME, 
			                                          this, UserStateRequestDidStart, UserStateRequestDidComplete, UserStateRequestForGCDidFail, true);	
		}

		/// <summary>
		/// The own scene uses the stored UID. Other scenes prefer the random chef id, then the
		/// friend game id, then the chef id, and fall back to an empty string.
		/// </summary>
		public string GetGameId()
		{
			string gameId = string.Empty;
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				gameId = SCUIDManager.Instance.GetUIDFromStore();
			}
			else
			{
				if(mRandomChefId.Length > 0)
				{
					gameId = mRandomChefId;
				}
				else if(mFriendGameId.Length > 0)
				{
					gameId = mFriendGameId;
				}
				else if(mChefId.Length > 0)
				{
					gameId = mChefId;
				}
			}
			return gameId;
		}
		
		/// <summary>
		/// The five credit amounts are zeroed before the request and refilled by its response. With
		/// isCredited, the request also tells the server the credit was applied and clears the time
		/// manager's server-credit flag.
		/// </summary>
		public void CommunicateForServerCreditFromSupport(bool isCredited = false)
		{
			Dictionary<string, object> userDetails = new Dictionary<string, object> ();

			mServerCreditCash = 0;
			mServerCreditCoins = 0;
			mServerCreditGoodies = 0;
			mServerCreditStandardChefHats = 0;
			mServerCreditPremiumChefHats = 0;

			if (isCredited)
			{
				int isReward = 1;
				userDetails.Add ("credited", isReward);
				SCGameTimeManager.Instance().SetHasServerCredit(false);
			}

			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_USER_CREDIT_INFO, 
			                                          this, null, CommunicateForServerCreditFromSupportRequestDidComplete, null, true);
		}
		
		public void CommunicateForServerServerGameLoaded()
		{
			Dictionary<string, object> userDetails = new Dictionary<string, object> ();
			
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_GAME_LAODED_FROM_SERVER, 
			                                          this, null, CommunicateForServerGameLoadRequestDidComplete, null, true);
		}
		
		/// <summary>
		/// Starting the return clears the random chef and the store's update selectors;
		/// ReturnedFromOthersProfileVisit ends it.
		/// </summary>
		public void ReturnFromOthersProfileVisit()
		{
			mIsFromOthersRestaurent = true;
			ResetRandomChefId();
			SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
		}

		public void ReturnedFromOthersProfileVisit()
		{
			mIsFromOthersRestaurent = false;
		}
		
		public void ResetRandomChefId()
		{
			mRandomChefId = string.Empty;
		}
		
		/// <summary>
		/// Clearing mFriendGameId makes the coroutine load the player's own chef store. The tile
		/// map scene is then notified that the own state is ready.
		/// </summary>
		public void UserStateFetchComplete()
		{
			mIsUserStateFetched = true;
			mFriendGameId = string.Empty;
			SCGameObjectManager.Instance.GetTileMapScene().GameUserStateFetchCompleted();
		}
		
		/// <summary>
		/// The friend check only searches mSocialFriendIdList, so it reflects the list as last
		/// filled by GetAllSocialFriendList or changed by follow and unfollow.
		/// </summary>
		public void FriendStateFetchComplete()
		{
			mIsUserStateFetched = true;
			if(mRandomChefId != string.Empty)
			{
				bool followerOrFriendExist = CheckFollowerOrFriendExistForId(mRandomChefId);
				if (followerOrFriendExist){
					
					mRandomChefAlreadyFriend = true;
				}
				else{
					mRandomChefAlreadyFriend = false;
				}
			}
			else{
				mRandomChefAlreadyFriend = false;
			}
			SCGameObjectManager.Instance.GetTileMapScene().GameUserFriendStateFetchCompleted();
		}

		public void GetAllSocialFriendList()
		{
			List<string> socialFriendIdList = SCFriendInfoManager.Instance.GetAllSocialFriendIdList();
			
			mSocialFriendIdList.Clear();
			mSocialFriendIdList.AddRange(socialFriendIdList);
		}
		
		public bool CheckFollowerOrFriendExistForId(string inId)
		{
			bool followerOrFriendExist = false;
			
			foreach(string socialFriendId in mSocialFriendIdList)
			{
				if (socialFriendId == inId)
				{
					followerOrFriendExist = true;
					break;
				}
			}
			return followerOrFriendExist;
		}
		
		/// <summary>
		/// Handles the message type 218 payload. game_data is URL-decoded, padded, base64-decoded
		/// and inflated into mUserGameState. When profile_data is also present, it is serialized
		/// afterwards and replaces that text.
		/// </summary>
		public void LoadUserState(Dictionary<string, object> inUserData)
		{

			if(inUserData.ContainsKey("game_data")){
				
				string gameDataString = inUserData["game_data"] as string;
				string encodedString = SCUtilities.GetURLDecode(gameDataString);
				    // Pads to a multiple of four base64 characters. Example: length 10 gives (4 -
				    // 2) % 4 = 2 '=' signs, and length 12 gives (4 - 0) % 4 = 0.
				    encodedString += new string('=', (4 - encodedString.Length % 4) % 4);
				string uncompressed = string.Empty;
				byte[] userDataBytes = Convert.FromBase64String(encodedString);
				SCUtilities.GzipInflate(userDataBytes, out uncompressed, false);
				
				mUserGameState = string.Empty;
				mUserGameState = uncompressed;
				mFriendGameId = string.Empty;
			}
			
			if(inUserData.ContainsKey("profile_data")){

				Dictionary<string, object> resultsData = inUserData["profile_data"] as Dictionary<string, object>;
				
				Dictionary<string, object> documentData = new Dictionary<string, object>();
				documentData.Add("profile_data", resultsData);
				
				string data = SCUtilities.Serialize (documentData);
				mUserGameState = data;
				mFriendGameId = string.Empty;
			}
			
			if(inUserData.ContainsKey("chef_store_items")){
				
				List<object> resultList = inUserData["chef_store_items"] as List<object>;
				
				Dictionary<string, object> results = new Dictionary<string, object>();
				results.Add("items", resultList);
				
				string data = SCUtilities.Serialize (results);
				mChefStoreItems = data;
			}

			if(inUserData.ContainsKey("foodtruck_items")){
				
				Dictionary<string, object> resultDict = inUserData["foodtruck_items"] as Dictionary<string, object>;
				
				Dictionary<string, object> results = new Dictionary<string, object>();
				results.Add("items", resultDict);
				
				string data = SCUtilities.Serialize (results);
				mDefaultFoodTruckItems = data;
			}
			// Reset to 16 before the key check, so a response without a count always restores the
			// default.
			mFoodTruckItemDispalyCount = 16;
			if(inUserData.ContainsKey("foodtruck_items_count")){
				mFoodTruckItemDispalyCount = Convert.ToInt32(inUserData["foodtruck_items_count"]);
			}

			mServerUserDetails = string.Empty;
			if(inUserData.ContainsKey("server_u_details")){
				
				Dictionary<string, object> resultsData = inUserData["server_u_details"] as Dictionary<string, object>;
				
				Dictionary<string, object> documentData = new Dictionary<string, object>();
				documentData.Add("server_u_details", resultsData);
				
				string data = SCUtilities.Serialize (documentData);
				mServerUserDetails = data;
			}

			// A new_user key marks a fresh game. The first such response goes through
			// ChooseProfile, which also completes the fetch; later ones complete it directly.
			if(inUserData.ContainsKey("new_user")){
				mIsFreshGamePlay = true;
				if(!mAskedForProfile)
				{
					ChooseProfile();
				}
				else
				{
					UserStateFetchComplete();
				}
			}
			else
			{
				UserStateFetchComplete();
			}
			
		}

		/// <summary>
		/// Dispatches on message_type. 205 and 218 carry the player's own game, 215 a friend visit,
		/// and 206, 220 and 219 a save result; any other type is ignored apart from clearing
		/// mRequestUserID.
		/// </summary>
		public void UserStateRequestDidComplete(object inObject)
		{
			Dictionary<string, object> msgObject = inObject as Dictionary<string, object>;
			mRequestUserID = string.Empty;
			
			if(msgObject != null && msgObject.ContainsKey("message_type"))
			{
				int messageType = 0;
				messageType = Convert.ToInt32(msgObject["message_type"]);
				
				if(messageType == 205)
				{      					 					
					if(msgObject.ContainsKey("message_data"))
					{
						Dictionary<string, object> resultsData = msgObject["message_data"] as Dictionary<string, object>;
						
						if (resultsData.ContainsKey("profile_data"))
						{
							Dictionary<string, object> profileData = resultsData["profile_data"] as Dictionary<string, object>;
							
							Dictionary<string, object> documentData = new Dictionary<string, object>();
							documentData.Add("profile_data", profileData);
							
							string data = SCUtilities.Serialize (documentData);
							mUserGameState = data;
							mFriendGameId = string.Empty;
						}
						
						if(resultsData.ContainsKey("chef_store_items")){
							
							Dictionary<string, object> resultList = resultsData["chef_store_items"] as Dictionary<string, object>;
							
							Dictionary<string, object> results = new Dictionary<string, object>();
							results.Add("items", resultList);
							
							string data = SCUtilities.Serialize (results);
							mChefStoreItems = data;
						}

						if(resultsData.ContainsKey("foodtruck_items")){
							
							Dictionary<string, object> resultDict = resultsData["foodtruck_items"] as Dictionary<string, object>;
							
							Dictionary<string, object> results = new Dictionary<string, object>();
							results.Add("items", resultDict);
							
							string data = SCUtilities.Serialize (results);
							mDefaultFoodTruckItems = data;
						}

						if(resultsData.ContainsKey("foodtruck_items_count")){
							mFoodTruckItemDispalyCount = Convert.ToInt32(resultsData["foodtruck_items_count"]);
						}
						else{
							mFoodTruckItemDispalyCount = 16;
						}

						mServerUserDetails = string.Empty;
						if(resultsData.ContainsKey("server_u_details")){
							
							Dictionary<string, object> resultsData_ = resultsData["server_u_details"] as Dictionary<string, object>;
							
							Dictionary<string, object> documentData = new Dictionary<string, object>();
							documentData.Add("server_u_details", resultsData_);
							
							string data = SCUtilities.Serialize (documentData);
							mServerUserDetails = data;
						}
						
						if(resultsData.ContainsKey("new_user"))
						{
							mIsFreshGamePlay = true;
							if(!mAskedForProfile)
							{
								ChooseProfile();
							}
							else
							{
								UserStateFetchComplete();
							}
						}
						else
						{
							UserStateFetchComplete();
						}
					}
				}
				else if(messageType == 218)
				{
					if(msgObject.ContainsKey("message_data"))
					{
						Dictionary<string, object> msgData = msgObject["message_data"] as Dictionary<string, object>;
						
						LoadUserState(msgData); 
					}
					
				}
				else if(messageType == 215)
				{
					if(msgObject.ContainsKey("message_data"))
					{
						Dictionary<string, object> msgData = msgObject["message_data"] as Dictionary<string, object>;
						
						// A missing status defaults to 302, which shows the visit-failed alert
						// without loading anything.
						int visitStatus = 302;
						mFriendGameId = string.Empty;

						if(msgData.ContainsKey("status"))
						{
							visitStatus = Convert.ToInt32(msgData["status"]);
						}

						if(msgData.ContainsKey("user_id"))
						{
							mFriendGameId = msgData["user_id"] as string;
						}
						
						if(visitStatus == 301)
						{
							// If both profile_data and game_data are present,
							// FriendStateFetchComplete runs for each, and the inflated game_data
							// text is what remains in mFriendGameState.
							if(msgData.ContainsKey("profile_data"))
							{
								Dictionary<string, object> resultsData = msgData["profile_data"] as Dictionary<string, object>;
								
								Dictionary<string, object> documentData = new Dictionary<string, object>();
								documentData.Add("profile_data", resultsData);
								
								string data = SCUtilities.Serialize (documentData);
								mFriendGameState = data;
								FriendStateFetchComplete();
								mChefStoreItems = string.Empty;
							}
							
							mServerUserDetails = string.Empty;
							if(msgData.ContainsKey("server_u_details")){
								
								Dictionary<string, object> resultsData = msgData["server_u_details"] as Dictionary<string, object>;
								
								Dictionary<string, object> documentData = new Dictionary<string, object>();
								documentData.Add("server_u_details", resultsData);
								
								string data = SCUtilities.Serialize (documentData);
								mServerUserDetails = data;
							}

							if(msgData.ContainsKey("game_data"))
							{
								
								string gameDataString = msgData["game_data"] as string;
								string encodedString = SCUtilities.GetURLDecode(gameDataString);
								encodedString += new string('=', (4 - encodedString.Length % 4) % 4);
								string uncompressed = string.Empty;
								byte[] userDataBytes = Convert.FromBase64String(encodedString);
								SCUtilities.GzipInflate(userDataBytes, out uncompressed, false);
								mFriendGameState = uncompressed;
								FriendStateFetchComplete();
								mChefStoreItems = string.Empty;
							}
						}
						else if(visitStatus == 302)
						{
							string messageString = CLocalizationManager.Instance().GetLocalizedStringForKey("SC_VISIT_FAIL_MSG");
							SCUtilities.ShowAlertDialogForString("SC_VISIT_FAIL",messageString,201,"OK", "");
						}
					}
					
				}
				else if(messageType == 206 || 
				        messageType == 220 || 
				        messageType == 219)
				{
					if(msgObject.ContainsKey("message_data"))
					{
						Dictionary<string, object> resultsData = msgObject["message_data"] as Dictionary<string, object>;

						double currentTime =  SCGameTimeManager.Instance().GetCurrentTime();

						// The server's updated_time is used when present; otherwise the local
						// current time becomes the last update time.
						if(resultsData.ContainsKey("updated_time"))
						{
							mLastUpdateTime = Convert.ToDouble(resultsData["updated_time"]);
						}
						else
						{
							mLastUpdateTime = currentTime;
						}
						
						int serverStatus = 0;
						if(resultsData.ContainsKey("status"))
						{
							serverStatus = Convert.ToInt32(resultsData["status"]);
						}
						else
						{
							// A missing status is treated as 302, which leaves mIsUserStateSaved
							// false and skips the follow-ups below.
							serverStatus = 302;
						}

						double serverToken = 0;
						if(resultsData.ContainsKey("token"))
						{
							serverToken = Convert.ToDouble(resultsData["token"]);
						}
						else
						{
							serverToken = 0;
						}

						// Only status 301 marks the save as done. In the own scene, each listed
						// manager gets the echoed token and local-save mode is turned off.
						if(serverStatus == 301)
						{
							mIsUserStateSaved = true;
							if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
							{
								SCTutorialManager.Instance().UpdatedToServer(serverToken);
								SCTerrainUnlockManager.Instance.UpdatedToServer(serverToken);
								SCRestaurentManager.Instance.UpdatedToServer(serverToken);
								SCGameStateManager.Instance.UpdatedToServer(serverToken);
								SCOrderManager.Instance.UpdatedToServer(serverToken);
								SCUserDetailsManager.Instance.UpdatedToServer(serverToken);
								SCBotInfoManager.Instance.UpdatedToServer(serverToken);
								SCLocalNotificationManager.Instance.UpdatedToServer(serverToken);
								SCHelpRequestManager.Instance.UpdatedToServer(serverToken);
								SCChefStoreManager.Instance.UpdatedToServer(serverToken);

								SCGameTimeManager.Instance().SetShouldTryLocalSave(false);
							}

							// Should look for the server credit for the the local profile
							if(mServerCreditCash > 0 || mServerCreditCoins > 0 || mServerCreditGoodies > 0 || mServerCreditStandardChefHats > 0 || mServerCreditPremiumChefHats > 0)
							{
								if(mIsServerValuesCredited)
								{
									CommunicateForServerCreditFromSupport(true);
								}
							}

							if(SCGameTimeManager.Instance().ShouldUseServerGame())
							{
								CommunicateForServerServerGameLoaded();
							}
						}
					}
					
				}
			}
		}

		/// <summary>
		/// Handles only message type 241. Missing amounts become 0. The support dialog is scheduled
		/// 0.5 seconds later only if some amount is positive, the dialog has not been shown and the
		/// values are not yet credited.
		/// </summary>
		public void CommunicateForServerCreditFromSupportRequestDidComplete(object obj)
		{
			Dictionary<string, object> inMsg = obj as Dictionary<string, object>;
			
			if(inMsg.ContainsKey("message_type"))
			{
				int messageType = 0;
				messageType = Convert.ToInt32(inMsg["message_type"]);
				
				if(messageType == 241)
				{      
					if(inMsg.ContainsKey("message_data"))
					{
						Dictionary<string, object> msgData = inMsg["message_data"] as Dictionary<string, object>;
						
						if (msgData.ContainsKey ("cash")) {
							mServerCreditCash = Convert.ToInt32 (msgData ["cash"]);
						} else {
							mServerCreditCash = 0;
						}

						if (msgData.ContainsKey ("coins")) {
							mServerCreditCoins = Convert.ToInt32 (msgData ["coins"]);
						} else {
							mServerCreditCoins = 0;
						}
						
						if (msgData.ContainsKey ("goodies")) {
							mServerCreditGoodies = Convert.ToInt32 (msgData ["goodies"]);
						} else {
							mServerCreditGoodies = 0;
						}

						if (msgData.ContainsKey ("chef_hat_std")) {
							mServerCreditStandardChefHats = Convert.ToInt32 (msgData ["chef_hat_std"]);
						} else {
							mServerCreditStandardChefHats = 0;
						}
						
						if (msgData.ContainsKey ("chef_hat_pre")) {
							mServerCreditPremiumChefHats = Convert.ToInt32 (msgData ["chef_hat_pre"]);
						} else {
							mServerCreditPremiumChefHats = 0;
						}
						
						if (mServerCreditCash > 0 || mServerCreditCoins > 0 || mServerCreditGoodies > 0 || mServerCreditStandardChefHats > 0 || mServerCreditPremiumChefHats > 0) {
							if(!mIsServerCreditDialogDisplayed && !mIsServerValuesCredited)
							{
								CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSupportCreditDialog), SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 0.5f);
							}
						}
						mIsServerValuesCredited = false;
					}
				}
			}
		}
		
		/// <summary>
		/// A 253 response with data turns off both server game loading and the local-save retry,
		/// ending the server-game mode started after a fresh game or a failed load.
		/// </summary>
		public void CommunicateForServerGameLoadRequestDidComplete(object obj)
		{
			Dictionary<string, object> inMsg = obj as Dictionary<string, object>;
			
			if(inMsg.ContainsKey("message_type"))
			{
				int messageType = 0;
				messageType = Convert.ToInt32(inMsg["message_type"]);
				
				if(messageType == 253)
				{      
					if(inMsg.ContainsKey("message_data"))
					{	
						SCGameTimeManager.Instance().SetUseAndLoadServerGame(false);
						SCGameTimeManager.Instance().SetShouldTryLocalSave(false);
					}
				}
			}
		}

		/// <summary>
		/// Returns true to ask the caller to retry, and false after showing an alert and resetting
		/// the count. Example: first failure while connected, count 1, returns true; second failure
		/// while connected, count 2, shows the no-response alert and returns false. When offline,
		/// the no-internet alert is shown and false is returned.
		/// </summary>
		private bool CheckAndShowAlert()
		{
			bool stayForEver = true;
			
			mNumTries++;
			if (mNumTries > 0 && !SCNetworkInterface.Instance().IsConnectedToNetwork()) {
				SCUtilities.ShowAlertDialogForString("NO_INTERNET_TITLE", CLocalizationManager.Instance().GetLocalizedStringForKey ("NO_INTERNET_DESC"), 128, "TRY_AGAIN", "");
				mNumTries = 0;
				stayForEver = false;
			} else if (mNumTries > 1 && SCNetworkInterface.Instance().IsConnectedToNetwork()) {
				SCUtilities.ShowAlertDialogForString("NO_SERVER_RESP_TITLE", CLocalizationManager.Instance().GetLocalizedStringForKey ("NO_SERVER_RESP_DESC"), 128, "RETRY_LATER", "");
				mNumTries = 0;
				stayForEver = false;
			}
			
			return stayForEver;
		}
		
		
		public void UserStateRequestDidFail(object inObject)
		{
			// When returning from another restaurant, the temp profile is first moved back into
			// place. With still no file but an account, the request is retried. Otherwise a
			// local-save event is sent and loading restarts from the local file.
			if (mIsFromOthersRestaurent)
			{
				string tempProfilePath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH_TEMP;
				string gameProfilePath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
				
				if (CPathUtilities.IsFileExistsAtPath(tempProfilePath))
				{
					SCUtilities.MoveFileAtPathToPath(tempProfilePath, gameProfilePath);
				}

				string uniqueUID = SCUIDManager.Instance.GetUIDFromStore();
				
				if(!CPathUtilities.IsFileExistsAtPath(gameProfilePath) && uniqueUID.Length > 1)
				{
					if (CheckAndShowAlert()) {
						CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(RequestForUserState), this, 0.5f);
					}
				}
				else
				{
					SCEventManager.Instance.SendLocalSaveEvent((int)SCSaveType.SAVE_NEIGHBOURHOOD_SERVER_FAIL);
					SCGameTimeManager.Instance().SetShouldTryLocalSave(true);
					LoadUserStateForPlayer();
				}
			}
			else
			{
				if (CheckAndShowAlert()) {
					CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(RequestForUserState), this, 0.5f);
				}
			}
		}

		public void UserStateRequestForFriendDidFail(object inObject)
		{
			// The retry runs after 0.5 seconds; an empty argument makes RequestForFriendState
			// reuse mRequestUserID.
			if (CheckAndShowAlert()) {
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(RequestForFriendState), this, 0.5f);
			}
		}

		public void UserStateRequestForGCDidFail(object inObject)
		{
			// Same retry pattern for game center requests, reusing mRequestUserID when the
			// argument is empty.
			if (CheckAndShowAlert()) {
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelectorWithParam(RequestForUserGameCenterState), this, 0.5f);
			}
		}
	
		/// <summary>
		/// When offline, the no-internet alert is shown and the count reset. When connected, the
		/// game falls back to local save if not already in it, the server timer is advanced by 80%
		/// of the interval and the state is marked saved. Example: interval 300 adds 240, so the
		/// next upload comes after about 60 more seconds.
		/// </summary>
		public void UserStateSaveDidFail(object inObject)
		{	
			mNumTries++;

			if(mNumTries > 0 && !SCNetworkInterface.Instance().IsConnectedToNetwork())
			{
				SCUtilities.ShowAlertDialogForString("NO_INTERNET_TITLE",CLocalizationManager.Instance().GetLocalizedStringForKey("NO_INTERNET_DESC"),127, "TRY_AGAIN", "");
				mNumTries = 0;
			}
			else if(mNumTries >= 1  && SCNetworkInterface.Instance().IsConnectedToNetwork()) 
			{
				if(!SCGameTimeManager.Instance().IsInLocalSave())
				{	
					//No Local File Even after using a network
					string tempProfilePath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH_TEMP;
					string gameProfilePath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_PROFILE_PATH;
					
					if (CPathUtilities.IsFileExistsAtPath(tempProfilePath))
					{
						SCUtilities.MoveFileAtPathToPath(tempProfilePath, gameProfilePath);
					}
					
					SCGameTimeManager.Instance().SetShouldTryLocalSave(true);
				}
				
				mAutoSaveToServerTime += SCGameVariablesConfigManager.Instance().GetGameSaveInterval()*0.8f;

				mIsUserStateSaved = true;
				mNumTries = 0;
			}
			else
			{
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SaveUserStateForPlayerDelegate), this, 0.5f);	
			}
		}

		public void UserStateRequestDidStart(object inObject)
		{
			// No further steps needed here
		}

		/// <summary>
		/// Stores a random chef picked elsewhere. unique_id becomes both the random chef id and the
		/// friend id. game_data is decoded into mFriendGameState, and a payload with neither
		/// profile_data nor game_data clears both ids.
		/// </summary>
		public void SaveRandomUserProfileDetails(Dictionary<string, object> inRequestData)
		{
			if(inRequestData.ContainsKey("unique_id")){
				mRandomChefId = inRequestData["unique_id"] as string;
				mFriendGameId = inRequestData["unique_id"] as string;
			}else{
				mRandomChefId = string.Empty;
				mFriendGameId = string.Empty;
			}
			
			if(inRequestData.ContainsKey("profile_data")){
			} else if(inRequestData.ContainsKey("game_data")){
				
				string gameDataString = inRequestData["game_data"] as string;
				string encodedString = SCUtilities.GetURLDecode(gameDataString);
				encodedString += new string('=', (4 - encodedString.Length % 4) % 4);
				string uncompressed = string.Empty;
				byte[] userDataBytes = Convert.FromBase64String(encodedString);
				SCUtilities.GzipInflate(userDataBytes, out uncompressed, false);
				
				mFriendGameState = uncompressed;
			}else{
				mRandomChefId = string.Empty;
				mFriendGameId = string.Empty;
			}

			
			mServerUserDetails = string.Empty;
			if(inRequestData.ContainsKey("server_u_details")){
				
				Dictionary<string, object> resultsData = inRequestData["server_u_details"] as Dictionary<string, object>;
				
				Dictionary<string, object> documentData = new Dictionary<string, object>();
				documentData.Add("server_u_details", resultsData);
				
				string data = SCUtilities.Serialize (documentData);
				mServerUserDetails = data;
			}

			
		}
		
		/// <summary>
		/// Walls, floors and replaceable objects get their group id from the TileSpec tile index at
		/// their tile position. A missing tileset returns early, skipping any later type check, and
		/// an index of -1 leaves the group id unchanged.
		/// </summary>
		public void CheckAndAddGroupIDIfWallAndFloor(SCGameObject inObject)
		{
			SCWallObject wallObject = inObject as SCWallObject;
			if(wallObject != null)
			{
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				CTileMapLayer terrainPropertiesLayer = tileMapInfo.GetMapLayerByName("TileSpec");
				
				CPoint tilePos = wallObject.GetTilePosition();
				uint tileGIDAtPoint = terrainPropertiesLayer.GetGIDAtTileCoord(tilePos);
				CTileSet tileSetInfo = tileMapInfo.GetTileSetForGID (tileGIDAtPoint);
				
				if (tileSetInfo == null) {
					return;
				}
				
				int tileIndexForCoordinate = tileSetInfo.GetTileIndexForGID (tileGIDAtPoint);
				if (tileIndexForCoordinate != - 1)
				{
					wallObject.SetObjectGroupID(tileIndexForCoordinate);
				}
			}
			
			SCFloorObject floorObject = inObject as SCFloorObject;
			if(floorObject != null)
			{
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				CTileMapLayer terrainPropertiesLayer = tileMapInfo.GetMapLayerByName("TileSpec");
				
				CPoint tilePos = floorObject.GetTilePosition();
				uint tileGIDAtPoint = terrainPropertiesLayer.GetGIDAtTileCoord(tilePos);
				CTileSet tileSetInfo = tileMapInfo.GetTileSetForGID (tileGIDAtPoint);
				
				if (tileSetInfo == null) {
					return;
				}
				
				int tileIndexForCoordinate = tileSetInfo.GetTileIndexForGID (tileGIDAtPoint);
				if (tileIndexForCoordinate != - 1)
				{
					floorObject.SetObjectGroupID(tileIndexForCoordinate);
				}
			}

			SCReplaceableObject smallWallObject = inObject as SCReplaceableObject;
			if(smallWallObject != null)
			{
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				CTileMapLayer terrainPropertiesLayer = tileMapInfo.GetMapLayerByName("TileSpec");
				
				CPoint tilePos = smallWallObject.GetTilePosition();
				uint tileGIDAtPoint = terrainPropertiesLayer.GetGIDAtTileCoord(tilePos);
				CTileSet tileSetInfo = tileMapInfo.GetTileSetForGID (tileGIDAtPoint);
				
				if (tileSetInfo == null) {
					return;
				}
				
				int tileIndexForCoordinate = tileSetInfo.GetTileIndexForGID (tileGIDAtPoint);
				if (tileIndexForCoordinate != - 1)
				{
					smallWallObject.SetObjectGroupID(tileIndexForCoordinate);
				}
			}
		}
		
		/// <summary>
		/// Walls and floors have their base pattern id set to their entity id; other objects are
		/// left unchanged.
		/// </summary>
		public void AddBasePatternIDIfWallAndFloor(SCGameObject inObject)
		{
			SCWallObject wallObject = inObject as SCWallObject;
			if(wallObject != null)
			{
				wallObject.SetBasePatternIDToEntityID();
			}
			
			SCFloorObject floorObject = inObject as SCFloorObject;
			if(floorObject != null)
			{
				floorObject.SetBasePatternIDToEntityID();
			}
		}
		
		/// <summary>
		/// Called with elapsed seconds. Example: with a local interval of 60, ticks of 0.5 seconds
		/// trigger a save on the 120th call, or at once after DoImmediateSave. The goodies refill
		/// is checked on every tick.
		/// </summary>
		public void UpdateUserState(float inVal)
		{
			mAutoSaveTime += inVal;
			mAutoSaveToServerTime += inVal;

			if(mAutoSaveTime >= SCGameVariablesConfigManager.Instance().GetGameLocalSaveInterval() || mNeedImmediateSave)
			{
				// Give a chance to check the time difference.
				bool checkTime = mAutoSaveToServerTime == 0.0f;
				if(checkTime)
				{
					int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					if(level > 4)
					{
						SCGameTimeManager.Instance().CheckForInet(false);
					}
				}

				SaveUserStateForPlayer();
				mAutoSaveTime = 0.0f;
				mNeedImmediateSave = false;
			}
			UpdateGoodies();
		}

		/// <summary>
		/// Deletes the scene's manager singletons. Game state and user details survive while
		/// visiting or returning from another restaurant, so the player's own progress stays in
		/// memory. The load and post-load flags are reset and a garbage collection is forced.
		/// </summary>
		public void RemoveAllManagers()
		{
			CTimeManager.Instance().DeleteInstance();
			CAnimationManager.Instance().DeleteInstance();

			SCTerrainUnlockManager.Instance.DeleteInstance();
			SCGameObjectManager.Instance.DeleteInstance();
			SCRestaurentManager.Instance.DeleteInstance();
			SCOrderManager.Instance.DeleteInstance();
			
            SCChefStoreManager.Instance.RemoveAllUpdateSelectors();
			SCChefStoreManager.Instance.DeleteInstance();
			
			SCHelpRequestManager.Instance.DeleteInstance();

			if(!mIsFromOthersRestaurent && !mIsVisitingOthersRestaurent)
			{
				// Donot destroy these if neighbour or friend
				SCGameStateManager.Instance.DeleteInstance();
				SCUserDetailsManager.Instance.DeleteInstance();
			}
			SCWaiterManager.Instance.DeleteInstance ();
			SCBackYardManager.Instance.DeleteInstance();
			SCGardenerManager.Instance.DeleteInstance();
			SCObjectLayerManager.Instance.DeleteInstance();
			SCLineCookManager.Instance.DeleteInstance();
			SCCleanerManager.Instance.DeleteInstance();
			SCTrafficManager.Instance.DeleteInstance();
			
			SCBotInfoManager.Instance.DeleteInstance();
			SCDeliveryGuyManager.Instance.DeleteInstance();
			SCCateringOrderManager.Instance.DeleteInstance();
            
			SCCharacterLoader.Instance.DeleteInstance();
			SCDialogManager.Instance.DeleteInstance();
			SCDailyCalendarEventManager.Instance.DeleteInstance();
			SCUnityCharacterLoader.Instance.DeleteInstance();

			SCCommunityEventManager.DeleteInstance();

			mIsFreshGamePlay = false;
			mIsUserStateLoaded = false;

			if(mIsParallelLoadingStarted)
			{
				Debug.Log("Loading is already in progress...");
			}
			mIsParallelLoadingStarted = false;

			mAutoSaveTime = 0.0f;
			
			mNeedsToPerformUserStatePostLoadingOperation = false;
			System.GC.Collect();
		}
		
		/// <summary>
		/// Adds goodies for every full refill period that passed, with the period recomputed as the
		/// generated count rises, capped by the remaining room. Example: a 600-second period and
		/// 1900 seconds elapsed add 3 and leave 100 seconds, which is dropped when the start time
		/// resets. Exactly 1200 seconds adds only 1, since the loop needs a strictly positive
		/// remainder.
		/// </summary>
		public void UpdateGoodies()
		{
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				double remainingTimeForRefreshGoodies = SCUserDetailsManager.Instance.GetGoodiesRefillStartTime();
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				int tempGoodieRefreshTime = (int)SCGameVariablesConfigManager.Instance().GetGoodiesRefillTime((uint)SCUserDetailsManager.Instance.GetGeneratedGoodiesCount());
				int maxGoodies = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
				
				if(remainingTimeForRefreshGoodies == 0)
				{
					remainingTimeForRefreshGoodies = currentTime;
					SCUserDetailsManager.Instance.SetGoodiesRefillStartTime(remainingTimeForRefreshGoodies);
				}
				
				double refreshGoodiesTimeDifference = currentTime - remainingTimeForRefreshGoodies;
				
				// A negative difference, such as a start time ahead of the current time, is
				// replaced by one full period. The refill branch then runs, adds nothing and
				// resets the start time.
				if(refreshGoodiesTimeDifference < 0)
				{
					refreshGoodiesTimeDifference = tempGoodieRefreshTime;
				}
				
				
				double totalTimeRemainingForGoodiesRefresh = tempGoodieRefreshTime - refreshGoodiesTimeDifference;
				
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				if(totalTimeRemainingForGoodiesRefresh <= 0)
				{
					//Calculate the goodies count
					int remainingCountForGoodies = 0;
					while(refreshGoodiesTimeDifference - tempGoodieRefreshTime > 0 && remainingCountForGoodies < maxGoodies)
					{
						refreshGoodiesTimeDifference -= tempGoodieRefreshTime;
						remainingCountForGoodies ++;
						tempGoodieRefreshTime = (int)SCGameVariablesConfigManager.Instance().GetGoodiesRefillTime((uint)(SCUserDetailsManager.Instance.GetGeneratedGoodiesCount() + remainingCountForGoodies));
					}

					int availableRoomForGoodies = maxGoodies - SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();
					remainingCountForGoodies = remainingCountForGoodies > availableRoomForGoodies? availableRoomForGoodies: remainingCountForGoodies;
					
					if(remainingCountForGoodies > 0)
					{
						SCUserDetailsManager.Instance.AddToGoodiesCount(remainingCountForGoodies, true);
					}
					SCUserDetailsManager.Instance.SetGoodiesRefillStartTime(currentTime);
					
					userInterfaceScene.UpdateTopMenuGoodiesTime();
				}
				else
				{
					userInterfaceScene.UpdateTopMenuGoodiesTime();
				}
			}
		}


		/// <summary>
		/// Only the flags are cleared; the state strings stay, so RequestForUserState(0) can reuse
		/// mUserGameState without a request.
		/// </summary>
		public void UnloadUserState(bool isFromNeighbour = false)
		{
			mIsUserStateLoaded = false;
			mNeedsToPerformUserStatePostLoadingOperation = false;
		}

		/// <summary>
		/// Counts are summed per entity subtype. Example: two different items of subtype 4
		/// collected 2 and 3 times give a count of 5 for either item.
		/// </summary>
		public void AddToCollectibleCollectedFromFriendItemCount(uint inItemType, int inVal)
		{	
			uint gameEntitySubType = SCGameEntityManager.Instance.GetGameEntity(inItemType).GetEntitySubType();
			if(mCollectibleCollectedFromFriendSceneMap.ContainsKey(gameEntitySubType))
			{
				mCollectibleCollectedFromFriendSceneMap[gameEntitySubType] += inVal;
			}
			else
			{
				mCollectibleCollectedFromFriendSceneMap.Add(gameEntitySubType, inVal);
			}
		}
		
		public uint GetCollectedFromFriendCountForCollectibleItem(uint inItemType)
		{
			uint gameEntitySubType = SCGameEntityManager.Instance.GetGameEntity(inItemType).GetEntitySubType();

			if(mCollectibleCollectedFromFriendSceneMap.ContainsKey(gameEntitySubType))
			{
				return (uint)(mCollectibleCollectedFromFriendSceneMap[gameEntitySubType]);
			}
			return 0;
		}
		
		public void ResetCollectiblesCollectedFromFriendScene()
		{
			mCollectibleCollectedFromFriendSceneMap.Clear();
		}
		
		/// <summary>
		/// Follows the random chef if set, otherwise mChefId. The local friend flag and id list
		/// change before the server answers; ServerCommunicationDidComplete refreshes the friend
		/// data afterwards.
		/// </summary>
		public void FollowRandomChef()
		{
			string chefId = string.Empty;
			if(mRandomChefId != string.Empty)
			{
				chefId = mRandomChefId;
			}
			else if(mChefId != string.Empty)
			{
				chefId = mChefId;
			}
			
			List<string> chefIds = new List<string>();
			chefIds.Add(chefId);
			
			Dictionary<string, object> userDetails = new Dictionary<string, object>();
			
			userDetails.Add("friends", chefIds);
			
			
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_ADD_FOLLOWERS, 
			                                          this, null, ServerCommunicationDidComplete, null, true);
			
			SetRandomChefAsFriend(true);
			AddChefIdToList (chefId);
		}
		
		public void UnFollowRandomChef()
		{
			Dictionary<string, object> userDetails = new Dictionary<string, object>();
			string chefId = string.Empty;
			if(mRandomChefId != string.Empty)
			{
				chefId = mRandomChefId;
			}
			else if(mChefId != string.Empty)
			{
				chefId = mChefId;
			}
			
			List<string> chefIds = new List<string>();
			chefIds.Add(chefId);
			
			userDetails.Add("gme_ids", chefIds);
			
			SCNetworkInterface.Instance().PostRequest(userDetails, SC_MESSAGE_TYPE.SCM_REMOVE_FOLLOWEES, 
			                                          this, null, ServerCommunicationDidComplete, null, true);
			
			SetRandomChefAsFriend(false);
			RemoveChefIdFromList (chefId);
		}
		
		/// <summary>
		/// Duplicates are not checked, and RemoveChefIdFromList removes only the first matching
		/// entry.
		/// </summary>
		public void AddChefIdToList(string inChefId)
		{
			mSocialFriendIdList.Add(inChefId);
		}
		
		public void RemoveChefIdFromList(string inChefId)
		{
			if(mSocialFriendIdList.Contains(inChefId))
			{
				mSocialFriendIdList.Remove(inChefId);
			}
		}
		
		public void ClearChefIdList()
		{
			mSocialFriendIdList.Clear();
			mSocialFriendIdList.TrimExcess();
		}
		
		public bool IsRandomChef()
		{
			bool isRandomChef = false;
			
			if(mRandomChefId != string.Empty)
			{
				isRandomChef = true;
			}
			return isRandomChef;
		}
		
		public bool IsRandomChefFriend()
		{
			return mRandomChefAlreadyFriend;
		}
		
		public void SetRandomChefAsFriend(bool inVal)
		{
			mRandomChefAlreadyFriend = inVal;
		}
		
		public void SetIsFirstVisitToBot()
		{
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Levels 1 to 5 count as a first bot visit; any higher level clears the flag.
			if(level <= 5)
			{
				mIsFirstVisitToBot = true;
			}
			else
			{
				mIsFirstVisitToBot = false;
			}
		}
		
		/// <summary>
		/// Acts only on status 301. Message type 228 clears the random chef; 252 copies mChefId
		/// into it. Both refresh friend info from the server and update the neighbour top menu.
		/// </summary>
		public void ServerCommunicationDidComplete(object inObject)
		{
			Dictionary<string, object> msgObject = inObject as Dictionary<string, object>;
			
			if(msgObject.ContainsKey("message_data"))
			{
				int messageType = 0;
				
				if(msgObject.ContainsKey("message_type"))
				{
					messageType = Convert.ToInt32(msgObject["message_type"]);
				}
				
				Dictionary<string, object> msgData = msgObject["message_data"] as Dictionary<string, object>;
				
				if(msgData.ContainsKey("status"))
				{
					int responseCode = 0;

					if(msgData.ContainsKey("status"))
					{
						responseCode = Convert.ToInt32(msgData["status"]);
					}
					
					if(responseCode == 301)
					{
						if(messageType == 228)
						{
							ResetRandomChefId();
							SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateNeighbourTopMenu();
						}
						else if(messageType == 252)
						{
							mRandomChefId = mChefId;
							SCFriendInfoManager.Instance.GetFriendInfoFromServer(false);
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateNeighbourTopMenu();
						}
					}
				}
				
			}
		}
		
		public void FetchCollectibleToShowInFriend()
		{
			uint collectible = SCCollectiblesConfigManager.Instance().CanShowCollectible(SCCollectibleTasks.eSCCollectibleFriendVisiting);
			SetCollectibleToShowWhileFriendVisit((int)collectible);  
		}

		/// <summary>
		/// Only these four layer names map to sorting layers of the same name; any other layer gets
		/// "Untagged".
		/// </summary>
		private string GetLayerName (String str)
		{
			string resultString = "Untagged";

			if(str.Equals("Ground")) {
				resultString = "Ground";
			} else if(str.Equals("GroundBase")) {
				resultString = "GroundBase";
			} else if(str.Equals("ObjectBase")) {
				resultString = "ObjectBase";
			} else if(str.Equals("Objects")) {
				resultString = "Objects";
			}
			return resultString;
		}

	}
}
