/*
 * Tracks newsletters fetched from the server and the id of the last one the player viewed, and
 * signals unread ones through a game object. LoadNewsLettersFromServer posts a notes request,
 * throttled by an interval and sent only in the player's own scene.
 * NewsLetterInfoRequestDidComplete replaces mNewsLetters with the parsed reply, sorts it by id and
 * schedules CheckAndUpdateGameObjectForNewsLetters. The last-viewed id round-trips under ns_v_info
 * through LoadSavedNewsLetterInfo and SaveNewsLetterInfo. SCGameObjectInfo only holds an object
 * id, region and layer.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

using Neuron;

namespace StarChef
{
	public class SCNewsLetterManager
	{
		private double mLastViewedNewsId;
		private double mLastCheckTime;
		private List<SCNewsLetter> mNewsLetters;
		private bool mIsDataLoaded;

		public SCNewsLetterManager()
		{
			mLastViewedNewsId = 0.0;
			mIsDataLoaded = false;
			mLastCheckTime = 0.0;
			mNewsLetters = new List<SCNewsLetter> ();
		}
		
		public List<SCNewsLetter> GetNewsLetters()
		{
			return mNewsLetters;
		}
	
		private double GetLastReadNewsId()
		{
			return mLastViewedNewsId;
		}
		
		public void SetLastReadNewsId(double inValue)
		{
			mLastViewedNewsId = inValue;
		}
		
		private static SCNewsLetterManager instance;

		public static SCNewsLetterManager Instance {
			get {
				if (instance == null) {
					instance = new SCNewsLetterManager ();
				}
				return instance;
			}
		}
		
		/// <summary>
		/// The finalizer detaches this object from network callbacks and empties the list.
		/// </summary>
		~SCNewsLetterManager ()
		{
			SCNetworkInterface.Instance ().RemoveAllSectorsForTarget (this);
			mNewsLetters.Clear (); 
		}

		public void LoadNewsLettersFromServer()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) {
				int lNewsLetterUpdateInterval = SCGameVariablesConfigManager.Instance().GetNewsLetterUpdateInterval();
				double lCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
				// mLastCheckTime starts at 0, so an early call sends a request. After that,
				// requests wait until the interval passes: a last check of 1000 with interval 300
				// blocks them until after 1300. The check time is stored before posting, so a
				// failed request also waits a full interval.
				double lNextCheckTime = mLastCheckTime + lNewsLetterUpdateInterval;
				
				if (lNextCheckTime < lCurrentTime) {
					mLastCheckTime = lCurrentTime;
					Dictionary<string,object> lMessageObject = new Dictionary<string,object>();
					SCNetworkInterface.Instance().PostRequest(lMessageObject, SC_MESSAGE_TYPE.SCM_GET_NOTES_FROM_SERVER,
								this, NewsLetterInfoRequestDidStart, NewsLetterInfoRequestDidComplete, NewsLetterInfoRequestDidFail, true);
				}
			}
		}
		
		/// <summary>
		/// mLastViewedNewsId stays unchanged when inJsonValue is not a dictionary, when ns_v_info
		/// or ns_last_v_id is missing, or when the value is null.
		/// </summary>
		public void LoadSavedNewsLetterInfo(object inJsonValue)
		{
			Dictionary<string,object> lSceneInfoNode = inJsonValue as Dictionary<string,object>;
			if ((mIsDataLoaded == false) && (lSceneInfoNode != null)) {
				if (lSceneInfoNode.ContainsKey("ns_v_info")) {
					Dictionary<string,object> lRecipeNode = lSceneInfoNode["ns_v_info"] as Dictionary<string,object>;
					if (lRecipeNode.ContainsKey("ns_last_v_id") && lRecipeNode["ns_last_v_id"] != null) {
						mLastViewedNewsId = double.Parse(lRecipeNode["ns_last_v_id"].ToString());
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the id under ns_v_info. Dictionary.Add throws if inWriter already holds that key.
		/// </summary>
		public void SaveNewsLetterInfo(Dictionary<string,object> inWriter, bool inOnlyUpdated, double inToken)
		{
			Dictionary<string,object> lCurrentWriter = new Dictionary<string,object>();
			lCurrentWriter.Add("ns_last_v_id", mLastViewedNewsId);
			inWriter.Add("ns_v_info", lCurrentWriter);
		}
		
		public void NewsLetterInfoRequestDidStart(object inObject)
		{
		}
		
		public void NewsLetterInfoRequestDidComplete(object inObject)
		{
			Dictionary<string,object> lDictionary = inObject as Dictionary<string,object>;
			if (lDictionary.ContainsKey("message_type")) {
				int lMessageType = System.Convert.ToInt32(lDictionary["message_type"]);
				Dictionary<string,object> lMessageData = lDictionary["message_data"] as Dictionary<string,object>;
				if (lMessageData.ContainsKey("status")) {
					int lStatus = System.Convert.ToInt32(lMessageData["status"]);
					if (lStatus == (int)SC_MESSAGE_STATUS.SC_STATUS_SUCCESS) {
						switch ((SC_MESSAGE_TYPE)lMessageType) {
						// Replies are matched as SCR_GET_NOTES_FROM_SERVER, although the request
						// is posted as SCM_GET_NOTES_FROM_SERVER. Other types and non-success
						// statuses are ignored.
						case SC_MESSAGE_TYPE.SCR_GET_NOTES_FROM_SERVER:
							{
								if (lMessageData.ContainsKey ("notes")) {
									// The list is cleared only when the reply has a notes key, and
									// is then rebuilt entirely. Fields that are absent or null in
									// a note keep SCNewsLetter's defaults.
									mNewsLetters.Clear();
									List<object> lNewsLetters = lMessageData ["notes"] as List<object>;
									for (int lIndex = 0; lIndex < lNewsLetters.Count; lIndex++) {
										Dictionary<string,object> lLetterJson = lNewsLetters [lIndex] as Dictionary<string,object>;
										SCNewsLetter lLetter = new SCNewsLetter ();
										if (lLetterJson.ContainsKey("n_id") && lLetterJson ["n_id"] != null) {
											lLetter.mNsId = System.Convert.ToDouble (lLetterJson ["n_id"]);
										}
										if (lLetterJson.ContainsKey("n_hdr") && lLetterJson ["n_hdr"] != null) {
											lLetter.mNsHeader = lLetterJson ["n_hdr"] as string;
										}
										if (lLetterJson.ContainsKey("n_desc") && lLetterJson ["n_desc"] != null) {
											lLetter.mNsDesc = lLetterJson ["n_desc"] as string;
										}
										if (lLetterJson.ContainsKey("n_act") && lLetterJson ["n_act"] != null) {
											lLetter.mNsAction = lLetterJson ["n_act"] as string;
										}
										if (lLetterJson.ContainsKey("n_icon") && lLetterJson ["n_icon"] != null) {
											lLetter.mNsIconImage = lLetterJson ["n_icon"] as string;
										}
										if (lLetterJson.ContainsKey("n_act_vals")) {
											List<object> lLinksJson = lLetterJson["n_act_vals"] as List<object>;
											lLetter.mNsLinks = new List<string>();
											for (int lLinkIndex = 0; lLinkIndex < lLinksJson.Count; lLinkIndex ++) {
												lLetter.mNsLinks.Add(lLinksJson[lLinkIndex].ToString());
											}
										}
										mNewsLetters.Add(lLetter);	
									}
									// Sorted in ascending order of mNsId.
									mNewsLetters.Sort( (SCNewsLetter l1, SCNewsLetter l2) => l1.mNsId.CompareTo(l2.mNsId));
									
									// The game object check runs after a delay of 2f through
									// CTimeManager rather than straight away.
									CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndUpdateGameObjectForNewsLetters), this, 2f);
								}
								break;
							}
						default:
							{
								break;
							}
							
						}
					}
				}
			}
		}
		
		public void NewsLetterInfoRequestDidFail(object inObject)
		{
		}
		
		/// <summary>
		/// Starts the running state of the first game object with entity id 10106 when the newest
		/// id from GetLatestNewsLetterId exceeds the last viewed one. Nothing happens outside the
		/// player's own scene or when no such object exists.
		/// </summary>
		public void CheckAndUpdateGameObjectForNewsLetters()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf) {
				
				double lLatestNewId = GetLatestNewsLetterId();
				double lLastReadNewsId = GetLastReadNewsId();
				List<SCGameObject> lGameObjects =  SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10106u);
				if (lGameObjects.Count > 0) {
					SCGameObject lGameObject = lGameObjects[0]; 
					if ((lGameObject != null) && (lLatestNewId > lLastReadNewsId)) {
						lGameObject.GotoRunningState("loop", "end");
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the highest id among newsletters with a non-null action, or 0 when there are
		/// none. For example, 3 without an action, 5 and 4 give 5.
		/// </summary>
		public double GetLatestNewsLetterId()
		{
			double lLatestNewsLetterId = 0.0;
			foreach(SCNewsLetter lNewsletter in mNewsLetters) {
				if ((lNewsletter.mNsAction != null) && (lLatestNewsLetterId < lNewsletter.mNsId)) {
					lLatestNewsLetterId = lNewsletter.mNsId;
				}
			}
			
			return lLatestNewsLetterId;
		}
	}
	
	public class SCGameObjectInfo
	{
		public uint mObjectID;
		public uint mRegion;
		public SCGameObjectLayer mLayer;

		public SCGameObjectInfo ()
		{
		}
	}
}
