/*
 * Tracks the player's outgoing help requests and syncs them with the game server and the scene's
 * icons. Callers create, share, serve or clear requests through DoHelpRequestFor, DoHelpForObject
 * and the Clear methods. Each of these changes the shared mHelpRequests list and then posts a
 * message whose reply reaches HelpRequestInfoRequestDidComplete. UpdateItems is driven with
 * elapsed time: it polls the server for request status and every ten seconds rolls the daily
 * counter and redraws icons. LoadSavedHelpRequestInfo and SaveHelpRequestInfo carry the counters
 * and per-truck catering counts through a nested dictionary, and the mIsDataUpdated and
 * mIsSentToServer flags mark when a save is pending or in flight.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Neuron;
using ExitGames.Client.Photon.LoadBalancing;
using StarChef;

namespace StarChef
{
	public class SCHelpRequestManager
	{		
		/// <summary>
		/// Local copy of the requests, found by object id, slot id and optional recipe id; it is
		/// rebuilt whole by a GET_LIST reply and patched in place by CHECK_STATUS replies.
		/// </summary>
		List<SCHelpRequest> mHelpRequests;
		/// <summary>
		/// Catering request counts keyed by the object id passed with a catering request, which
		/// GetTotalCaterReqSentForTruckId and RemoveCaterReqForTruckId treat as a truck id.
		/// </summary>
		Dictionary <int, int> mCaterShareInfo;
		
		/// <summary>
		/// Token of the last save, compared by UpdatedToServer to confirm that this save reached
		/// the server.
		/// </summary>
		double	mUpdateToken;
		double	mLastDay;
		
		/// <summary>
		/// Seconds since the last status poll; compared against the refresh interval in
		/// UpdateItems.
		/// </summary>
		float mDeltaAccum;
		/// <summary>
		/// Seconds since the last local housekeeping pass; UpdateItems runs that pass once this
		/// goes past 10.
		/// </summary>
		float mDeltaAccum1;
		
		int mTotalReqSent;				// reasonable to reset on crossing a day
		int mTotalReqSentSinceFirstLaunch;	// this is never reset on crossing a day
		
		/// <summary>
		/// Set when the state differs from what was last saved, and cleared once
		/// SaveHelpRequestInfo writes it out.
		/// </summary>
		bool mIsDataUpdated;
		/// <summary>
		/// Set by SaveHelpRequestInfo and cleared by UpdatedToServer on a matching token, so a save
		/// that is still unconfirmed gets written again.
		/// </summary>
		bool mIsSentToServer;
		bool mIsDataLoaded;
		
		/// <summary>
		/// Set after a load and cleared by a successful GET_LIST reply, so GetAllHelpRequests
		/// fetches the full list only once per load.
		/// </summary>
		bool mShouldGetAllReqFromServer;
		
		private static SCHelpRequestManager instance;	
		
		public SCHelpRequestManager()
		{
			mHelpRequests = new List<SCHelpRequest>();
			
			mTotalReqSent = 0;	mTotalReqSentSinceFirstLaunch = 0;
			mDeltaAccum = 0.0f; mDeltaAccum1 = 0.0f;
			mLastDay = 0;
			mIsDataUpdated = false; mIsSentToServer = false;	mIsDataLoaded = false;
			mShouldGetAllReqFromServer = false;
			mCaterShareInfo = new Dictionary <int, int> ();
		}
		
		/// <summary>
		/// Creates the shared manager lazily on first access; DeleteInstance resets its state but
		/// keeps the same object.
		/// </summary>
		public static SCHelpRequestManager Instance
		{
			get 
			{	
				if (instance==null)
				{
					instance = new SCHelpRequestManager();
				}
				
				return instance;
			}
		}		
		
		/// <summary>
		/// Reports true while a save is pending or still unconfirmed by the server.
		/// </summary>
		public bool IsDataUpdated()
		{
			return mIsDataUpdated || mIsSentToServer;
		}
		
		public int GetTotalReqSent()
		{
			return mTotalReqSent;
		}
		
		/// <summary>
		/// Unhooks every network callback aimed at this manager and returns all fields to their
		/// constructor values, so the next load starts clean.
		/// </summary>
		public void DeleteInstance()
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
			
			mHelpRequests.Clear();
			
			mTotalReqSent = 0; mTotalReqSentSinceFirstLaunch = 0;
			mDeltaAccum = 0.0f; mDeltaAccum1 = 0.0f;
			mLastDay = 0;
			mIsDataUpdated = false; mIsSentToServer = false;	mIsDataLoaded = false;
			mShouldGetAllReqFromServer = false;
			
			mCaterShareInfo.Clear ();
		}
		
		/// <summary>
		/// Unhooks network callbacks as well, because pending requests hold this object as their
		/// target.
		/// </summary>
		~SCHelpRequestManager()
		{
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
			mHelpRequests.Clear();
		}

		/// <summary>
		/// Reads the counters, the day stamp and the catering counts from a saved
		/// "help_req_details" block. It then rolls the daily counter if a new day has begun and
		/// flags the data as updated and the server list as due for a fetch.
		/// </summary>
		public void LoadSavedHelpRequestInfo(System.Object inJson)
		{
			Dictionary<string, object> loadedDict = inJson as Dictionary<string, object>;
			
			if (!mIsDataLoaded)
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				if (loadedDict != null && loadedDict.ContainsKey ("help_req_details"))
				{
					Dictionary<string, object> helpReqDetailsDict = loadedDict["help_req_details"] as Dictionary<string, object>;

					if (helpReqDetailsDict != null)
					{
						if (helpReqDetailsDict.ContainsKey("help_req_count"))
						{
							mTotalReqSent = System.Convert.ToInt32((helpReqDetailsDict["help_req_count"]));
						}

						if (helpReqDetailsDict.ContainsKey("tot_help_req_count"))
						{
							mTotalReqSentSinceFirstLaunch = System.Convert.ToInt32((helpReqDetailsDict["tot_help_req_count"]));
						}

						if (helpReqDetailsDict.ContainsKey("help_req_day"))
						{
							mLastDay = System.Convert.ToDouble(helpReqDetailsDict["help_req_day"].ToString());
						}

						if (helpReqDetailsDict.ContainsKey ("cater_req_details"))
						{
							Dictionary<string, object> caterReqDetailsListDict = helpReqDetailsDict["cater_req_details"] as Dictionary<string, object>;
							if(caterReqDetailsListDict != null)
							{
								// The catering map is replaced only when the saved block holds
								// catering details; otherwise the entries already in memory are
								// kept.
								mCaterShareInfo = new Dictionary<int, int>();

								// Entries are read by the string keys "0" through Count-1, which
								// follows the running index 0..n-1 that SaveHelpRequestInfo writes
								// for the catering entries.
								for (int i=0; i<caterReqDetailsListDict.Count; i++)
								{
									Dictionary<string, object> caterReqDetailsDict = caterReqDetailsListDict[i.ToString()] as Dictionary<string, object>;

									int trkId =0;
									int reqCount = 0;
									if (caterReqDetailsDict.ContainsKey("cater_trk_id"))
									{
										trkId = System.Convert.ToInt32((caterReqDetailsDict["cater_trk_id"]));
									}

									if (caterReqDetailsDict.ContainsKey("cater_req_count"))
									{
										reqCount = System.Convert.ToInt32((caterReqDetailsDict["cater_req_count"]));
									}

									// A missing truck id or count falls back to 0, and a repeated
									// truck id keeps only its last count.
									mCaterShareInfo[trkId] = reqCount;
								}
							}
						}
					}
				}
				
				// A day stamp of 0 or 1 counts as never set, which is the constructor value when
				// no save exists, so the current time becomes the new day.
				if (mLastDay <= 1) 
				{
					mLastDay = currentTime;
				}
				
				// On a new day only the daily count resets; mTotalReqSentSinceFirstLaunch keeps
				// growing and drives the bot check.
				if (SCUtilities.IsSameDay(mLastDay, currentTime) == false)
				{
					mLastDay = currentTime;
					mTotalReqSent = 0;
				}
				
				// These flags are set even when the saved block was missing, so the next save
				// writes fresh data and a full list fetch follows.
				mIsDataUpdated = true;
				mShouldGetAllReqFromServer = true;
			}
		}
			
		/// <summary>
		/// Writes the block that LoadSavedHelpRequestInfo reads back. It writes when data changed,
		/// when the last save is unconfirmed, or when inOnlyUpdated is false. It records inToken so
		/// that UpdatedToServer can later confirm this write.
		/// </summary>
		public void SaveHelpRequestInfo(Dictionary<string, System.Object> inWriter, bool inOnlyUpdated, double inToken)
		{
			if (mIsDataUpdated || mIsSentToServer || (inOnlyUpdated == false))
			{
				Dictionary<string, object> helpReqDetailsDict = new Dictionary<string, object>();
				helpReqDetailsDict.Add ("help_req_count", mTotalReqSent);
				helpReqDetailsDict.Add ("help_req_day", mLastDay);
				helpReqDetailsDict.Add ("tot_help_req_count", mTotalReqSentSinceFirstLaunch);

				// Catering entries go under keys 0..n-1 in dictionary order; each entry holds the
				// truck id and its count.
				Dictionary <int , object> caterReqDetailsListDict = new Dictionary <int , object>();

				int i = 0;
				foreach (KeyValuePair<int, int> entry in mCaterShareInfo)
				{
					Dictionary<string, object> caterReqDetailsDict = new Dictionary<string, object>();
					caterReqDetailsDict.Add ("cater_trk_id", entry.Key);
					caterReqDetailsDict.Add ("cater_req_count", entry.Value);

					caterReqDetailsListDict[i] = caterReqDetailsDict;

					i++;
				}

				helpReqDetailsDict.Add ("cater_req_details", caterReqDetailsListDict);

				inWriter.Add("help_req_details", helpReqDetailsDict);

				// The write now counts as sent but unconfirmed, so IsDataUpdated stays true until
				// UpdatedToServer matches the token.
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}
		
		public void UpdatedToServer(double inToken)
		{
			// Tokens are compared after truncation to int, so 1234.7 and 1234.2 both match a
			// stored 1234.9.
			if (mIsSentToServer == true && (int)inToken == (int)mUpdateToken)
			{
				mIsSentToServer = false;
			}
		}		
		
		/// <summary>
		/// Asks the server for the whole request list, only when help requests are enabled and a
		/// fetch is due after a load; the reply rebuilds mHelpRequests.
		/// </summary>
		public void GetAllHelpRequests()
		{
			if(SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled() 
			&& mShouldGetAllReqFromServer == true)
			{			
				Dictionary <string , object>inWriter = new Dictionary<string, object>();
				
				// In a friend's scene the request carries that user's game id, so the list
				// returned belongs to the visited player.
				if(SCUserSceneManager.Instance().GetCurrentUserScene() ==SCUserSceneTag.eSCUserSceneFriend)
				{
					string gameId = SCUserStateManager.Instance.GetGameId();
					inWriter.Add("user_id",gameId);
				}
				
				SCNetworkInterface.Instance().PostRequest(inWriter,
					                                      SC_MESSAGE_TYPE.SCM_HELP_REQ_GET_LIST,
					                                      this,
					                                      HelpRequestInfoRequestDidStart,
					                                      HelpRequestInfoRequestDidComplete,
					                                      HelpRequestInfoRequestDidFail, true); 
			}		
		}
		
		/// <summary>
		/// Polls the status of all requests with an empty body when the feature is enabled; the
		/// CHECK_STATUS reply patches the existing entries in place.
		/// </summary>
		public void CheckAllHelpRequests()
		{
			if(SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled() == true)
			{
				Dictionary <string , object>inWriter = new Dictionary<string, object>();
				
				SCNetworkInterface.Instance().PostRequest(inWriter,
					                                      SC_MESSAGE_TYPE.SCM_HELP_REQ_CHECK_STATUS,
					                                      this,
					                                      HelpRequestInfoRequestDidStart,
					                                      HelpRequestInfoRequestDidComplete,
					                                      HelpRequestInfoRequestDidFail, true);  
			}
		}
		
		/// <summary>
		/// Polls at once and restarts the poll timer, so the next timed poll in UpdateItems waits a
		/// full interval.
		/// </summary>
		public void CheckAllHelpRequestsOnMultitask()
		{
			CheckAllHelpRequests();
			mDeltaAccum = 0.0f;
		}
		
		
		public bool IsFBHelpRequestsAvailable()
		{
			bool fbHelpRequestsAvailable = false;
			if(SCGameStateManager.Instance.IsFacebookEnabled() == true 
			&& SCGameVariablesConfigManager.Instance().GetMaxFBHelpRequests() > 0)
			{
				fbHelpRequestsAvailable= true;
			}
			
			return fbHelpRequestsAvailable;
		}
		
		/// <summary>
		/// True only when Facebook help is available and the player has at least the configured
		/// number of Facebook friends; for example, a threshold of 5 with 5 friends gives true.
		/// </summary>
		public bool IsAllFBHelpRequestsUnlocked()
		{
			bool fbHelpRequestsAvailable = false;
			int maxFriendRequiredForHelpReq 
							= SCGameVariablesConfigManager.Instance().GetMaxFBFriendsRequiredForHelpRequests();
			
			if (IsFBHelpRequestsAvailable() == true
			&& SCFriendInfoManager.Instance.GetFBFriendInfos().Count >= maxFriendRequiredForHelpReq)
			{
				fbHelpRequestsAvailable = true;
			}
			
			return fbHelpRequestsAvailable;
		}
		
		/// <summary>
		/// The daily cap is the base configured limit plus a Facebook bonus that the config derives
		/// from the current friend count.
		/// </summary>
		public int GetMaxHelpRequestPerDay()
		{
		    int maxHelpReq  = SCGameVariablesConfigManager.Instance().GetMaxHelpRequestPerDay();		
			maxHelpReq += 
			   SCGameVariablesConfigManager.Instance().GetFBHelpRequestsPerDay(SCFriendInfoManager.Instance.GetFBFriendInfos().Count);
			
			return maxHelpReq;
		}
		
		/// <summary>
		/// Creates or updates the request for an object slot and posts the change to the server.
		/// inReqCount is added to the daily and lifetime counts, or to the catering count for
		/// catering requests. inEndTime is only forwarded to the server.
		/// </summary>
		public void DoHelpRequestFor(uint inGameObjectId, 
									int inSlotId, 
									SCHelpRequestState inRequestState = SCHelpRequestState.eSCHelpRequestStateRequested,
									int inReqCount = 1,
									SCHelpRequestType inType = SCHelpRequestType.eSCHelpRequestTypeNone,
									int inRecipeId = 0,
									double inEndTime = 0.0f)
		{
			Dictionary <string , object>inWriter = new Dictionary<string, object>();
			
			string mongoId = string.Empty;
			
			SCHelpRequest targetRequest = null;
			
			// Lookup matches GetHelpRequestFor: the first request on this object and slot, and
			// when inRecipeId is 0 any recipe matches.
			foreach(SCHelpRequest helpRequest in mHelpRequests)
			{
				if(helpRequest.mGameObjectId == inGameObjectId 
				&& helpRequest.mSlotId == inSlotId)
				{	
					if(inRecipeId > 0)
					{
						if(helpRequest.mRecipeId == inRecipeId)
						{
							targetRequest = helpRequest;
							break;
						}
					}
					else
					{
						targetRequest = helpRequest;
						break;
					}
				}
			}
			
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

			// A new local entry is made only for a Requested state with no match. Its mongo id
			// stays empty until a CHECK_STATUS reply fills it. If a match exists and the state is
			// Requested or Served, neither branch runs and the message goes out with an empty
			// m_id.
			if (targetRequest == null && inRequestState == SCHelpRequestState.eSCHelpRequestStateRequested)
			{				
				targetRequest = new SCHelpRequest();
				targetRequest.mGameObjectId = inGameObjectId;
				targetRequest.mSlotId = inSlotId;
				targetRequest.mRecipeId = inRecipeId;
				targetRequest.mRequestedTime = currentTime;
				targetRequest.mRequestState = inRequestState;
				targetRequest.mMongoId = string.Empty;
				
				mHelpRequests.Add(targetRequest);
				
				// Catering requests count against their truck instead of the daily limit; for
				// example, two requests of 3 for object 7 leave mCaterShareInfo[7] at 6.
				if (inType == SCHelpRequestType.eSCHelpRequestTypeCatering) {
					if (mCaterShareInfo.ContainsKey ((int)inGameObjectId)) {
						mCaterShareInfo [(int)inGameObjectId] += inReqCount;
					} else {
						mCaterShareInfo [(int)inGameObjectId] = inReqCount;
					}
				} else {
					mTotalReqSent += inReqCount;
					mTotalReqSentSinceFirstLaunch += inReqCount;
				}
				
				// The login prompt check runs on every new request, not only the first.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowFacebookLoginDialogForFirstHelpReq();

				SCGameObjectManager objectManager = SCGameObjectManager.Instance;

				SCGameObject gameObject = objectManager.GetGameObjectFromId(targetRequest.mGameObjectId);
				if(gameObject != null)
				{
					SCGameEntity gameEntity = gameObject.GetGameEntityRef();

					if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						SCEventManager.Instance.SendSocialRequestForHelpEvent(1, gameEntity.GetEntityName());
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
					{
						SCEventManager.Instance.SendSocialRequestForHelpEvent(2, gameEntity.GetEntityName());
					}
				}

				// A newly made request has no mongo id yet, so m_id is sent empty and the server
				// identifies it by object, slot and recipe.
				mongoId = targetRequest.mMongoId;
			}
			else if(inRequestState == SCHelpRequestState.eSCHelpRequestStateShared)
			{
				// Sharing only changes the state and reuses the id the server already gave this
				// request.
				targetRequest.mRequestState = inRequestState;
				mongoId = targetRequest.mMongoId;
			}
			
			// Every call posts the update, including the case where no local entry changed.
			inWriter.Add("m_id",mongoId);
			inWriter.Add("obj_id",(int)inGameObjectId);
			inWriter.Add("req_state",(int)inRequestState);
			inWriter.Add("slot_id",inSlotId);	
			inWriter.Add ("recp_id",inRecipeId);
			inWriter.Add ("req_type",(int)inType);
			inWriter.Add ("end_time", inEndTime); 			
			
			// Low-level players may ask the server to let a bot answer, but the flag is added only
			// when the bot check passes, so the key is absent otherwise.
			if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() <= 
			   SCGameVariablesConfigManager.Instance().GetMaxLevelForBotToHandleHelpRequest())
			{			
				bool handleByBot = false;						
				handleByBot = CheckIfHelpRequestShouldBeHandledByBot();
				if(handleByBot == true)
				{					
					inWriter.Add ("handle_by_bot", handleByBot);
				}
			}			
		
			SCNetworkInterface.Instance().PostRequest(inWriter,
				                                      SC_MESSAGE_TYPE.SCM_HELP_REQ_UPDATE,
				                                      this,
				                                      HelpRequestInfoRequestDidStart,
				                                      HelpRequestInfoRequestDidComplete,
				                                      HelpRequestInfoRequestDidFail, true);  
		}
		
		/// <summary>
		/// Removes the request for an object slot and tells the server with req_state 0. A served
		/// request that is not catering first earns the helper achievements and is stored as helper
		/// info, so non-catering help is credited when the request is cleared.
		/// </summary>
		public void ClearAnyHelpRequestFor(uint inGameObjectId,
										 int inSlotId,
										 int inRecipeId = 0)
		{
			Dictionary <string , object>inWriter = new Dictionary<string, object>();
			
			string mongoId = string.Empty;
			
			// These fresh objects are never in the list, so the Contains check below is false when
			// no request matched.
			SCHelpRequest lostRequest = new SCHelpRequest();
			SCHelpRequest targetRequest = new SCHelpRequest();

			foreach(SCHelpRequest helpRequest in mHelpRequests)
			{
				if(helpRequest.mGameObjectId == inGameObjectId 
				&& helpRequest.mSlotId == inSlotId)
				{	
					if(inRecipeId > 0)
					{
						if(helpRequest.mRecipeId == inRecipeId)
						{
							lostRequest = helpRequest;
							targetRequest = helpRequest;
							break;
						}
					}
					else
					{
						lostRequest = helpRequest;
						targetRequest = helpRequest;
						break;
					}
				}
			}						
			
			if(mHelpRequests.Contains(targetRequest) == true)
			{
				// Catering help is credited on arrival in the list replies instead, so this check
				// keeps it from being counted twice.
				if(lostRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed &&
				   lostRequest.mRequestType != SCHelpRequestType.eSCHelpRequestTypeCatering)// Hack to avoid getting extra acheivements
				{
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCEverybodyLovesMe_I, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCEverybodyLovesMe_II, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCEverybodyLovesMe_III, 1);
					SCUserDetailsManager.Instance.AddToRequestHelperInfo(lostRequest);
					SCUserDetailsManager.Instance.RemoveExcessHelperInfo();
					
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateSocialNotifIcon(true);
				}
			
				// The server's id is read before removal; when nothing matched, m_id stays empty
				// but the update is still posted.
				mongoId = lostRequest.mMongoId;			
				mHelpRequests.Remove(targetRequest);
			}
			
			
			inWriter.Add("m_id",mongoId);
			inWriter.Add("obj_id",(int)inGameObjectId);
			inWriter.Add("req_state",0);
			inWriter.Add("slot_id",inSlotId);		
			inWriter.Add("recp_id",inRecipeId);		
			
			SCNetworkInterface.Instance().PostRequest(inWriter,
				                                      SC_MESSAGE_TYPE.SCM_HELP_REQ_UPDATE,
				                                      this,
				                                      HelpRequestInfoRequestDidStart,
				                                      HelpRequestInfoRequestDidComplete,
				                                      HelpRequestInfoRequestDidFail, true);  			                              
		}
		
		/// <summary>
		/// Clears every request on one object. Keys are copied first because ClearAnyHelpRequestFor
		/// removes entries from mHelpRequests, which would break a loop over that list.
		/// </summary>
		public void ClearAllHelpRequestForObjectId(int inObjectId)
		{
			List <SCHelpRequestClearInfo> clearInfos = new List <SCHelpRequestClearInfo>();
			
			for(int i = 0; i < mHelpRequests.Count; i++)
			{
				if(mHelpRequests[i].mGameObjectId == inObjectId)
				{
					SCHelpRequestClearInfo clearInfo;
					clearInfo = new SCHelpRequestClearInfo();
					clearInfo.mGameObjectId = mHelpRequests[i].mGameObjectId;
					clearInfo.mSlotId = mHelpRequests[i].mSlotId;
					clearInfo.mRecipeId = mHelpRequests[i].mRecipeId;
					clearInfos.Add(clearInfo); 
				}
			}
			
			// For recipe requests the object id is 0 or 1, which the inline comments map to a
			// heater entity; the helper icon is taken off the first placed object of that entity.
			foreach(SCHelpRequestClearInfo clearInfo in clearInfos)
			{
				ClearAnyHelpRequestFor(clearInfo.mGameObjectId,clearInfo.mSlotId, clearInfo.mRecipeId);
				
				if(clearInfo.mRecipeId > 0)
				{
					// Brittle, store it? this manager is more to sit between client and backend
					int entityId = (int)clearInfo.mGameObjectId;
					
					UInt32 objectId = 0;
					UInt32 heaterObjEntityId = 0;
					
					if(entityId == 0) // VerticalFryer
						heaterObjEntityId = 10107;
					else if(entityId == 1) // Grill
						heaterObjEntityId = 10113;				
					
					if(heaterObjEntityId > 0)
					{
						List <SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(heaterObjEntityId);	
						if(gameObjects.Count > 0)
						{
							SCGameObject gameObject = gameObjects[0];	
							if(gameObject != null)
							{
								objectId = gameObject.GetObjectID();
							}
						}
					}
					
					if(objectId>0)
					{
						SCGameObjectManager.Instance.RemoveHelperIcon(objectId);
					}
					
				}
			}			
		}
		
		/// <summary>
		/// Clears every request through ClearAnyHelpRequestFor, so each one posts its own update
		/// and served ones are credited; keys are copied first for the same reason as above.
		/// </summary>
		public void ClearAllHelpRequest()
		{
			List <SCHelpRequestClearInfo> clearInfos = new List <SCHelpRequestClearInfo>();
			
			for(int i = 0; i < mHelpRequests.Count; i++)
			{
				SCHelpRequestClearInfo clearInfo;
				clearInfo = new SCHelpRequestClearInfo();
				clearInfo.mGameObjectId = mHelpRequests[i].mGameObjectId;
				clearInfo.mSlotId = mHelpRequests[i].mSlotId;
				clearInfo.mRecipeId = mHelpRequests[i].mRecipeId;
				clearInfos.Add(clearInfo); 
			}
			
			foreach(SCHelpRequestClearInfo clearInfo in clearInfos)
			{
				ClearAnyHelpRequestFor(clearInfo.mGameObjectId,clearInfo.mSlotId, clearInfo.mRecipeId);
			}
		}
		
		/// <summary>
		/// Re-posts each request on this object with a new end time, keeping its state, type and
		/// recipe. A count of 0 leaves the counters unchanged even in the branch that would add to
		/// them.
		/// </summary>
		public void ResetEndTimeOfAllHelpRequestForObjectId(int inObjectId, double inEndTime)
		{
			for(int i = 0; i < mHelpRequests.Count; i++)
			{
				if(mHelpRequests[i].mGameObjectId == inObjectId)
				{
					DoHelpRequestFor(mHelpRequests[i].mGameObjectId, mHelpRequests[i].mSlotId, 
					                 mHelpRequests[i].mRequestState, 0, mHelpRequests[i].mRequestType, 
					                 mHelpRequests[i].mRecipeId, inEndTime);
				}
			}
		}
		
		/// <summary>
		/// Marks a request on the visited player's object as served and posts DO_HELP with this
		/// player's Facebook id and name and the encoded restaurant name, then sends helped-friend
		/// events.
		/// </summary>
		public void DoHelpForObject(uint inGameObjectId, int inSlotId, int inRecipeId = 0)
		{
			string gameId = SCUserStateManager.Instance.GetGameId();
			SCHelpRequest helpRequest = GetHelpRequestFor(inGameObjectId, inSlotId, inRecipeId);
			
			// Proceeds only when the request has a served-friend value; the list replies set that
			// value to an empty string or a helper id, not to null.
			if(helpRequest.mServedFriendId != null)
			{
				helpRequest.mRequestState = SCHelpRequestState.eSCHelpRequestStateServed;
				Dictionary <string , object>inWriter = new Dictionary<string, object>();
			
				SCUserDetailsManager userDetailsManager = SCUserDetailsManager.Instance;
				// The restaurant name is Base64-encoded first and then URL-encoded, so it travels
				// as one safe query value.
				string restName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(userDetailsManager.GetRestaurantNameOfUser()));
				SCUserFaceBookInfo faceBookInfo = userDetailsManager.GetFaceBookInfoOfUser();
				
				inWriter.Add("game_id",gameId);
				inWriter.Add("obj_id",(int)inGameObjectId);
				inWriter.Add("slot_id",inSlotId);	
				inWriter.Add("recp_id",inRecipeId);
				inWriter.Add("req_state",(int)helpRequest.mRequestState);
				inWriter.Add("m_id",helpRequest.mMongoId);
				inWriter.Add("fb_id", faceBookInfo.mFaceBookID);
				inWriter.Add("rest_name_e", restName);
				inWriter.Add("fb_name", faceBookInfo.mFaceBookName);
				
				SCNetworkInterface.Instance().PostRequest(inWriter,
					                                      SC_MESSAGE_TYPE.SCM_HELP_REQ_DO_HELP,
					                                      this,
					                                      HelpRequestInfoRequestDidStart,
					                                      HelpRequestInfoRequestDidComplete,
					                                      HelpRequestInfoRequestDidFail, true); 

				SCGameObjectManager objectManager = SCGameObjectManager.Instance;				
				
				SCGameObject gameObject = objectManager.GetGameObjectFromId(inGameObjectId);
				if(gameObject != null)
				{
					SCGameEntity gameEntity = gameObject.GetGameEntityRef();

					if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						SCEventManager.Instance.SendSocialHelpedFriendEvent(1, gameEntity.GetEntityName());
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
					{
						SCEventManager.Instance.SendSocialHelpedFriendEvent(2, gameEntity.GetEntityName());
					}
				}

				// A recipe help sends one more event, with code 3 and the recipe entity's name,
				// after the object event with code 1 for farm items or 2 for appliances.
				if(inRecipeId > 0)
				{
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
					SCEventManager.Instance.SendSocialHelpedFriendEvent(3, gameEntity.GetEntityName());
				}
			}
		}		
		
		/// <summary>
		/// True only in the player's own scene while the lifetime count is at or under the
		/// configured bot maximum; for example, with a maximum of 5, a count of 5 passes and 6
		/// fails.
		/// </summary>
		bool CheckIfHelpRequestShouldBeHandledByBot()
		{
			bool handleByBot = false;

			int maxHelpReq = SCGameVariablesConfigManager.Instance().GetMaximumHelpRequestForBot();

			if(SCUserSceneManager.Instance().GetCurrentUserScene() ==SCUserSceneTag.eSCUserSceneSelf 
			    && mTotalReqSentSinceFirstLaunch <= maxHelpReq)
			{		
				handleByBot = true;
			}
			
			return handleByBot;
		}
		
		/// <summary>
		/// Brings icons in line with mHelpRequests. In the player's own scene it shows helper icons
		/// for served requests and clears requests whose object is gone. In any other scene it
		/// shows help icons for requests not yet served.
		/// </summary>
		public void CheckAndUpdateGameObjectForHelpRequests()
		{			
			SCGameObjectManager objectManager = SCGameObjectManager.Instance;
			// only show in home scene here! not anywhere else
			if (SCUserSceneManager.Instance().GetCurrentUserScene() ==SCUserSceneTag.eSCUserSceneSelf)
			{					
				List <KeyValuePair<int, int>> objectToClear = new List<KeyValuePair<int, int>>();
				
				foreach(SCHelpRequest helpRequest in mHelpRequests)
				{	
					SCGameObject gameObject = objectManager.GetGameObjectFromId(helpRequest.mGameObjectId);
					
					if(gameObject != null)
					{				
						// Served requests swap any watering icon for a helper icon; the old helper
						// icon is removed first, so only the current helper's icon stays.
						if (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
						{
							SCGameEntity gameEntity = gameObject.GetGameEntityRef();

							if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
							{
								objectManager.RemoveWateringIcon(helpRequest.mGameObjectId);
							}
							
							objectManager.RemoveHelperIcon(helpRequest.mGameObjectId);				
							objectManager.AddHelperIcon(helpRequest.mGameObjectId, helpRequest.mServedFriendId, 
							                            helpRequest.mServedFriendName);
						}
					}
					else if (helpRequest.mRecipeId > 0)
					{										
						// Requests with a recipe and no placed object are catering requests tied
						// to a heater; their helper icon moves to that heater while the truck
						// still has orders to fill.
						if(helpRequest != null)
						{	
							if(helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
							{
								// Brittle, store it? this manager is more to sit between client and backend
								int entityId = (int)helpRequest.mGameObjectId;
								
								UInt32 objectId = 0;
								int heaterObjEntityId = 0;
	
								// VerticalFryer and grill
								if(entityId == 0) // VerticalFryer
									heaterObjEntityId = 10107;
								else if(entityId == 1) // Grill
									heaterObjEntityId = 10113;
								
								if(heaterObjEntityId > 0)
								{
									List <SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((UInt32)heaterObjEntityId);	
									if(gameObjects.Count > 0)
									{
										SCGameObject heaterObject = gameObjects[0];	
										if(heaterObject != null)
										{
											objectId = heaterObject.GetObjectID();
										}
									}
								}
					
								if(objectId>0)
								{
									objectManager.RemoveHelperIcon(objectId);
								
									//Add Helper Icon If a recipe is cooking at then vertical fryer / grill
									if(SCCateringOrderManager.Instance.HasFilledAllOrdersForTruckId(entityId) == false)
									{
										// The icon is added only while
										// HasFilledAllOrdersForTruckId is false, so a finished
										// truck order leaves the heater without a helper icon.
										objectManager.AddHelperIcon(objectId, helpRequest.mServedFriendId, 
										                            helpRequest.mServedFriendName);
									}
								}
							}
						}
					}
					else if(helpRequest.mRecipeId == 0)
					{
						// Each request with no object is collected with its slot, so the clearing
						// happens after the foreach.
						objectToClear.Add(new KeyValuePair<int, int>((int)helpRequest.mGameObjectId, helpRequest.mSlotId));
					}
				}
				
				foreach(KeyValuePair<int, int> objInfo in objectToClear)
				{
					ClearAnyHelpRequestFor((uint)objInfo.Key, objInfo.Value);
				}
					
				// Two seconds later, ClearHelpRequestIfExists drops cooking and watering requests
				// that the scene no longer needs.
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(ClearHelpRequestIfExists, this, 2.0f);
				
				
			}
			else
			{
				// Outside the player's own scene, only requests that are not served get an icon,
				// and the request type picks which help icon appears.
				foreach(SCHelpRequest helpRequest in mHelpRequests)
				{	
					if (helpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed)
					{
						SCGameObject gameObject = objectManager.GetGameObjectFromId(helpRequest.mGameObjectId);
						
						if(gameObject != null)
						{
							SCGameEntity gameEntity = gameObject.GetGameEntityRef();

							bool isOneOfWateringItems = true;								
							
							if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
							{
								objectManager.RemoveWateringIcon(helpRequest.mGameObjectId);
								isOneOfWateringItems = true;
							}
							
							if(isOneOfWateringItems == true)
							{
								objectManager.AddHelpIcon(helpRequest.mGameObjectId, (int)helpRequest.mRequestType);	
							}
						}
						else
						{
							// Object ids 0 and 1 that match no placed object are shown on the
							// heater entity named by the inline comments; other ids get no icon.
							int entityId = 0;
							
							// VerticalFryer and grill
							if(helpRequest.mGameObjectId == 0)
								entityId = 10107;
							
							else if(helpRequest.mGameObjectId == 1)
								entityId = 10113;
		
						
							if(entityId > 0)
							{
								List <SCGameObject> gameObjects = objectManager.GetGameObjectsOfEntityId((UInt32)entityId);
								if(gameObjects.Count > 0)
								{
									gameObject = gameObjects[0];						
									if(gameObject != null)
									{
										objectManager.AddCateringHelpIcon(gameObject.GetObjectID(), (int)helpRequest.mRequestType);
									}
								}
							}
						}
					}
				}			
			}
		}
		
		/// <summary>
		/// True when any request exists for the object, whatever its slot or recipe.
		/// </summary>
		public bool IsThereAnyHelpReqForObjectId(int inObjectId)
		{
			bool helpReqExist=false;
			
			foreach(SCHelpRequest helpRequest in mHelpRequests)
			{
				if(helpRequest.mGameObjectId == inObjectId)
				{
					helpReqExist = true;
					break;
				}
			}
			
			return helpReqExist;
		}
		
		/// <summary>
		/// Returns the first request on this object and slot; a recipe id above 0 must also match,
		/// while 0 accepts any recipe. Returns null when nothing matches.
		/// </summary>
		public SCHelpRequest GetHelpRequestFor(uint inGameObjectId, int inSlotId, int inRecipeId = 0)
		{
			SCHelpRequest helpRequest = null;
			
			foreach(SCHelpRequest tempHelpRequest in mHelpRequests)
			{
				if(tempHelpRequest.mGameObjectId == inGameObjectId
						&& tempHelpRequest.mSlotId == inSlotId)
				{
					if(inRecipeId > 0)
					{
						if(tempHelpRequest.mRecipeId == inRecipeId)
						{
							helpRequest = tempHelpRequest;
							break;
						}
					}
					else
					{
						helpRequest = tempHelpRequest;
						break;
					}
				}
			}
			
			return helpRequest;
		}

		/// <summary>
		/// Drops the catering count for a truck; an unknown id does nothing.
		/// </summary>
		public void RemoveCaterReqForTruckId(int inTruckId)
		{
			if (mCaterShareInfo.ContainsKey (inTruckId)) 
			{
				mCaterShareInfo.Remove (inTruckId);
			}
		}
		
		/// <summary>
		/// Returns 0 for trucks with no recorded catering requests.
		/// </summary>
		public int GetTotalCaterReqSentForTruckId(int inTruckId)
		{		
			int totCaterItemsReqSent = 0;

			if (mCaterShareInfo.ContainsKey(inTruckId))
			{
				totCaterItemsReqSent = mCaterShareInfo[inTruckId];
			}

			return totCaterItemsReqSent;
		}

		/// <summary>
		/// Called with elapsed seconds. It feeds two timers: one polls the server at the configured
		/// interval, and the other runs a local pass every 10 seconds.
		/// </summary>
		public void UpdateItems(float inVal)
		{
			mDeltaAccum += inVal;
			mDeltaAccum1 += inVal;
			
			int refreshInterval;
			
			// Bot-eligible players use the bot refresh interval, so their requests are polled at a
			// different rate from everyone else's.
			if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() <= 
			   SCGameVariablesConfigManager.Instance().GetMaxLevelForBotToHandleHelpRequest()
			&& (CheckIfHelpRequestShouldBeHandledByBot() == true))
			{
				refreshInterval = SCGameVariablesConfigManager.Instance().GetHelpRequestRefreshIntervalForBot();
			}
			else
			{	
				refreshInterval = SCGameVariablesConfigManager.Instance().GetHelpRequestRefreshInterval();
			}
			
			// The timer resets even outside the player's own scene, so leaving the scene skips
			// polls rather than queuing them.
			if (mDeltaAccum > refreshInterval)
			{
				// only check for queries for help in 'kitchen' user scene
				if (SCUserSceneManager.Instance().GetCurrentUserScene() ==SCUserSceneTag.eSCUserSceneSelf)
				{
					CheckAllHelpRequests();
				}

				mDeltaAccum = 0.0f;
			}
			
			// The local pass does not depend on the network; it rolls the daily counter and
			// redraws icons.
			if(mDeltaAccum1 > 10.0f)
			{
				mDeltaAccum1 = 0.0f;
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

				// Crossing midnight resets only the daily count, the same rule as on load.
				if (SCUtilities.IsSameDay(mLastDay, currentTime) == false)
				{
					mLastDay = currentTime;
					mTotalReqSent = 0;
				}
				
				mIsDataUpdated = true;
				CheckAndUpdateGameObjectForHelpRequests();
			}
		}
		
		public void HelpRequestInfoRequestDidStart( System.Object inObject)
		{
		}
		
		/// <summary>
		/// Handles every server reply posted by this manager. It reads message_type and the status
		/// inside message_data. Status 301 with a list or status reply rebuilds or patches
		/// mHelpRequests and refreshes icons and catering help; status 302 is accepted without any
		/// action.
		/// </summary>
		public void HelpRequestInfoRequestDidComplete( System.Object inObject)
		{
			Dictionary <string, System.Object>jsonObjects = inObject as Dictionary<string, System.Object>;
						
			if(jsonObjects.ContainsKey("message_type")) 
			{
				int messageType = System.Convert.ToInt32(jsonObjects["message_type"]);
				
				Dictionary <string, System.Object>jsonParsed = jsonObjects["message_data"] as Dictionary<string, System.Object>;
				
				if(jsonParsed.ContainsKey("status"))
				{
					int status = System.Convert.ToInt32(jsonParsed["status"]);
					
					if(status == 301) // success
					{
						switch (messageType) 
						{
						    // The full list replaces the local one, so local entries missing from
						    // the reply are dropped, including ones not yet seen by the server.
						    case (int)SC_MESSAGE_TYPE.SCR_HELP_REQ_GET_LIST:
						    {
						        List<System.Object> helpReqList = jsonParsed["help_req_lst"] as List<System.Object>;						

								if(helpReqList != null)
								{	

									mHelpRequests.Clear();																				
									Dictionary <string, System.Object>helpRequestDic = new Dictionary<string, System.Object>();
								
									for(int i = 0; i < helpReqList.Count; i++)
									{
										helpRequestDic = helpReqList[i] as Dictionary <string, System.Object>;
										
										SCHelpRequest helpRequest = new SCHelpRequest();

										if(helpRequestDic.ContainsKey("m_id"))
										{
											helpRequest.mMongoId = helpRequestDic["m_id"] as string;
										}
										
										if(helpRequestDic.ContainsKey("obj_id"))
										{
											helpRequest.mGameObjectId = System.Convert.ToUInt32(helpRequestDic["obj_id"]);
										}
										
										if(helpRequestDic.ContainsKey("req_state"))
										{
											helpRequest.mRequestState = (SCHelpRequestState)System.Convert.ToInt32(helpRequestDic["req_state"]);
										}
										
										if(helpRequestDic.ContainsKey("slot_id"))
										{
											helpRequest.mSlotId = System.Convert.ToInt32(helpRequestDic["slot_id"]);
										}
										
										if(helpRequestDic.ContainsKey("recp_id"))
										{
											helpRequest.mRecipeId = System.Convert.ToInt32(helpRequestDic["recp_id"]);
										}
										
										if(helpRequestDic.ContainsKey("req_type"))
										{
											helpRequest.mRequestType = (SCHelpRequestType)System.Convert.ToInt32(helpRequestDic["req_type"]);
										}	

										if(helpRequestDic.ContainsKey("req_time"))
										{
											helpRequest.mRequestedTime = System.Convert.ToDouble(helpRequestDic["req_time"]);
										}										
										
										if(helpRequestDic.ContainsKey("user_id"))
										{
											helpRequest.mServedFriendId = helpRequestDic["user_id"] as string;
										}

										helpRequest.mServedFriendId = string.Empty;
									
										if(helpRequestDic.ContainsKey("helper_id"))
										{
											Dictionary <string, System.Object> helperObj 
														= helpRequestDic["helper_id"] as Dictionary <string, System.Object>;
																				
											if(helperObj != null)
											{												
												if(helperObj.ContainsKey("u"))
												{
													helpRequest.mServedFriendId = helperObj["u"] as string;
												}
												
												if(helperObj.ContainsKey ("rn"))
												{
													helpRequest.mServedFriendName = helperObj["rn"] as string;
												}
												
												if(helperObj.ContainsKey("lvl"))
												{
													helpRequest.mLvl = System.Convert.ToInt32(helperObj["lvl"]);
												}
												
												if(helperObj.ContainsKey("str"))
												{
													helpRequest.mStar = System.Convert.ToInt32(helperObj["str"]);
												}
											}
										}
										
										mHelpRequests.Add(helpRequest);
										
										// Served catering help is credited to helper info as soon
										// as it arrives in the list.
										if(helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed && 
											helpRequest.mRequestType == SCHelpRequestType.eSCHelpRequestTypeCatering) {

										   SCUserDetailsManager.Instance.AddToRequestHelperInfo(helpRequest);

										}
											
									}							
									// Trimming runs once after all entries are added, so extra
									// helper info added in the loop is cut back in one step.
									SCUserDetailsManager.Instance.RemoveExcessHelperInfo();
									
									SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateSocialNotifIcon(true);
									
									{										
										// The icon refresh is delayed by two seconds while the
										// catering help update runs at once.
										CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(CheckAndUpdateGameObjectForHelpRequests, this, 2.0f);
										SCCateringOrderManager.Instance.CheckAndUpdateCateringHelpInfo ();
									}

									// A full list counts as a fresh poll, and the fetch flag is
									// cleared so GetAllHelpRequests stays idle until the next
									// load.
									mDeltaAccum = 0.0f;
									mShouldGetAllReqFromServer = false;
								}
							}
						    break;
							
						    case (int)SC_MESSAGE_TYPE.SCR_HELP_REQ_UPDATE:							
							{
							}
							break;
						
						    case (int)SC_MESSAGE_TYPE.SCR_HELP_REQ_CHECK_STATUS:						
							{
								// The status list patches matching local requests; reply entries
								// with no local match are ignored.
								List<System.Object> helpReqList = jsonParsed["help_req_lst"] as List<System.Object>;						

								if(helpReqList != null)
								{
									Dictionary <string, System.Object>helpRequestDic = new Dictionary<string, System.Object>();
								
									for(int i = 0; i < helpReqList.Count; i++)
									{
										int objId = 0;
										int slotId = 0;
										int recipeId = 0;
										string mongoId = string.Empty;
										
										helpRequestDic = helpReqList[i] as Dictionary <string, System.Object>;

										if(helpRequestDic.ContainsKey("obj_id"))
										{
											objId = System.Convert.ToInt32(helpRequestDic["obj_id"]);
										}

										if(helpRequestDic.ContainsKey("slot_id"))
										{
											slotId = System.Convert.ToInt32(helpRequestDic["slot_id"]);
										}
										
										if(helpRequestDic.ContainsKey("recp_id"))
										{
											recipeId = System.Convert.ToInt32(helpRequestDic["recp_id"]);
										}

										if(helpRequestDic.ContainsKey("m_id"))
										{
											mongoId = System.Convert.ToString(helpRequestDic["m_id"]);
										}
										
										// Missing keys default to 0, so an entry without recp_id
										// matches the first request on that object and slot
										// whatever its recipe.
										SCHelpRequest helpRequest = GetHelpRequestFor((uint)objId, slotId, recipeId);
										
										if(helpRequest != null)
										{
											if(helpRequestDic.ContainsKey("req_state"))
											{
												helpRequest.mRequestState = (SCHelpRequestState)System.Convert.ToInt32(helpRequestDic["req_state"]);
											}
											
											// The server's id is only filled into requests that
											// still lack one, such as those made by
											// DoHelpRequestFor.
											if(helpRequest.mMongoId == string.Empty && mongoId != string.Empty)
											{
												helpRequest.mMongoId = mongoId;
											}
											
											// The helper is cleared before the reply is read, so a
											// request whose entry has no helper_id ends with an
											// empty served-friend id.
											helpRequest.mServedFriendId = string.Empty;
										
											if(helpRequestDic.ContainsKey("helper_id"))
											{
												Dictionary <string, System.Object> helperObj 
															= helpRequestDic["helper_id"] as Dictionary <string, System.Object>;

												if(helperObj != null)
												{	
													if(helperObj.ContainsKey("u"))
													{
														helpRequest.mServedFriendId = helperObj["u"] as string;
													}
												
													if(helperObj.ContainsKey ("rn"))
													{
														helpRequest.mServedFriendName = helperObj["rn"] as string;
													}
													
													if(helperObj.ContainsKey("lvl"))
													{
														helpRequest.mLvl = System.Convert.ToInt32(helperObj["lvl"]);
													}
													
													if(helperObj.ContainsKey("str"))
													{
														helpRequest.mStar = System.Convert.ToInt32(helperObj["str"]);
													}
												}
											}
										}

										if(helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed && 
										   helpRequest.mRequestType == SCHelpRequestType.eSCHelpRequestTypeCatering) {
											SCUserDetailsManager.Instance.AddToRequestHelperInfo(helpRequest);
										}
											
									}
									SCUserDetailsManager.Instance.RemoveExcessHelperInfo();
								}
								
								{
									// Icons and catering help are refreshed at once after every
									// status reply, even when the list is missing.
									CheckAndUpdateGameObjectForHelpRequests();
									SCCateringOrderManager.Instance.CheckAndUpdateCateringHelpInfo ();
								}
								
							}
							break;
						
						    case (int)SC_MESSAGE_TYPE.SCR_HELP_REQ_DO_HELP:							
							{
							}
							break;
							
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_GET_ALL:						
							{
								CheckAllHelpRequests();
							}
							break;
							
						    default:
						    break;
						}
					}
					else if(status == 302) // Failure
					{
						switch (messageType) 
						{
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_GET_LIST:
						    {
							}
						    break;
							
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_UPDATE:							
							{
							}
							break;
						
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_CHECK_STATUS:						
							{
							}
							break;
						
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_DO_HELP:							
							{
							}
							break;
							
						    case (int)SC_MESSAGE_TYPE.SCM_HELP_REQ_GET_ALL:						
							{							
							}
							break;
							
						    default:
						    break;
						}
					}
				}
			}
		}
		
		public void HelpRequestInfoRequestDidFail( System.Object inObject)
		{
		}

		/// <summary>
		/// Clears cooking requests whose slot has started or finished cooking and watering requests
		/// whose object is no longer withered, posting a clear for each.
		/// </summary>
		public void ClearHelpRequestIfExists()
		{
			Dictionary <uint, int> clearReqInfo = new Dictionary <uint, int>();
			
			foreach(SCHelpRequest helpRequest in mHelpRequests)
			{	
				uint gameObjectId = helpRequest.mGameObjectId;
				int slotId = helpRequest.mSlotId;
				
				// Cooking requests expect a cooking station object, and the slot id indexes its
				// slot list.
				if(helpRequest.mRequestType == SCHelpRequestType.eSCHelpRequestTypeCooking)
				{
					SCCookingStationObject gameObject = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId(gameObjectId);
									
					if(gameObject != null)
					{
						SCSlotCookInfo slotCookInfo = gameObject.GetSlotCookInfos()[slotId];
						if(slotCookInfo != null)
						{							
							if(slotCookInfo.mCookState == SCCookStates.eSCCookStateStarted || 
							   slotCookInfo.mCookState == SCCookStates.eSCCookStateComplete)
							{
								SCGameObjectManager.Instance.RemoveHelperIcon(gameObjectId);
								// Keys are object ids, so at most one slot per object is cleared
								// per call; later slots wait for the next pass.
								if (!clearReqInfo.ContainsKey(helpRequest.mGameObjectId))
								{
									clearReqInfo.Add (helpRequest.mGameObjectId, helpRequest.mSlotId);
								}
							}
						}
					}
				}
				else if(helpRequest.mRequestType == SCHelpRequestType.eSCHelpRequestTypeWatering)
				{
					SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(gameObjectId);
									
					if(gameObject != null)
					{
						SCGameEntity gameEntity = gameObject.GetGameEntityRef();
						
						// An object whose state differs from its entity's wither state no longer
						// needs water, so its request is cleared with slot 0.
						if((int)gameObject.GetObjectState() != gameEntity.GetWitherState())
						{
							SCGameObjectManager.Instance.RemoveWateringIcon(gameObject.GetObjectID());
							if (!clearReqInfo.ContainsKey(helpRequest.mGameObjectId))
							{
								clearReqInfo.Add (helpRequest.mGameObjectId, 0);
							}
						}
					}
				}
			}

			// Clearing runs after the loop because ClearAnyHelpRequestFor removes entries from
			// mHelpRequests.
			foreach(KeyValuePair<uint, int> objInfo in clearReqInfo)
			{
				ClearAnyHelpRequestFor(objInfo.Key, objInfo.Value);
			}
		}
	}
}
