/*
 * Keeps an on/off flag for each category of local notification, rebuilds the device's scheduled
 * notifications from game state, and saves the flags for a server. CreateAllLocalNotifications
 * clears every pending notification, then calls the game objects and managers behind each enabled
 * category so they schedule their own. Changing a flag sets a dirty mark. A save writes the flags
 * and records them as sent under a token, and UpdatedToServer clears that mark when the same token
 * comes back. One shared instance is reached through Instance.
 */
using System.Collections.Generic;

namespace StarChef
{
	public class SCLocalNotificationManager
	{
		
		/// <summary>
		/// These ids key the enable dictionary and are stored as notification_id when saved.
		/// Changing a value stops it matching states that were saved earlier.
		/// </summary>
		const string kSCLocalNotificationCookingStation = "LOC_NOTIF_COOK_COMPLETE";
		const string kSCLocalNotificationBackyard = "LOC_NOTIF_HARVEST";
		const string kSCLocalNotificationTerrainPlot = "LOC_NOTIF_TRN_UNLOCK";
		const string kSCLocalNotificationGoodiesRestock = "LOC_NOTIF_GOODY_RESTK";
		const string kSCLocalNotificationSingerStage = "LOC_NOTIF_SING_STG";
		const string kSCLocalNotificationWineCounter = "LOC_NOTIF_WINE_CTR";
		const string kSCLocalNotificationGeneral = "LOC_NOTIF_COM_BAK";
		const string kSCLocalNotificationCatering = "LOC_NOTIF_CATER";
		const string kSCLocalNotificationPoolParty = "LOC_NOTIF_POOL_PARTY";

		/// <summary>
		/// Holds only ids that were set or loaded; an id missing here counts as enabled.
		/// </summary>
		Dictionary<string, bool > mNotificationEnableList;
		List<string> mAllNotificationIds;


		bool mIsDataUpdated;
		bool mIsSentToServer;
		double mUpdateToken;

		List<double> mNotificationTimeList;

		static readonly SCLocalNotificationManager instance = new SCLocalNotificationManager ();
		public static SCLocalNotificationManager Instance {
			get {
				return instance;
			}
		}

		public SCLocalNotificationManager()
		{
			mNotificationEnableList = new Dictionary<string, bool>();
			mAllNotificationIds = new List<string>();
			SetAllLocalNotificationIds();
			mNotificationTimeList = new List<double>();
			mIsDataUpdated = false;
			mIsSentToServer = false;
		}

		~SCLocalNotificationManager ()
		{
			mNotificationEnableList.Clear();
			mAllNotificationIds.Clear();
			mNotificationTimeList.Clear();
		}

		/// <summary>
		/// The list order puts the general category last, which differs from the numbering in
		/// getIntIDForString.
		/// </summary>
		void SetAllLocalNotificationIds()
		{
			mAllNotificationIds.Add(kSCLocalNotificationCookingStation);
			mAllNotificationIds.Add(kSCLocalNotificationBackyard);
			mAllNotificationIds.Add(kSCLocalNotificationTerrainPlot);
			mAllNotificationIds.Add(kSCLocalNotificationGoodiesRestock);
			mAllNotificationIds.Add(kSCLocalNotificationSingerStage);
			mAllNotificationIds.Add(kSCLocalNotificationWineCounter);
			mAllNotificationIds.Add(kSCLocalNotificationCatering);
			mAllNotificationIds.Add(kSCLocalNotificationPoolParty);
			mAllNotificationIds.Add(kSCLocalNotificationGeneral);
		}

		/// <summary>
		/// Maps a category id to a fixed number by string comparison; for example,
		/// LOC_NOTIF_WINE_CTR gives 6. The pool party id has no branch, so it gives 0, as does any
		/// unknown string. A null argument throws, since CompareTo is called on it.
		/// </summary>
		public int getIntIDForString(string inID)
		{
			int retVal = 0;
			if(inID.CompareTo(kSCLocalNotificationCookingStation) == 0)
			{
				retVal = 1;
			}
			else if(inID.CompareTo(kSCLocalNotificationBackyard) == 0)
			{
				retVal = 2;
			}
			else if(inID.CompareTo(kSCLocalNotificationTerrainPlot) == 0)
			{
				retVal = 3;
			}
			else if(inID.CompareTo(kSCLocalNotificationGoodiesRestock) == 0)
			{
				retVal = 4;
			}
			else if(inID.CompareTo(kSCLocalNotificationSingerStage) == 0)
			{
				retVal = 5;
			}
			else if(inID.CompareTo(kSCLocalNotificationWineCounter) == 0)
			{
				retVal = 6;
			}
			else if(inID.CompareTo(kSCLocalNotificationGeneral) == 0)
			{
				retVal = 7;
			}
			else if(inID.CompareTo(kSCLocalNotificationCatering) == 0)
			{
				retVal = 8;
			}				

			return retVal;
		}

