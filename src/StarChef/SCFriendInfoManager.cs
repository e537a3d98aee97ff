/*
 * Holds the game's social friend data in memory behind a lazily created shared instance: a friend
 * list with a unique-id lookup map, the received gift and request list, and per-friend help
 * request counts. Network replies reach ServerCommunicationDidComplete, which dispatches on the
 * message type to parsers that rebuild these collections, with bot friends seeded first. A
 * finished friend-list fetch chains into a gift fetch. The gift reply is merged with bot gifts,
 * written to an encrypted JSON file in the documents directory and acknowledged to the server with
 * its gift time. The constructor reloads that file and prunes expired entries, so gift state
 * outlasts a restart, while UI code reads copies through getters and hears of results through one
 * registered delegate.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// All friend state lives in instance fields, and the game reaches the shared instance through
	/// Instance. The lists below are filled only by the parsers and by the bot helpers in this
	/// class.
	/// </summary>
	public class SCFriendInfoManager
	{
		/// <summary>
		/// Appended to the application documents directory. The file holds the gift list encrypted
		/// with D3Encoding; it is read in the constructor and written by SaveFriendGiftInfo.
		/// </summary>
		public const string SC_GIFT_INFO_PATH	=	"/assets/game/chefCirleGiftInfo.json";
		/// <summary>
		/// Directory part of SC_GIFT_INFO_PATH. SaveFriendGiftInfo creates it when the gift file
		/// does not exist yet.
		/// </summary>
		public const string SC_DIR				=	"/assets/game/";

		/// <summary>
		/// Ordered friend list. After a 209 reply it holds bots, then FB friends, Game Center
		/// friends and followers, in that order. RemoveRandomFriendAtIndex and the image code work
		/// on positions in this list.
		/// </summary>
		List<SCFriendInfo> 								mFriendInfo;
		/// <summary>
		/// Maps a unique id to the same SCFriendInfo objects held in mFriendInfo, so both must be
		/// cleared and filled together. When a follower's id is already mapped, the earlier object
		/// stays in the map even though the follower is still appended to the list.
		/// </summary>
		Dictionary<string, SCFriendInfo> 				mFriendInfoIDMap;
		/// <summary>
		/// Received gifts and requests. Only entries in the SENT or ACCEPTED state are added, new
		/// server and bot entries go in at index 0, and this whole list is what SaveFriendGiftInfo
		/// writes to disk.
		/// </summary>
		List<SCFriendRequestAndGiftInfo> 				mFriendRequestAndGiftInfo;
		/// <summary>
		/// Help request counts keyed by the requester's unique id. The 209 reply clears and
		/// rebuilds it, and AddHelpedCount decrements it, dropping a key when its total reaches
		/// zero.
		/// </summary>
		Dictionary<string, SCRequestCountInfo> 			mFriendHelpReqs;
		
		/// <summary>
		/// The one listener for completion callbacks. While it is null, results are still stored
		/// but nobody is notified.
		/// </summary>
		SCFacebookFriendInfoDelegate 					mDelegate;

		/// <summary>
		/// Game time of the last friend-list request. GetFriendInfoFromServer uses it only to
		/// throttle calls made during loading.
		/// </summary>
		double											mLastUpdateTime;
		/// <summary>
		/// True from CreateFriendImages until CreatedFriendImages runs. While it is set, new image
		/// batches are not started.
		/// </summary>
		bool 											mIsFetchingImage;
		/// <summary>
		/// Set when a batch of friend images has been applied, and consumed by UpdateFriendImages
		/// so that the delegate hears of each batch once.
		/// </summary>
		bool 											mCreatedAllImages;
		/// <summary>
		/// True while a friend-list request is outstanding. It is set after posting and cleared by
		/// both the success and the failure handler of that request.
		/// </summary>
		bool											mIsFetchingFriendInfos;

		/// <summary>
		/// Backing field for Instance. It is created on the first read.
		/// </summary>
		static SCFriendInfoManager instance;

		#region Base Methods.
		/// <summary>
		/// Building the object reads the saved gift file and then prunes it, so the first read of
		/// Instance already touches SCUserDetailsManager, SCFriendGiftManager, SCGameTimeManager
		/// and the config manager. The friend map is still empty at this point.
		/// </summary>
		public SCFriendInfoManager()
		{
			mDelegate			=	null;
			mFriendInfo			=	new List<SCFriendInfo>();
			mFriendInfoIDMap	=	new Dictionary<string, SCFriendInfo>();
			mFriendRequestAndGiftInfo 	= 	new List<SCFriendRequestAndGiftInfo> ();
			mIsFetchingImage = false;
			mCreatedAllImages = false;
			mIsFetchingFriendInfos = false;
			mFriendHelpReqs = new Dictionary<string, SCRequestCountInfo> ();
			
			mLastUpdateTime			=	0;
			LoadFriendGiftInfo();
			RemoveInvalidGiftInfo();
		}

		/// <summary>
		/// Counts the stored SENT and ACCEPTED entries, bot entries included.
		/// </summary>
		public int GetFriendRequestAndGiftInfoCount()
		{
			return mFriendRequestAndGiftInfo.Count;
		}
		#endregion.

		#region Functional Methods.
		public bool GetIsFetchingImage()
		{
			return mIsFetchingImage;
		}

		public bool IsFetchingFriendInfos()
		{
			return mIsFetchingFriendInfos;
		}

		/// <summary>
		/// Creates the instance on the first read, which also runs the constructor's file load and
		/// pruning. There is no lock around the creation.
		/// </summary>
		public static SCFriendInfoManager Instance
		{
			get
			{
				if(instance == null)
					instance = new SCFriendInfoManager();
				
				return instance;
			}
		}

		~SCFriendInfoManager()
		{
			
		}
		
		// Friend Gift Infos
		
		public void LoadFriendGiftInfo()
		{
			// A missing file, a failed decryption (logged) or data without the cc_frd_gft_info key
			// leaves the list untouched. Entries are appended in file order after whatever the
			// list already holds.
			string inFilePath = CPathUtilities.GetApplicationDocumentsDirectory() + SC_GIFT_INFO_PATH;
			if(CPathUtilities.IsFileExistsAtPath(inFilePath))
			{
				byte[] contentAsBytes = File.ReadAllBytes(inFilePath);
				if(contentAsBytes != null)
				{
					byte[] decryptedData = null;

					try
					{
						// Decryption errors are caught and logged only, so a damaged file behaves
						// like having no saved gifts.
						decryptedData = D3Encoding.Decrypt(contentAsBytes);
					}
					catch(Exception ex)
					{
						DebugLog.Log("Exception :: "+ex.Message);
					}
					
					if(decryptedData != null)
					{
						string dataString = System.Text.Encoding.UTF8.GetString(decryptedData);
						if(dataString != null)
						{
							// The file must deserialize to a string-keyed dictionary, or this cast
							// throws.
							Dictionary<string, System.Object> dataMap = (Dictionary<string, System.Object>)SCUtilities.Deserialize(dataString);
							if(dataMap != null && dataMap.ContainsKey("cc_frd_gft_info"))
							{
								List<System.Object> headerObjs =  dataMap["cc_frd_gft_info"] as List<System.Object>;
								// Each element is one saved entry written by SaveFriendGiftInfo
								// under the same short keys.
								for(int i = 0; i < headerObjs.Count; i++)
								{
									Dictionary<string, System.Object> giftInfoObj =  headerObjs[i] as Dictionary<string, System.Object>;
									
									SCFriendRequestAndGiftInfo tempInfo;	tempInfo = new SCFriendRequestAndGiftInfo();
									
									// A missing gift id becomes empty rather than null, so the
									// Length check further down can run on it.
									if(giftInfoObj.ContainsKey("usr_gft_id"))
									{
										tempInfo.mUserGiftID = giftInfoObj["usr_gft_id"] as string;
									}
									else
									{
										tempInfo.mUserGiftID = string.Empty;
									}
									
									if(giftInfoObj.ContainsKey("frd_frm_id"))
									{			
										tempInfo.mFriendFromID = giftInfoObj["frd_frm_id"] as string;
									}

									if(giftInfoObj.ContainsKey("frd_uni_id"))
									{			
										tempInfo.mFriendUniqueID = giftInfoObj["frd_uni_id"] as string;
									}
									
									if(giftInfoObj.ContainsKey("frd_fb_id"))
									{			
										tempInfo.mFriendFBID = giftInfoObj["frd_fb_id"] as string;
									}

									if(giftInfoObj.ContainsKey("pst_stat"))
									{
										// Numbers come back from the deserializer as boxed values,
										// so Convert is used instead of a direct cast.
										tempInfo.mPostState = System.Convert.ToInt32(giftInfoObj["pst_stat"]);
									}
									
									if(giftInfoObj.ContainsKey("pst_typ"))
									{
										tempInfo.mPostType = System.Convert.ToInt32(giftInfoObj["pst_typ"]);
									}
									
									if(giftInfoObj.ContainsKey("cnt"))
									{
										tempInfo.mCount = System.Convert.ToInt32(giftInfoObj["cnt"]);
									}
									
									if(giftInfoObj.ContainsKey("lvl"))
									{
										tempInfo.mLevel = System.Convert.ToInt32(giftInfoObj["lvl"]);
									}
									
									if(giftInfoObj.ContainsKey("star"))
									{
										tempInfo.mStar = System.Convert.ToInt32(giftInfoObj["star"]);
									}
									
									if(giftInfoObj.ContainsKey("name"))
									{
										tempInfo.mName = giftInfoObj["name"] as string;
									}

									if(giftInfoObj.ContainsKey("strt_tim"))
									{
										tempInfo.mStartTime = System.Convert.ToDouble(giftInfoObj["strt_tim"]);
									}

									// Only SENT and ACCEPTED entries are kept in the list. An
									// entry in another state is still used below to create a
									// random gift record if it carries a gift id.
									if(tempInfo.mPostState == SCConstants.SC_POST_GIFT_SENT || tempInfo.mPostState == SCConstants.SC_POST_GIFT_ACCEPTED)
									{
										mFriendRequestAndGiftInfo.Add(tempInfo);
									}

									if(tempInfo.mUserGiftID.Length > 0)
									{
										// When mFriendFromID equals a non-empty mFriendFBID, the
										// friend lookup uses mFriendUniqueID; otherwise it uses
										// mFriendFromID. For example, from "123", fb "123" and
										// unique "u9" looks up "u9".
										string friendId = (tempInfo.mFriendFBID != null && tempInfo.mFriendFBID != "" && tempInfo.mFriendFromID == tempInfo.mFriendFBID) ? tempInfo.mFriendUniqueID : tempInfo.mFriendFromID;
										// When this runs from the constructor the friend map is
										// empty, so friendInfo is null there and only the
										// chef-circle request override below can apply.
										SCFriendInfo friendInfo = GetFriendInfoWithUniqueId(friendId);
										// An existing record for this gift id is kept as it is, so
										// a reward that was already assigned is not rolled again
										// on reload.
										SCRandomGiftInfo randomGift = SCUserDetailsManager.Instance.GetSocialRandomGiftInfo(tempInfo.mUserGiftID);
										if(randomGift == null)
										{
											// A new record starts from a random gift and keeps it
											// unless one of the overrides below applies.
											// Chef-circle requests get the GODEX type with an
											// amount by player level. FB friends, and GC friends
											// when the GC gift type setting is 1, get the CHEFHAT
											// type with the configured amount.
											randomGift = SCFriendGiftManager.Instance.GetRandomGiftInfo();
											randomGift.SetID(tempInfo.mUserGiftID);
											if(tempInfo.mPostType == SCConstants.SC_POST_CHEFCIRCLE_REQUEST || tempInfo.mPostType == SCConstants.SC_POST_CHEFCIRCLE_CATER_REQUEST)
											{
												randomGift.SetItemID(0);
												randomGift.SetType(SCConstants.SC_POST_GIFT_GODEX_TYPE);
												randomGift.SetAmount(SCGameVariablesConfigManager.Instance().GetChefCircleHelperGiftCreditCount((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
											}
											else if (friendInfo != null) 
											{
												if(friendInfo.mIsFBFriend || (friendInfo.mIsGCFriend && SCGameVariablesConfigManager.Instance().GetGCFriendsGiftType() == 1 ) )
												{
													randomGift.SetItemID(0);
													randomGift.SetType(SCConstants.SC_POST_GIFT_CHEFHAT_TYPE);
													randomGift.SetAmount(SCGameVariablesConfigManager.Instance().GetChefCircleGiftAmount());
												}
											}

											SCUserDetailsManager.Instance.AddSocialRandomGiftInfo(randomGift);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		public void SaveFriendGiftInfo()
		{
			// Writes each entry of mFriendRequestAndGiftInfo under the same keys that
			// LoadFriendGiftInfo reads. Renaming a key on one side only loses that field on the
			// next load.
			Dictionary<string, System.Object> dataMap = new Dictionary<string, System.Object>();
			List<System.Object> giftInfoObj = new List<System.Object>();
			
			// Header
			foreach(SCFriendRequestAndGiftInfo tempInfo in mFriendRequestAndGiftInfo)
			{
				Dictionary<string, System.Object> giftInfo = new Dictionary<string, System.Object>();
				
				giftInfo.Add("usr_gft_id", 	tempInfo.mUserGiftID);
				giftInfo.Add("frd_frm_id", 	tempInfo.mFriendFromID);
				giftInfo.Add("frd_fb_id", 	tempInfo.mFriendFBID);
				giftInfo.Add("frd_uni_id", 	tempInfo.mFriendUniqueID);
				giftInfo.Add("name", 		tempInfo.mName);
				giftInfo.Add("pst_stat", 	tempInfo.mPostState);
				giftInfo.Add("pst_typ", 	tempInfo.mPostType);
				giftInfo.Add("cnt", 		tempInfo.mCount);
				giftInfo.Add("lvl", 		tempInfo.mLevel);
				giftInfo.Add("star", 		tempInfo.mStar);
				giftInfo.Add("strt_tim", 	tempInfo.mStartTime);			

				giftInfoObj.Add(giftInfo);
			}
			
			// The entries are stored as an array under the key that LoadFriendGiftInfo looks for.
			dataMap.Add("cc_frd_gft_info", giftInfoObj.ToArray());

			string outputString = 	SCUtilities.Serialize(dataMap);
			string outFilePath  =	CPathUtilities.GetApplicationDocumentsDirectory() + SC_GIFT_INFO_PATH;
			
			// The directory is created only when the file is missing. An existing file implies
			// that its directory is already there.
			if(!CPathUtilities.IsFileExistsAtPath(outFilePath))
			{
				CPathUtilities.CreateDirectory(CPathUtilities.GetApplicationDocumentsDirectory() + SC_DIR);
			}
			
			// UTF-8 encoding followed by encryption, the reverse of the decrypt-then-decode order
			// in LoadFriendGiftInfo.
			File.WriteAllBytes(outFilePath, D3Encoding.Encrypt(System.Text.Encoding.UTF8.GetBytes(outputString)));
		}
		
		public void RemoveInvalidGiftInfo()
		{
			// Expired entries are collected first and removed in a second loop, because changing a
			// List inside its own foreach throws.
			List<SCFriendRequestAndGiftInfo> tempInfos = new List<SCFriendRequestAndGiftInfo>();

			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

			foreach(SCFriendRequestAndGiftInfo tempInfo in mFriendRequestAndGiftInfo)
			{
				double reqTime = tempInfo.mStartTime;
				
				// The age in game-time seconds is measured from mStartTime, which server and bot
				// entries set to the moment they were received here.
				double gap = currentTime - reqTime;
				
				if(tempInfo.mPostState == SCConstants.SC_POST_GIFT_SENT)
				{
					// SENT entries expire after the not-collected duration and ACCEPTED entries
					// after the collected duration, both converted from days. With a converted
					// limit of 259200 and a start of 1000, the entry goes once current time passes
					// 260200.
					double val = SCGameTimeManager.Instance().GetDaysInSeconds(SCGameVariablesConfigManager.Instance().GetChefCircleNotCollectedGiftRemoveDuration());
					if(gap > val)
					{
						tempInfos.Add(tempInfo);
					}
				}
				else if(tempInfo.mPostState == SCConstants.SC_POST_GIFT_ACCEPTED)
				{
					double val = SCGameTimeManager.Instance().GetDaysInSeconds(SCGameVariablesConfigManager.Instance().GetChefCircleCollectedGiftRemoveDuration());
					if(gap > val)
					{
						tempInfos.Add(tempInfo);
					}
				}
			}
			
			foreach(SCFriendRequestAndGiftInfo tempInfo in tempInfos)
			{
				// For a bot sender the bot manager's record is removed too.
				// GetBotRequestAndGiftList re-adds any id returned by the bot manager that is
				// missing from this list.
				if(SCBotConfigManager.Instance().CheckIsBotId(tempInfo.mFriendUniqueID))
				{
					SCBotInfoManager.Instance.RemoveGiftSentByBot(tempInfo.mFriendUniqueID);
				}

				mFriendRequestAndGiftInfo.Remove(tempInfo);
			}
			
			tempInfos.Clear();
			tempInfos	=	null;
		}
		
		public List<SCFriendInfo> GetFriendInfo()
		{
			// Returns new SCFriendInfo copies, so callers can edit fields without touching stored
			// entries. The Texture2D in mImageRef is still the same object.
			List<SCFriendInfo> tempInfo	=	new List<SCFriendInfo>();

			// An empty list is first filled with bot friends, so the result is non-empty whenever
			// bots are configured.
			if(mFriendInfo.Count == 0)
			{
				GetFriendInfoForBots();
			}

			bool isLoggedIn =	CFacebookHandler.SharedManager().IsSessionOpen();

			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo	=	mFriendInfo[i];
				
				bool add			=	false;

				// With a Facebook session open every entry is returned. Without one, FB friends
				// are left out and bots, GC friends and followers remain.
				if(isLoggedIn)
				{
					add				=	true;
				}
				else
				{
					if(!fInfo.mIsFBFriend)
					{
						add			=	true;
					}
				}

				if(add)
				{
					SCFriendInfo info			= 	new SCFriendInfo();
				
					info.mFriendUniqueID		=	fInfo.mFriendUniqueID;
					info.mFriendFBID			=	fInfo.mFriendFBID;
					info.mFriendGCID			=	fInfo.mFriendGCID;
					info.mFriendName			=	fInfo.mFriendName;
					info.mFriendImage			=	fInfo.mFriendImage;
					info.mLevelNumber			=	fInfo.mLevelNumber;
					info.mStarNumber			=	fInfo.mStarNumber;
					info.mImageRef				=	fInfo.mImageRef;
					info.mIsFBFriend			=	fInfo.mIsFBFriend;
					info.mIsGCFriend 			=	fInfo.mIsGCFriend;
					
					tempInfo.Add(info);
				}
			}
			
			return tempInfo;
		}

		public List<SCFriendInfo> GetFriendHelpReqInfo()
		{
			// Builds the result as cook requests first, then water, then all others (cater or
			// none). Each friend goes in one group, chosen by the first nonzero count in that
			// order: cook 0, water 2 and cater 1 lands in the water group.
			List<SCFriendInfo> tempInfo	=	new List<SCFriendInfo>();

			List<SCFriendInfo> waterInfo = new List<SCFriendInfo>();
			List<SCFriendInfo> cookInfo = new List<SCFriendInfo>();
			List<SCFriendInfo> caterInfo = new List<SCFriendInfo>();

			foreach(KeyValuePair<string, SCRequestCountInfo> tempKeyPair in mFriendHelpReqs)
			{
				// Ids missing from the friend map, or mapped to an entry without a unique id, are
				// skipped, so a help request is shown only for known friends or bots.
				SCFriendInfo fInfo	=	GetFriendInfoWithUniqueId(tempKeyPair.Key);

				if(fInfo != null && fInfo.mFriendUniqueID != null)
				{
					SCFriendInfo info			= 	new SCFriendInfo();
					
					info.mFriendUniqueID		=	fInfo.mFriendUniqueID;
					info.mFriendFBID			=	fInfo.mFriendFBID;
					info.mFriendGCID			=	fInfo.mFriendGCID;
					info.mFriendName			=	fInfo.mFriendName;
					info.mFriendImage			=	fInfo.mFriendImage;
					info.mLevelNumber			=	fInfo.mLevelNumber;
					info.mStarNumber			=	fInfo.mStarNumber;
					info.mImageRef				=	fInfo.mImageRef;
					info.mIsFBFriend			=	fInfo.mIsFBFriend;
					info.mIsGCFriend 			=	fInfo.mIsGCFriend;

					if( tempKeyPair.Value.mCookCount > 0)
					{
						cookInfo.Add(info);
					}
					else if( tempKeyPair.Value.mWaterCount > 0)
					{
						waterInfo.Add(info);
					}
					else
					{
						caterInfo.Add(info);
					}
				}
			}

			tempInfo.AddRange(cookInfo);
			tempInfo.AddRange(waterInfo);
			tempInfo.AddRange(caterInfo);

			return tempInfo;
		}

		public List<SCFriendInfo> GetHelperInfo()
		{
			List<SCFriendInfo> tempInfo	=	new List<SCFriendInfo>();

			// Each helper with a non-empty id is resolved through the friend map when possible.
			// Otherwise the name, level and star stored with the helper record are used and the
			// image fields are left empty.
			List<SCRequestHelperInfo> helperInfo = SCUserDetailsManager.Instance.GetRequestHelperInfo();

			for(int i = 0; i < helperInfo.Count; i++)
			{
				if(helperInfo[i].GetHelperID().Length > 0)
				{
					SCFriendInfo fInfo	=	GetFriendInfoWithUniqueId(helperInfo[i].GetHelperID());

					SCRequestHelperInfo helerInfo = helperInfo[i];
				
					SCFriendInfo info			= 	new SCFriendInfo();

					if(fInfo != null)
					{
						info.mFriendUniqueID		=	fInfo.mFriendUniqueID;
						info.mFriendFBID			=	fInfo.mFriendFBID;
						info.mFriendGCID			=	fInfo.mFriendGCID;
						info.mFriendName			=	fInfo.mFriendName;
						info.mFriendImage			=	fInfo.mFriendImage;
						info.mLevelNumber			=	fInfo.mLevelNumber;
						info.mStarNumber			=	fInfo.mStarNumber;
						info.mImageRef				=	fInfo.mImageRef;
						info.mIsFBFriend			=	fInfo.mIsFBFriend;
						info.mIsGCFriend 			=	fInfo.mIsGCFriend;
					}
					else
					{
						info.mFriendUniqueID		=	helerInfo.GetHelperID();
						info.mFriendFBID			=	string.Empty;
						info.mFriendGCID			=	string.Empty;
						info.mFriendName			=	helerInfo.GetHelperName();
						info.mFriendImage			=	string.Empty;
						info.mLevelNumber			=	helerInfo.GetHelperLvl();
						info.mStarNumber			=	helerInfo.GetHelperStar();
						info.mImageRef				=	null;
						info.mIsFBFriend			=	false;
						info.mIsGCFriend 			=	false;
					}

					// Only helpers with a positive level are returned. The others are taken out of
					// the list that GetRequestHelperInfo returned.
					if( info.mLevelNumber > 0)
					{
						tempInfo.Add(info);
					}
					else
					{
						helperInfo.Remove(helerInfo);
					}
				}
			}
			
			return tempInfo;
		}

		public SCRequestCountInfo GetFriendHelpReqCountInfoWithUniqueId(string inUniqueId)
		{
			// Returns the stored object itself, or null when the id has no pending help request.
			SCRequestCountInfo tempInfo	=	null;

			if(mFriendHelpReqs.ContainsKey(inUniqueId))
			{
				tempInfo				=	mFriendHelpReqs[inUniqueId];
			}

			return tempInfo;
		}

		public List<SCFriendInfo> GetFBFriendInfos()
		{
			// Unlike GetFriendInfo, this returns the stored objects, so a caller's edits change
			// this manager's data.
			List<SCFriendInfo> tempInfo	=	new List<SCFriendInfo>();
			
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo		=	mFriendInfo[i];

				if(fInfo != null && fInfo.mIsFBFriend)
				{
					tempInfo.Add(fInfo);
				}
			}
			
			return tempInfo;
		}

		public SCFriendInfo GetFriendInfoWithUniqueId(string inUniqueId)
		{
			SCFriendInfo tempInfo	=	null;

			// inUniqueId must not be null, since Dictionary.ContainsKey throws on a null key. An
			// unknown id gives null.
			if(mFriendInfoIDMap.ContainsKey(inUniqueId))
			{
				tempInfo			=	mFriendInfoIDMap[inUniqueId];
			}

			return tempInfo;
		}

		public List<SCFriendRequestAndGiftInfo> GetFriendRequestAndGiftInfo()
		{		
			// Returns copies of every stored entry. mStartTime is not copied, so the copies cannot
			// be used to judge expiry.
			List<SCFriendRequestAndGiftInfo> tempInfo	=	new List<SCFriendRequestAndGiftInfo>();
			
			foreach(SCFriendRequestAndGiftInfo fInfo in mFriendRequestAndGiftInfo)
			{
				SCFriendRequestAndGiftInfo info;	info		=	new SCFriendRequestAndGiftInfo();
				
				info.mUserGiftID								=	fInfo.mUserGiftID;
				info.mFriendFromID								=	fInfo.mFriendFromID;
				info.mFriendFBID								=	fInfo.mFriendFBID;
				info.mFriendUniqueID							=	fInfo.mFriendUniqueID;

				info.mPostState									=	fInfo.mPostState;
				info.mPostType									=	fInfo.mPostType;
				info.mCount										=	fInfo.mCount;
				info.mName										=	fInfo.mName;
				info.mLevel										=	fInfo.mLevel;
				info.mStar										=	fInfo.mStar;

				tempInfo.Add(info);
			}
			
			return tempInfo;
		}
		#endregion.
		
		public void GetRequestOrGiftFromFriend()
		{
			// Add Bot Requests and Gifts
			GetBotRequestAndGiftList();

			SCUserFaceBookInfo faceBookInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();

			Dictionary<string, object> reqMap = new Dictionary<string, object>();
			
			// Both branches post the request. The user_id block with the FB id is included only
			// when the user has an FB id.
			if(faceBookInfo.mFaceBookID != string.Empty)
			{
				Dictionary<string, object> idMap = new Dictionary<string, object>();
				idMap.Add("id", faceBookInfo.mFaceBookID);
				
				reqMap.Add("user_id", idMap);
				
				GetRequestOrGiftFromFriend(reqMap);
			}
			else
			{
				GetRequestOrGiftFromFriend(reqMap);
			}
		}

		public void GetFriendInfoForBots()
		{
			// Clears both collections before adding, which discards all real friends as well. The
			// 209 handler calls it first and then appends the server lists.
			mFriendInfo.Clear();
			mFriendInfoIDMap.Clear();

			List<SCBotInfo> botInfos = SCBotConfigManager.Instance().GetBotInfoMap();

			foreach(SCBotInfo botInfo in botInfos)
			{
				SCFriendInfo tempInfo			=	new SCFriendInfo();
				
				tempInfo.mFriendUniqueID		=	botInfo.mId;
				// Bots get a non-empty FB id string while mIsFBFriend stays false. The FB-id
				// searches in the Check and Get methods below can therefore match a bot when this
				// string is passed.
				tempInfo.mFriendFBID			=	"Matt";
				tempInfo.mFriendGCID			=	string.Empty;
				tempInfo.mFriendName			=	botInfo.mName;
				tempInfo.mFriendImage			=	botInfo.mImagePath;
				tempInfo.mLevelNumber			=	botInfo.mLevelNumber;
				tempInfo.mStarNumber			=	botInfo.mStarNumber;
				tempInfo.mImageRef				=	null;
				tempInfo.mIsFBFriend			=	false;
				tempInfo.mIsGCFriend 			=	false;
				mFriendInfo.Add(tempInfo);				
				// Dictionary.Add throws if two configured bots share an id.
				mFriendInfoIDMap.Add(tempInfo.mFriendUniqueID, tempInfo);
			}
		}

		public void GetFriendInfoFromServer(bool isFromLoading = false)
		{
			// When the config disables chef-circle fetching, nothing is sent and
			// mIsFetchingFriendInfos stays unchanged.
			if(!SCGameVariablesConfigManager.Instance().IsChefCircleFetchDisabled())
			{
				int friendInfoUpdateInterval = SCGameVariablesConfigManager.Instance().GetFriendInfoUpdateInterval();

				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

				// Only loading calls are throttled; any call with isFromLoading false always
				// sends. For example, with a last update at 1000 and an interval of 300, a loading
				// call at 1300 is skipped and one at 1301 sends.
				double refTime = mLastUpdateTime + friendInfoUpdateInterval;

				bool proceed = false;

				if(refTime < currentTime)
				{
					proceed = true;
				}

				if(!isFromLoading || proceed)
				{
					// Recorded before the reply arrives, so a request that later fails still
					// counts for the throttle.
					mLastUpdateTime			= currentTime;
					
					Dictionary<string, object> reqMap	=	new Dictionary<string, object>();
					
					SCUserFaceBookInfo faceBookInfo = SCUserDetailsManager.Instance.GetFaceBookInfoOfUser();
					string fb_id			=	faceBookInfo.mFaceBookID;

					Dictionary<string, object> idMap		=	new Dictionary<string, object>();
					idMap.Add("id", 		fb_id);
					idMap.Add("name", 		faceBookInfo.mFaceBookName);
					idMap.Add("image_link", faceBookInfo.mFaceBookImage);
					
					reqMap.Add("user_id", 	idMap);
					
					// FriendInfosFetchDidComplete handles a successful reply, parsing it and then
					// chaining into the gift fetch.
					SCNetworkInterface.Instance().PostRequest(	reqMap,
					                                          	SC_MESSAGE_TYPE.SCM_GET_FRIEND_LIST,
					                                          	this,
					                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
					                                          	new SCNetworkInterface.NetworkActionHandler(this.FriendInfosFetchDidComplete),
					                                          	new SCNetworkInterface.NetworkActionHandler(this.FriendInfosFetchDidFail),
					                                          	true);
					// Cleared by FriendInfosFetchDidComplete or FriendInfosFetchDidFail.
					mIsFetchingFriendInfos = true;
				}
			}
		}

		public void RequestGiftFromFriend(Dictionary<string, object>reqData)
		{
			// Same message type and handlers as SendGiftToFriend; only the caller's reqData
			// differs. Success reaches the delegate through the 211 branch.
			SCNetworkInterface.Instance().PostRequest(	reqData,
			                                          	SC_MESSAGE_TYPE.SCM_REQUEST_ITEMS_TO_FRIENDS,
			                                          	this,
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
			                                          	true);
		}

		public void SendGiftToFriend(Dictionary<string, object>reqData)
		{
			SCNetworkInterface.Instance().PostRequest(	reqData,
			                                          	SC_MESSAGE_TYPE.SCM_REQUEST_ITEMS_TO_FRIENDS,
			                                          	this,
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
			                                          	true);
		}

		public void GetRequestOrGiftFromFriend(Dictionary<string, object>reqData)
		{
			// Skipped entirely when the config disables chef-circle fetching, so no gift reply and
			// no save follow.
			if(!SCGameVariablesConfigManager.Instance().IsChefCircleFetchDisabled())
			{
				SCNetworkInterface.Instance().PostRequest(	reqData,
				                                          	SC_MESSAGE_TYPE.SCM_REQUEST_ITEMS_FROM_FRIENDS,
				                                          	this,
				                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
				                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
				                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
				                                          	true);
			}
		}

		public void RemoveFriend(Dictionary<string, object>reqData)
		{
			// Only tells the server. RemoveRandomFriendAtIndex removes the local entries itself.
			SCNetworkInterface.Instance().PostRequest(	reqData,
			                                          	SC_MESSAGE_TYPE.SCM_REMOVE_FRIEND,
			                                          	this,
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
			                                          	true);
		}

		public void NotifyToFriends(Dictionary<string, object>reqData)
		{
		}

		public void GetRandomChef()
		{
			// Posts this request with a null body.
			Dictionary<string, object> reqData	= null;
			SCNetworkInterface.Instance().PostRequest(	reqData,
			                                          	SC_MESSAGE_TYPE.SCM_GET_RANDOM_CHEF,
			                                          	this,
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
			                                          	true);
		}

		public void ReceivedFriendGifts(double inGiftTime)
		{
			// Sends back the gift_time taken from the 212 reply.
			Dictionary<string, object> reqData	=	new Dictionary<string, object>();
			reqData.Add("gift_time", inGiftTime);

			SCNetworkInterface.Instance().PostRequest(	reqData,
			                                          	SC_MESSAGE_TYPE.SCM_CLEAR_GIFT_LIST,
			                                          	this,
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidStart),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidComplete),
			                                          	new SCNetworkInterface.NetworkActionHandler(this.ServerCommunicationDidFail),
			                                          	true);
		}
		
		public void ServerCommunicationDidStart(System.Object inObject)
		{
		}
		
		public void ServerCommunicationDidComplete(System.Object inObject)
		{
			// Expects inObject to be a dictionary carrying message_type whenever message_data is
			// present. The status inside message_data picks the branch: 301 runs the success cases
			// and any other value runs the failure cases.
			Dictionary<string, System.Object> dataMap 	= 	inObject as Dictionary<string, System.Object>;

			if( dataMap.ContainsKey("message_data") )
			{
				int message_type			=	Convert.ToInt32(dataMap["message_type"]);

				Dictionary<string, System.Object> responseMap =	dataMap["message_data"] as Dictionary<string, System.Object>;

				if( responseMap.ContainsKey("status") )
				{
					int status				=	Convert.ToInt32(responseMap["status"]);
					
					if(status == 301)
					{
						switch(message_type)
						{
						case 209:
						{
							// The 209 reply replaces all friend data. Bots go first, then FB
							// friends, GC friends and followers, so list order and map ownership
							// follow this sequence.
							mFriendInfo.Clear();
							mFriendInfoIDMap.Clear();

							GetFriendInfoForBots();

							// Records whether any friend or help list was present in the reply.
							// The delegate is told only in that case.
							bool info		= false;

							if( dataMap.ContainsKey("friends") )
							{
								GetFriendsList(dataMap["friends"] as List<System.Object>);
								
								info 		=	true;	
							}
							
							if( dataMap.ContainsKey("gc_friends") )
							{
								GetGCFriendsList(dataMap["gc_friends"] as List<System.Object>);
								
								info 		=	true;	
							}

							if( dataMap.ContainsKey("followers") )
							{
								GetFollowersList(dataMap["followers"] as List<System.Object>);
								
								info 		=	true;	
							}

							// Help requests are rebuilt from scratch. Without a help_req_lst only
							// the "bot1" request can be added, and GetFriendHelpReqList adds it
							// too when the list is present.
							mFriendHelpReqs.Clear();
							if( dataMap.ContainsKey("help_req_lst") )
							{
								GetFriendHelpReqList(dataMap["help_req_lst"] as List<System.Object>);

								info 		=	true;	
							}
							else
							{
								AddMattHelpRequest();
							}

							// Counts run after every list is parsed, since both read the finished
							// mFriendInfo.
							UpdateAllFriendCount();
							UpdateFacebookFriendCount();

							SCUserInterfaceScene userIntScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

							// The delegate is called only while the social or chef circle scene is
							// showing. Elsewhere the data is stored silently.
							if(userIntScene != null && (userIntScene.IsShowingSocialScene() || userIntScene.IsShowingChefCircleScene()))
							{
								if(info && mDelegate != null)
								{
									mDelegate.GetFriendsCompleted();
								}
							}

							// Update Calendar For Frined Help Req
							if(SCDailyCalendarEventManager.Instance.IsShowingAnyDailyCalendarEvent())
							{
								SCDailyCalendarEventManager.Instance.UpdateFriendInfoAfterLoad();
							}

						} break;
						case 211:
							DebugLog.Log("SCR_REQUEST_ITEMS_TO_FRIENDS: Success");
							if(mDelegate != null)
							{
								mDelegate.SendOrRequestGiftCompleted();
							}
							break;
						case 212:
						{
							DebugLog.Log("SCR_REQUEST_ITEMS_FROM_FRIENDS: Success");

							// Merges the received items into the gift list, then saves the list so
							// the file matches memory before the gift time is acknowledged.
							GetFriendsRequestAndGiftList(dataMap["items"] as List<System.Object>);

							SaveFriendGiftInfo();

							double recGiftTime = 0;

							if( responseMap.ContainsKey("gift_time") )
							{
								recGiftTime				=	Convert.ToDouble(responseMap["gift_time"]);

								ReceivedFriendGifts(recGiftTime);
							}

							SCUserInterfaceScene userIntScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
							
							if(userIntScene != null && (userIntScene.IsShowingSocialScene() || userIntScene.IsShowingChefCircleScene()))
							{
								if(mDelegate != null)
								{
									mDelegate.GetRequestOrGiftFromFriendCompleted();
								}
							}
						
						} break;
						case 213:
							DebugLog.Log("SCR_ITEMS_NOTIFY: Success");
							if(mDelegate != null)
							{
								mDelegate.NotifyAcceptCompleted();
							}
							break;				
						case 226:
						{
							
							if( dataMap.ContainsKey("message_data") )
							{
								// Reads message_data again for this branch. Only the first element
								// of recent_players is used, so that list must hold at least one
								// entry.
								responseMap 					        =	dataMap["message_data"] as  Dictionary<string, System.Object>;
								if(responseMap["recent_players"] != null)
								{
									int RecentPlayerCurrentIndex		=	0;		// Just take the first value	
									List<System.Object> recentUsersData	=	responseMap["recent_players"] as List<System.Object>;
									Dictionary<string, System.Object> recentUsers = recentUsersData[RecentPlayerCurrentIndex] as Dictionary<string, System.Object>;
									
									// Update User Details Information
									SCUserStateManager.Instance.SaveRandomUserProfileDetails(recentUsers);

									// Visiting state and source are set before
									// ShowRamdomChefRestaurantWithID is called with the player's
									// unique_id.
									SCUserStateManager.Instance.SetIsVisitingOthersRestaurent(true);
									SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceChefCircle);

									SCUserStateManager.Instance.GetAllSocialFriendList();

									SCUserStateManager.Instance.SetVisitSourceSubValue(1);

									string uniqueID = string.Empty;
									uniqueID = recentUsers["unique_id"] as string;
									
									SCUserInterfaceScene userIntScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
									
									if(userIntScene != null)
									{
										userIntScene.ShowRamdomChefRestaurantWithID(uniqueID);
									}
								}
							}
						}
						break;
						}
					}
					else
					{
						switch(message_type)
						{
						case 209:
							DebugLog.Log("SCR_GET_FRIEND: Failed");
							break;
						case 211:
							DebugLog.Log("SCR_REQUEST_ITEMS_TO_FRIENDS: Failed");
							break;					
						case 212:
							DebugLog.Log("SCR_REQUEST_ITEMS_FROM_FRIENDS: Failed");
							break;
						case 213:
							DebugLog.Log("SCR_ITEMS_NOTIFY: Failed");
							if(mDelegate != null)
							{
								mDelegate.NotifyAcceptFailed();
							}
							break;							
						case 226:
						{
							// Among the failure cases only 213 and 226 reach the delegate. Failed
							// 209, 211 and 212 replies are only logged.
							SCUserInterfaceScene userIntScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

							if(userIntScene != null && userIntScene.IsShowingChefCircleScene() && mDelegate != null)
							{
								mDelegate.RandomChefFetchFailed();
							}
                        }
                        break;
						}
					}
				}
			}
		}
		
		public void ServerCommunicationDidFail(System.Object inObject)
		{
			// Logs only. No state changes, and no delegate is told.
			DebugLog.Log("Server Communication: Failed");
		}

		public void FriendInfosFetchDidComplete(System.Object inObject)
		{
			// The friend list is parsed before the gift fetch starts, so the gift parsing can
			// resolve senders against the fresh friend map.
			ServerCommunicationDidComplete(inObject);
			mIsFetchingFriendInfos 			=	false;
			GetRequestOrGiftFromFriend();
		}

		public void FriendInfosFetchDidFail(System.Object inObject)
		{
			// A failed friend fetch does not chain into a gift fetch.
			ServerCommunicationDidFail(inObject);
			mIsFetchingFriendInfos 			=	false;
		}
		
		public void GetFriendsList(List<System.Object> infriendInfo)
		{			
			// A null list adds nothing. Each element must carry a profile dictionary.
			if(infriendInfo != null)
			{
				for(int i = 0; i < infriendInfo.Count; i++)
				{
					Dictionary<string, System.Object> userInfo =  infriendInfo[i] as Dictionary<string, System.Object>;
					Dictionary<string, System.Object> profile	=  userInfo["profile"] as Dictionary<string, System.Object>;
					
					SCFriendInfo tempInfo;	tempInfo = new SCFriendInfo();
					
					if(profile.ContainsKey("unique_id"))
					{
						tempInfo.mFriendUniqueID = profile["unique_id"] as string;
					}

					// The name comes from name_e, URL-decoded and then Base64-decoded. The plain
					// name field is used only when name_e is missing or empty.
					string encoded_name = string.Empty;

					if(profile.ContainsKey("name_e"))
					{
						encoded_name = profile["name_e"] as string;
					}
					
					if(encoded_name.Length > 0)
					{
						tempInfo.mFriendName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encoded_name));
					}
					else if(profile.ContainsKey("name"))
					{
						tempInfo.mFriendName = profile["name"] as string;
					}

					if(profile.ContainsKey("image_link"))
					{
						tempInfo.mFriendImage = profile["image_link"] as string;
					}
					
					if(userInfo.ContainsKey("fb_id"))
					{
						tempInfo.mFriendFBID = userInfo["fb_id"] as string;
					}

					if(userInfo.ContainsKey("gc_id"))
					{
						tempInfo.mFriendGCID = userInfo["gc_id"] as string;
					}

					if(userInfo.ContainsKey("level"))
					{
						tempInfo.mLevelNumber = Convert.ToInt32(userInfo["level"]);
					}

					if(userInfo.ContainsKey("star"))
					{
						tempInfo.mStarNumber = Convert.ToInt32(userInfo["star"]);
					}
					
					tempInfo.mImageRef 			= null;
					// Every entry from this list counts as an FB friend, which drives
					// GetFBFriendInfos, the FB counts and the filter in GetFriendInfo.
					tempInfo.mIsFBFriend		= true;
					tempInfo.mIsGCFriend		= false;
					mFriendInfo.Add(tempInfo);
					// Dictionary.Add throws if this unique id is already mapped, for example by a
					// bot.
					mFriendInfoIDMap.Add(tempInfo.mFriendUniqueID, tempInfo);
				}
			}
		}

		public void GetFollowersList(List<System.Object>inFollowersInfo)
		{			
			if(inFollowersInfo != null)
			{
				// The random-friend temp count is reset and then raised once per follower, so it
				// ends equal to the number of followers in this reply.
				SCUserDetailsManager.Instance.SetRandomFrdTempCount(0);

				for(int i = 0; i < inFollowersInfo.Count; i++)
				{
					Dictionary<string, System.Object> userInfo	= 	inFollowersInfo[i] 					as 	Dictionary<string, System.Object>;
					Dictionary<string, System.Object> profile	=  	userInfo["profile"] 				as 	Dictionary<string, System.Object>;
					
					SCFriendInfo tempInfo;	tempInfo = new SCFriendInfo();
					
					// unique_id must be present here; it is read through ToString, so non-string
					// ids are accepted too.
					tempInfo.mFriendUniqueID = profile["unique_id"].ToString();
					
					string encoded_name = string.Empty;
					
					if(profile.ContainsKey("name_e"))
					{
						encoded_name = profile["name_e"] as string;
					}
					
					if(!string.IsNullOrEmpty(encoded_name))
					{
						tempInfo.mFriendName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encoded_name));
					}
					else if(profile.ContainsKey("name"))
					{
						tempInfo.mFriendName = profile["name"] as string;
					}

					if(profile.ContainsKey("image_link"))
					{
						tempInfo.mFriendImage = profile["image_link"] as string;
					}
					
					if(userInfo.ContainsKey("fb_id"))
					{
						tempInfo.mFriendFBID = userInfo["fb_id"] as string;
					}
					
					if(userInfo.ContainsKey("gc_id"))
					{
						tempInfo.mFriendGCID = userInfo["gc_id"] as string;
					}
					
					if(userInfo.ContainsKey("level"))
					{
						tempInfo.mLevelNumber = Convert.ToInt32(userInfo["level"]);
					}
					
					if(userInfo.ContainsKey("star"))
					{
						tempInfo.mStarNumber = Convert.ToInt32(userInfo["star"]);
					}

					tempInfo.mImageRef 			= null;
					tempInfo.mIsFBFriend		= false;
					tempInfo.mIsGCFriend		= false;
					mFriendInfo.Add(tempInfo);
					// A follower whose id is already mapped keeps the earlier map entry, but is
					// still appended to mFriendInfo.
					if(!mFriendInfoIDMap.ContainsKey(tempInfo.mFriendUniqueID))
					{
						mFriendInfoIDMap.Add(tempInfo.mFriendUniqueID, tempInfo);
					}

					SCUserDetailsManager.Instance.IncreaseRandomFrdTempCount();
				}
			}
		}

		public void GetGCFriendsList(List<System.Object> inGCFriendsInfo)
		{
			if(inGCFriendsInfo != null)
			{
				for(int i = 0; i < inGCFriendsInfo.Count; i++)
				{
					Dictionary<string, System.Object> userInfo =  inGCFriendsInfo[i] as Dictionary<string, System.Object>;
					Dictionary<string, System.Object> profile	=  userInfo["profile"] as Dictionary<string, System.Object>;
					
					SCFriendInfo tempInfo;	tempInfo = new SCFriendInfo();
					
					if(profile.ContainsKey("unique_id"))
					{
						tempInfo.mFriendUniqueID = profile["unique_id"] as string;
					}
					
					string encoded_name = string.Empty;
					
					if(profile.ContainsKey("name_e"))
					{
						encoded_name = profile["name_e"] as string;
					}
					
					if(encoded_name.Length > 0)
					{
						tempInfo.mFriendName = SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encoded_name));
					}
					else if(profile.ContainsKey("name"))
					{
						tempInfo.mFriendName = profile["name"] as string;
					}
					
					if(profile.ContainsKey("image_link"))
					{
						tempInfo.mFriendImage = profile["image_link"] as string;
					}

					// Unlike the other lists, the GC id is read from profile rather than from the
					// outer entry.
					if(profile.ContainsKey("gc_id"))
					{
						tempInfo.mFriendGCID = profile["gc_id"] as string;
					}

					if(userInfo.ContainsKey("fb_id"))
					{
						tempInfo.mFriendFBID = userInfo["fb_id"] as string;
					}

					if(userInfo.ContainsKey("level"))
					{
						tempInfo.mLevelNumber = Convert.ToInt32(userInfo["level"]);
					}
					
					if(userInfo.ContainsKey("star"))
					{
						tempInfo.mStarNumber = Convert.ToInt32(userInfo["star"]);
					}
					
					tempInfo.mImageRef 			= null;
					tempInfo.mIsFBFriend		= false;
					tempInfo.mIsGCFriend		= true;

					// The decoded name above is replaced by the Game Center display name for the
					// GC id. UpdateGCFriendsList refreshes it later.
					tempInfo.mFriendName 		= SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(tempInfo.mFriendGCID);

					mFriendInfo.Add(tempInfo);
					mFriendInfoIDMap.Add(tempInfo.mFriendUniqueID, tempInfo);
				}
			}
		}

		public void UpdateGCFriendsList()
		{
			// To Update After user loads all data, since access to gc id list begins only after game center login is done 
			if(mFriendInfo != null && mFriendInfo.Count > 0)
			{
				// Only GC friends are touched. A name or texture is replaced only when Game Center
				// returns a non-empty name or a non-null texture, so earlier values survive a
				// failed lookup.
				for(int i = 0; i < mFriendInfo.Count; i++)
				{
					if(mFriendInfo[i].mIsGCFriend)
					{
						string friendName = SCGameCenterManager.Instance.GetPlayerDisplayNameFromID(mFriendInfo[i].mFriendGCID);

						if(!System.String.IsNullOrEmpty(friendName))
						{
							mFriendInfo[i].mFriendName = friendName;
						}

						Texture2D friendTexture = SCGameCenterManager.Instance.GetPlayerPhotoImageRefFromID(mFriendInfo[i].mFriendGCID);

						if(friendTexture != null)
						{
							mFriendInfo[i].mImageRef = friendTexture;
						}					
					}
				}
			}
		}

		public void GetFriendHelpReqList(List<System.Object>inReqInfo)
		{
			// The "bot1" request is added first, so a server entry with the same id makes the Add
			// below throw.
			AddMattHelpRequest();

			if(inReqInfo != null)
			{
				SCGameEntityManager gameEntityManeger = SCGameEntityManager.Instance;
				// The player's level decides which cater recipes count as unlocked for the filter
				// below.
				int userLevel 			= (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

				for(int i = 0; i < inReqInfo.Count; i++)
				{
					Dictionary<string, System.Object> reqInfo 			= 	inReqInfo[i] 	as 	Dictionary<string, System.Object>;
					
					string uniqueId = string.Empty;
					// Counts missing from the entry keep the defaults of a new SCRequestCountInfo.
					SCRequestCountInfo reqCount = new SCRequestCountInfo();
					
					if(reqInfo.ContainsKey("unique_id"))
					{
						uniqueId 					= 	reqInfo["unique_id"] 	as string;
					}

					if(reqInfo.ContainsKey("count"))
					{
						reqCount.mTotalCount 		= 	Convert.ToInt32(reqInfo["count"]);
					}
					
					if(reqInfo.ContainsKey("rt_none"))
					{
						reqCount.mNoneCount 		= 	Convert.ToInt32(reqInfo["rt_none"]);
					}

					if(reqInfo.ContainsKey("rt_water"))
					{
						reqCount.mWaterCount 		= 	Convert.ToInt32(reqInfo["rt_water"]);
					}

					if(reqInfo.ContainsKey("rt_cook"))
					{
						reqCount.mCookCount 		= 	Convert.ToInt32(reqInfo["rt_cook"]);
					}

					if(reqInfo.ContainsKey("rt_cate"))
					{
						reqCount.mCaterCount 		= 	Convert.ToInt32(reqInfo["rt_cate"]);
					}

					reqCount.mCaterRecipeIds.Clear();
					if(reqInfo.ContainsKey("rt_rec_ids"))
					{
						List<System.Object> recIds 	= reqInfo["rt_rec_ids"] as List<System.Object>;

						for(int j = 0; j < recIds.Count; j++)
						{
							reqCount.mCaterRecipeIds.Add(Convert.ToInt32(recIds[j]));
						}
					}

					// An entry is shown when its total is above zero. When every request is a
					// cater request, it is shown only if at least one listed recipe is unlocked.
					bool showHelpReq = reqCount.mTotalCount > 0;
					
					int unlockedRecipeCount = 0;
					for(int j = 0; j < reqCount.mCaterRecipeIds.Count; j++)
					{
						// Recipe ids without a game entity count as locked.
						SCGameEntity tempEntity = gameEntityManeger.GetGameEntity((uint)reqCount.mCaterRecipeIds[j]);

						if(tempEntity != null)
						{
							if(tempEntity.GetUnlockLevel() <= userLevel)
							{
								unlockedRecipeCount++;
							}
						}
					}

					// Example: total 2, cater 2, both recipes unlocking at level 20 and the player
					// at level 15 leaves unlockedRecipeCount at 0, so the entry is dropped.
					if(showHelpReq && reqCount.mCaterCount > 0 && reqCount.mCaterCount == reqCount.mTotalCount)
					{
						showHelpReq = unlockedRecipeCount > 0;
					}

					if(showHelpReq)
					{
						// Dictionary.Add throws if the reply lists the same unique id twice.
						mFriendHelpReqs.Add(uniqueId, reqCount);
					}
					else
					{
						// Remove 
						reqCount = null;
					}
				}
			}

			// Update Request Notif Image If New Req Came and Screen is Not Social Scene
			bool showNotif 							= false;
			int receivedReqCount 					= mFriendHelpReqs.Count;
			int helpReqReceivedCount				= SCUserDetailsManager.Instance.GetRegisHelpRequestReceivedCount();
			
			// The icon shows when the stored flag is already set, or when some requests exist and
			// their number differs from the registered received count. Either case resets that
			// count to 0.
			if(SCUserDetailsManager.Instance.GetShouldShowNewHelpRequestIcon() || (receivedReqCount > 0 && receivedReqCount != helpReqReceivedCount))
			{
				showNotif = true;
				SCUserDetailsManager.Instance.SetRegisHelpRequestReceivedCount(0);	// Reset
			}
			else
			{
				showNotif = false;
			}

			// The icon flag is only written in the player's own scene, so a change computed elsewhere is
			// not stored.
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserDetailsManager.Instance.SetShouldShowNewHelpRequestIcon(showNotif);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateSocialNotifIcon(true);
			}
		}

		public void AddHelpedCount(string inUniqueId, int inType)
		{
			// Unknown ids are ignored. For a known id the total always drops by one, and type 1
			// (water), 2 (cook) or 3 (cater) also drops that count and posts its three achievement
			// tiers.
			if(mFriendHelpReqs.ContainsKey(inUniqueId))
			{
				SCRequestCountInfo reqCount 					= 	mFriendHelpReqs[inUniqueId];
				reqCount.mTotalCount 							-= 	1;

				switch(inType)
				{
				case 1:
				{
					reqCount.mWaterCount 						-= 	1;

					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCHappyHelper_I, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCHappyHelper_II, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCHappyHelper_III, 1);
				} break;
				case 2:
				{
					reqCount.mCookCount							-=	1;

					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCLendASpatula_I, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCLendASpatula_II, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCLendASpatula_III, 1);
				} break;
				case 3:
				{
					reqCount.mCaterCount						-=	1;

					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCaterUp_I, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCaterUp_II, 1);
					SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCaterUp_III, 1);
				} break;
				}

				// The entry is removed once its total reaches zero or less, so it no longer
				// appears in GetFriendHelpReqInfo or GetRequestReceivedCount.
				if(mFriendHelpReqs[inUniqueId].mTotalCount <= 0)
				{
					mFriendHelpReqs.Remove(inUniqueId);
				}
			}
		}

		public void AddMattHelpRequest()
		{
			int userLevel 			= (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int reqTutLvl			= SCGameVariablesConfigManager.Instance().GetHelpReqTutLvl();

			// The show flag is set only at exactly the configured tutorial level and is kept in
			// SCUserDetailsManager, so later levels still add the request until it is marked
			// completed.
			if(userLevel == reqTutLvl)
			{
				SCUserDetailsManager.Instance.SetShouldShowMattHelpReq(true);
			}

			if(userLevel >= reqTutLvl && SCUserDetailsManager.Instance.ShouldShowMattHelpReq() && !SCUserDetailsManager.Instance.HasCompletedMattHelpReq())
			{
				// The request is added once per cleared map, as a single cook request with one
				// cater recipe id.
				if(!mFriendHelpReqs.ContainsKey("bot1"))
				{
					SCRequestCountInfo reqCount 			= 	new SCRequestCountInfo();
					reqCount.mCookCount						=	1;
					reqCount.mTotalCount					=	1;
					reqCount.mNoneCount						=	0;
					reqCount.mWaterCount					=	0;
					reqCount.mCaterCount					=	0;

					reqCount.mCaterRecipeIds 				=	new List<int>();
					reqCount.mCaterRecipeIds.Add(7001);

					mFriendHelpReqs.Add("bot1", reqCount);
				}
			}
		}

		public void CreateFriendImages()
		{
			// Nothing happens while mIsFetchingImage is set; the flag stays true until
			// CreatedFriendImages runs.
			if(!mIsFetchingImage)
			{
				mCreatedAllImages		=	false;
				mIsFetchingImage		=	true;
				CImageManager.Instance().CreateImageRefs(mFriendInfo);
			}
		}

		public void CreatedFriendImages(Dictionary<string, Texture2D> inImageRefMap)
		{
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo tempInfo	=	mFriendInfo[i];
				
				// Only non-null textures for entries with a non-empty unique id replace mImageRef.
				// Entries missing from the map keep their old texture.
				if(!string.IsNullOrEmpty(tempInfo.mFriendUniqueID) && inImageRefMap.ContainsKey(tempInfo.mFriendUniqueID) && inImageRefMap[tempInfo.mFriendUniqueID] != null)
				{
					tempInfo.mImageRef	=	inImageRefMap[tempInfo.mFriendUniqueID];
				}
			}
			
			// Marks the batch done, which UpdateFriendImages then turns into one delegate call.
			mIsFetchingImage			=	false;
			mCreatedAllImages			=	true;
		}

		public void AssignImageRefs(Dictionary<string, Texture2D> inImageRefMap, string inFriendUniqueId)
		{
			// The id must be in the friend map and its unique id must be a key of inImageRefMap,
			// or this throws.
			SCFriendInfo toAssignInfo	=	GetFriendInfoWithUniqueId(inFriendUniqueId);
			toAssignInfo.mImageRef		=	inImageRefMap[toAssignInfo.mFriendUniqueID];
		}
		
		public void UpdateFriendImages()
		{
			if(mCreatedAllImages)
			{
				// The flag is cleared before the delegate is told, so each finished batch notifies
				// once however often this is called.
				mCreatedAllImages		=	false;
				
				if(mDelegate != null)
				{
					mDelegate.NotifyProfileImageLoadingCompleted();
				}
			}
		}
		
		public void GetFriendsRequestAndGiftList(List<System.Object> infriendInfo)
		{
			// Add Bot Requests and Gifts
			GetBotRequestAndGiftList();

			double currentTime 		= SCGameTimeManager.Instance().GetCurrentTime();

			if(infriendInfo != null)
			{
				for(int i = 0; i < infriendInfo.Count; i++)
				{
					Dictionary<string, System.Object> userInfo 			= 	infriendInfo[i] 	as 	Dictionary<string, System.Object>;
					
					SCFriendRequestAndGiftInfo tempInfo;	tempInfo	=	new SCFriendRequestAndGiftInfo();
					
					if(userInfo.ContainsKey("usr_gft_id"))
					{
						tempInfo.mUserGiftID		=	userInfo["usr_gft_id"] 	as 	string;
					}
					else
					{
						tempInfo.mUserGiftID		=	string.Empty;
					}
					
					if(userInfo.ContainsKey("from"))
					{			
						tempInfo.mFriendFromID		=	userInfo["from"] 	as 	string;
					}

					// unique_id is kept separately from "from", since the friend lookup below
					// picks between them.
					if(userInfo.ContainsKey("unique_id"))
					{			
						tempInfo.mFriendUniqueID	=	userInfo["unique_id"] 	as 	string;
					}

					if(userInfo.ContainsKey("fb_id"))
					{			
						tempInfo.mFriendFBID		=	userInfo["fb_id"] 	as 	string;
					}

					if(userInfo.ContainsKey("item_state"))
					{
						// Server items with a state other than SENT or ACCEPTED are not kept, but
						// may still create a random gift record below.
						tempInfo.mPostState 		= 	Convert.ToInt32(userInfo["item_state"]);
					}
					
					if(userInfo.ContainsKey("type"))
					{
						tempInfo.mPostType 			= 	 Convert.ToInt32(userInfo["type"]);
					}

					if(userInfo.ContainsKey("count"))
					{
						tempInfo.mCount 			= 	Convert.ToInt32(userInfo["count"]);
					}

					if(userInfo.ContainsKey("level"))
					{
						tempInfo.mLevel 			= 	Convert.ToInt32(userInfo["level"]);
					}

					if(userInfo.ContainsKey("star"))
					{
						tempInfo.mStar 				= 	Convert.ToInt32(userInfo["star"]);
					}
					
					string encoded_name = string.Empty;

					if(userInfo.ContainsKey("name_e"))
					{
						encoded_name = userInfo["name_e"] as string;
					}

					// A name_e that fails to decode is kept raw as the name. When name_e is absent
					// or empty, the item must carry name.
					if(encoded_name.Length > 0)
					{
						try
						{
							tempInfo.mName 			= 	SCUtilities.Base64Decode(SCUtilities.GetURLDecode(encoded_name));
						}
						catch(Exception)
						{
							tempInfo.mName 			= 	encoded_name;
						}
					}
					else
					{
						tempInfo.mName 				=	userInfo["name"] 		as 	string;
					}
					
					// The start time is the moment of receipt, so RemoveInvalidGiftInfo measures
					// expiry from when this device received the item.
					tempInfo.mStartTime 			= 	currentTime;

					if(tempInfo.mPostState == SCConstants.SC_POST_GIFT_SENT || tempInfo.mPostState == SCConstants.SC_POST_GIFT_ACCEPTED)
					{
						// Each kept item goes to index 0, so items A then B in the reply end up as
						// B, A ahead of older entries.
						mFriendRequestAndGiftInfo.Insert(0, tempInfo);
					}

					if(tempInfo.mUserGiftID.Length > 0)
					{
						// Same sender choice as in LoadFriendGiftInfo: the unique id when "from"
						// equals a non-empty FB id, otherwise "from".
						string friendId = (tempInfo.mFriendFBID != null && tempInfo.mFriendFBID != "" && tempInfo.mFriendFromID == tempInfo.mFriendFBID) ? tempInfo.mFriendUniqueID : tempInfo.mFriendFromID;
						SCFriendInfo friendInfo = GetFriendInfoWithUniqueId(friendId);
						SCRandomGiftInfo randomGift = SCUserDetailsManager.Instance.GetSocialRandomGiftInfo(tempInfo.mUserGiftID);
						if(randomGift == null)
						{
							randomGift = SCFriendGiftManager.Instance.GetRandomGiftInfo();
							randomGift.SetID(tempInfo.mUserGiftID);

							if(tempInfo.mPostType == SCConstants.SC_POST_CHEFCIRCLE_REQUEST || tempInfo.mPostType == SCConstants.SC_POST_CHEFCIRCLE_CATER_REQUEST)
							{
								randomGift.SetItemID(0);
								randomGift.SetType(SCConstants.SC_POST_GIFT_GODEX_TYPE);
								randomGift.SetAmount(SCGameVariablesConfigManager.Instance().GetChefCircleHelperGiftCreditCount((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
							}
							else if(friendInfo != null)
							{
								if(friendInfo.mIsFBFriend || (friendInfo.mIsGCFriend && SCGameVariablesConfigManager.Instance().GetGCFriendsGiftType() == 1 ) )
								{
									randomGift.SetItemID(0);
									randomGift.SetType(SCConstants.SC_POST_GIFT_CHEFHAT_TYPE);
									randomGift.SetAmount(SCGameVariablesConfigManager.Instance().GetChefCircleGiftAmount());
								}
							}

							SCUserDetailsManager.Instance.AddSocialRandomGiftInfo(randomGift);
						}
					}
				}
				
				// Any item in the reply sets the new-gift icon flag, whatever its state.
				if(infriendInfo.Count > 0)
				{
					SCUserDetailsManager.Instance.SetShouldShowNewGiftIcon(true);
				}
				
				// Remove Invalid Gifts
				Dictionary<string, SCRandomGiftInfo> randomGiftsMap = SCUserDetailsManager.Instance.GetSocialRandomGiftInfos();
				
				// Random gift records whose id no longer matches any entry are dropped. Keys are
				// collected first because the dictionary cannot change while it is enumerated, and
				// bot entries carry empty gift ids, so they never keep a record.
				List<string> giftRemoveList = new List<string>();
				
				foreach(KeyValuePair<string, SCRandomGiftInfo> tempPair in randomGiftsMap)
				{
					bool hasKey = false;
					
					for(int i = 0; i < mFriendRequestAndGiftInfo.Count; i++)
					{
						if(mFriendRequestAndGiftInfo[i].mUserGiftID == tempPair.Key)
						{
							hasKey = true;
							break;
						}
					}

					if(!hasKey)
					{
						giftRemoveList.Add(tempPair.Key);
					}
				}
				
				for(int i = 0; i < giftRemoveList.Count; i++)
				{
					SCUserDetailsManager.Instance.RemoveSocialRandomGiftInfo(giftRemoveList[i]);
				}
			}

			// Update Gift Notif Image If New Gift Came and Screen is Not Social Scene
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf && SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateSocialNotifIcon(true);
			}
			else if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend)
			{
				// In a friend's restaurant scene only the neighbour gift icon is refreshed.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateNeighbourRestaurantGiftIcon();
			}
		}

		public void GetBotRequestAndGiftList()
		{
			double currentTime 		= SCGameTimeManager.Instance().GetCurrentTime();

			List<string> sentGiftIds = new List<string>();

			// Before the ePlacedNonOven tutorial step is done, ForceGiftSentByBot supplies the
			// ids; afterwards GetGiftSentByBot does.
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.ePlacedNonOven))
			{
				sentGiftIds = SCBotInfoManager.Instance.ForceGiftSentByBot();
			}
			else
			{
				sentGiftIds = SCBotInfoManager.Instance.GetGiftSentByBot();
			}

			foreach(string id in sentGiftIds)
			{
				// Ids already in the list, matched by unique id, are skipped, so repeated calls do
				// not add duplicates.
				if(!CheckHasGiftFromBotWithId(id))
				{
					bool giftAccepted = SCBotInfoManager.Instance.GetIsGiftSentByBotAccepted(id);

					SCFriendRequestAndGiftInfo tempInfo;	tempInfo	=	new SCFriendRequestAndGiftInfo();

					// Bot gifts have an empty gift id, so they never create random gift records
					// and do not keep such records alive in GetFriendsRequestAndGiftList.
					tempInfo.mUserGiftID							= 	string.Empty;
					tempInfo.mFriendFromID							=	id;
					tempInfo.mFriendFBID							=	string.Empty;
					tempInfo.mFriendUniqueID						=	id;

					tempInfo.mPostState 							= 	SCConstants.SC_POST_GIFT_SENT;
					tempInfo.mName 									= 	"Bot";

					// The bot manager's accepted flag upgrades the entry from SENT to ACCEPTED,
					// which picks the longer or shorter expiry in RemoveInvalidGiftInfo.
					if(giftAccepted)
					{
						tempInfo.mPostState 						= 	SCConstants.SC_POST_GIFT_ACCEPTED;
					}

					tempInfo.mPostType 								= 	1;
					tempInfo.mCount 								= 	1;
					tempInfo.mStartTime 							= 	currentTime;

					// Read From Bot Info
					SCBotInfo botInfo 								= 	SCBotConfigManager.Instance().GetBotInfoForId(id);

					// Without bot config the name stays "Bot" and level and star keep their
					// defaults.
					if(botInfo != null)
					{
						tempInfo.mName 								= 	botInfo.mName;
						tempInfo.mLevel 							= 	botInfo.mLevelNumber;
						tempInfo.mStar 								= 	botInfo.mStarNumber;
					}
					
					mFriendRequestAndGiftInfo.Insert(0, tempInfo);
				}
			}
		}

		public void SetDelegate(SCFacebookFriendInfoDelegate inDelegate)
		{
			// Replaces any earlier delegate, so only one listener is notified at a time.
			mDelegate						=	inDelegate;
		}
		
		public void HandleFacebookLogout()
		{
		}
		
		public bool CheckIsFriendForId(string inFriendId)
		{
			bool isFriend 	= 	false;
			bool entryFound = 	false;

			// inFriendId must not be null, since ContainsKey throws on null. A map hit returns
			// that entry's FB flag, even when false, without searching FB ids.
			if(inFriendId != string.Empty)
			{
				if(mFriendInfoIDMap.ContainsKey(inFriendId))
				{
					isFriend 	= 	mFriendInfoIDMap[inFriendId].mIsFBFriend;
					entryFound 	= 	true;
				}

				// Otherwise the first entry whose FB id matches decides the result.
				if(!entryFound)
				{
					for(int i = 0; i < mFriendInfo.Count; i++)
					{
						SCFriendInfo fInfo	=	mFriendInfo[i];
						if(fInfo.mFriendFBID == inFriendId)
						{
							isFriend = fInfo.mIsFBFriend;
							break;
						}
					}
				}
			}
			
			return isFriend;
		}

		public bool CheckIsFollowerOrFriendForId(string inFriendId)
		{
			bool isValidFriend 	= 	false;
			
			if(inFriendId != null && inFriendId != string.Empty)
			{
				if(mFriendInfoIDMap.ContainsKey(inFriendId))
				{
					isValidFriend 	= 	mFriendInfoIDMap[inFriendId].mIsFBFriend;
				}

				// Unlike CheckIsFriendForId, a map hit with a false FB flag still falls through to
				// the FB-id search, and any FB-id match there returns true whatever its flags.
				if(!isValidFriend)
				{
					for(int i = 0; i < mFriendInfo.Count; i++)
					{
						SCFriendInfo fInfo	=	mFriendInfo[i];

						if(fInfo.mFriendFBID == inFriendId)
						{
							isValidFriend = true;
							break;
						}
					}
				}
			}
			
			return isValidFriend;
		}

		public bool CheckIsFBFriendForId(string inFriendId)
		{
			bool isFriend 	= 	false;

			if(inFriendId != string.Empty)
			{
				// Matches on mFriendFBID alone and does not read mIsFBFriend.
				for(int i = 0; i < mFriendInfo.Count; i++)
				{
					SCFriendInfo fInfo	=	mFriendInfo[i];
					if(fInfo.mFriendFBID == inFriendId)
					{
						isFriend = true;
						break;
					}
				}
			}
			
			return isFriend;
		}

		public bool CheckHasGiftFromBotWithId(string inBotId)
		{
			bool hasGift 	= 	false;

			// Compares unique ids across all entries, not only bot entries.
			foreach(SCFriendRequestAndGiftInfo info in mFriendRequestAndGiftInfo)
			{
				if(info.mFriendUniqueID == inBotId)
				{
					hasGift 	= 	true;
					break;
				}
			}
			
			return hasGift;
		}
		
		public int GetGiftReceivedCount()
		{
			// Counts only SENT entries. ACCEPTED ones are still in the list but are not counted.
			int giftCount = 0;
			foreach(SCFriendRequestAndGiftInfo tempInfo in mFriendRequestAndGiftInfo)
			{
				if(tempInfo.mPostState == SCConstants.SC_POST_GIFT_SENT)
				{
					giftCount ++;
				}
			}
			
			return giftCount;
		}

		public int GetRequestReceivedCount()
		{
			int reqCount = 0;

			// This is the number of friends with pending help, not the sum of their request
			// counts.
			reqCount 	= mFriendHelpReqs.Count;
			
			return reqCount;
		}

		public void UpdateAllFriendCount()
		{
			// Counts every entry, including all bots, FB and GC friends and followers, minus one,
			// and stores it as the FB friend count. For example, one bot and four followers gives
			// 4; an empty list gives 0.
			int actualFriendCount	=	0;

			actualFriendCount	=	(mFriendInfo.Count - 1);	// Remove Matt From Count

			if(actualFriendCount < 0)
			{
				actualFriendCount = 0;
			}

			SCUserDetailsManager.Instance.SetFacebookFriendCount(actualFriendCount);
		}

		public void UpdateFacebookFriendCount()
		{
			// Check If Giving Max Goodies Limit Is Valid For This User
			if(!SCUserDetailsManager.Instance.CanUseFBFriendAddGodyMaxLimit())
			{
				// The dialog shows only when the player's level and FB friend count both reach
				// their configured thresholds. The FB count here counts flagged FB friends only.
				int fbFriends			= 	GetFacebookFriendCount();

				int mainThresholdFBFriends 		=
					SCGameVariablesConfigManager.Instance().GetFBFrdCntToIncGodyMaxLmt();

				int mainThresholdFBLevel 		=
					(int)SCGameVariablesConfigManager.Instance().GetLastGoodiesMaxLimitLevel();

				int currentUserLevel 			= 
					(int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

				if (currentUserLevel >= mainThresholdFBLevel && fbFriends >= mainThresholdFBFriends)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowIncreasedMaxGoodiesDialog(2);
				}
			}
		}

		public int GetFacebookFriendCount()
		{
			int friendCount	=	0;
			
			// Only entries flagged as FB friends are counted; bots, GC friends and followers are
			// not.
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo	=	mFriendInfo[i];

				if(fInfo.mIsFBFriend)
				{
					friendCount ++;
				}
			}
			
			return friendCount;
		}

		public int GetRandomFriendCount()
		{
			int friendCount	=	0;
			
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo	=	mFriendInfo[i];

				// Entries with neither flag are counted, which includes bots as well as followers.
				if(!fInfo.mIsFBFriend && !fInfo.mIsGCFriend)
				{
					friendCount ++;
				}
			}
			
			return friendCount;
		}

		public int GetTotalAddedFriendCount()
		{
			int friendCount	=	0;

			friendCount 	= mFriendInfo.Count;

			// Without a Facebook session the value stored by UpdateAllFriendCount is used instead
			// of the live list size.
			if(!CFacebookHandler.SharedManager().IsSessionOpen())
			{
				friendCount	= SCUserDetailsManager.Instance.GetFacebookFriendCount();
			}

			return friendCount;
		}

		public string GetProfileNameForId(string inId)
		{
			string toReturn	=	string.Empty;

			// Searches by unique id only and shortens the name. An unknown id gives an empty
			// string.
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo	=	mFriendInfo[i];
				
				if(fInfo.mFriendUniqueID == inId)
				{
					toReturn		=	SCUtilities.MakeFriendNameShort(fInfo.mFriendName);
					break;
				}
			}
			
			return toReturn;
		}

		public int GetProfileStarForId(string inId)
		{
			int toReturn = 0;
			
			// Returns 0 when no entry has this unique id.
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo = mFriendInfo[i];
				if(fInfo.mFriendUniqueID == inId)
				{
					toReturn = fInfo.mStarNumber;
					break;
				}
			}
			
			return toReturn;
		}

		public int GetProfileLevelForId(string inId)
		{
			int toReturn = 0;
			
			// Returns 0 when no entry has this unique id.
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo = mFriendInfo[i];
				if(fInfo.mFriendUniqueID == inId)
				{
					toReturn = fInfo.mLevelNumber;
					break;
				}
			}
			
			return toReturn;
		}
		
		public string GetProfileURLPathForId(string inId)
		{
			string toReturn	=	string.Empty;
			
			// Searches unique ids first and then FB ids. An entry whose image string is empty also
			// falls through to the FB-id pass.
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				SCFriendInfo fInfo	=	mFriendInfo[i];

				if(!string.IsNullOrEmpty(fInfo.mFriendUniqueID) && fInfo.mFriendUniqueID == inId)
				{
					toReturn		=	fInfo.mFriendImage;
					break;
				}
			}

			if(string.IsNullOrEmpty(toReturn))
			{
				for(int i = 0; i < mFriendInfo.Count; i++)
				{
					SCFriendInfo fInfo	=	mFriendInfo[i];
					
					if(!string.IsNullOrEmpty(fInfo.mFriendFBID) && fInfo.mFriendFBID == inId)
					{
						toReturn		=	fInfo.mFriendImage;
						break;
					}
				}
			}
			
			return toReturn;
		}
		
		public Texture2D GetProfileImageRef(string inId)
		{
			Texture2D toReturn				=	null;

			// inId must not be null for ContainsKey.
			if(mFriendInfoIDMap.ContainsKey(inId))
			{
				toReturn			=	mFriendInfoIDMap[inId].mImageRef;
			}

			// Unity's bool conversion on Texture2D treats a null or destroyed texture as false, so
			// either case falls back to the FB-id search.
			if(!toReturn)
			{
				for(int i = 0; i < mFriendInfo.Count; i++)
				{
					SCFriendInfo fInfo	=	mFriendInfo[i];

					if(fInfo.mFriendFBID == inId)
					{
						toReturn		=	fInfo.mImageRef;
						break;
					}
				}
			}

			return toReturn;
		}
		
		public List<string> GetAllSocialFriendIdList()
		{
			List<string> toReturn		=	new List<string>();
			toReturn.Clear();

            foreach (SCFriendInfo friend in mFriendInfo)
            {
                // FB friends are listed by FB id and all others, bots included, by unique id, so
                // the list mixes both kinds of id.
                if (friend.mIsFBFriend)
                {
                    toReturn.Add(friend.mFriendFBID);
				}
                else
                {
                    toReturn.Add(friend.mFriendUniqueID);
                }
			}
			
			return toReturn;
		}

		public List<string> GetAllFBFriendIdList()
		{
			List<string> toReturn		=	new List<string>();
			
			for(int i = 0; i < mFriendInfo.Count; i++)
			{
				// Only flagged FB friends are included; bots are not, even though they carry an FB
				// id string.
				if(mFriendInfo[i].mIsFBFriend)
				{
					toReturn.Add(mFriendInfo[i].mFriendFBID);
				}
			}
			
			return toReturn;
		}
		
		public void UpdateGiftInfoForInfoAndIndex(int inIndex, int inPostState)
		{
			int requestCount				=	mFriendRequestAndGiftInfo.Count;
			
			// inIndex must be 0 or more, because only the upper bound is checked. Out-of-range
			// upper indexes are ignored.
			if(requestCount > 0 && inIndex < requestCount)
			{
				SCFriendRequestAndGiftInfo reqInfo	=	mFriendRequestAndGiftInfo[inIndex];
				
				// inPostState is the entry's current state: SENT becomes ACCEPTED, and ACCEPTED
				// removes the entry. The change reaches the file only at the next
				// SaveFriendGiftInfo.
				if(inPostState == SCConstants.SC_POST_GIFT_SENT)
				{
					reqInfo.mPostState			=	SCConstants.SC_POST_GIFT_ACCEPTED;

					mFriendRequestAndGiftInfo[inIndex]		=	reqInfo;
				}
				else if(inPostState == SCConstants.SC_POST_GIFT_ACCEPTED)
				{
					mFriendRequestAndGiftInfo.Remove(reqInfo);
				}
			}
		}

		public void RemoveRandomFriendAtIndex(int inIndex)
		{
			int friendInfoCount				=	mFriendInfo.Count;
			
			if(friendInfoCount > 0 && inIndex < friendInfoCount)
			{
				SCFriendInfo frdInfo	=	mFriendInfo[inIndex];
				
				// Only entries with neither flag, meaning followers and bots, are removed. FB and
				// GC friends at this index are left untouched.
				if(!frdInfo.mIsFBFriend && !frdInfo.mIsGCFriend)
				{
					Dictionary<string, object> reqMap	=	new Dictionary<string, object>();
					reqMap.Add("frd_id", 		frdInfo.mFriendUniqueID);
					// The server request is sent before the local removal, and the local entries
					// go whether or not the server call later succeeds.
					RemoveFriend(reqMap);
					mFriendInfo.Remove(frdInfo);

					if(mFriendInfoIDMap.ContainsKey(frdInfo.mFriendUniqueID))
					{
						mFriendInfoIDMap.Remove(frdInfo.mFriendUniqueID);
					}
				}
			}
		}
	}
}
