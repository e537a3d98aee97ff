/*
 * Wraps the Facebook Unity SDK in a lazily created shared object. Login, permission, share, app
 * request, delete and Graph API calls send their SDK results to HandleResult, HandleResultInfo or
 * HandleFriendInfo, which pick the caller's fail or complete selector. The object caches user info
 * by id, friend names gathered across result pages, and profile picture textures downloaded by
 * coroutine. It also keeps a queue of native ad placement ids, loads them one at a time from the
 * head of the queue, stores loaded ads by placement id and forwards ad events to an optional
 * delegate. Several calls set SCUtilities.mDelayedBackSwitch before calling the SDK, and
 * HandleResult and HandleActivateToken clear it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// It extends the native ad delegate type so that it can pass itself to each CFBNativeAd it
	/// creates, and it receives that ad's load, fail and click callbacks before relaying them.
	/// </summary>
	public class CFacebookHandler : CFacebookNativeAdDelegate
	{
		/// <summary>
		/// These are the permission name strings for the login and permission methods;
		/// CanPublishContents checks for kFBPermissionPublishActions.
		/// </summary>
		public static string kFBPermissionEmail				= "email";
		public static string kFBPermissionPublicProfile		= "public_profile";
		public static string kFBPermissionPublishActions	= "publish_actions";
		public static string kFBPermissionUserFriends		= "user_friends";
		
		// OpenGraph Story Info
		public static string kFBGraphStoryObjectTitle		= "obj_title";
		public static string kFBGraphStoryObjectType		= "obj_type";
		public static string kFBGraphStoryObjectCaption		= "obj_caption";
		public static string kFBGraphStoryObjectDescription	= "obj_desc";
		public static string kFBGraphStoryObjectURL			= "obj_url";
		public static string kFBGraphStoryObjectImagePath	= "obj_img_path";
		
		public static string kFBGraphStoryActionType		= "act_type";
		public static string kFBGraphStoryActionProperty	= "act_propty";
		public static string kFBGraphStoryActionGraphPath	= "act_graph_path";

		/// <summary>
		/// ShareUsingFeedDialog reads the link, caption, description and image URL values under
		/// these keys. PublishOpenGraphStoryUsingAPI reads the link key together with the object
		/// title, description and image path keys above.
		/// </summary>
		public static string kFBShareLink					= "link";
		public static string kFBShareName					= "name";
		public static string kFBShareCaption				= "cap";
		public static string kFBShareImageURL				= "img_url";
		public static string kFBShareDescription			= "desc";

		/// <summary>
		/// Created by the first SharedManager call and dropped by DeleteInstance.
		/// </summary>
		private static CFacebookHandler mSharedInstance;

		/// <summary>
		/// Starts true, so IsSessionOpen stays false until a result handler sees a successful,
		/// non-empty result.
		/// </summary>
		private bool mIsLoggedout				= true;
		/// <summary>
		/// Maps friend id to the friend's name. It fills page by page in HandleFriendInfo and is
		/// cleared at the start of each FetchAppFriendsInfos.
		/// </summary>
		private Dictionary<string, object> mUserAppFriendsInfos;

		/** Storage of detail User Info for query **/
		private Dictionary<string, object> mUsers;

		// FBNative ImplementationAd
		private CFacebookNativeAdDelegate mNativeAdDelegate;
		/// <summary>
		/// Holds loaded ads by placement id. An id is stored here only after its load succeeds.
		/// </summary>
		private Dictionary<string, CFBNativeAd>	mNativeAds;
		/// <summary>
		/// Queue of placement ids still waiting to load. Only the head of the queue has a load in
		/// progress.
		/// </summary>
		private List<string>			mNativeAdRequests;

		/** Profile Picture List **/
		private Dictionary<string, object> mProfilePictures;
		/** Profile Picture Requests  used for async **/
		private Dictionary<string, object> mProfilePictureRequests;

		/// <summary>
		/// All caches are created here, so no method has to check them for null.
		/// </summary>
		public CFacebookHandler()
		{
			mUserAppFriendsInfos 		= new Dictionary<string, object>();

			mUsers						= new Dictionary<string, object>();

			mNativeAds					= new Dictionary<string, CFBNativeAd>();
			mNativeAdRequests			= new List<string>();

			mProfilePictures			= new Dictionary<string, object>();
			mProfilePictureRequests		= new Dictionary<string, object>();
		}

		public static CFacebookHandler SharedManager()
		{
			if (mSharedInstance == null) 
			{
				mSharedInstance = new CFacebookHandler();
			}
			return mSharedInstance;
		}

		/// <summary>
		/// The next SharedManager call builds a new object with empty caches. Any references that
		/// callers still hold keep pointing to the old object.
		/// </summary>
		public static void DeleteInstance()
		{
			mSharedInstance = null;
		}

		~CFacebookHandler()
		{
			mNativeAds.Clear();
			mNativeAdRequests.Clear();
		}

		/// <summary>
		/// All three conditions must hold. For example, if the SDK reports a logged-in state from a
		/// stored token but neither LoadExistingToken nor a login has succeeded yet, this returns
		/// false.
		/// </summary>
		public bool IsSessionOpen()
		{
			return !mIsLoggedout && FB.IsInitialized && FB.IsLoggedIn;
		}

		/// <summary>
		/// Does nothing before the SDK is initialized. It fires no selectors, and on success
		/// HandleActivateToken only clears the logged-out flag.
		/// </summary>
		public void LoadExistingToken()
		{
			if(FB.IsInitialized)
			{
				FB.Mobile.RefreshCurrentAccessToken(HandleActivateToken);
			}
		}

		public void LoginWithReadPermissions(List<string> inReadPermissions, object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			SCUtilities.mDelayedBackSwitch = true;

			FB.LogInWithReadPermissions(inReadPermissions, result => HandleResult(result, inDidCompleteSel, inDidFailSel));
		}

		/// <summary>
		/// Errors, cancellation and empty results are ignored without notice, and the logged-out
		/// flag stays as it was.
		/// </summary>
		protected void HandleActivateToken(IResult result)
		{
			SCUtilities.mDelayedBackSwitch = false;
			if (result == null || string.IsNullOrEmpty(result.Error) == false || result.Cancelled)
			{
				return;
			}else if (!string.IsNullOrEmpty(result.RawResult))
			{
				mIsLoggedout	= false;
			}
		}

		/// <summary>
		/// Chooses one of three outcomes. A null, failed or cancelled result goes to the fail
		/// selector, and that result may itself be null. A non-empty raw result clears the
		/// logged-out flag and passes ResultDictionary to the complete selector. An empty raw
		/// result goes to the fail selector. Shares, app requests and deletes use this handler too,
		/// so their success also marks the session as logged in.
		/// </summary>
		protected void HandleResult(IResult result, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			SCUtilities.mDelayedBackSwitch = false;

			if (result == null || string.IsNullOrEmpty(result.Error) == false || result.Cancelled)
			{
				if (inDidFailSel != null) 
				{
					inDidFailSel.Invoke(result);
				}
			}
			else if (!string.IsNullOrEmpty(result.RawResult))
			{
				mIsLoggedout	= false;

				if (inDidCompleteSel != null) 
				{
					inDidCompleteSel.Invoke(result.ResultDictionary);
				}
			}
			else
			{
				if (inDidFailSel != null) 
				{
					inDidFailSel.Invoke(result);
				}
			}
		}

		/// <summary>
		/// On success it stores the result dictionary under its "id" value and replaces any earlier
		/// entry. StartRequestForMe, StartRequestForUser and GetProfileNameFromID then answer from
		/// this cache.
		/// </summary>
		protected void HandleResultInfo(IResult result, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			if (result == null || string.IsNullOrEmpty(result.Error) == false || result.Cancelled)
			{
				if (inDidFailSel != null) 
				{
					inDidFailSel.Invoke(result);
				}
			}
			else if (!string.IsNullOrEmpty(result.RawResult))
			{
				string lUserID	= Convert.ToString(result.ResultDictionary["id"]);
				if (mUsers.ContainsKey(lUserID))
				{
					mUsers[lUserID]	=  result.ResultDictionary;
				}
				else
				{
					mUsers.Add(lUserID, result.ResultDictionary);
				}

				if (inDidCompleteSel != null) 
				{
					inDidCompleteSel.Invoke(result.ResultDictionary);
				}
			}
			else
			{
				if (inDidFailSel != null) 
				{
					inDidFailSel.Invoke(result);
				}
			}
		}

		/// <summary>
		/// Follows the Graph paging chain by calling itself for each next page, and invokes the
		/// complete selector once, after the last page, with the whole friend dictionary. For
		/// example, page one holds 2 friends and a next URL, so FB.API fetches page two; page two
		/// holds 1 friend and no next URL, so the complete selector gets 3 entries. If the raw
		/// result is non-empty but has no "data" key, neither selector runs.
		/// </summary>
		protected void HandleFriendInfo(IResult result, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			if (result == null || string.IsNullOrEmpty(result.Error) == false || result.Cancelled)
			{
				if (inDidFailSel != null) 
				{
					inDidFailSel.Invoke(result);
				}
			}
			else if (!string.IsNullOrEmpty(result.RawResult) && result.ResultDictionary.ContainsKey("data"))
			{
				// Each element of the list must be a string-to-object dictionary, because the
				// foreach casts every element to that type.
				List<object> lDataList		= result.ResultDictionary["data"] as List<object>;

				// Check for single page
				foreach (Dictionary<string, object> lFriendData in lDataList)
				{
					string		lFriendID		= string.Empty;

					if(lFriendData.ContainsKey("id"))
					{
						lFriendID = lFriendData["id"] as string;
					}

					// A friend is recorded only if the entry has an "installed" key, a non-empty
					// id and no existing entry. The stored value is the friend's "name".
					if(lFriendData.ContainsKey("installed") &&
					   !string.IsNullOrEmpty(lFriendID) &&
					   !mUserAppFriendsInfos.ContainsKey(lFriendID))
					{
						mUserAppFriendsInfos.Add(lFriendID, lFriendData["name"]);
					}
				}   

				// Check for multiple pages
				string lNextPage	= pagingNextURLString(result);
				if(!string.IsNullOrEmpty(lNextPage))
				{
					FB.API(lNextPage, HttpMethod.GET, next => HandleFriendInfo(next, inDidCompleteSel, inDidFailSel));
				}
				else
				{
					if (inDidCompleteSel != null) 
					{
						inDidCompleteSel.Invoke(mUserAppFriendsInfos);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when there is no "paging" object, no "next" entry, or an empty next URL.
		/// HandleFriendInfo reads null as the last page.
		/// </summary>
		protected string pagingNextURLString(IResult data)
		{
			string nextURLString	= null;
			if(data.ResultDictionary.ContainsKey("paging"))
			{
				Dictionary<string, object> pages = (Dictionary<string, object>)data.ResultDictionary["paging"];

				if(pages != null && pages.ContainsKey("next"))
				{
					string nextURL	= pages["next"] as string;
					
					if(!string.IsNullOrEmpty(nextURL))
					{
						nextURLString	= nextURL;
					}
				}
			}
			
			return nextURLString;
		}

		public void LoginWithPublishPermissions(List<string> inPublishPermissions, object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			SCUtilities.mDelayedBackSwitch = true;

			FB.LogInWithPublishPermissions(inPublishPermissions, result => HandleResult(result, inDidCompleteSel, inDidFailSel));
		}
		
		public void LogOut()
		{
			FB.LogOut();
			mIsLoggedout	= true;
		}

		/// <summary>
		/// Unlike LoginWithReadPermissions, this leaves mDelayedBackSwitch alone before the call,
		/// but HandleResult still clears it afterwards.
		/// </summary>
		public void RequestReadPermissions(List<string> inReadPermissions, object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			FB.LogInWithReadPermissions(inReadPermissions, result => HandleResult(result, inDidCompleteSel, inDidFailSel));
		}
		
		public void RequestPublishPermissions(List<string> inPublishPermissions, object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			FB.LogInWithPublishPermissions(inPublishPermissions, result => HandleResult(result, inDidCompleteSel, inDidFailSel));
		}

		/// <summary>
		/// Uses an exact, case-sensitive string match against the current token's permissions. It
		/// returns false when there is no token or the token has no permission list.
		/// </summary>
		public bool HasGrantedPermission(string inPermission)
		{
			bool lIsGranted	= false;

			if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions != null) 
			{
				foreach (string lPermission in AccessToken.CurrentAccessToken.Permissions) 
				{
					if (inPermission == lPermission) 
					{
						lIsGranted	= true;
						break;
					}
				}
			}

			return lIsGranted;
		}

		public bool HasDeclinedPermission(string inPermission)
		{
			// Starts as declined and stays so unless the permission appears in the current token's
			// list. Like HasGrantedPermission, it skips the search when the token or permission
			// list is null.
			bool lIsDeclined	= true;
			
			if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions != null) 
			foreach (string lPermission in AccessToken.CurrentAccessToken.Permissions) 
			{
				if (inPermission == lPermission) 
				{
					lIsDeclined	= false;
					break;
				}
			}
			
			return lIsDeclined;
		}

		public bool CanPublishContents()
		{
			return HasGrantedPermission(kFBPermissionPublishActions);
		}

		/// <summary>
		/// The link and image URL values are wrapped in Uri objects before the SDK call, so they
		/// must parse as absolute URIs. The caption value is sent as the link name, and the link
		/// caption and media source are sent empty.
		/// </summary>
		public void ShareUsingFeedDialog(Dictionary<string, object> inInfo,
										object inTarget, 
										CSelectorWithParam inDidCompleteSel, 
										CSelectorWithParam inDidFailSel)
		{
			SCUtilities.mDelayedBackSwitch = true;
			
			FB.FeedShare(string.Empty, 										// toID
			             new Uri(Convert.ToString(inInfo[kFBShareLink])), 	// link url
			             Convert.ToString(inInfo[kFBShareCaption]), 		// link name
			             string.Empty, 										// link caption
			             Convert.ToString(inInfo[kFBShareDescription]), 	// link description
			             new Uri(Convert.ToString(inInfo[kFBShareImageURL])), // picture url
			             string.Empty, 										// media source
			             result => HandleResult(result, inDidCompleteSel, inDidFailSel)
			             );
		}
		
		/// <summary>
		/// Uses the same FeedShare path as ShareUsingFeedDialog. The story object's title,
		/// description and image path fill the link name, description and picture fields.
		/// </summary>
		public void PublishOpenGraphStoryUsingAPI(Dictionary<string, object> inInfo, 
												 object inTarget, 
												 CSelectorWithParam inDidCompleteSel, 
												 CSelectorWithParam inDidFailSel) 
		{
			SCUtilities.mDelayedBackSwitch = true;

			FB.FeedShare(string.Empty, 										// toID
			             new Uri(Convert.ToString(inInfo[kFBShareLink])), 	// link url
			             Convert.ToString(inInfo[kFBGraphStoryObjectTitle]),// link name
			             string.Empty, 										// link caption
			             Convert.ToString(inInfo[kFBGraphStoryObjectDescription]), // link description
			             new Uri(Convert.ToString(inInfo[kFBGraphStoryObjectImagePath])), // picture url
			             string.Empty, 										// media source
			             result => HandleResult(result, inDidCompleteSel, inDidFailSel)
			             );
		}
		
		/// <summary>
		/// Sends the app request with no preset recipients, filters or exclusions, and with 0 as
		/// the recipient limit argument. Only the message, data and title come from the caller.
		/// </summary>
		public void SendRequest(string inTitle,
								string inMessage,
								string inData,
								object inTarget, 
								CSelectorWithParam inDidCompleteSel, 
								CSelectorWithParam inDidFailSel)
		{
			SCUtilities.mDelayedBackSwitch = true;
	
			FB.AppRequest(inMessage,
			              null,
			              null,
			              null,
			              0,
			              inData,
			              inTitle,
			              result => HandleResult(result, inDidCompleteSel, inDidFailSel));
		}
		
		/// <summary>
		/// The cache is keyed by the access token's user id, so it only hits after a /me result
		/// whose id matches that token. On a miss it queries /me, and HandleResultInfo stores the
		/// reply.
		/// </summary>
		public void StartRequestForMe(object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			if(mUsers.ContainsKey(GetUserID()))
			{
				inDidCompleteSel.Invoke(mUsers[GetUserID()]);
			}
			else
			{
				DebugLog.Log("FB.API /me");
				FB.API("/me", HttpMethod.GET, result => HandleResultInfo(result, inDidCompleteSel, inDidFailSel));
			}
		}
		
		/// <summary>
		/// On a cache hit, the complete selector runs only when both inTarget and the selector are
		/// non-null. On a miss, inID is used directly as the Graph API path.
		/// </summary>
		public void StartRequestForUser(string inID,
											object inTarget, 
											CSelectorWithParam inDidCompleteSel, 
											CSelectorWithParam inDidFailSel)
		{
			if(mUsers.ContainsKey(inID))
			{
				if (inTarget != null && inDidCompleteSel != null) 
				{
					inDidCompleteSel.Invoke(mUsers[inID]);
				}
			}
			else
			{
				FB.API(inID, HttpMethod.GET, result => HandleResultInfo(result, inDidCompleteSel, inDidFailSel));
			}
		}
		
		public void StartRequestForData(string inRequestID,
										object inTarget, 
										CSelectorWithParam inDidCompleteSel, 
										CSelectorWithParam inDidFailSel)
		{
		}

		/// <summary>
		/// The pending dictionary blocks a second download for an id that is still in flight. For
		/// id "123", the path becomes graph.facebook.com/123/picture?type=large.
		/// </summary>
		public void StartRequestForProfilePicture(string inID)
		{
			string lGraphDomain		= "https://graph.facebook.com/";
			string lPictureType		= "/picture?type=large";
			
			if (!string.IsNullOrEmpty(inID) && !mProfilePictureRequests.ContainsKey(inID))
			{
				string lGraphPath		= lGraphDomain + inID + lPictureType;

				mProfilePictureRequests.Add(inID, lGraphPath);
				CCoroutineCreator.Instance().MakeCoroutine(FetchProfilePicRoutine(inID, lGraphPath)); 
			}
		}
		
		/// <summary>
		/// The pending entry is removed before the error check, so a failed id can be requested
		/// again. Only a successful download stores a texture, replacing any earlier one for that
		/// key.
		/// </summary>
		IEnumerator FetchProfilePicRoutine(string key, string url)
		{
			/** Obtain Texture **/
			Texture2D fbProfilePic	= null;
			
			/** Use WWW class to obtain image **/
			WWW imageFetcher	= new WWW(url);
			
			/** Wait for Image to Download **/
			yield return imageFetcher;
			
			if(mProfilePictureRequests.ContainsKey(key))
			{
				mProfilePictureRequests.Remove(key);
			}
			
			if(!string.IsNullOrEmpty(imageFetcher.error))
			{
				DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
			}
			else
			{
				fbProfilePic = imageFetcher.texture;
				if(mProfilePictures.ContainsKey(key))
				{
					mProfilePictures[key]	= fbProfilePic;
				}
				else
				{
					mProfilePictures.Add(key, fbProfilePic);
				}
			}
		}

		/// <summary>
		/// An empty or null request id does nothing, and neither selector is called.
		/// </summary>
		public void DeleteRequest(string inRequestID,
								object inTarget, 
								CSelectorWithParam inDidCompleteSel, 
									CSelectorWithParam inDidFailSel)
		{
			if (!string.IsNullOrEmpty(inRequestID)) 
			{
				FB.API(inRequestID, HttpMethod.DELETE, result => HandleResult(result, inDidCompleteSel, inDidFailSel));
			}
		}
		
		/// <summary>
		/// Clearing first means the complete selector reports only friends found in this run. The
		/// "installed" field is requested because HandleFriendInfo keeps only entries that have it.
		/// </summary>
		public void FetchAppFriendsInfos(object inTarget, CSelectorWithParam inDidCompleteSel, CSelectorWithParam inDidFailSel)
		{
			mUserAppFriendsInfos.Clear();
			FB.API ("/me/friends?fields=name,installed,first_name", HttpMethod.GET, result => HandleFriendInfo(result, inDidCompleteSel, inDidFailSel));
		}

		/// <summary>
		/// Returns an empty string when there is no current access token.
		/// </summary>
		public string GetUserID()
		{
			string lID	= string.Empty;
			
			if (AccessToken.CurrentAccessToken != null) 
			{
				lID = AccessToken.CurrentAccessToken.UserId;
			}

			return lID;
		}

		/// <summary>
		/// Returns an empty string until HandleResultInfo has cached an entry for this id.
		/// </summary>
		public string GetProfileNameFromID(string inID)
		{
			string lName	= string.Empty;

			if (mUsers.ContainsKey(inID)) 
			{
				Dictionary <string, object> lUser = mUsers[inID] as Dictionary <string, object>;
				lName	= Convert.ToString(lUser["name"]);
			}

			return lName;
		}
		
		/// <summary>
		/// Returns null until FetchProfilePicRoutine has finished a successful download for this
		/// id.
		/// </summary>
		public Texture2D GetProfilePictureImageRefFromID(string inID)
		{
			Texture2D lTex		= null;
			
			if(mProfilePictures.ContainsKey(inID))
			{
				lTex	= (Texture2D)mProfilePictures[inID];
			}

			return lTex;
		}

		/** NativeAd Implementation **/
		private void AddNativeAdRequest(string placementID)
		{
			if (!mNativeAdRequests.Contains(placementID)) 
			{
				mNativeAdRequests.Add(placementID);
			}

			// A load starts only when this id is the queue's sole entry. Ids added behind it wait
			// until RemoveNativeAdRequest moves the queue forward.
			if (mNativeAdRequests.Count == 1) 
			{
				HandleFirstNativeAdRequest();
			}
		}

		/// <summary>
		/// Removes the first matching id, then starts a load for the new head of the queue, if
		/// there is one.
		/// </summary>
		private void RemoveNativeAdRequest(string placementID)
		{
			for (int i = 0; i < mNativeAdRequests.Count; i++) 
			{
				if (mNativeAdRequests[i].Equals(placementID)) 
				{
					mNativeAdRequests.RemoveAt(i);
					break;
				}
			}

			HandleFirstNativeAdRequest();
		}

		/// <summary>
		/// Creates an ad for the queue head with this object as its delegate, unless that placement
		/// is already loaded. The ad's success or failure callback removes the head, which starts
		/// the next load. For example, with queue [A, B], A's load callback removes A and then
		/// starts B.
		/// </summary>
		private void HandleFirstNativeAdRequest()
		{
			if (mNativeAdRequests.Count > 0) 
			{
				if (!mNativeAds.ContainsKey(mNativeAdRequests[0])) 
				{
					CFBNativeAd lNativeAd	= new CFBNativeAd(mNativeAdRequests[0], this);
					lNativeAd.LoadAd();
				}
			}
		}

		/// <summary>
		/// Returns a new list, so callers can change it without touching the stored ads.
		/// </summary>
		public List<CFBNativeAd>  NativeAds()
		{
			List<CFBNativeAd> lNativeAdList = new List<CFBNativeAd>();
			
			foreach (string lKey in mNativeAds.Keys)
			{
				lNativeAdList.Add(mNativeAds[lKey]);
			}
			
			return lNativeAdList;
		}
		
		public void SetNativeAdDelegate(CFacebookNativeAdDelegate nativeDelegate)
		{
			mNativeAdDelegate = nativeDelegate;
		}

		public CFacebookNativeAdDelegate GetNativeAdDelegate()
		{
			return mNativeAdDelegate;
		}

		public bool IsLoadingNativeAdWithPlacementID(string placementID)
		{
			bool result = false;
			
			for (int i = 0; i < mNativeAdRequests.Count; i++) 
			{
				if (mNativeAdRequests[i].Equals(placementID)) 
				{
					result = true;
					break;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// The request is removed, and the next queued load started, before this ad is stored. The
		/// outside delegate is told last, so by then GetNativeAdWithPlacementID already returns
		/// this ad.
		/// </summary>
		public override void FBNativeAdDidLoad(CFBNativeAd inNativeAd)
		{
			RemoveNativeAdRequest(inNativeAd.placementID);
			
			//Handle ad loaded
			mNativeAds[inNativeAd.placementID] = inNativeAd;
			
			if (mNativeAdDelegate != null) 
			{
				mNativeAdDelegate.FBNativeAdDidLoad(inNativeAd);
			}
		}
		
		public override void FBNativeAdWillLogImpression(CFBNativeAd inNativeAd)
		{
			if (mNativeAdDelegate != null) 
			{
				mNativeAdDelegate.FBNativeAdWillLogImpression(inNativeAd);
			}
		}
		
		/// <summary>
		/// Nothing is stored, so the placement id can be requested again later. The queue still
		/// moves on to the next id.
		/// </summary>
		public override void FBNativeAdDidFailWithError(CFBNativeAd inNativeAd, object inError)
		{
			RemoveNativeAdRequest(inNativeAd.placementID);

			if (mNativeAdDelegate != null) 
			{
				mNativeAdDelegate.FBNativeAdDidFailWithError(inNativeAd, inError);
			}
		}
		
		public override void FBNativeAdDidClick(CFBNativeAd inNativeAd)
		{
			if (mNativeAdDelegate != null) 
			{
				mNativeAdDelegate.FBNativeAdDidClick(inNativeAd);
			}
		}
		
		public override void FBNativeAdDidFinishHandlingClick(CFBNativeAd inNativeAd)
		{
			if (mNativeAdDelegate != null) 
			{
				mNativeAdDelegate.FBNativeAdDidFinishHandlingClick(inNativeAd);
			}
		}
		
		/// <summary>
		/// Returns true if any stored entry is non-null; it looks only at what is stored in the
		/// map.
		/// </summary>
		public bool IsAnyNativeAdVisible()
		{
			bool result = false;
			
			foreach (CFBNativeAd nativeAd in mNativeAds.Values) 
			{
				if (nativeAd != null) 
				{
					result = true;
					break;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Skips ids that are queued or already loaded, so each placement has at most one ad in the
		/// queue or the map.
		/// </summary>
		public void LoadNativeAdWithPlacementID(string inPlacementID)
		{
			if (!string.IsNullOrEmpty(inPlacementID)) 
			{
				// Do not dispatch duplicate ad requests.
				if (!IsLoadingNativeAdWithPlacementID(inPlacementID) && !mNativeAds.ContainsKey(inPlacementID)) 
				{
					AddNativeAdRequest(inPlacementID);
				}
			}
		}
		
		/// <summary>
		/// Acts only on loaded ads. It disposes the ad and removes its id from both collections, so
		/// the placement can be loaded again.
		/// </summary>
		public void UnloadNativeAdWithPlacementID(string inPlacementID)
		{
			CFBNativeAd lNativeAd	= GetNativeAdWithPlacementID(inPlacementID);

			if (lNativeAd != null) 
			{
				lNativeAd.Dispose();
				mNativeAds.Remove(inPlacementID);
				mNativeAdRequests.Remove(inPlacementID);
			}
		}

		public CFBNativeAd GetNativeAdWithPlacementID(string inPlacementID)
		{
			if (mNativeAds.Count > 0 && mNativeAds.ContainsKey(inPlacementID))
			{
				return mNativeAds[inPlacementID];
			}
			
			return null;
		}

		/// <summary>
		/// Counts an ad as loaded only once it is stored and its cover texture is non-null.
		/// </summary>
		public bool IsNativeAdLoaded(string inPlacementID)
		{
			if (mNativeAds.Count > 0 && mNativeAds.ContainsKey(inPlacementID) && mNativeAds[inPlacementID].GetCoverTexture() != null)
			{
				return true;
			}

			return false;
		}
	}
}