		/// <summary>
		/// Returns the manager's own list, not a copy, so a caller that changes it changes it for
		/// everyone.
		/// </summary>
		public List<string> GetAllLocalNotificationIds()
		{
			return mAllNotificationIds;
		}

		/// <summary>
		/// Marks the data dirty so the next save includes it. Turning a category off also raises a
		/// disable event, while turning it on only records the flag and leaves scheduling to the
		/// next CreateAllLocalNotifications.
		/// </summary>
		public void SetLocalNotificationStateWithId(string inId, bool inState)
		{
			mNotificationEnableList[inId] = inState;
			mIsDataUpdated = true;
			if(inState == false)
			{
				SCEventManager.Instance.SendLocalNotificationDisableEvent(inId);
			}
		}

		public bool GetLocalNotificationStateWithId(string inId)
		{
			bool retVal = true;
			if(mNotificationEnableList.ContainsKey(inId))
			{
				retVal = mNotificationEnableList[inId];
			}
			return retVal;
		}
			
		public void GenerateLocalNotification(string inMessageKey, double inTimeInSeconds, int inRepeatInterval = 0)
		{
			bool canNotify = true;

			if(canNotify)
			{
					// The delay is truncated to whole seconds, so 90.7 becomes 90, and every
					// notification is sent with id 0.
					LocalNotifications.SendNotification(0,(int)inTimeInSeconds, "Star Chef", inMessageKey);
			        mNotificationTimeList.Add(inTimeInSeconds);
			}
		}				

