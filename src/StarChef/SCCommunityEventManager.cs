/*
 * Keeps one shared copy of the player's community event and drives its network sync, its on-map
 * truck, its rewards and its UI counter. Update is called each tick and, at most every two
 * seconds, chooses between an info request and a status request, and separately pushes local sink
 * progress. Each request is throttled by comparing game time against a stored timestamp.
 * RequestDidComplete routes every server reply back into the single SCCommunityEventInfo and then
 * triggers tutorials, reward checks or truck-icon checks. Reward and termination flow through
 * CheckAndRewardPlayer into TerminateCommunityEvent, which marks the info rewarded so Update and
 * participation checks stop treating the event as live.
 */
using Neuron;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace StarChef
{
	/// <summary>
	/// Singleton accessed through Instance(); the constructor is private, so the shared instance is
	/// the only one this class creates.
	/// </summary>
	public class SCCommunityEventManager
	{
		#region Constants

		/// <summary>
		/// Entity id used to find the community truck among loaded game objects and to build it
		/// from its utility item.
		/// </summary>
		public const int KCommunityEntityId = 10180;

		/// <summary>
		/// Minimum seconds between the network decisions made inside Update, measured against
		/// mEventServerUpdateRefreshTime.
		/// </summary>
		private const double kServerRefreshTimeInterval = 2.0;

		/// <summary>
		/// Values compared against SCCommunityEventInfo.GetState() and against the "s" field of
		/// incoming event JSON.
		/// </summary>
		private const int STATE_ENDED = 2;
		private const int STATE_REWARDED = 3;

		/// <summary>
		/// Tags used to look up dialogs by tag in the UI scene and in SCDialogManager; the event
		/// dialog tag is also checked before reward tutorials.
		/// </summary>
		private const int TAG_USER_EVT_DIAG_SCREEN = 15098;
		private const int DIALOG_TRUCK_PURCHASE = 15099;
		private const int DIALOG_TRUCK = 15100;
		private const int DIALOG_TRUCK_MENU = 15101;
		private const int DIALOG_COMMUNITY_EVENT_TOP_CONTRIBUTOR = 15103;
		private const int TAG_TC_DIAG_COUNT_BTN = 15027;

		/// <summary>
		/// Tutorial step ids passed to SCTutorialManager for showing and completion checks.
		/// </summary>
		private const uint TUTORIAL_COMMUNITY_EVENT_MAP = 321u;
		private const uint TUTORIAL_PURCHASE_COMMUNITY_EVENT_UPGRADE_ITEM = 329u;
		#endregion

		#region Variables

		/// <summary>
		/// Raised when an update post is sent and lowered on a 302 reply to that post or on its
		/// failure.
		/// </summary>
		private bool mIsSyncingEventInfoToTheServer;

		/// <summary>
		/// Single event record that every load, request result and UI path in this class reads or
		/// mutates.
		/// </summary>
		private SCCommunityEventInfo mCommunityEventInfo;

		/// <summary>
		/// Game-time stamps of the last info, status and sync requests; each Can... method measures
		/// elapsed time from its own stamp, and the failure handlers move a stamp backward.
		/// </summary>
		private float mEventInfoRefreshTime;
		private float mEventStatusRefreshTime;
		private float mEventSyncRefreshTime;
		/// <summary>
		/// Countdown in seconds until the next step of the displayed sink counter; Update lowers it
		/// by the frame delta and resets it after each step.
		/// </summary>
		private float mEventUISinkCountRefreshDelta;
		/// <summary>
		/// Game-time stamp of the last Update pass that ran the network decisions.
		/// </summary>
		private float mEventServerUpdateRefreshTime;
		#endregion

		#region Init

		private SCCommunityEventManager()
		{
			// All timestamps start at zero, so the first comparisons against current game time
			// usually pass at once and the first requests are not delayed.
			this.mCommunityEventInfo                  = new SCCommunityEventInfo();
			this.mIsSyncingEventInfoToTheServer       = false;
			this.mEventInfoRefreshTime                = 0.0f;
			this.mEventStatusRefreshTime              = 0.0f;
			this.mEventSyncRefreshTime                = 0.0f;
			this.mEventUISinkCountRefreshDelta        = 0.0f;
			this.mEventServerUpdateRefreshTime        = 0.0f;
         }

        SCCommunityEventManager(SCCommunityEventManager inObject)
        {
        }

		private static SCCommunityEventManager instance = null;

		/// <summary>
		/// Finalizer, run only when the garbage collector collects this object, for example after
		/// DeleteInstance drops the static reference; it also unregisters this object from
		/// SCNetworkInterface.
		/// </summary>
		~SCCommunityEventManager()
		{
			this.mCommunityEventInfo                  = null;
			this.mIsSyncingEventInfoToTheServer       = false;
			this.mEventInfoRefreshTime                = 0.0f;
			this.mEventStatusRefreshTime              = 0.0f;
			this.mEventSyncRefreshTime                = 0.0f;
			this.mEventUISinkCountRefreshDelta        = 0.0f;
			SCNetworkInterface.Instance().RemoveAllSectorsForTarget(this);
		}
		
		/// <summary>
		/// Only clears the static reference; the next Instance() call builds a fresh manager with
		/// empty event info and zeroed timers.
		/// </summary>
		public static void DeleteInstance()
		{
			instance = null;
		}
		
		public static SCCommunityEventManager Instance()
		{
			if (instance == null)
			{
				instance = new SCCommunityEventManager();
			}
			return instance;
		}
		#endregion

		#region Getters And Setters

		public SCCommunityEventInfo GetCommunityEventInfo()
		{
			return this.mCommunityEventInfo;
		}

		public void SetEventUISinkCountRefreshDelta(float inDelta)
		{
			this.mEventUISinkCountRefreshDelta = inDelta;
		}

		public void SetSyncingEventInfoToTheServer(bool inVal)
		{
			this.mIsSyncingEventInfoToTheServer = inVal;
		}

		public bool IsSyncingEventInfoToTheServer()
		{
			return this.mIsSyncingEventInfoToTheServer;
		}

		/// <summary>
		/// Marking the player as targeted lets IsEventConfigActive accept configs that are active
		/// but not enabled.
		/// </summary>
		public void SetAsTargetedUser()
		{
			if (mCommunityEventInfo != null)
			{
				mCommunityEventInfo.SetIsTargetedUser(true);
			}
		}

		/// <summary>
		/// Reads only comm_inf.is_trgt_usr; when the key is absent the flag keeps its current
		/// value, and when present it can set it to true or false.
		/// </summary>
		public void LoadSegTargetInfoFromJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null && mCommunityEventInfo != null)
			{
				if (inJsonValue.ContainsKey ("comm_inf"))
				{
					Dictionary<string, object> aJsonPlayerInfo = inJsonValue["comm_inf"] as Dictionary<string, object>;
					if (aJsonPlayerInfo.ContainsKey ("is_trgt_usr"))
					{
						mCommunityEventInfo.SetIsTargetedUser(Convert.ToBoolean(aJsonPlayerInfo["is_trgt_usr"]));
					}
				}
			}
		}

		/// <summary>
		/// Loads the local saved form under "ei", then refreshes extra infos for every listed
		/// player.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null && mCommunityEventInfo != null)
			{
				if (inJsonValue.ContainsKey ("ei"))
				{
					mCommunityEventInfo.LoadFromJson (inJsonValue ["ei"] as Dictionary<string, object>);
					FetchPlayerExtraInfos();
				}
			}
		}

		/// <summary>
		/// Server-side counterpart of LoadFromJson, fed with a reply's message_data; it uses the
		/// "ei" block the same way.
		/// </summary>
		public void LoadFromServerJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null)
			{
				if (inJsonValue.ContainsKey ("ei"))
				{
					mCommunityEventInfo.LoadFromServerJson (inJsonValue ["ei"] as Dictionary<string, object>);
					FetchPlayerExtraInfos();
				}
			}
		}

		/// <summary>
		/// Writes the event under "ei" through the info's Start, Save and End steps in that order;
		/// Dictionary.Add throws if the writer already holds an "ei" key.
		/// </summary>
		public void SaveToJSONWriter(Dictionary<string, object> inWriter)
		{
			if (mCommunityEventInfo != null)
			{
				Dictionary<string, object> aInnerWriter = new Dictionary<string, object>();
				mCommunityEventInfo.StartSaveToJSONWriter(aInnerWriter);
				mCommunityEventInfo.SaveToJSONWriter(aInnerWriter);
				mCommunityEventInfo.EndSaveToJSONWriter(aInnerWriter);
				inWriter.Add("ei",aInnerWriter);
			}
		}
		#endregion

		#region Functionality and Request

		/// <summary>
		/// When already in an event, it only re-requests that event if the info throttle allows.
		/// Otherwise it clears event tutorials and requests the first config, in list order, that
		/// differs from the current id, is active, is level eligible and can be participated in; at
		/// most one request is sent per call.
		/// </summary>
		public void CheckAndGenerateEvent()
		{
			if (IsParticipatingInCommunityEvent())
			{
				if (CanRequestEventInfo())
				{
					RequestEventInfo(mCommunityEventInfo.GetId());
				}
			}
			else
			{
				SCTutorialManager.Instance().GetTutorialHandler().RemoveAllCommunityEventTutorialIds();

				List<SCCommunityEventConfig> aConfigs = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigs();
				if (aConfigs != null)
				{
					for(int i = 0;i < aConfigs.Count;i++)
					{
						if ((mCommunityEventInfo.GetId() != aConfigs[i].GetEventId()) &&
							IsEventConfigActive(aConfigs[i]) &&
							IsEventConfigEligible(aConfigs[i]) &&
							aConfigs[i].CanParticipate())
						{
							RequestEventInfo(aConfigs[i].GetEventId());
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// True only when the id is positive, the event is either not yet rewarded or still open
		/// for contribution, and a config with that id is still loaded.
		/// </summary>
		public bool IsParticipatingInCommunityEvent()
		{
			bool aIsParticipateInCommunityEvent = false;
			if (mCommunityEventInfo != null && mCommunityEventInfo.GetId() > 0)
			{
				if (mCommunityEventInfo.HasRewarded() == false || mCommunityEventInfo.CanContribute() == true)
				{
					if (SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mCommunityEventInfo.GetId()) != null)
					{
						aIsParticipateInCommunityEvent = true;
					}
				}
			}
			return aIsParticipateInCommunityEvent;
		}

		/// <summary>
		/// Stops at the first config that is active while the player's level is below its sink
		/// item's unlock level.
		/// </summary>
		public bool HasAnyActiveCommunityEventButNotEligible()
		{
			bool aEventActiveButNotEligible = false;
			List<SCCommunityEventConfig> aConfigs = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigs();

			for (int i = 0;i < aConfigs.Count;i++)
			{
				if (IsEventConfigActive(aConfigs[i]) && IsEventConfigEligible(aConfigs[i]) == false)
				{
					aEventActiveButNotEligible = true;
					return aEventActiveButNotEligible;
				}
			}
			return aEventActiveButNotEligible;
		}

		/// <summary>
		/// Both branches require IsActive, so the result is IsActive and (IsEnabled or targeted
		/// user); a disabled config still counts for a targeted user.
		/// </summary>
		public bool IsEventConfigActive(SCCommunityEventConfig inEventConfig)
		{
			bool aIsEventConfigActive = false;
			if (inEventConfig.IsEnabled() == true && inEventConfig.IsActive() == true)
			{
				aIsEventConfigActive = true;
			}
			else if (mCommunityEventInfo.IsTargetedUser() == true && inEventConfig.IsActive() == true)
			{
				aIsEventConfigActive = true;
			}
			return aIsEventConfigActive;
		}

		/// <summary>
		/// Eligibility is purely level based: the player's current level against the unlock level
		/// of the config's sink item entity. Example: level 12 against unlock 15 gives false, and
		/// level 15 gives true.
		/// </summary>
		public bool IsEventConfigEligible(SCCommunityEventConfig inEventConfig)
		{
			bool aIsEventConfigEligble = false;
			int aEventEntityId = inEventConfig.GetSinkItemId();
			SCGameEntity aEventEntity  = SCGameEntityManager.Instance.GetGameEntity((uint)aEventEntityId);
			int aCurrentUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int aEventEntityUnlockLevel = aEventEntity.GetUnlockLevel();
			if (aCurrentUserLevel >= aEventEntityUnlockLevel)
			{
				aIsEventConfigEligble = true;
			}

			return aIsEventConfigEligble;
		}
		
		/// <summary>
		/// Runs only in the player's own scene and while the event is unrewarded; it asks friends,
		/// leaderboard entries and the player entry each to fetch their extra infos.
		/// </summary>
		public void FetchPlayerExtraInfos()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				if (mCommunityEventInfo != null && mCommunityEventInfo.HasRewarded() == false)//extra infos not filled when rewarded
				{
					for (int i =0;i < mCommunityEventInfo.GetFriendPlayerInfos().Count; i++)
					{
						mCommunityEventInfo.GetFriendPlayerInfos() [i].FetchExtraInfos();
					}
					
					for (int j = 0; j < mCommunityEventInfo.GetLeaderboardPlayerInfos().Count; j++)
					{
						mCommunityEventInfo.GetLeaderboardPlayerInfos() [j].FetchExtraInfos();
					}
					
					mCommunityEventInfo.GetPlayerInfo().FetchExtraInfos();
				}
			}
		}

		/// <summary>
		/// Throttle for info requests, only in the player's own scene and only when the current
		/// event has a config and the configured interval is positive. The interval is shortened
		/// when the event has ended, its config is inactive, or the event dialog is visible.
		/// </summary>
		public bool CanRequestEventInfo()
		{
			bool aCanRequestEventInfo = false;
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				float aRequestRefreshTime = SCGameVariablesConfigManager.Instance().GetCommunityEventInfoRefreshInterval();
				SCCommunityEventConfig aEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mCommunityEventInfo.GetId());

				if (aEventConfig != null && aRequestRefreshTime > 0.0f)
				{
					// Request more frequently only when required
					SCCommunityEventDialog aDialog = null;
					SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					if( aUserInterfaceScene != null )
					{
						aDialog        = aUserInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>( TAG_USER_EVT_DIAG_SCREEN );
					}
					// In the shortened case a positive frequent interval replaces the base one;
					// otherwise the base is halved, so 120 seconds becomes 60.
					if (mCommunityEventInfo.GetState() == STATE_ENDED ||
					    aEventConfig.IsActive() == false || 
					    (aDialog != null && aDialog.renderElement.IsVisible()))
					{
						if (SCGameVariablesConfigManager.Instance().GetCommunityEventInfoFrequentRefreshInterval() > 0)
						{
							aRequestRefreshTime = SCGameVariablesConfigManager.Instance().GetCommunityEventInfoFrequentRefreshInterval();
						}
						else
						{
							aRequestRefreshTime /= 2.0f;
						}
					}
					
					// A negative elapsed time of at least the interval also allows a request.
					// Example with interval 60 and last request at 1000: at 1030 the result is
					// false, at 1060 true, and at 900 (delta -100) true.
					float aRefreshTimeDelta = (float)SCGameTimeManager.Instance().GetCurrentTime() - mEventInfoRefreshTime;
					aCanRequestEventInfo = aRefreshTimeDelta >= aRequestRefreshTime || aRefreshTimeDelta <= -aRequestRefreshTime;
				}
			}
			return aCanRequestEventInfo;
		}

		/// <summary>
		/// Same throttle logic as CanRequestEventInfo, using the status intervals and
		/// mEventStatusRefreshTime.
		/// </summary>
		public bool CanRequestEventStatus()
		{
			bool aCanRequestEventStatus = false;
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				float aStatusRefreshTime = SCGameVariablesConfigManager.Instance().GetCommunityEventStatusRefreshInterval();
				SCCommunityEventConfig aEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mCommunityEventInfo.GetId());
				
				if (aEventConfig != null && aStatusRefreshTime > 0.0f)
				{
					// Request more frequently only when required
					SCCommunityEventDialog aDialog = null;
					SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					if( aUserInterfaceScene != null )
					{
						aDialog        = aUserInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>( TAG_USER_EVT_DIAG_SCREEN );
					}
					if (mCommunityEventInfo.GetState() == STATE_ENDED ||
						aEventConfig.IsActive() == false || 
						(aDialog != null && aDialog.renderElement.IsVisible()))
					{
						if (SCGameVariablesConfigManager.Instance().GetCommunityEventStatusFrequentRefreshInterval() > 0)
						{
							aStatusRefreshTime = SCGameVariablesConfigManager.Instance().GetCommunityEventStatusFrequentRefreshInterval();
						}
						else
						{
							aStatusRefreshTime /= 2.0f;
						}
					}
					
					float aRefreshTimeDelta = (float)SCGameTimeManager.Instance().GetCurrentTime() - mEventStatusRefreshTime;
					aCanRequestEventStatus = aRefreshTimeDelta >= aStatusRefreshTime || aRefreshTimeDelta <= -aStatusRefreshTime;
				}
			}
			return aCanRequestEventStatus;
		}

		/// <summary>
		/// Sync throttle with no scene or config checks; a zero or negative check interval disables
		/// syncing entirely.
		/// </summary>
		public bool CanSyncEventInfo()
		{
			bool aCanSyncEventInfo = false;
			float aSyncCheckTime = SCGameVariablesConfigManager.Instance().GetCommunityEventSyncCheckInterval();
			if (aSyncCheckTime > 0.0f)
			{
				float aRefreshTimeDelta = (float)SCGameTimeManager.Instance().GetCurrentTime() - mEventSyncRefreshTime;
				aCanSyncEventInfo = aRefreshTimeDelta >= aSyncCheckTime || aRefreshTimeDelta <= -aSyncCheckTime;
			}
			return aCanSyncEventInfo;
		}

		/// <summary>
		/// Posts the event id with the Facebook and Game Center ids and the restaurant name, Base64
		/// encoded and then URL encoded. The timestamp is set right after posting, whatever the
		/// outcome, so CanRequestEventInfo counts from this moment.
		/// </summary>
		public void RequestEventInfo(int inId)
		{
			string aFBID = CFacebookHandler.SharedManager().GetUserID();
			string aGCID = SCGameCenterManager.Instance.GameCenterID();
			string aRestaurantName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(SCUserDetailsManager.Instance.GetRestaurantNameOfUser()));

			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("e_id", inId);
			dict.Add("fb_id", aFBID);	//facebook id
			dict.Add("gp_id", aGCID);	//googleplus id
			dict.Add("r_nm_e", aRestaurantName);	// encoded restaurant name

			SCNetworkInterface.Instance().PostRequest(dict, SC_MESSAGE_TYPE.SCM_COM_EVENT_INFO, this,
                new SCNetworkInterface.NetworkActionHandler(RequestDidStart),
                new SCNetworkInterface.NetworkActionHandler(RequestDidComplete),
			    new SCNetworkInterface.NetworkActionHandler(RequestEventInfoDidFail), true);
			
			mEventInfoRefreshTime = (float)SCGameTimeManager.Instance().GetCurrentTime();
		}

		/// <summary>
		/// Same payload as RequestEventInfo but as a status message; the reply goes through
		/// RequestDidComplete and a failure goes to RequestEventStatusDidFail.
		/// </summary>
		public void RequestEventStatus(int inId)
		{
			string aFBID = CFacebookHandler.SharedManager().GetUserID();
			string aGCID = SCGameCenterManager.Instance.GameCenterID();
			string aRestaurantName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(SCUserDetailsManager.Instance.GetRestaurantNameOfUser()));

			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("e_id", inId);
			dict.Add("fb_id", aFBID);	//facebook id
			dict.Add("gp_id", aGCID);	//googleplus id
			dict.Add("r_nm_e", aRestaurantName);	// encoded restaurant name

			SCNetworkInterface.Instance().PostRequest(dict, SC_MESSAGE_TYPE.SCM_COM_EVENT_STATUS, this,
			    new SCNetworkInterface.NetworkActionHandler(RequestDidStart),
			    new SCNetworkInterface.NetworkActionHandler(RequestDidComplete),
			    new SCNetworkInterface.NetworkActionHandler(RequestEventStatusDidFail), true);

			mEventStatusRefreshTime = (float)SCGameTimeManager.Instance().GetCurrentTime();
		}
		
		/// <summary>
		/// Adds the player's sink count, stored level, current level and global eligibility to the
		/// usual ids. No post is sent once the event state is rewarded, but the sync timestamp is
		/// still refreshed so CanSyncEventInfo waits a full interval.
		/// </summary>
		public void SyncEventInfoToServer()
		{
			if (mCommunityEventInfo.GetState() != STATE_REWARDED)
			{
				string aFBID = CFacebookHandler.SharedManager().GetUserID();
				string aGCID = SCGameCenterManager.Instance.GameCenterID();
				string aRestaurantName = SCUtilities.GetURLEncode(SCUtilities.Base64Encode(SCUserDetailsManager.Instance.GetRestaurantNameOfUser()));
				
				Dictionary<string, object> dict = new Dictionary<string, object>();
				dict.Add("e_id", mCommunityEventInfo.GetId());
				dict.Add("s_c", mCommunityEventInfo.GetPlayerInfo().GetSinkCount());
				dict.Add("fb_id", aFBID);	//facebook id
				dict.Add("gp_id", aGCID);	//googleplus id
				dict.Add("r_nm_e", aRestaurantName);	// encoded restaurant name
				dict.Add("s_l", mCommunityEventInfo.GetPlayerInfo().GetLevel());
				dict.Add("l", (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
				dict.Add("is_e_g_e", mCommunityEventInfo.IsPlayerEligibleForGlobalEvent());
				
				SCNetworkInterface.Instance().PostRequest(dict, SC_MESSAGE_TYPE.SCM_COM_EVENT_UPDATE, this,
				    new SCNetworkInterface.NetworkActionHandler(RequestDidStart),
				    new SCNetworkInterface.NetworkActionHandler(RequestDidComplete),
				    new SCNetworkInterface.NetworkActionHandler(RequestUpdateEventInfoDidFail), true);
				
				// Marks a post in flight; in this class the flag is lowered by the 302 reply
				// branch for this message type and by RequestUpdateEventInfoDidFail.
				SetSyncingEventInfoToTheServer(true);
			}
			mEventSyncRefreshTime = (float)SCGameTimeManager.Instance().GetCurrentTime();
		}

		public void RequestDidStart(object inObject)
		{
			// no op as of now
		}

		/// <summary>
		/// Reads message_type and message_data.status and acts only on statuses 301 and 302. Each
		/// 301 branch runs only in the player's own scene.
		/// </summary>
		public void RequestDidComplete(object inObject)
		{
			Dictionary<string, object> aMsgInfo = inObject as Dictionary<string, object>;
			if (aMsgInfo.ContainsKey ("message_type"))
			{
				int aMsgType = Convert.ToInt32(aMsgInfo["message_type"]);
				Dictionary<string, object> aMsgData = aMsgInfo["message_data"] as Dictionary<string, object>;
				if (aMsgData.ContainsKey ("status"))
				{
					int aResponseStatus = Convert.ToInt32(aMsgData["status"]);
					if (aResponseStatus == 301)
					{
						switch(aMsgType)
						{
						// When the reply carries a different event id, a reply for an ended or
						// rewarded event is dropped. Otherwise timers scheduled on this object,
						// event tutorials and the info are cleared before loading. Example: local
						// id 5 and reply id 7 in state 1 resets and loads, while reply id 7 in
						// state 2 returns early.
						case 273:
							if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
							{
								if (aMsgData.ContainsKey("ei"))
								{
									Dictionary<string, object> aJsonCommInfo = aMsgData["ei"] as Dictionary<string, object>;
									// see if event is same or new one is incoming...
									int aEventId = 0;
									int aEventState = 0;
									if (aJsonCommInfo.ContainsKey("id"))
									{
										aEventId = Convert.ToInt32(aJsonCommInfo["id"]);
									}
									if (aJsonCommInfo.ContainsKey("s"))
									{
										aEventState = Convert.ToInt32(aJsonCommInfo["s"]);
									}
									if (mCommunityEventInfo.GetId() != aEventId)
									{
										if (aEventState == STATE_ENDED || aEventState == STATE_REWARDED)
										{
											// Skip anything about ending and rewarded event... sure it will be reset next time time comes
											return;
										}
										CTimeManager.Instance().RemoveAllSelectorsForObject(this);//remove the update inteval tweak
										SCTutorialManager.Instance().GetTutorialHandler().RemoveAllCommunityEventTutorialIds();
										mCommunityEventInfo.Reset();
									}
								}

								// The reply is loaded only after any reset, so a new event never
								// merges with the old one's data.
								LoadFromServerJson(aMsgData);
								SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
								if( aUserInterfaceScene != null )
								{
									SCCommunityEventDialog aDialog = aUserInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>( TAG_USER_EVT_DIAG_SCREEN );
									if (aDialog != null && aDialog.renderElement.IsVisible())
									{
										aDialog.EventInfoDidUpdate(mCommunityEventInfo);
									}
								}
								// A contributable event whose map tutorial step is not complete
								// spawns the truck and starts that tutorial.
								if (mCommunityEventInfo.CanContribute() && !SCTutorialManager.Instance().IsTutorialStepCompleted(TUTORIAL_COMMUNITY_EVENT_MAP))
								{
									ShowCommunityTruckWithTutorial();
								}
								
								if (mCommunityEventInfo.CanContribute() == false && mCommunityEventInfo.HasRewarded())
								{
									CheckAndRewardPlayer();
								}

								CheckForFreshDayToShowCommunityTruckIcon();
							}
							break;
						// Loads the reply and notifies a visible event dialog, then runs the same
						// reward and daily icon checks without any id comparison or reset.
						case 274:
							if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
							{
								LoadFromServerJson(aMsgData);
								SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
								if( aUserInterfaceScene != null )
								{
									SCCommunityEventDialog aDialog = aUserInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>( TAG_USER_EVT_DIAG_SCREEN );
									if (aDialog != null && aDialog.renderElement.IsVisible())
									{
										aDialog.EventStatusDidUpdate(mCommunityEventInfo);
									}
								}
								if (mCommunityEventInfo.CanContribute() == false && mCommunityEventInfo.HasRewarded())
								{
									CheckAndRewardPlayer();
								}

								CheckForFreshDayToShowCommunityTruckIcon();
							}
							break;
						// Clears the needs-sync flag only when the server's sink count equals the
						// local one, or when the event is ended or rewarded; otherwise the flag
						// stays and Update sends another sync.
						case 275:
							if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
							{
								if (aMsgData.ContainsKey("ei"))
								{
									Dictionary<string, object> aJsonCommInfo = aMsgData["ei"] as Dictionary<string, object>;
									if (aJsonCommInfo.ContainsKey("pi"))
									{
										Dictionary<string, object> aPlayerInfo = aJsonCommInfo["pi"] as Dictionary<string, object>;
										if (aPlayerInfo.ContainsKey("s_c"))
										{
											int aServerSinkCount = Convert.ToInt32(aPlayerInfo["s_c"]);
											if (mCommunityEventInfo.GetPlayerInfo().GetSinkCount() == aServerSinkCount
											    || mCommunityEventInfo.GetState() == STATE_ENDED || mCommunityEventInfo.GetState() == STATE_REWARDED)
											{
												mCommunityEventInfo.SetNeedsToSyncServer(false);
											}
										}
									}
								}
							}
							break;
						default:
							break;
						}
					}
					else if (aResponseStatus == 302)
					{
						switch(aMsgType)
						{
						case 273:
							break;
						case 274:
							break;
						case 275:
							// Only this message type lowers the syncing flag on a 302 reply.
							SetSyncingEventInfoToTheServer(false);
							break;
						default:
							break;
						}
					}
				}
			}
		}

		//timer about event info update are increased so that there wont be retry on fail flooding, as of now
		//so use increased timer.
		public void RequestEventInfoDidFail(object inObject)
		{
			// Moving the stamp back by half the base interval means the next attempt comes after
			// half an interval. Example: interval 120 and request at 1000 gives a stamp of 940, so
			// retry becomes possible at 1060 instead of 1120.
			mEventInfoRefreshTime -= SCGameVariablesConfigManager.Instance().GetCommunityEventInfoRefreshInterval()/2;
		}

		public void RequestEventStatusDidFail(object inObject)
		{
			mEventStatusRefreshTime -= SCGameVariablesConfigManager.Instance().GetCommunityEventStatusRefreshInterval()/2;
		}

		/// <summary>
		/// Lowers the in-flight flag and moves the sync stamp back by half the sync interval, so a
		/// retry comes sooner than a full interval.
		/// </summary>
		public void RequestUpdateEventInfoDidFail(object inObject)
		{
			SetSyncingEventInfoToTheServer(false);
			mEventSyncRefreshTime -= SCGameVariablesConfigManager.Instance().GetCommunityEventSyncCheckInterval()/2;
		}

		// Territory 30, element = 0, is the community event truck
		public void CreateACommunityTruckInTerrain()
		{
			// Region 30 and path index 0 are fixed; the path index is also stored on the vehicle
			// as its sub-item index.
			uint aRegionId = 30;
			uint aRegionPathIndex = 0;

			int aEntityID = KCommunityEntityId;

			List<SCGameObject> aLoadedTrucks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(KCommunityEntityId);
			// A new truck is spawned only if none of this entity is loaded; otherwise the existing
			// truck is only parked when it has stopped following its path.
			if (aLoadedTrucks.Count == 0)
			{
				
				// get path to travel
				SCTrafficRegion aRegion = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails(aRegionId);
				if (aRegion != null && aRegion.mRegionPaths.Count>0)
				{
					List<CPoint> aPathChosen = aRegion.mRegionPaths[((int) aRegionPathIndex)];
					
					bool aParkingNeeded = false;
					
					List<CPoint> newPath = SCTrafficManager.Instance.GetActualPathToTravel(aPathChosen);
					
					CPoint aCurrentPath = newPath[0];

					double aEventStartTime = mCommunityEventInfo.GetStartTime();
					double aCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
					double aDifferenceStartAndNow = aCurrentTime - aEventStartTime;
					// After more than 60 seconds of event time the path is trimmed from the front
					// until two points remain. Example: a six-point path loses four points and the
					// truck starts at the fifth point.
					if (aDifferenceStartAndNow > 60)//more than a minute, truck moved to third position from last
					{
						while((newPath.Count -2)> 0)
						{
							newPath.RemoveAt(0);//truck starts travel from third last onwards
						}
						aCurrentPath = newPath[0];
					}
					
					// The truck's entity must be a utility item, since its type, id and entry
					// region feed object creation.
					SCGameEntity aGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)aEntityID);
					SCUtilityItem anUtilityItem = (SCUtilityItem)aGameEntity;
					
					if (anUtilityItem != null)
					{
						// have a fallback in case of resolution that do not work well with assets
						SCVehicle newObject = (SCVehicle)SCGameObjectManager.Instance.GetNewTiledGameObject(aCurrentPath, anUtilityItem.GetEntityType(), anUtilityItem.GetEntityID(), 0, SCGameObjectStates.eSCGameObjectStateZero, false);
						
						if (newObject != null)
						{
							newObject.SetTerrainGroupID(anUtilityItem.GetEntryRegion());
							newObject.SetIndexOfSubItem((int)aRegionPathIndex);//edit values file
							newObject.SetPath(newPath);
							// aParkingNeeded is set to false above, so the path-following branch
							// is the one that runs.
							if (aParkingNeeded)
							{
								newObject.SetParkOn();
								newObject.SetFollowPathOff();
							}
							else
							{
								SCUserSceneTag aUserScene = SCUserSceneManager.Instance().GetCurrentUserScene();
								// Path following is turned on only in the player's own scene; in
								// other scenes the vehicle is created with its path set but
								// without movement turned on.
								if (aUserScene == SCUserSceneTag.eSCUserSceneSelf)//rest no need to specify any action move for
								{//for moment of map game scene or game scene will be enough to reach
									newObject.SetFollowPathOn();//you don't to be stopped at intemediate stops of your
								}//move to another user scene like gameandboards or game
							}
							
							newObject.Release ();
						}
					}
				}
			}
			else
			{
				// Only the first loaded truck is examined; parking it resumes a truck that had
				// stopped.
				SCVehicle aTruck = aLoadedTrucks[0] as SCVehicle;
				if (aTruck != null && aTruck.IsFollowPathOn() == false)
				{
					SCUserSceneTag aUserScene = SCUserSceneManager.Instance().GetCurrentUserScene();
					if (aUserScene == SCUserSceneTag.eSCUserSceneSelf)
					{
						aTruck.SetParkOn();
					}
				}
			}
		}
		
		/// <summary>
		/// Opens the truck's shop and sets its park duration to int.MaxValue so it stays parked,
		/// then notifies the tutorial handler that the truck has arrived.
		/// </summary>
		public void CommunityTruckInShopPosition(int inEntityId)
		{
			List<SCGameObject> aTrucksForPath = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)inEntityId);
			if (aTrucksForPath.Count > 0)
			{
				SCVehicle aTrafficRegionVehicle = (SCVehicle) aTrucksForPath[0];							
				if (aTrafficRegionVehicle != null)
				{
					aTrafficRegionVehicle.OpenShop();
					aTrafficRegionVehicle.SetParkDuration(int.MaxValue);
				}
				SCTutorialManager.Instance().GetTutorialHandler().CommunityTruckReachedDestinationCallback();
			}
		}
		
		/// <summary>
		/// Turns parking off on the first truck of the given entity, leaving it free to follow its
		/// path.
		/// </summary>
		public void CommunityTruckInDeliverPosition(int inEntityId)
		{
			List<SCGameObject> aTrucksForPath = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)inEntityId);
			if (aTrucksForPath.Count > 0)
			{
				SCVehicle aTrafficRegionVehicle = (SCVehicle) aTrucksForPath[0];							
				if (aTrafficRegionVehicle != null)
				{
					aTrafficRegionVehicle.SetParkOff();
				}
			}
		}
		
		/// <summary>
		/// A park duration of zero ends the truck's stay, undoing the int.MaxValue set in
		/// CommunityTruckInShopPosition.
		/// </summary>
		public void ReturnCommunityTruck()
		{
			uint aEntityID = SCCommunityEventManager.KCommunityEntityId;
			List<SCGameObject> aTrucksForPath = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(aEntityID);
			if (aTrucksForPath.Count > 0)
			{
				SCVehicle aTrafficRegionVehicle = (SCVehicle) aTrucksForPath[0];							
				if (aTrafficRegionVehicle != null)
				{
					aTrafficRegionVehicle.SetParkDuration(0);
				}
			}
		}

		/// <summary>
		/// Moving means the first loaded truck has path following on; no truck, or a non-vehicle
		/// object, counts as not moving.
		/// </summary>
		public bool IsCommunityTruckMoving()
		{
			bool aIsMoving = false;

			uint aEntityID = SCCommunityEventManager.KCommunityEntityId;
			List<SCGameObject> aTrucksForPath = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(aEntityID);
			if (aTrucksForPath.Count > 0)
			{
				SCVehicle aCommunityTruck = aTrucksForPath[0] as SCVehicle;
				if (aCommunityTruck != null && aCommunityTruck.IsFollowPathOn() == true)
				{
					aIsMoving = true;
				}
			}

			return aIsMoving;
		}

		/// <summary>
		/// Acts only in the own scene with a loaded game, a rewarded-state event and no truck or
		/// top contributor dialog open. An unrewarded event then gets success, failure or
		/// eligibility-failure handling; an already rewarded one is terminated again only if it can
		/// no longer be contributed to.
		/// </summary>
		public void CheckAndRewardPlayer(CSelectorWithParam inSel = null)
		{
			if (SCUserInterfaceManager.Instance().GetGameScene() != null &&
			    SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf &&
			    mCommunityEventInfo != null && mCommunityEventInfo.GetId() > 0 &&
			    mCommunityEventInfo.GetState() == STATE_REWARDED &&
			    SCDialogManager.Instance.DoesDialogExists (DIALOG_TRUCK_PURCHASE) == false &&
			    SCDialogManager.Instance.DoesDialogExists (DIALOG_TRUCK_MENU) == false &&
			    SCDialogManager.Instance.DoesDialogExists (DIALOG_TRUCK) == false &&
			    SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted () &&
			    SCDialogManager.Instance.DoesDialogExists (DIALOG_COMMUNITY_EVENT_TOP_CONTRIBUTOR) == false)//before showing any event ending dialogs checks for community truck views
			    {//on display after positon of dialog is fetched on level load, level loaded and game is in foreground and also not top dialog
				//also don't show reward when any of community truck dialogs are showing up
				if (mCommunityEventInfo.HasRewarded() == false)
				{
					SCCommunityEventConfig aCommunityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mCommunityEventInfo.GetId());
					if (aCommunityEventConfig != null)
					{
						if (mCommunityEventInfo.IsPlayerEligibleForGlobalEvent())
						{
							// The global goal counts as met when the community sink count reaches
							// the config's required sink item count, for example 5000 of 5000.
							if (mCommunityEventInfo.GetSinkCount() >= aCommunityEventConfig.GetSinkItemCount())
							{
								// A claimed successful reward leads to the top contributor dialog
								// when a leaderboard reward exists for the player's level and
								// rank; that path does not terminate here.
								if (mCommunityEventInfo.HasClaimedSuccessfulReward())
								{
									SCCommunityEventRewardConfig aLeaderboardReward = aCommunityEventConfig.GetLeaderboardRewardConfigForLevel(mCommunityEventInfo.GetPlayerInfo().GetLevel(), mCommunityEventInfo.GetPlayerInfo().GetRank());
									if (aLeaderboardReward != null)
									{
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventTopContributorDialog();
									}
									else
									{
										TerminateCommunityEvent();
									}
								}
								else if (inSel != null)
								{
									// The normal reward is shown only when a selector is supplied,
									// which then runs when collection finishes; without a selector
									// and with a reward found, this call does nothing.
									SCCommunityEventRewardConfig aNormalReward = aCommunityEventConfig.GetRewardConfigForLevel(mCommunityEventInfo.GetPlayerInfo().GetLevel());
									if (aNormalReward != null)
									{
										List<KeyValuePair<int, int>> aCollectionItemList = new List<KeyValuePair<int, int>>();
										aCollectionItemList.Add(new KeyValuePair<int, int>(aNormalReward.GetRewardItemId(), aNormalReward.GetRewardItemCount()));
										SCEntityCollectionDialog aDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(aCollectionItemList, null, (int)DIALOG_TYPE.DIALOG_TYPE_COMMUNITY_EVENT_REWARD_COLLECTION, 90, CGeometry.CPointMake(-1.0f,-1.0f));
										aDialog.SetCollectionDidFinishSelector(inSel);
									}
									else
									{
										TerminateCommunityEvent();
									}
								}
							}
							else
							{
								// The abridged event name is formatted into the failure
								// description before the dialog is shown and the event is
								// terminated.
								string aCommunityEventName = CLocalizationManager.Instance().GetLocalizedStringForKey(aCommunityEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"));
								string aCommunityEventFailedDescStatic = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_FAIL_DESC1");
								
								aCommunityEventFailedDescStatic = CUtilities.CStringWithFormat(aCommunityEventFailedDescStatic, aCommunityEventName);
								
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventFailureDialog(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_FAIL_HD"), aCommunityEventFailedDescStatic);
								TerminateCommunityEvent();
							}
						}
						else
						{
							// A player not eligible for the global event sees the eligibility
							// failure, and analytics record a not-attempted event only when the
							// player's own sink count is zero.
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventFailureDialog(CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_ELGBL_FAIL_HD"), CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_ELGBL_FAIL_DESC1"));

							if (mCommunityEventInfo.GetPlayerInfo().GetSinkCount() == 0)
							{
								SCEventManager.Instance.SendCommunityEventNotAttempted(mCommunityEventInfo.GetId());
							}
							SCEventManager.Instance.SetCommunityEventPersonalGoalNotCompletedCustomDimension();
							TerminateCommunityEvent();
						}
					}
				}
				else if (mCommunityEventInfo.CanContribute() == false)
				{
					TerminateCommunityEvent();
				}
			}
		}

		/// <summary>
		/// Runs only for an unrewarded event whose icon time is positive, so a zero time never
		/// triggers it. On a new calendar day it shows the truck button and stores the current
		/// time, so the button reappears at most once per day.
		/// </summary>
		public void CheckForFreshDayToShowCommunityTruckIcon()
		{
			if (mCommunityEventInfo.HasRewarded() == false && mCommunityEventInfo.GetId() > 0 && mCommunityEventInfo.GetUISceneIconShowTime() > 0)
			{
				double aCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
				bool isSameDay = SCUtilities.IsSameDay(aCurrentTime, mCommunityEventInfo.GetUISceneIconShowTime());
				if (isSameDay == false)
				{
					SCUserDetailsManager.Instance.SetShouldShowCommunityTruckBtn(true);
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowCommunityEventTruckButton();
					mCommunityEventInfo.SetUISceneIconShowTime(aCurrentTime);
				}
			}
		}

		// end an event for user when its done or locally off when it cannot be a part of it ex:wrong api version.
		public void TerminateCommunityEvent()
		{
			// Setting rewarded first makes Update and FetchPlayerExtraInfos stop treating the
			// event as live, even when contribution stays open.
			mCommunityEventInfo.SetRewarded(true);
			
			// The truck is returned and tutorials cleared when the game settings forbid
			// contributing after completion, or when the event itself no longer accepts
			// contributions.
			if (SCGameVariablesConfigManager.Instance().CanContributeAfterCommunityEventCompletion() == false ||
			    mCommunityEventInfo.CanContribute() == false)
			{
				ReturnCommunityTruck();
				SCTutorialManager.Instance().GetTutorialHandler().RemoveAllCommunityEventTutorialIds();
				//adding a new truck if earlier was removed
				SCUserInterfaceManager.Instance().GetGameScene().CheckToCreateCommunityTruck();//this happens async, know this
			}
			// User state is saved in every case so the rewarded flag persists.
			SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
		}
		#endregion
		#region Misc etc
		
		/// <summary>
		/// Does nothing unless the event has a positive id and is unrewarded; the network part runs
		/// at most every kServerRefreshTimeInterval seconds of game time, and the counter animation
		/// runs every call.
		/// </summary>
		public void Update(double inVal)
		{
			if (mCommunityEventInfo != null && mCommunityEventInfo.GetId() > 0 && mCommunityEventInfo.HasRewarded() == false)
			{
				float aDelta = ((float)inVal);
				//compensate sync requests as well with increase interval, because stale server
				//respsones may delete the syncs which when not arrived persist forever
				//and lose them as well, to have this i don't have separate flag to see commit
				//if server commit is success or not
				if (mCommunityEventInfo.GetState() != STATE_REWARDED)
				{
					double aDifferenceSeconds = SCGameTimeManager.Instance().GetCurrentTime() - mEventServerUpdateRefreshTime;

					if (aDifferenceSeconds >= SCCommunityEventManager.kServerRefreshTimeInterval || aDifferenceSeconds <= -SCCommunityEventManager.kServerRefreshTimeInterval)
					{
						// Info takes priority, so a status request goes out only in a pass where
						// info is throttled; syncing is decided independently in the same pass.
						if (CanRequestEventInfo())
						{
							RequestEventInfo(mCommunityEventInfo.GetId());
						}
						else if (CanRequestEventStatus())
						{
							RequestEventStatus(mCommunityEventInfo.GetId());
						}
						if (mCommunityEventInfo.NeedsToSyncServer() && CanSyncEventInfo())
						{
							SyncEventInfoToServer();
						}

						mEventServerUpdateRefreshTime = (float)SCGameTimeManager.Instance().GetCurrentTime();
					}
				}
				
				// The countdown stops decreasing once it goes below zero, which is enough to
				// trigger the next step below.
				if(mEventUISinkCountRefreshDelta>=0)
				{
					mEventUISinkCountRefreshDelta -= aDelta;
				}
				
				// The displayed counter climbs toward the real sink count in steps. It steps
				// quickly only when the event dialog shows the count tab, every 30 seconds on
				// other tabs, and every 600 seconds without the dialog.
				if (mCommunityEventInfo.GetUISinkCount() < mCommunityEventInfo.GetSinkCount())
				{
					if (mEventUISinkCountRefreshDelta<=0)
					{
						SCUserInterfaceScene aUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						SCCommunityEventDialog aDialog = null;
						int anIncCount = 1;
						if( aUserInterfaceScene != null )
						{
							aDialog = aUserInterfaceScene.renderElement.ChildWithTag<SCCommunityEventDialog>( TAG_USER_EVT_DIAG_SCREEN );
						}
						if (aUserInterfaceScene != null && aDialog != null)
						{
							if (aDialog.GetSelectedTab() == TAG_TC_DIAG_COUNT_BTN)
							{
								int aSinkCountDiff = mCommunityEventInfo.GetSinkCount() - mCommunityEventInfo.GetUISinkCount();
								// The visible gap is capped first. Example: sink 100, displayed 40
								// and max difference 50 move the display to 50 before the step is
								// added.
								if (aSinkCountDiff > SCGameVariablesConfigManager.Instance().GetCommunityEventCounterMaxDifference())
								{
									mCommunityEventInfo.SetUISinkCount(mCommunityEventInfo.GetSinkCount() - SCGameVariablesConfigManager.Instance().GetCommunityEventCounterMaxDifference());
								}

								if (SCGameVariablesConfigManager.Instance().GetCommunityEventCounterAnimationDuration() > 0)
								{
									// With an animation duration of 20 the next step comes after
									// 0.05 seconds. A positive per-step delta is used when it does
									// not overshoot; otherwise the step is the remaining gap.
									// Example: display 58, sink 60 and delta 8 give a step of 2.
									mEventUISinkCountRefreshDelta = 1.0f/SCGameVariablesConfigManager.Instance().GetCommunityEventCounterAnimationDuration();
									if (mCommunityEventInfo.GetUISinkCountDelta() > 0)
									{
										if (mCommunityEventInfo.GetUISinkCount()+mCommunityEventInfo.GetUISinkCountDelta()<=mCommunityEventInfo.GetSinkCount())
										{
											anIncCount = mCommunityEventInfo.GetUISinkCountDelta();
										}
										else
										{
											anIncCount = mCommunityEventInfo.GetSinkCount() - mCommunityEventInfo.GetUISinkCount();
										}
									}
								}
								else
								{
									// With no animation duration the counter advances by one every
									// 0.05 seconds.
									mEventUISinkCountRefreshDelta = 0.05f;
								}
							}
							else
							{
								mEventUISinkCountRefreshDelta = 30.0f;
							}
						}
						else
						{
							mEventUISinkCountRefreshDelta = 600.0f;
						}

						if (anIncCount > 0)
						{
							mCommunityEventInfo.SetUISinkCount(mCommunityEventInfo.GetUISinkCount() + anIncCount);
						}
					}
				}
				else if (mCommunityEventInfo.GetUISinkCount() > mCommunityEventInfo.GetSinkCount())
				{
					mCommunityEventInfo.SetUISinkCount(mCommunityEventInfo.GetSinkCount());
				}
			}
		}		

		/// <summary>
		/// Schedules reminders at half, quarter and one hour before the config's end, each only if
		/// that much time is still left. anEventLeftDuration holds the time elapsed since start.
		/// Example: a 24-hour event 6 hours in has 18 hours left, so the reminders fire after 6, 12
		/// and 17 hours.
		/// </summary>
		public void AddCommunityEventLocalNotification()
		{
			// cant add without server time, AddLocalNotification will not in itself will check server time.
			double aServerTime = SCGameTimeManager.Instance().GetCurrentTime();
			SCCommunityEventConfig aConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(mCommunityEventInfo.GetId());
			
			double aStartTime = aConfig.GetStartTime();//might be year 1970
			double anEndTime = aConfig.GetEndTime();
			
			double anEventTotalDuration = anEndTime - aStartTime;
			double anEventLeftDuration = aServerTime - aStartTime;
			double anEventDurationLeft = anEventTotalDuration - anEventLeftDuration;
			double anEventHalf = anEventTotalDuration/2;
			double anEventQuarter = anEventTotalDuration/4;
			double anHour = 60*60;
			string anHourToEnd = string.Empty;
			
			if (anEventDurationLeft > anEventHalf)
			{
				anHourToEnd = SCUtilities.GetStringForTime(anEventHalf);
				double aEventDurationNotificationBeforeFire = anEventDurationLeft - anEventHalf;
					string aLocalizedMessageKey = "LOC_NOTI_COMM_EVT_50_REM_TIM";
					string aLocalizedMessage = CLocalizationManager.Instance().GetLocalizedStringForKey(aLocalizedMessageKey);
					
					// GetLocalizedStringForKey returning the key unchanged is treated as a missing
					// string, and that reminder is skipped.
					if (aLocalizedMessage != aLocalizedMessageKey)
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(CUtilities.CStringWithFormat(aLocalizedMessage, anHourToEnd), aEventDurationNotificationBeforeFire, 0);
					}
			}
			
			if (anEventDurationLeft > anEventQuarter)
			{
				anHourToEnd = SCUtilities.GetStringForTime(anEventQuarter);
				double aEventDurationNotificationBeforeFire = anEventDurationLeft - anEventQuarter;
					string aLocalizedMessageKey = "LOC_NOTI_COMM_EVT_25_REM_TIM";
					string aLocalizedMessage = CLocalizationManager.Instance().GetLocalizedStringForKey(aLocalizedMessageKey);
					
					if (aLocalizedMessage != aLocalizedMessageKey)
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(CUtilities.CStringWithFormat(aLocalizedMessage, anHourToEnd), aEventDurationNotificationBeforeFire, 0);
					}
			}
			
			if (anEventDurationLeft > anHour)
			{
				anHourToEnd = SCUtilities.GetStringForTime(anHour);
				double aEventDurationNotificationBeforeFire = anEventDurationLeft - anHour;
					string aLocalizedMessageKey = "LOC_NOTI_COMM_EVT_1HR_REM_TIM";
					string aLocalizedMessage = CLocalizationManager.Instance().GetLocalizedStringForKey(aLocalizedMessageKey);
					
					if (aLocalizedMessage != aLocalizedMessageKey)
					{
						SCLocalNotificationManager.Instance.GenerateLocalNotification(CUtilities.CStringWithFormat(aLocalizedMessage, anHourToEnd), aEventDurationNotificationBeforeFire, 0);
					}
			}
		}

		//listen to gamecenter
		public void GameCenterAuthenticationDidChanged(object inObject)
		{
			// Copies the current Game Center id into the player's event entry after authentication
			// changes.
			mCommunityEventInfo.GetPlayerInfo().SetGCID(SCGameCenterManager.Instance.GameCenterID());
		}

		//listen to fb
		public void FacebookLoginDidComplete(object inObject)
		{
			// Copies the current Facebook user id into the player's event entry after login.
			mCommunityEventInfo.GetPlayerInfo().SetFBID(CFacebookHandler.SharedManager().GetUserID());
		}

		//as in title, the tutorial
		public void ShowCommunityTruckWithTutorial()
		{
			// Spawns the truck or board in the game scene and then starts the map tutorial step.
			SCUserInterfaceManager.Instance().GetGameScene().CreateCommunityTruckOrBoard();
			SCTutorialManager.Instance().ShowTutorialStep(TUTORIAL_COMMUNITY_EVENT_MAP);
		}

		//as in title, the tutorial
		public void CheckAndShowRewardCollectionTutorial()
		{
			// The reward collection tutorial starts only when a reward can be claimed, no dialog
			// with the event dialog tag exists, and no other tutorial is running.
			if (mCommunityEventInfo.CanClaimReward() && 
				(SCDialogManager.Instance.DoesDialogExists(TAG_USER_EVT_DIAG_SCREEN) == false) &&
				(SCTutorialManager.Instance().GetIsTutorialActive() == false))
			{
				SCTutorialManager.Instance().ShowTutorialStep(TUTORIAL_PURCHASE_COMMUNITY_EVENT_UPGRADE_ITEM);
			}
		}

		#endregion
	}
}
