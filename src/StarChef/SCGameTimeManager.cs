/*
 * Keeps the game clock aligned with the server and handles the server-time handshake at startup.
 * FetchServerTime posts a request, and the network layer calls back GameTimeRequestDidStart,
 * GameTimeRequestDidComplete or GameTimeRequestDidFail. A successful 217 reply is applied through
 * InitFromJSON, which stores the offset between server and local clock that GetCurrentTime adds to
 * the local time. On failures the manager shows a no-internet alert, retries after a delay, or
 * falls back to a local save by completing InitFromJSON with an empty dictionary. Flags for
 * profile fetch, server credit and local save are set by these callbacks and read by other code
 * through the accessors.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	// Class to handle all time based operations
	public class SCGameTimeManager
	{
		/// <summary>
		/// PlayerPrefs keys under which a force-update gift amount is stored, one key per gift
		/// type.
		/// </summary>
		public const string SC_REWARD_CASH				=	"ysthd";
		public const string SC_REWARD_COIN				=	"ytsnd";
		public const string SC_REWARD_GOODIES			=	"jhsdf";
        /// <summary>
        /// PlayerPrefs key holding the app version recorded the first time a force update was
        /// reported; once it exists, the optional update dialog is not shown again.
        /// </summary>
        public const string SC_F_UPDATE_ASKED_VER       =   "f_update_asked_ver";


		protected double										mServerTime;
		protected double										mLocalTime;
		protected int											mNumTries;

		protected bool											mIsServerTimeFetchComplete;
		protected bool											mIsRequiredProfileFetch;
		protected bool											mIsConnectDlgShown;
		protected bool											mHasServerCredit;
		protected bool											mUseServerGame;

		protected SCServerDownCreditInfo						mCreditInfo;
		protected bool											mTryLocalSave;
		protected string										mReciptVerifyUrl;
		/// <summary>
		/// Schema to send with the next FetchServerTime; -1 means none, and the fetch resets it to
		/// -1 after sending it.
		/// </summary>
		protected int											mReqSchema;
		protected bool 											mIsServerTimeFetchInBackground;
		protected bool											mHasTimeDifference;
		/// <summary>
		/// Server time minus local time as of the last InitFromJSON; GetCurrentTime adds it to the
		/// local clock.
		/// </summary>
		protected double 										mLocalToServerTimeDiff;
		protected bool											mHasLocalGame;

		private static SCGameTimeManager _instance = null;

		// Init:
		public SCGameTimeManager()
		{
            // Until a reply arrives, server and local time start equal and the offset is 0, so
            // GetCurrentTime returns the plain local clock.
            mServerTime = CTimeManager.Instance().GetCurrentTime();
            mLocalTime = mServerTime;

            mIsServerTimeFetchComplete = false;
			mIsRequiredProfileFetch = false;
			mIsServerTimeFetchInBackground = false;
			mHasTimeDifference = false;
			mLocalToServerTimeDiff = 0;
			mNumTries = 0;
			mIsConnectDlgShown = false;
			mHasServerCredit = false;
			mTryLocalSave = false;
			mUseServerGame = false;

			// Default credit values, kept until a reply carries credit fields.
			mCreditInfo.serverDownCreditId = 0;
			mCreditInfo.typeNum = 3;
			mCreditInfo.creditVal = 10;
			mCreditInfo.creditMsgMsg = string.Empty;

			mReciptVerifyUrl = string.Empty;
			mReqSchema = -1;
			mHasLocalGame = false;
		}

		public static SCGameTimeManager Instance()
		{
			if(_instance == null)
				_instance = new SCGameTimeManager();

			return _instance;	
		}

		/// <summary>
		/// Example: a local clock of 1000 with an offset of 100 gives 1100.
		/// </summary>
		public double GetCurrentTime()
		{
            double pLocalTime = CTimeManager.Instance().GetCurrentTime();
			return (pLocalTime + mLocalToServerTimeDiff);
		}

		public bool IsServerTimeFetchComplete()
		{
			return mIsServerTimeFetchComplete;
		}

		public bool IsServerTimeFetchingInBackground()
		{
			return mIsServerTimeFetchInBackground;
		}

		public bool HasTimeDifference()
		{
			return mHasTimeDifference;
		}

		public bool IsRequiredProfileFetch()
		{
			return mIsRequiredProfileFetch;
		}

		public void RequestedProfileFetch()
		{
			mIsRequiredProfileFetch = false;
		}

		public bool IsInLocalSave()
		{
			return mTryLocalSave;
		}

		public bool ShouldUseServerGame()
		{   
			return mUseServerGame;
		}

		public void SetUseAndLoadServerGame(bool inVal)
		{
			mUseServerGame = inVal;
		}

		public void SetReciptVerifyUrl(string inVal)
		{
			mReciptVerifyUrl = inVal;
		}

		public void SetRequiredSchema(int inVal)
		{
			mReqSchema = inVal;
		}


		public SCServerDownCreditInfo GetCreditInfo()
		{
			return mCreditInfo;
		}

		public bool HasServerCredit()
		{
			return mHasServerCredit;
		}

		public void SetHasServerCredit(bool inVal)
		{
			mHasServerCredit = inVal;
		}

		// Init from JSON
		public void InitFromJSON(Dictionary<string, object> inValue)
		{
			// Sets the clock offset from a reply and marks the fetch complete. Seg group is reset
			// to 0 and config id to 2 before the optional group and schema values are applied, so
			// a reply without them returns to those defaults. With an empty dictionary, as the
			// local-save fallback passes, server time comes from GetCurrentTime, so the offset
			// stays as before apart from the time elapsed between the two clock reads.
			if(inValue != null)
			{
				// Server time
				//only start the server time from the current client time now
				double pCurrentTime = GetCurrentTime();
				mServerTime = pCurrentTime;				
	            SCGameConfigManager.Instance().SetInAppSegGroupId(0);
				SCGameConfigManager.Instance().SetConfigId(2);

				if(inValue.ContainsKey("server_time"))
				{
					mServerTime = System.Convert.ToDouble(inValue["server_time"]);
				}

				if(inValue.ContainsKey("fingerprint"))
				{
					SCGameConfigManager.Instance().CheckIntegrirty(inValue["fingerprint"] as Dictionary<string, object>);
				}

				if(inValue.ContainsKey("group"))
				{
					SCGameConfigManager.Instance().SetInAppSegGroupId(System.Convert.ToInt32(inValue["group"]));
				}

				if(inValue.ContainsKey("schema"))
				{
					SCGameConfigManager.Instance().SetConfigId(System.Convert.ToInt32(inValue["schema"]));
				}
			}

			mLocalTime = CTimeManager.Instance().GetCurrentTime();

			// A jump is only checked on a background refetch or while a difference is already
			// flagged. Example: previous offset 100 and new offset 400 give a factor of 300, above
			// 150, so the flag is set and the alert shown; a new offset of 200 gives 100 and
			// clears the flag. The factor is truncated to int before the comparison.
			if(mIsServerTimeFetchInBackground || mHasTimeDifference){
				double pTimeDiff = mServerTime - mLocalTime;
				int pDiffFactor = (int)System.Math.Abs(mLocalToServerTimeDiff - pTimeDiff);
				if(pDiffFactor > 150)
				{
					mHasTimeDifference = true;
					SCUtilities.ShowAlertDialogForString("ALERT_SOMETHING_WRONG", CLocalizationManager.Instance().GetLocalizedStringForKey("ALERT_SOMETHING_WRONG_DESC"),129,"OK",string.Empty);
				}
				else
				{
					mHasTimeDifference = false;
				}
			}
			else
			{
				mHasTimeDifference = false;
			}
			// The offset is replaced whether or not a jump was reported.
			mLocalToServerTimeDiff = mServerTime - mLocalTime;
			mIsServerTimeFetchComplete = true;
			mIsServerTimeFetchInBackground = false;
			mNumTries = 0;
			// Clearing these lets a later failure or CheckForInet show its dialog again.
			mIsConnectDlgShown = false;
		}
		
		/// <summary>
		/// Re-shows the alert raised by InitFromJSON while the jump flag is still set.
		/// </summary>
		public void CheckAndShowHasTimeDiffAlert()
		{
			if(mHasTimeDifference)
			{
				SCUtilities.ShowAlertDialogForString("ALERT_SOMETHING_WRONG", CLocalizationManager.Instance().GetLocalizedStringForKey("ALERT_SOMETHING_WRONG_DESC"),129,"OK",string.Empty);
			}
		}

		public void FetchAgainServerTime()
		{
			FetchServerTime(false);
		}
		
		// Fetch server time
		public void FetchServerTime(bool isWaitingForTime)
		{
			// Passing true marks the fetch incomplete so foreground callers wait; passing false
			// runs it as a background refetch, which InitFromJSON uses to check for clock jumps.
			mIsServerTimeFetchInBackground = !isWaitingForTime;
			if(isWaitingForTime)
			{
				mIsServerTimeFetchComplete = false;
			}

			Dictionary<string, object> pRequestDict = new Dictionary<string, object>();

			int pNeedSecKey = 1;
			pRequestDict.Add("need_fingerprint", pNeedSecKey);

			int pAssetVersion = 0;
			pRequestDict.Add("asset_version", pAssetVersion);

			string pSocVendorID = SCUtilities.GetUniqueVenderID();
			pRequestDict.Add("vender_id", pSocVendorID);

			// The last save time is only sent when user state is loaded and no local-save fallback
			// is in progress.
			if(SCUserStateManager.Instance.IsUserStateLoaded() && !mTryLocalSave)
			{
				double pSaveTime = SCUserStateManager.Instance.GetLastUpdateTime();
				pRequestDict.Add("save_time", pSaveTime);
			}

			bool pIsSyncingGame = SCGameSyncManager.Instance.IsSyncingGame();

			// An explicit schema from SetRequiredSchema wins and is consumed by this request, and
			// has_local_game is only sent together with it. Otherwise, unless a game sync is
			// running, a stored old_schema of 0 or more is sent.
			if(mReqSchema >= 0)
			{
				int pConId = mReqSchema;
				pRequestDict.Add("schema", pConId);
				mReqSchema = -1;
				//only came while reinstalling
				if(mHasLocalGame)
				{
					pRequestDict.Add("has_local_game", mHasLocalGame);
					mHasLocalGame = false;
				}
			}
			else if(!pIsSyncingGame)
			{
				int pOldConId = PlayerPrefs.GetInt("old_schema",-1);
				if(pOldConId >= 0)
				{
					pRequestDict.Add("schema", pOldConId);				
				}
			}

			// Reply handling continues in the three callbacks registered here.
			SCNetworkInterface.Instance().PostRequest(pRequestDict, SC_MESSAGE_TYPE.SCM_GET_SERVER_TIME_NEW,
                 this,
                 new SCNetworkInterface.NetworkActionHandler(GameTimeRequestDidStart),
                 new SCNetworkInterface.NetworkActionHandler(GameTimeRequestDidComplete),
                 new SCNetworkInterface.NetworkActionHandler(GameTimeRequestDidFail),
                 true);
		}
		
		// Request complete
		public void GameTimeRequestDidComplete(object inObject)
		{
			// Applies a reply only when message_data carries a status of 301. Message type 217
			// carries the handshake fields, while 2002 reports maintenance or no server response.
			// mTryLocalSave is cleared whenever a status is present, whatever its value. Initial
			// game objects are generated with false here, while GameTimeRequestDidStart passes
			// true.
			SCUnityObjectController.Instance().GenerateInitialGameObjects(false);

			Dictionary<string, object> pJSONObject = inObject as Dictionary<string, object>;
			int pMsgType = 0;
			if(pJSONObject.ContainsKey("message_type"))
			{
				pMsgType = System.Convert.ToInt32(pJSONObject["message_type"]);
			}

			Dictionary<string, object> pMessageObject = pJSONObject["message_data"] as Dictionary<string, object>;
			if(pMessageObject.ContainsKey("status"))
			{
				int pStatus = 0;

				pStatus = System.Convert.ToInt32(pMessageObject["status"]);

				if(pStatus == 301)
				{
					if (pMsgType == 217)
					{	
					    // The clock is only updated when the reply includes server_time; the
					    // remaining fields are applied either way.
					    if(pMessageObject.ContainsKey("server_time"))
					    {
						    InitFromJSON(pMessageObject);				
					    }

			            string pSocGameUniqueID = string.Empty;
			            if(pMessageObject.ContainsKey("game_id"))
			            {
				            pSocGameUniqueID = pMessageObject["game_id"] as string;
			            }

                        // An empty game id or "0" is treated as absent and not stored.
                        if (pSocGameUniqueID.Length > 0 && pSocGameUniqueID != "0")
                        {
                            SCUIDManager.Instance.StoreUIDToStore(pSocGameUniqueID);
                        }

			            if(pMessageObject.ContainsKey("gc_id"))
			            {
				            string puniqueGameUserId = pMessageObject["gc_id"] as string;
				            SCGameCenterManager.Instance.SetProfileGameCenterId(puniqueGameUserId);			
			            }		

   			            if(pMessageObject.ContainsKey("fb_id"))
			            {
				            string pfacebookId = pMessageObject["fb_id"] as string;
                            SCFacebookHandler.Instance.SetProfileFacebookId(pfacebookId); 		
			            }		
			            			            
                        // Force update
                        int pForceUpdate = 0;
                        if (pMessageObject.ContainsKey("force_update"))
                        {
                            pForceUpdate = System.Convert.ToInt32(pMessageObject["force_update"]);
                        }

                        // A force_update of 2 always shows a single-button dialog. Any other
                        // positive value shows a dialog with a later option only when no version
                        // has yet been recorded under SC_F_UPDATE_ASKED_VER; that version is
                        // recorded here on that first occasion, so this dialog appears once.
                        if (pForceUpdate > 0)
                        {
							int giftType = 0, giftValue = 0;
							string upgradeMsg =string.Empty;
							giftType = 0;
							giftValue = 0;
							
							if(pMessageObject.ContainsKey("gift_type"))
							{
								giftType = System.Convert.ToInt32(pMessageObject["gift_type"]);
							}
							
							if(pMessageObject.ContainsKey("gift_value"))
							{
								giftValue = System.Convert.ToInt32(pMessageObject["gift_value"]);
							}
							
							if(pMessageObject.ContainsKey("upgrade_text"))
							{
								upgradeMsg = pMessageObject["upgrade_text"] as string;
							}
							
							SCForceUpdateGiftType gType = (SCForceUpdateGiftType)giftType;
							
							string message = string.Empty;
							string rewardKey = string.Empty;
							bool noNotified = false;

                            if (!PlayerPrefs.HasKey(SC_F_UPDATE_ASKED_VER))
                            {
                                PlayerPrefs.SetString(SC_F_UPDATE_ASKED_VER, SCUtilities.GetAndroidAPKAppVersion());
                                noNotified = true;
                            }

							// With a gift, the message is the localized reward prefix, then the
							// gift amount, then the localized gift text, then any Base64-decoded
							// upgrade text on a new line; for a gift value of 50 that is prefix +
							// "50" + gift text. The amount is saved under the reward key for that
							// gift type.
							if(giftType != 0)
							{
								string giftString = string.Empty;
								
								switch(gType)
								{
								case SCForceUpdateGiftType.eSCForceUpdateGiftTypeCash:
									giftString = "SC_FORCE_UPDATE_MSG_CASH";
									rewardKey = SC_REWARD_CASH;		
									break;
								case SCForceUpdateGiftType.eSCForceUpdateGiftTypeCoin:
									giftString = "SC_FORCE_UPDATE_MSG_COIN";
									rewardKey = SC_REWARD_COIN;	
									break;
								case SCForceUpdateGiftType.eSCForceUpdateGiftTypeGoodies:
									giftString = "SC_FORCE_UPDATE_MSG_GOODIES";
									rewardKey = SC_REWARD_GOODIES;		
									break;
								default:
									break;
								}
								
								string extra_message = string.Empty;
							
								if(upgradeMsg.Length > 0)
								{
									string decodedText = SCUtilities.Base64Decode(upgradeMsg);
									extra_message = "\n " + decodedText;
								}

								message = CLocalizationManager.Instance().GetLocalizedStringForKey("SC_FORCE_UPDATE_MSG_REWARD");
								string giftGetString = CLocalizationManager.Instance().GetLocalizedStringForKey(giftString);
								string giftGetMessage = string.Empty + giftValue;
								message = message + giftGetMessage + giftGetString + extra_message;
								
								PlayerPrefs.SetInt(rewardKey, giftValue);	
							}
							else
							{
								message = CLocalizationManager.Instance().GetLocalizedStringForKey("SC_FORCE_UPDATE_MSG");
							}
							

							if(pForceUpdate == 2)
							{
								SCUtilities.ShowAlertDialogForString("SC_FORCE_UPDATE_TITLE", message, 121, "SC_FORCE_UPDATE_OK1", null);
							}
							else if(noNotified)
							{
								SCUtilities.ShowAlertDialogForString("SC_FORCE_UPDATE_TITLE", message, 121, "SC_FORCE_UPDATE_OK2", "SC_FORCE_UPDATE_LATER");
							}
                            
						}

			            if(pMessageObject.ContainsKey("download_game"))
			            {
				            // Stays set until RequestedProfileFetch clears it.
				            mIsRequiredProfileFetch = (System.Convert.ToInt32(pMessageObject["download_game"]) > 0);
			            }
    			     
			            if(pMessageObject.ContainsKey("credit_id"))
				            mCreditInfo.serverDownCreditId = System.Convert.ToInt32(pMessageObject["credit_id"]);

			            // Credit type, value and message are only read when the credit id is
			            // positive; otherwise the earlier values remain.
			            if(mCreditInfo.serverDownCreditId > 0)
			            {
				            if(pMessageObject.ContainsKey("credit_type"))
					            mCreditInfo.typeNum = System.Convert.ToInt32(pMessageObject["credit_type"]);
				            
				            if(pMessageObject.ContainsKey("credit_value"))
					            mCreditInfo.creditVal = System.Convert.ToInt32(pMessageObject["credit_value"]);
				            
				            if(pMessageObject.ContainsKey("credit_message"))
					            mCreditInfo.creditMsgMsg = pMessageObject["credit_message"] as string;
			            }

			            // Reset on every 217 reply, so a reply without server_credit clears an
			            // earlier credit.
			            mHasServerCredit = false;
			            if(pMessageObject.ContainsKey("server_credit"))
			            {
				            mHasServerCredit = (System.Convert.ToInt32(pMessageObject["server_credit"]) > 0);
			            }

			            if(pMessageObject.ContainsKey("use_server_game"))
			            {
				            mUseServerGame = System.Convert.ToBoolean(pMessageObject["use_server_game"]);
			            }

					}
                    else if (pMsgType == 2002)
			        {
				        int pUnderMaintenance = 0;
				        if(pMessageObject.ContainsKey("under_maintenance"))
				        {
					        pUnderMaintenance = System.Convert.ToInt32(pMessageObject["under_maintenance"]);
				        }

				        if(pUnderMaintenance > 0)
				        {
					        int pDuration = 0;
					
					        if(pMessageObject.ContainsKey("duration"))
					        {
						        pDuration = System.Convert.ToInt32(pMessageObject["duration"]);
					        }


					        string pDesc = CLocalizationManager.Instance().GetLocalizedStringForKey("UNDER_MAINTENANCE_DESC");
					        string pDesc1 = CLocalizationManager.Instance().GetLocalizedStringForKey("UNDER_MAINTENANCE_DESC1");
					        string pDesc2 = CLocalizationManager.Instance().GetLocalizedStringForKey("UNDER_MAINTENANCE_DESC2");
					        string pDesc3 = CLocalizationManager.Instance().GetLocalizedStringForKey("UNDER_MAINTENANCE_DESC3");
					        // A positive duration picks DESC2 when it is under one hour in seconds
					        // and DESC3 otherwise; no duration picks DESC1. The chosen text is
					        // appended to the base description.
					        if(pDuration > 0)
					        {
						        if(pDuration < SCUtilities.SC_SECONDS_PER_HOUR)
						        {
							        pDesc += pDesc2;
						        }else{
							        pDesc += pDesc3;
						        }
					        }else{
						        pDesc += pDesc1;
					        }

					       	SCUtilities.ShowAlertDialogForString("UNDER_MAINTENANCE_HDR", pDesc, 123, "RETRY_LATER", string.Empty);
				        }else{
						    SCUtilities.ShowAlertDialogForString("NO_SERVER_RESP_TITLE", CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SERVER_RESP_DESC"),123,"RETRY_LATER",string.Empty);
				        }
			        }
				}

				mTryLocalSave = false;
			}
		}
		
		
		
		
		// Request fail
		public void GameTimeRequestDidFail(object inValue)
		{
			// Each failure adds a try. When offline on the first failure, the fetch is retried
			// after 0.5; when offline again, the no-internet alert is shown. Once the network is
			// reported connected, a failure moves to the local-save path instead of retrying.
			mNumTries++;
			if(mNumTries > 1 && !SCNetworkInterface.Instance().IsConnectedToNetwork())
			{
				SCUtilities.ShowAlertDialogForString("NO_INTERNET_TITLE", CLocalizationManager.Instance().GetLocalizedStringForKey("NO_INTERNET_DESC"),123,"TRY_AGAIN",string.Empty);
				mNumTries = 0;
			}
			else if(mNumTries >= 1 && SCNetworkInterface.Instance().IsConnectedToNetwork()){

				// A leftover temp save is moved to the saved-game path before deciding whether a
				// local save exists.
				string pBufCurLocPath = CPathUtilities.GetApplicationDocumentsDirectory() + "/assets/game/mygame_1.tmp";
				string pToFilePath = CPathUtilities.GetApplicationDocumentsDirectory() + "/assets/game/mygame_1.json";
                
				if(CPathUtilities.IsFileExistsAtPath(pBufCurLocPath))
				{
					SCUtilities.MoveFileAtPathToPath(pBufCurLocPath,pToFilePath);
				}
                
				// Send local save
				string pPreUUID = SCUIDManager.Instance.GetUIDFromStore();
				// When no saved-game file exists but a stored id does, no local save is started.
				// Otherwise the game continues on a local save, receipt verification is turned
				// off, and InitFromJSON with an empty dictionary completes the fetch with the
				// current offset.
				if(!CPathUtilities.IsFileExistsAtPath(pToFilePath) && pPreUUID.Length > 1)
				{
                    
				}
				else
				{
					SCEventManager.Instance.SendLocalSaveEvent(1);
					mTryLocalSave = true;
					IAPInterface.SharedInstance().mShouldVerifyReceipt = false;
					Instance().InitFromJSON(new Dictionary<string, object>());
				}
				mNumTries = 0;
			}
			else
			{
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(FetchAgainServerTime), this, 0.5f);
			}
		}	

		/// <summary>
		/// Receipt verification is always set to the opposite of the local-save flag.
		/// </summary>
		public void SetShouldTryLocalSave(bool inVal)
		{
			mTryLocalSave = inVal;
			IAPInterface.SharedInstance().mShouldVerifyReceipt = !inVal;
		}

		public void GameTimeRequestDidStart(object inValue)
		{
			// Requires the current scene to have an SCMainScene component.
			SCMainScene pScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>();
			pScene.SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageRequestServerTime);
			SCUnityObjectController.Instance().GenerateInitialGameObjects(true);
		}

		/// <summary>
		/// Multiplies by the shared seconds constant; for example, 2 minutes gives 2 times
		/// SC_SECONDS_PER_MINUTE.
		/// </summary>
		public double GetMinutesInSeconds(double inMinutes)
		{
			double seconds = 0.0f;
			seconds = inMinutes * SCUtilities.SC_SECONDS_PER_MINUTE;
			return seconds;
		}
		
		public double GetHoursInSeconds(double inHours)
		{
			double seconds = 0.0f;
			seconds = inHours * SCUtilities.SC_SECONDS_PER_HOUR;
			return seconds;
		}
		
		public double GetDaysInSeconds(double inDays)
		{
			double seconds = 0.0f;
			seconds = inDays * SCUtilities.SC_SECONDS_PER_DAY;	
			return seconds;
		}

		public void CheckForInet(bool showAgain=false)
		{
			// While offline, the dialog is shown once until InitFromJSON resets the flag;
			// showAgain shows it every time, even when connected.
			if((!mIsConnectDlgShown && !SCNetworkInterface.Instance().IsConnectedToNetwork()) || showAgain)
			{
				SCUtilities.ShowAlertDialogForString("NO_INTERNET_TITLE_FOR_SAVE", CLocalizationManager.Instance().GetLocalizedStringForKey("NO_INTERNET_DESC_FOR_SAVE"),125,"TRY_AGAIN",string.Empty);
				mIsConnectDlgShown = true;
			}
		}

		/// <summary>
		/// Requires a saved-game file, two stored ids that are each longer than one character and
		/// differ from each other, and a saved config_id. When all hold, the next FetchServerTime
		/// sends that config id as the schema along with has_local_game.
		/// </summary>
		public void CheckForPreviosGame()
		{
			string pPrvGameFilepath = CPathUtilities.GetApplicationDocumentsDirectory() + "/assets/game/mygame_1.json";
			string pPreUUID = SCUIDManager.Instance.GetUIDFromStore();
			string pLastUUID = SCUIDManager.Instance.GetOldUIDFromStore();
            if(CPathUtilities.IsFileExistsAtPath(pPrvGameFilepath) && pLastUUID.Length > 1 && pPreUUID.Length > 1 && !string.Equals(pLastUUID, pPreUUID) && PlayerPrefs.HasKey("config_id"))
            {
				int pConId = PlayerPrefs.GetInt("config_id");
				SetRequiredSchema(pConId);
				mHasLocalGame = true;
            }
		}
	}
}