		public void CreateAllLocalNotifications()
		{			
			// Clearing first lets this run repeatedly without duplicates, since each category
			// reschedules from scratch. The clear still happens when the scene check below returns
			// early, which leaves nothing scheduled.
			LocalNotifications.clearAllNotification();

			Neuron.CRenderScene mainScene = Neuron.CSceneManager.Instance().SceneNamed("SCMainScene");

			if(mainScene == null || (mainScene != null && (mainScene.gameObject.GetComponent<SCMainScene>().GetTileMapScene() == null)))
			{
				return;
			}

			List<SCGameObject> cookingStations = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.eCookingStation, false);
			if(GetLocalNotificationStateWithId(kSCLocalNotificationCookingStation))
			{
				foreach(SCCookingStationObject cookingStation in cookingStations)
				{
					if(cookingStation != null)
					{
						cookingStation.AddAnyCookingStationLocalNotification();
					}
				}
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationBackyard))
			{
				SCBackYardManager.Instance.AddAnyBackYardLocalNotification();
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationTerrainPlot))
			{
				SCTerrainUnlockManager.Instance.AddAnyTerrainPlotRelatedLocalNotification();
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationGoodiesRestock))
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().AddAllUILocalNotification();
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationSingerStage))
			{
				List<SCGameObject> singerStages = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCSpecialSubTypes.eSCSpecial_MusicPlayer, false);

				foreach(SCSpecialObject singerStage in singerStages)
				{
					if(singerStage != null)
					{
						singerStage.AddAnySpecialObjectLocalNotification();
					}
				}
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationWineCounter))
			{
				List<SCGameObject> wineCounters = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCSpecialSubTypes.eSCSpecialTypeWineCounter, false);
				foreach(SCSpecialObject wineCounter in wineCounters)
				{
					if(wineCounter != null)
					{
						wineCounter.AddAnySpecialObjectLocalNotification();
					}
				}
			}

			// The general flag gates several unrelated schedulers: general reminders, sales
			// offers, booster packs, the in-app offer reminder, and the daily challenge and
			// calendar notifications.
			if(GetLocalNotificationStateWithId(kSCLocalNotificationGeneral))
			{
				SCGeneralLocalNotification.Instance.AddAnyGeneralNotifications();
				SCSalesManager.Instance.AddAnyOfferSalesNotification();

				SCUserBoosterPackInfo boosterPack = SCUserDetailsManager.Instance.GetBoosterPackInfo();
				if(boosterPack != null)
				{
					boosterPack.ScheduleLocalNotification();
				}

				SCOfferStore iapOffer = SCUserDetailsManager.Instance.GetInAppOfferInfo();
				if(iapOffer != null)
				{
					double startTime = SCUserDetailsManager.Instance.GetOfferStartTimeWithId(iapOffer.GetOfferStoreID());
					// Schedules a reminder for when a set percentage of the offer's duration
					// remains. With a duration of 86400, a percentage of 10 and 50000 seconds
					// left, the reminder point is 8640. Since 50000 exceeds it, the notification
					// fires in 41360 seconds and its text shows 8640 as a short time string.
					double remainingTime = startTime + iapOffer.GetOfferDuration() - SCGameTimeManager.Instance().GetCurrentTime();
					int nofifyingTime = (int)((long)(ulong)iapOffer.GetOfferDuration() * SCGameVariablesConfigManager.Instance().GetOfferRemainingNotifTimePercent()/100);
					if(remainingTime > nofifyingTime)
					{					
						string nofifyingRemainingTimeStr = SCUtilities.GetShortStringForTime(nofifyingTime);
						string notifyMessage = CLocalizationManager.Instance ().GetLocalizedStringForKey("LOC_NOTI_OFR_PCK_REM_TIM");
						// If the lookup returns the key unchanged, the text is treated as missing
						// and no notification is sent.
						if(notifyMessage != "LOC_NOTI_OFR_PCK_REM_TIM")
						{
							Instance.GenerateLocalNotification(Neuron.CUtilities.CStringWithFormat(notifyMessage, nofifyingRemainingTimeStr), (int)(remainingTime - nofifyingTime), 0);
						}
					}
				}

				SCDailyChallengeGoalManager.Instance.AddDailyChallengeGoalLocalNotification();
				// Goal notifications need an event on show, while the event start notification is
				// scheduled either way.
				if(SCDailyCalendarEventManager.Instance.IsShowingAnyDailyCalendarEvent())
				{
					SCDailyCalendarEventManager.Instance.AddDailyCalendarGoalLocalNotification();
				}
				SCDailyCalendarEventManager.Instance.AddDailyCalendarEventStartNotification();
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationCatering))
			{
				SCCateringOrderManager.Instance.AddAnyCateringNotifications();
			}

			if(GetLocalNotificationStateWithId(kSCLocalNotificationPoolParty))
			{
				SCPoolPartyManager.Instance.ScheduleLocalNotifications();
			}
				
		}

		public void SaveLocalNotificationsStateToJSONWriter(Dictionary <string, object>inWriter, bool inOnlyUpdated, double inToken)
		{
			// Writes when a flag changed, when an earlier write is still unacknowledged, or when
			// inOnlyUpdated is false. Only ids present in the dictionary are written. Afterwards
			// the data counts as sent under inToken until UpdatedToServer confirms it.
			if(mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
			{
				List<object> notificationList = new List<object>();
				foreach(KeyValuePair<string, bool> keyValue in mNotificationEnableList)
				{
					Dictionary<string, object> notification = new Dictionary<string, object>();
					notification["notification_id"] = keyValue.Key;
					notification["state"] = keyValue.Value;
					notificationList.Add(notification);
				}
				inWriter["local_notification_state"] = notificationList;
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		public void LoadSavedLocalNotificationsState(Dictionary<string, object> inJsonObject)
		{
			// Loaded entries overwrite or add flags without removing others, and loading does not
			// mark the data dirty.
			if(inJsonObject != null && inJsonObject.ContainsKey("local_notification_state"))
			{
				List<object> notificationList = inJsonObject["local_notification_state"] as List<object>;
				if(notificationList != null && notificationList.Count > 0)
				{
					for (int index = 0; index < notificationList.Count; ++index)
					{
						Dictionary<string, object> notification = notificationList[index] as Dictionary<string, object>;
						mNotificationEnableList[(string)notification["notification_id"]] = (bool)notification["state"];
					}
				}
			}
		}

		public void UpdatedToServer(double inToken)
		{
			if(mIsSentToServer)
			{
				// Both tokens are truncated to int before comparing, so 1234.2 and 1234.9 match. A
				// different token keeps the sent mark, so the next save writes the data again.
				if((int)inToken == (int)mUpdateToken)
				{
					mIsSentToServer = false;
				}
			}
		}

		public bool IsDataUpdated()
		{
			// True while a change is unsaved or a written copy still awaits acknowledgement.
			return (mIsDataUpdated || mIsSentToServer);
		}

	}


}
