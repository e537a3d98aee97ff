/*
 * Keeps the game's gzip config files in step with the server and then feeds their JSON into the
 * per-feature config managers. CheckIntegrirty compares each local file's MD5 digest with the
 * digest the server sent, and collects the keys that differ in mNeededConfigs.
 * RequestForGameConfig posts those keys with the segment group and schema id. Its callbacks write
 * the base64-decoded payloads under the caches directory and then call LoadGameConfigFromFile,
 * which inflates, deserializes and hands out every file. LoadGameConfig chooses between the
 * network path and reading the local files directly, and mIsGameConfigLoaded lets repeat calls
 * skip straight to scheduling the tile map scene's completion selector.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef {
	public class SCGameConfigManager {
		/// <summary>
		/// Server keys (column 1 of the path maps, or a bare language name) whose local digest did
		/// not match the server digest. CheckIntegrirty fills it and RequestForGameConfig sends and
		/// empties it. NeedsConfigUpdate is true whenever it has any entry.
		/// </summary>
		protected List<string> mNeededConfigs;
		
		protected double mConfigVersion;

		/// <summary>
		/// Sent as "group" in the config request; stays 0 until SetInAppSegGroupId is called.
		/// </summary>
		protected int mSegGroupId;

		/// <summary>
		/// Sent as "schema" in the config request. After every file load it is compared with the
		/// "config_id" PlayerPrefs value to decide whether a config selection event is sent.
		/// </summary>
		protected int mConfigId;

		/// <summary>
		/// Becomes true only at the end of LoadGameConfigFromFile. Once set, LoadGameConfig and
		/// RequestForGameConfig no longer reread files when nothing is needed; they only schedule
		/// the completion selector.
		/// </summary>
		protected bool mIsGameConfigLoaded;
		
		/// <summary>
		/// Forces LoadAndExtractLocalization during the next file load. It is set when a language
		/// payload is written, or when the extracted Localization.json is missing.
		/// </summary>
		protected bool mIsLocalizationLoadNeeded;
		
		/// <summary>
		/// Each row pairs a file path, written with a leading slash, with the key that names that
		/// file both in the server digest dictionary and in the returned game_config payload.
		/// LoadGameConfigFromFile reads files through its own literal paths, so a row here governs
		/// only checking, downloading and deletion.
		/// </summary>
		protected string[,] kConfigPathMaps;
		
		/// <summary>
		/// A single row in the same [path, key] layout, kept apart because the path depends on the
		/// device type.
		/// </summary>
		protected string[,] kTextDetailsMap;
		
		private static SCGameConfigManager _instance;
		
		public SCGameConfigManager() {
			// Column 0 is appended to the caches directory when writing and stripped of its first
			// character when hashing, so every path must keep its leading slash.
			kConfigPathMaps = new string[,] {
				{"/assets/config/virtual_items.gz", "virtual_items"},
				{"/assets/config/terrain_plots.gz", "terrain_plots"},
				{"/assets/config/level_data.gz", "level_details"},
				{"/assets/config/tutorial_data.gz", "tutorial_details"},
				{"/assets/config/inapp_data.gz", "inapp_details"},
				{"/assets/config/config_variables.gz", "variable_details"},
				{"/assets/config/star_ratings_data.gz", "star_ratings"},
				{"/assets/config/collectibles_data.gz", "collectible_details"},
				{"/assets/config/traffic_data.gz", "traffic_details"},
				{"/assets/config/example1.gz", "bot1_profile"},
				{"/assets/config/bot_info.gz", "bot_details"},
				{"/assets/config/social_info.gz", "social_info"},
				{"/assets/config/gc_achievement_info.gz", "gc_achievement_info"},
				
				{"/assets/config/cuisine_intro_conf.gz", "cuisine_dialogs"},
				{"/assets/config/chef_store_info.gz", "chef_store_info"},
				{"/assets/config/order_now_info.gz", "order_now"},
				{"/assets/config/daily_login_info.gz", "daily_login"},
				{"/assets/config/fest_rwd_info.gz", "fest_rwd"},
				{"/assets/config/catering_order_info.gz", "catering_order"},
				{"/assets/config/notif_infos.gz", "notif_infs"},
				{"/assets/config/wine_ctr_info.gz", "wine_counter_fill_info"},
				{"/assets/config/shr_infos.gz", "shr_infs"},
				{"/assets/config/evnt_infos.gz", "evnt_infs"},
				{"/assets/config/ch_infos.gz", "chf_hat_infs"},
				
				{"/assets/config/watch_cfg_info.gz", "watch_cfg_info"},
				{"/assets/config/misc_infos.gz", "misc_infs"},
				{"/assets/config/ftn_infos.gz", "ftn_ht"},
				{"/assets/config/pp_infos.gz", "pl_pty_infs"},
				
				{"/assets/config/spl_evnt_goal_infos.gz", "spl_evnt_goal"},
				{"/assets/config/daily_challenge_goal_infos.gz", "daily_challenge_goal"},
				{"/assets/config/cal_evnt_infos.gz", "cal_evnt_info"},
				{"/assets/config/com_evt_infos.gz", "cte_is"},
			};
			mConfigVersion = 0;
			
			mIsGameConfigLoaded = false;
	
			mNeededConfigs = new List<string>();
			// Default schema id, used until SetConfigId replaces it.
			mConfigId = 2;
			mIsLocalizationLoadNeeded = false;
			mSegGroupId = 0;
			
			// Only the path varies by device: an iPad gets the ipad text file, every other device
			// type gets the iphone one. The server key stays "text_details" either way.
			kTextDetailsMap = new string[1,2];
			kTextDetailsMap[0,1] = "text_details";
			kTextDetailsMap[0,0] = "/assets/config/text_data_ipad.gz";
			if (SCUtilities.GetDeviceType() != (int)SCDeviceType.iPad) {
				kTextDetailsMap[0,0] = "/assets/config/text_data_iphone.gz";
			}
		}
		
		/// <summary>
		/// Created lazily on first call, and every caller then shares the same table and pending
		/// list.
		/// </summary>
		public static SCGameConfigManager Instance() {
			if (_instance == null) {
				_instance = new SCGameConfigManager();
			}
			return _instance;
		}
		
		public bool IsGameConfigLoaded() {
			return mIsGameConfigLoaded;
		}
		
		public bool NeedsConfigUpdate() {
			return (mNeededConfigs.Count > 0);
		}
		
		/// <summary>
		/// TrimExcess after Clear also drops the list's spare capacity, not just its entries.
		/// </summary>
		public void ClearConfigCheck() {
			mNeededConfigs.Clear();
			mNeededConfigs.TrimExcess();
		}

		public void SetInAppSegGroupId(int inId) {
			mSegGroupId = inId;
		}

		public int GetInAppSegGroupId() {
			return mSegGroupId;
		}

		public void SetConfigId(int inId) {
			mConfigId = inId;
		}

		public int GetConfigId() {
			return mConfigId;
		}
		/// <summary>
		/// Rebuilds the pending list from a dictionary of server digests keyed like column 1 of the
		/// path maps. A null dictionary leaves the previous list untouched. A key missing from the
		/// dictionary leaves the server digest empty, so the comparison turns on the local digest
		/// alone.
		/// </summary>
		public void CheckIntegrirty (Dictionary<string, object> inJsonValue)
		{
			if(inJsonValue!=null)
			{
				mNeededConfigs.Clear();
				mNeededConfigs.TrimExcess();
				string aMd5FromFile = string.Empty;
				string aMd5FromServer = string.Empty;
				for (int i = 0; i < kConfigPathMaps.GetLength(0); i++)
				{
					// Reset on each row so a digest read for an earlier key never stands in for a
					// later, missing key.
					aMd5FromServer = string.Empty;
					string aPath = (string)kConfigPathMaps.GetValue(i,0);
					// Substring(1) turns "/assets/config/x.gz" into the relative
					// "assets/config/x.gz" that the digest helper is given.
					aMd5FromFile = SCUtilities.GetMD5DigestForFileAtPath(aPath.Substring(1));
					if (inJsonValue.ContainsKey((string)kConfigPathMaps.GetValue(i,1)))
					{
						aMd5FromServer = inJsonValue[(string)kConfigPathMaps.GetValue(i,1)] as string;
					}
					if (aMd5FromServer != aMd5FromFile) {
						mNeededConfigs.Add((string)kConfigPathMaps.GetValue(i,1));
					}	
				}
			
				//Do the same check for text details
				string aTextFilePath = (string)kTextDetailsMap.GetValue(0,0);
				aMd5FromFile = SCUtilities.GetMD5DigestForFileAtPath(aTextFilePath.Substring(1));
				if (inJsonValue.ContainsKey((string)kTextDetailsMap.GetValue(0,1))) {
					aMd5FromServer = inJsonValue[(string)kTextDetailsMap.GetValue(0,1)] as string;
				}
				if (aMd5FromServer != aMd5FromFile) {
					mNeededConfigs.Add((string)kTextDetailsMap.GetValue(0,1));
				}
			
				//Do the same check for the language file
				string language = SCUtilities.GetSelectedLanguage();
				// This path is built without a leading slash, so it goes to the digest helper as
				// is. The server digest and the pending entry both use the bare language name as
				// the key.
				string aLanguagePath = "assets/config/language_"+language+".gz";
				aMd5FromFile = SCUtilities.GetMD5DigestForFileAtPath(aLanguagePath);
				if (inJsonValue.ContainsKey(language)) {
					aMd5FromServer = inJsonValue[language] as string;
				}
				if (aMd5FromServer != aMd5FromFile) {
					mNeededConfigs.Add(language);
				}
			}

		}
		
		/// <summary>
		/// Only the rows of kConfigPathMaps are removed; the text file and the language file stay
		/// on disk. Each path is handed both to the utility remover and to File.Delete.
		/// </summary>
		public void RemoveAllConfigs()
		{
			for (int i = 0; i < kConfigPathMaps.GetLength(0); i++)
			{
				string aPath = CPathUtilities.GetEffectivePathForPath((string)kConfigPathMaps.GetValue(i,0));
				SCUtilities.RemoveFileAtPath(aPath);
				System.IO.File.Delete(aPath);
			}
		}
		/// <summary>
		/// With a local save and no reachable server, the game config comes from disk, or from
		/// memory when it is already loaded. In every other case the server is asked, and
		/// RequestForGameConfig still falls back to disk when nothing is pending.
		/// </summary>
		public void LoadGameConfig() {
			
			if (SCGameTimeManager.Instance().IsInLocalSave() 
				&& !SCNetworkInterface.Instance().IsServerReachable()) {
				if (!mIsGameConfigLoaded) {
					LoadGameConfigFromFile();
				} else {
					//Send the messgage of game config loaded
					CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene() , 0.2f);
				}
			}
			else {
				RequestForGameConfig();
			}
		}
		
		/// <summary>
		/// Only the keys found by CheckIntegrirty are requested, so call that first; with an empty
		/// list no request is made at all.
		/// </summary>
		public void RequestForGameConfig() {		
			if (mNeededConfigs.Count > 0) {
				Dictionary<string, object> kParam = new Dictionary<string, object>();
				// The keys are copied into a fresh list because the pending list is cleared right
				// after posting. Passing the same list would let the request parameters be emptied
				// along with it.
				List<string> aNeededConfigs = new List<string>();
				for (int i = 0; i < mNeededConfigs.Count; i++) {
					aNeededConfigs.Add(mNeededConfigs[i]);
				}
				kParam.Add("required_configs", aNeededConfigs);
				kParam.Add("group", mSegGroupId);
				kParam.Add("schema", mConfigId);
				
				// The start callback advances the loading screen. Both completion and failure end
				// in LoadGameConfigFromFile, so loading goes on with whatever files are on disk.
				SCNetworkInterface.Instance().PostRequest(kParam, SC_MESSAGE_TYPE.SCM_GAME_SETTINGS,
					this, GameConfigRequestDidStart, GameConfigRequestDidComplete, GameConfigRequestDidFail, true);
				mNeededConfigs.Clear();
				mNeededConfigs.TrimExcess();
			}
			else {
				if (!mIsGameConfigLoaded) {
					LoadGameConfigFromFile();
				} else {
					//Send the messgage of game config loaded
					CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene() , 0.2f);
				}
			}
		}
		
		/// <summary>
		/// Expects a dictionary whose "message_data" holds "game_config", a map from server key to
		/// a base64 string of the gzip file. Each matching payload overwrites its file under the
		/// caches directory, and the method always finishes by loading from file, even when nothing
		/// was written.
		/// </summary>
		public void GameConfigRequestDidComplete(System.Object inObject) {
			Dictionary<string, object> aRecvMsg = inObject as Dictionary<string, object>;
			
			if (aRecvMsg.ContainsKey("message_data"))
			{
					// test.txt serves only as a marker. If it is absent, the config directory is
					// created before any file is written into it.
					string fileExistsCheck = CPathUtilities.GetApplicationLibraryCachesDirectory()+ "/assets/config/test.txt";
					if (!CPathUtilities.IsFileExistsAtPath(fileExistsCheck))
					{
						CPathUtilities.CreateDirectory(CPathUtilities.GetApplicationLibraryCachesDirectory() + "/assets/config",true);
					}

					Dictionary<string, object> message_data = aRecvMsg["message_data"] as Dictionary<string, object>;
					
					if (message_data.ContainsKey("game_config")) {
						Dictionary<string, object> aConfigDetails = message_data["game_config"] as Dictionary<string, object>;
					
						if (aConfigDetails != null) {
							string aDocumentDir = CPathUtilities.GetApplicationLibraryCachesDirectory();
							//Do this for all the game configs like collectibles, store etc
							for (int i = 0; i < kConfigPathMaps.GetLength(0); i++) {
							
								// Keys that are absent or null are skipped, so the existing local
								// copy of that file is kept.
								if (aConfigDetails.ContainsKey(kConfigPathMaps[i, 1])
									&& aConfigDetails[kConfigPathMaps[i,1]] != null) {
									string aConfigString = aConfigDetails[kConfigPathMaps[i,1]] as string;
									byte[] aConfigData = SCUtilities.Base64DecodeToByte(aConfigString);
									
									// Column 0 starts with a slash, so plain concatenation with
									// the caches directory yields a valid path.
									string aConfigPath = aDocumentDir + kConfigPathMaps[i,0];
									System.IO.File.WriteAllBytes(aConfigPath, aConfigData);
								}
							}
						
							//Save the text bands
							if (aConfigDetails.ContainsKey(kTextDetailsMap[0,1])
								&& aConfigDetails[kTextDetailsMap[0,1]] != null) {
								string aConfigString = aConfigDetails[kTextDetailsMap[0,1]] as string;
								byte[] aConfigData = SCUtilities.Base64DecodeToByte(aConfigString);
								
								string aConfigPath = aDocumentDir + kTextDetailsMap[0,0];
								System.IO.File.WriteAllBytes(aConfigPath, aConfigData);
							}
						
							//Save the Language config, if it is updated
							string aLanguage = SCUtilities.GetSelectedLanguage();
							// Same name pattern that CheckIntegrirty hashes, but with a leading
							// slash for concatenation.
							string aConfigPath1 = "/assets/config/language_"+aLanguage+".gz";
							if (aConfigDetails.ContainsKey(aLanguage)
								&& aConfigDetails[aLanguage] != null) {
								string aConfigString = aConfigDetails[aLanguage] as string;
								byte[] aConfigData = SCUtilities.Base64DecodeToByte(aConfigString);
							
								string aConfigPath = aDocumentDir + aConfigPath1;
								System.IO.File.WriteAllBytes(aConfigPath, aConfigData);
								// A new language file must be extracted again, so the next file
								// load runs LoadAndExtractLocalization.
								mIsLocalizationLoadNeeded = true;
							}

						}
					}
			}
			
			LoadGameConfigFromFile();	
		}
	
			
		/// <summary>
		/// A failed request still leads to a full load from the files already on disk.
		/// </summary>
		public void GameConfigRequestDidFail(System.Object inObject) {
			LoadGameConfigFromFile();
		}

		public void GameConfigRequestDidStart(System.Object inObject)
		{
			// Looks up SCMainScene on the current scene object and moves its loading stage to the
			// config request step.
			CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageRequestConfig);
		}

		/// <summary>
		/// Returns the inflated text of a gzip bundle. The result starts empty, so a missing file
		/// yields an empty string. When useBundleData is set, the path
		/// resolves to the shipped copy instead of the effective path.
		/// </summary>
		private string GET_CONTENT(string path, bool useBundleData = false)
		{
			string str = "";
			string effectivePath = CPathUtilities.GetEffectivePathForPath(path);
			if (useBundleData) {
				effectivePath							 = CPathUtilities.GetFullPathForPath(path);
			}
			
			byte[] compressedBytes         = CFileManager.GetFileContentAsByteArray(effectivePath);
			
			if(compressedBytes !=null)
			{
				bool isDecompressed = SCUtilities.GzipInflate (compressedBytes, out str);
				if(!isDecompressed)
				{
					DebugLog.Log(string.Format("Uncompress error occured for {0}", path));
				}
			}
			return str;
		}


		/// <summary>
		/// Each file is read and dispatched independently. An empty result is only logged, which
		/// leaves that manager uninitialized while the rest still load. Each cast must match the
		/// JSON's top level (array to List, object to Dictionary); a mismatch throws
		/// InvalidCastException and stops every later step, including the completion callback.
		/// </summary>
		public void LoadGameConfigFromFile() {
			CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageReadConfig);
			string aContent = "";
				
			//Load virtual item details
			aContent = GET_CONTENT("assets/config/virtual_items.gz");
			if (aContent.Length > 0) {
				List<object> aItemJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCGameEntityManager.Instance.InitFromJSON(aItemJson);
			} else {
				DebugLog.Log(string.Format("Error : ...Loading Virtual item details from JSON...."));
			}
			
			//Load terrain details
			aContent = GET_CONTENT("assets/config/terrain_plots.gz");
			if (aContent.Length > 0) {
				List<object> aTerrainJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCTerrainPlotConfigManager.Instance().InitFromJSON(aTerrainJson);
			} else {
				DebugLog.Log(string.Format("Error : ...Loading Terrain details from JSON.... \n"));
			}
			
			//Load Level details
			aContent = GET_CONTENT("assets/config/level_data.gz");
			if (aContent.Length > 0) {
				List<object> aLevelJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCGameLevelConfigManager.Instance().InitFromJSON(aLevelJson);
			} else {
				DebugLog.Log(string.Format("Error : ...Loading Tlevel details from JSON.... \n"));
			}
			
			//Load Tutotrial details
			
			aContent = GET_CONTENT("assets/config/tutorial_data.gz");
				
			if (aContent.Length > 0) {
				List<object> aTutorialJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCTutorialManager.Instance().InitFromJSON(aTutorialJson);
			} else {
				DebugLog.Log(string.Format("Error : ...Loading tutorial details from JSON.... \n"));
			}
		
			
			//Load Misc game variable details
			aContent = GET_CONTENT("assets/config/config_variables.gz");
				
			if (aContent.Length > 0) {
				// One variables file feeds two managers: game variables and the language manager.
				Dictionary<string, object> aLevelJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCGameVariablesConfigManager.Instance().InitFromJSON(aLevelJson);
				SCLanguageConfigManager.Instance().InitFromJSON(aLevelJson);
				
			}
			else {
				DebugLog.Log(string.Format("Error : ...Loading game variables config from JSON.... \n"));
			}
			
			//Load star rating variables
			aContent = GET_CONTENT("assets/config/star_ratings_data.gz");
				
			if (aContent.Length > 0) {
				List<object> aStarJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCStarRatingConfigManager.Instance().InitFromJSON(aStarJson);
			}
			else {
				DebugLog.Log(string.Format("Error : ...Loading star rating config details from JSON.... \n"));
			}
			
			//Load text Details from JSON
			string aTextFilePath = "assets/config/text_data_ipad.gz";
			if (SCUtilities.GetDeviceType() != (int)SCDeviceType.iPad) {
				aTextFilePath = "assets/config/text_data_iphone.gz";
			}
			
			aContent =	GET_CONTENT(aTextFilePath);
			
			if (aContent.Length > 0) {
				List<object> aTextJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCTextConfigManager.Instance().InitFromJSON(aTextJson);
			} else {
				DebugLog.Log(string.Format("Error : ...Loading text config details from JSON.... \n"));
			}
			
			//Load localization details from JSON
			//Load localization details from Documents folder
			if (!mIsLocalizationLoadNeeded) {
			
				string aLocalizationJsonPath = CPathUtilities.GetFullPathForPathFromDocumentDirectory("en.lproj/Localization.json");
				
				if (!CPathUtilities.IsFileExistsAtPath(aLocalizationJsonPath)) {
					mIsLocalizationLoadNeeded = true;
				}
			}
		
			// Extraction has to come before LoadLocalizationForCurrentLanguage so that call sees
			// the freshly extracted text.
			if (mIsLocalizationLoadNeeded) {
				string aSelectedLanguage = SCUtilities.GetSelectedLanguage();
				LoadAndExtractLocalization(aSelectedLanguage);
			}
			
			//Load the localization for current language
			SCTextConfigManager.Instance().LoadLocalizationForCurrentLanguage();
						
			//Load Collectibles Text Details
			
			aContent = GET_CONTENT("assets/config/collectibles_data.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aCollectiblesJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCCollectiblesConfigManager.Instance().InitFromJSON(aCollectiblesJson);
			}
			else {
				DebugLog.Log("Error : ...Loading collectibles config details from JSON....");
			}
			
			
			//Load Traffic Details
			aContent = GET_CONTENT("assets/config/traffic_data.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aTrafficJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCTrafficDetailsConfigManager.Instance.InitFromJSON(aTrafficJson);
			}
			else {
				DebugLog.Log("Error : ...Loading traffic config details from JSON....");
			}
			
			//Load Store Details
			aContent = GET_CONTENT("assets/config/inapp_data.gz");
				
			// The in-app file is one dictionary shared by ten consumers: five store and offer
			// managers, the IAP interface, and the in-app, sale, VIP and luxury managers.
			if (aContent.Length > 0) {
				Dictionary<string, object> aInAppJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCCoinStoreConfigManager.Instance.InitFromJSON(aInAppJson);
				SCCashStoreConfigManager.Instance.InitFromJSON(aInAppJson);
				SCGoodieStoreConfigManager.Instance.InitFromJSON(aInAppJson);
				SCChefHatsStoreConfigManager.Instance.InitFromJSON(aInAppJson);
				SCInAppOfferConfigManager.Instance.InitFromJSON(aInAppJson);
				IAPInterface.SharedInstance().InitFromJSON(aInAppJson);
				SCInAppConfigManager.Instance.LoadFromJson(aInAppJson);
				SCSaleInfoConfigManager.Instance.LoadFromJson(aInAppJson);
				SCVIPConfigManager.Instance().LoadFromJson(aInAppJson);
				SCPlayInLuxuryManager.Instance().LoadFromJson(aInAppJson);
				
			}
			else {
				DebugLog.Log(string.Format("nError : ...Loading traffic config details from JSON...."));
			}
			
			//Load Bots Details
			
			aContent = GET_CONTENT("assets/config/bot_info.gz");
				
			if (aContent.Length > 0) {
				List<object> aBotlistJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCBotConfigManager.Instance().InitFromJSON(aBotlistJson);
			}
			else {
				DebugLog.Log("Error : ...Loading bot data from JSON....");
			}
			
			
			//Load Social Details
			aContent = GET_CONTENT("assets/config/social_info.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aSocialJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCSocialConfigManager.Instance.InitFromJSON(aSocialJson);
			}
			else {
				DebugLog.Log("Error : ...Loading Social data from JSON....");
			}
			
			//Load Game Center Synch data
			aContent = GET_CONTENT("assets/config/gc_achievement_info.gz");
			
			if (aContent.Length > 0) {
				Dictionary<string, object> aGCJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCGameCenterConfig.Instance.InitFromJSON(aGCJson);
			} else {
				DebugLog.Log("Error : ...Loading game center achievement data from JSON....");
			}
			
			//Load cuisine intro dialogs
			aContent = GET_CONTENT("assets/config/cuisine_intro_conf.gz");
				
			if (aContent.Length > 0) {
				List<object> aJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCCuisineIntroConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading cuisine intro diaolog data from JSON....");
			}
			
			//Load Store data
			aContent = GET_CONTENT("assets/config/chef_store_info.gz");
				
			if (aContent.Length > 0) {
				// The chef store file also initializes the food truck manager from the same
				// dictionary.
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCChefStoreConfigManager.Instance.InitFromJSON(aJson);
				SCFoodTruckConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading chef store config details from JSON....");
			}
			
			//Load Order Now Data
			aContent = GET_CONTENT("assets/config/order_now_info.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCOrderNowConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading order now data from JSON....");
			}
			
			//Load Daily Login Event Data
			aContent = GET_CONTENT("assets/config/daily_login_info.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCDailyLoginConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading daily login data from JSON....");
			}
			
			//Load Festive  Event Reward Data
			aContent = GET_CONTENT("assets/config/fest_rwd_info.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCFestiveRewardConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading festive reward data from JSON....");
			}
			
			
			aContent = GET_CONTENT("assets/config/catering_order_info.gz");
				
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCCateringOrderConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading catering order data from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/notif_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCLocalNotifConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading notification infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/wine_ctr_info.gz");
			if (aContent.Length > 0) {
				List<object> aJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCWineCounterFillInfoManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading wine counter infos from JSON....");
			}

			aContent = GET_CONTENT("assets/config/shr_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCShareConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading share infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/evnt_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCEventConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading event infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/ch_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCChefHatsConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading chefhats infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/watch_cfg_info.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCVideoRewardConfigManager.Instance().LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("\nError : ...Loading chefhats infos from JSON....");
			}


						
			aContent = GET_CONTENT("assets/config/misc_infos.gz");
			if (aContent.Length > 0) {
				// The misc file feeds both the probability manager and the ad manager.
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCProbabilityConfigManager.Instance.LoadFromJson(aJson);
				SCAdConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading misc infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/ftn_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCFortuneHutConfigManager.Instance.LoadFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading fortune infos from JSON....");
			}
			
			aContent = GET_CONTENT("assets/config/pp_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCPoolPartyConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading pool party infos from JSON....");
			}
			
			//Special event goals
			aContent = GET_CONTENT("assets/config/spl_evnt_goal_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCSpecialEventGoalConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading special event goal infos from JSON....");
			}
			aContent = GET_CONTENT("assets/config/daily_challenge_goal_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCDailyChallengeGoalConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("Error : ...Loading special event goal infos from JSON....");
			}
			
			//Daily Calendar Event
			aContent = GET_CONTENT("assets/config/cal_evnt_infos.gz");
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCDailyCalendarEventConfigManager.Instance.InitFromJSON(aJson);
			}
			else {
				DebugLog.Log("\nError : ...Loading daily Calendar event infos from JSON...");
			}
			
			//Community Event
			aContent = GET_CONTENT("assets/config/com_evt_infos.gz");
			
			if (aContent.Length > 0) {
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aContent);
				SCCommunityEventConfigManager.Instance.LoadFromJson(aJson);
			}
			else {
				DebugLog.Log("\nError : ...Loading Community Event infos from JSON...");
			}
			
			// Three optional override files are read from the documents directory rather than the
			// config folder. Each one that exists is deserialized as a dictionary and applied as a
			// segment override. Each one that is absent sets the analytics custom dimension to
			// "Default_Config".
			bool attachOrderLogic = false;
			string aDocPath = CPathUtilities.GetApplicationDocumentsDirectory();
			string aOrderLogicPath = aDocPath + "/order_ai_info";
			if (CPathUtilities.IsFileExistsAtPath(aOrderLogicPath))
			{
				string aFileContent = CFileManager.GetFileContent(aOrderLogicPath, true);
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aFileContent);
				SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderLogic(aJson);
				attachOrderLogic = true;
			}
			
			if (!attachOrderLogic)
			{
				SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
			}
			
			
			bool attachJoeData = false;
			// The service file overrides both the order-now manager and the game variables
			// manager.
			aOrderLogicPath = aDocPath + "/joe_service_info";
			if (CPathUtilities.IsFileExistsAtPath(aOrderLogicPath))
			{
				string aFileContent = CFileManager.GetFileContent(aOrderLogicPath, true);
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aFileContent);
				SCOrderNowConfigManager.Instance.LoadSegTarOverrideForOrderNow(aJson);
				SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderNow(aJson);
				attachJoeData = true;
			}
			
			if (!attachJoeData)
			{
				SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
			}
			
			bool attachSales = false;
			aOrderLogicPath = aDocPath + "/sales_info";
			if (CPathUtilities.IsFileExistsAtPath(aOrderLogicPath))
			{
				string aFileContent = CFileManager.GetFileContent(aOrderLogicPath, true);
				Dictionary<string, object> aJson = (Dictionary<string, object>)SCUtilities.Deserialize(aFileContent);
				SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForSales(aJson);
				attachSales = true;
			}
			
			if (!attachSales)
			{
				SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
			}
			
			// Set before the completion callback is scheduled, so any later LoadGameConfig call
			// skips rereading the files.
			mIsGameConfigLoaded = true;
			
			// An event is sent only when the schema id is new to this install. Example: stored 2
			// and current 3 stores 3 and sends the event; stored 3 and current 3 sends nothing; no
			// stored key stores the id and sends the event.
			var isConfigIdChanged = false;
			if (PlayerPrefs.HasKey("config_id")) {
				var savedId = PlayerPrefs.GetInt("config_id");
				if (savedId != GetConfigId()) {
					isConfigIdChanged = true;
					PlayerPrefs.SetInt("config_id", mConfigId);
				}
			} else {
				isConfigIdChanged = true;
				PlayerPrefs.SetInt("config_id", mConfigId);
			}
			
			if (isConfigIdChanged) {
				SCEventManager.Instance.SendConfigSelectionEvent(GetConfigId());
			}
			
			// The custom dimension is updated on every load, whether or not the id changed.
			SCEventManager.Instance.SetGameConfigCustomDimension(GetConfigId());
			//Send the messgage of game config loaded
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene() , 0.2f);
		}
		
		/// <summary>
		/// Loads the gzip language file for the given language from the config folder. Only a JSON
		/// array is passed to the text manager; any other top level is ignored without a log entry.
		/// </summary>
		public void LoadAndExtractLocalization(string inLanguage)
		{
			string aLanguage = inLanguage;
			
			//Load localization config for selected language
			string aLocalizationConfigPath = "assets/config/language_"+aLanguage+".gz";
			string aContent = GET_CONTENT(aLocalizationConfigPath); 
				
			if (aContent.Length > 0) {
				object aObject = SCUtilities.Deserialize(aContent);
				if (aObject is List<object>) {
					SCTextConfigManager.Instance().InitLocalizationTextFromJSON(aObject as List<object>, aLanguage);
				}
			}
			else {
				DebugLog.Log("Error : ...Loading localization config details from JSON....");
			}
		}

		/// <summary>
		/// Reloads just the device-specific text file, with the same device rule used in
		/// LoadGameConfigFromFile, without touching any other manager.
		/// </summary>
		public void LoadTextDetails() {
			string aTextFilePath = string.Empty;
			if (SCUtilities.GetDeviceType() != (int)SCDeviceType.iPad) {
				aTextFilePath = "assets/config/text_data_iphone.gz";
			}  else {
				aTextFilePath = "assets/config/text_data_ipad.gz";
			}
			
			string aContent =	GET_CONTENT(aTextFilePath);
			
			if (aContent.Length > 0) {
				List<object> aTextJson = (List<object>)SCUtilities.Deserialize(aContent);
				SCTextConfigManager.Instance().InitFromJSON(aTextJson);
			} else {
				DebugLog.Log("\nError : ...Loading text config details from JSON....");
			}
		}
	}
}
