/*
 * Caches profile-picture textures in memory, downloading them with Unity's WWW in coroutines
 * started through CCoroutineCreator and handing finished batches to the friend, food truck, chef
 * store and order now managers. Each batch sets a counter to its entry count, and entries count it
 * down as they are downloaded, taken from SCGameCenterManager or skipped; the owning manager is
 * notified when the counter reaches zero. mProfilePictureRequests is shared by every path and
 * holds a key while its download is in flight, so the same key is not requested twice at once.
 * Friend textures live in mImageRefMap, which DownloadProfilePicsOfFriends trims as a window over
 * the friend list moves, while each of the other three groups keeps its own map that is destroyed
 * and rebuilt on every Create call. The two public coroutines at the end give a texture straight
 * to a caller and do not cache it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{

    /// <summary>
    /// Used as a shared instance through Instance(). The constructor is public, so any other
    /// instance made with it would have separate caches and counters.
    /// </summary>
    public class CImageManager
    {

        /// <summary>
        /// Friend textures keyed by friend unique ID. The friend fetch routines and
        /// SCGameCenterManager lookups fill it, it is passed whole to
        /// SCFriendInfoManager.CreatedFriendImages, and the window logic in
        /// DownloadProfilePicsOfFriends trims it.
        /// </summary>
        private Dictionary<string, Texture2D> mImageRefMap;
        /// <summary>
        /// Per-batch copies of the friend records being loaded. The loops iterate these copies
        /// rather than the caller's list, and each copy has mImageRef set to null.
        /// </summary>
        private List<SCFriendInfo> mFriendInfoCopy;

        /// <summary>
        /// True while a CreateImageRefs batch is running, and both friend batch methods do nothing
        /// while it is set. Only CreateImageRefs sets it; it is cleared wherever the friend counter
        /// reaches zero.
        /// </summary>
        private bool mIsLoadingImages;

        /// <summary>
        /// Every collection is created here, so the Release methods and the finalizer can run on a
        /// fresh instance without null checks.
        /// </summary>
        public CImageManager()
        {
            mIsLoadingImages = false;
            mImageRefMap = new Dictionary<string, Texture2D>();
            mFriendInfoCopy = new List<SCFriendInfo>();

            mFoodTruckFBIdList = new List<string>();
            mFoodTruckFBImageRefMap = new Dictionary<string, Texture2D>();

            mChefStoreFBIdList = new List<string>();
            mChefStoreFBImageRefMap = new Dictionary<string, Texture2D>();

            mOrderNowFBIdList = new List<string>();
            mOrderNowFBImageRefMap = new Dictionary<string, Texture2D>();

            mProfilePictures = new Dictionary<string, object>();
            mProfilePictureRequests = new Dictionary<string, object>();
        }

        /// <summary>
        /// URLs are built as PART1 + id + a suffix. CreateImageRefs and the three group methods use
        /// PART2, while the two per-friend download paths pick the iPad or iPhone suffix from
        /// SCUtilities.IsDeviceIPad.
        /// </summary>
        public static string FB_IMAGE_PART1 = "https://graph.facebook.com/";
        public static string FB_IMAGE_PART2 = "/picture?type=large";
        public static string FB_IMAGE_PART2IPHONE = "/picture?type=small";
        public static string FB_IMAGE_PART2IPAD = "/picture?type=normal";

        private static CImageManager mSharedInstance;
        
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static CImageManager Instance()
        {
            if (mSharedInstance == null)
            {
                mSharedInstance = new CImageManager();
            }

            return mSharedInstance;
        }

        /// <summary>
        /// Finalizer: destroys the textures in all four maps and empties the copied records and the
        /// group ID lists.
        /// </summary>
        ~CImageManager()
        {
            ReleaseImageRefMap();
            ReleaseFriendInfoCopy();
            ReleaseFoodTruckFBImageRefMap();
            mFoodTruckFBIdList.Clear();
            ReleaseChefStoreFBImageRefMap();
            mChefStoreFBIdList.Clear();
            ReleaseOrderNowFBImageRefMap();
            mOrderNowFBIdList.Clear();
        }

        /// <summary>
        /// Each texture is passed to Object.Destroy before the map is cleared, so its engine-side
        /// resources are freed rather than only left unreferenced.
        /// </summary>
        public void ReleaseImageRefMap()
        {
            foreach (KeyValuePair<string, Texture2D> entry in mImageRefMap)
            {
                Object.Destroy(entry.Value);
            }
            mImageRefMap.Clear();
        }

        /// <summary>
        /// Same pattern for the food truck map. CreateFoodTruckImageRefs calls it before each new
        /// batch.
        /// </summary>
        public void ReleaseFoodTruckFBImageRefMap()
        {
            foreach (KeyValuePair<string, Texture2D> entry in mFoodTruckFBImageRefMap)
            {
                Object.Destroy(entry.Value);
            }
            mFoodTruckFBImageRefMap.Clear();
        }

        /// <summary>
        /// Same pattern for the chef store map, called by CreateChefStoreImageRefs before each
        /// batch.
        /// </summary>
        public void ReleaseChefStoreFBImageRefMap()
        {
            foreach (KeyValuePair<string, Texture2D> entry in mChefStoreFBImageRefMap)
            {
                Object.Destroy(entry.Value);
            }
            mChefStoreFBImageRefMap.Clear();
        }

        /// <summary>
        /// Same pattern for the order now map, called by CreateOrderNowImageRefs before each batch.
        /// </summary>
        public void ReleaseOrderNowFBImageRefMap()
        {
            foreach (KeyValuePair<string, Texture2D> entry in mOrderNowFBImageRefMap)
            {
                Object.Destroy(entry.Value);
            }
            mOrderNowFBImageRefMap.Clear();
        }

        /// <summary>
        /// Drops only the copied records. They hold no textures, so nothing is destroyed.
        /// </summary>
        public void ReleaseFriendInfoCopy()
        {
            mFriendInfoCopy.Clear();
        }

        /// <summary>
        /// Returns the live dictionary itself, so callers see later additions and removals.
        /// </summary>
        public Dictionary<string, Texture2D> GetImageRefMap()
        {
            return mImageRefMap;
        }

        /// <summary>
        /// Destroys and removes one friend's texture. A missing key, or an entry whose value is
        /// null, is left as it is.
        /// </summary>
        public void RemoveImageRefFromMap(string inFriendUniqueId)
        {
            if (mImageRefMap.ContainsKey(inFriendUniqueId) != false)
            {
                Texture2D obj = mImageRefMap[inFriendUniqueId];
                if (obj != null)
                {
                    Object.Destroy(obj);
                    mImageRefMap.Remove(inFriendUniqueId);
                }
            }
        }

        /// <summary>
        /// Reloads all friend pictures. It destroys every cached friend texture, copies the
        /// records, then resolves each friend one way. It starts a download when the FB ID is
        /// non-empty, CheckIsBotId is false and no request is pending. Otherwise it uses a
        /// SCGameCenterManager photo when mFriendGCID is not empty, and otherwise it skips the
        /// friend. A call made while a batch is loading is ignored.
        /// </summary>
        public void CreateImageRefs(List<SCFriendInfo> inFriendInfo)
        {
            if (mIsLoadingImages == false)
            {
                mIsLoadingImages = true;
                // Releasing comes before copying, so textures from the previous batch are
                // destroyed even for friends who appear again; those friends are fetched anew.
                ReleaseImageRefMap();
                ReleaseFriendInfoCopy();

                foreach (SCFriendInfo friend in inFriendInfo)
                {
                    SCFriendInfo addFriend = new SCFriendInfo();
                    addFriend.mFriendUniqueID = friend.mFriendUniqueID;
                    addFriend.mFriendFBID = friend.mFriendFBID;
                    addFriend.mFriendGCID = friend.mFriendGCID;
                    addFriend.mFriendName = friend.mFriendName;
                    addFriend.mFriendImage = friend.mFriendImage;
                    addFriend.mLevelNumber = friend.mLevelNumber;
                    addFriend.mStarNumber = friend.mStarNumber;
                    addFriend.mImageRef = null;

                    mFriendInfoCopy.Add(addFriend);
                }

                // One pending slot per copied friend. With 8 friends, the batch is reported after
                // 8 resolutions, whether a picture was downloaded, taken from Game Center or
                // skipped. An empty list leaves this at 0 and is reported here.
                mFriendImageIndex = mFriendInfoCopy.Count;
                if (mFriendImageIndex == 0)
                {
                    SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                    mIsLoadingImages = false;
                }

                // A friend whose unique ID already has a pending request falls through to the Game
                // Center or skip branch instead of starting a second download.
                foreach (SCFriendInfo friendInfo in mFriendInfoCopy)
                {
                    if (!mProfilePictureRequests.ContainsKey(friendInfo.mFriendUniqueID) && ((friendInfo.mFriendFBID != null) && (friendInfo.mFriendFBID != string.Empty)) && !SCBotConfigManager.Instance().CheckIsBotId(friendInfo.mFriendUniqueID))
                    {
                        // Uses the PART2 suffix for every device, unlike the windowed path, which
                        // chooses by device.
                        string textureURL = FB_IMAGE_PART1 + friendInfo.mFriendFBID + FB_IMAGE_PART2;
                        // Registered before the coroutine is started, so any later check in this
                        // class sees the key as pending until the fetch routine removes it.
                        mProfilePictureRequests.Add(friendInfo.mFriendUniqueID, textureURL);
                        CCoroutineCreator.Instance().MakeCoroutine(FetchFriendProfilePicRoutine(friendInfo.mFriendUniqueID, textureURL));

                    }
                    else if (friendInfo.mFriendGCID != string.Empty)
                    {
                        UnityEngine.Texture2D userTexture = SCGameCenterManager.Instance.GetPlayerPhotoImageRefFromID(friendInfo.mFriendGCID);
                        if (userTexture != null)
                        {
                            // The Game Center photo is cached under the friend unique ID, the same
                            // key that downloaded pictures use.
                            mImageRefMap[friendInfo.mFriendUniqueID] = userTexture;

                            mFriendImageIndex -= 1;
                            if (mFriendImageIndex == 0)
                            {
                                SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                                mIsLoadingImages = false;
                            }
                        }
                    }
                    else
                    {
                        mFriendImageIndex -= 1;
                        
                        if(mFriendImageIndex == 0)
                        {
                            SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                            mIsLoadingImages = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads one friend picture and stores it in mImageRefMap under key, overwriting any
        /// existing entry. The pending key is removed as soon as the request finishes, success or
        /// not, so the key can be requested again. completeClBk runs only when a texture arrived,
        /// but the batch counter is decremented in every case.
        /// </summary>
        IEnumerator FetchFriendProfilePicRoutine( string key, string url, System.Action completeClBk = null )
        {
            Texture2D fbProfilePic = null;

            UnityEngine.WWW imageFetcher = new UnityEngine.WWW(url);
            // Yielding the WWW object suspends the coroutine until the request completes.
            yield return imageFetcher;    
            
            mProfilePictureRequests.Remove(key); 
            if(!string.IsNullOrEmpty(imageFetcher.error))
            {    
                DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
            }
            else
            {
                fbProfilePic = imageFetcher.texture;
            }

            if (null != fbProfilePic)
            {
                if (mImageRefMap.ContainsKey(key))
                {
                    mImageRefMap[key] = fbProfilePic;
                }
                else
                {
                    mImageRefMap.Add(key, fbProfilePic);
                }

                if (completeClBk != null)
                {
                    completeClBk();
                }
            }

            // This decrement uses the slot that the batch which started the request reserved for
            // this friend.
            mFriendImageIndex -= 1;
            if (mFriendImageIndex == 0)
            {
                SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                mIsLoadingImages = false;
            }
        }

        /// <summary>
        /// Lower bound of the window passed to the last DownloadProfilePicsOfFriends call, as
        /// passed (inclusive); 0 after a reset.
        /// </summary>
        public int GetPreviousDownloadedLowerIndex
        {
            get {  return mPrevDownloadedLowerIndex; } 
        }

        /// <summary>
        /// Upper bound of that window as passed; 0 after a reset.
        /// </summary>
        public int GetPreviousDownloadedUpperIndex
        {
            get { return mPrevDownloadedUpperIndex; }
        }

        /// <summary>
        /// Loads pictures for the inclusive slice inLowerLimit..inUpperLimit of inFriendInfo (5 and
        /// 14 give ten friends) and frees textures of friends that left the window since the
        /// previous call. callBk receives the inFriendInfo index of each friend whose picture
        /// resolved; for downloads it runs only when a texture arrived. A call made while
        /// CreateImageRefs is loading is ignored, and this method does not set the loading flag.
        /// </summary>
        public void DownloadProfilePicsOfFriends(int inLowerLimit, int inUpperLimit, List<SCFriendInfo> inFriendInfo, System.Action<int> callBk)
        {
            if (mIsLoadingImages == false)
            {
                // Cleared but not released: cached textures stay, so friends still in view are not
                // downloaded again.
                mFriendInfoCopy.Clear();

                List<string> currentRunFriendIDList = new List<string>();
                for (int i = inLowerLimit; i <= inUpperLimit; ++i)
                {
                    SCFriendInfo addFriend = new SCFriendInfo();
                    addFriend.mFriendUniqueID = inFriendInfo[i].mFriendUniqueID;
                    addFriend.mFriendFBID = inFriendInfo[i].mFriendFBID;
                    addFriend.mFriendGCID = inFriendInfo[i].mFriendGCID;
                    addFriend.mFriendName = inFriendInfo[i].mFriendName;
                    addFriend.mFriendImage = inFriendInfo[i].mFriendImage;
                    addFriend.mLevelNumber = inFriendInfo[i].mLevelNumber;
                    addFriend.mStarNumber = inFriendInfo[i].mStarNumber;
                    addFriend.mImageRef = null;
                    // IDs in the new window. Eviction checks them, so a friend who is also in the
                    // new window keeps its texture.
                    currentRunFriendIDList.Add(inFriendInfo[i].mFriendUniqueID);
                    mFriendInfoCopy.Add(addFriend);
                }

                // Window moved up. Friends from the old lower bound up to the new lower bound are
                // evicted, or up to the old upper bound when the windows do not overlap. Example:
                // previous 0..9 and new 5..14 give indx 5 and evict indices 0 to 4; previous 0..9
                // and new 20..29 give indx 9 and visit 0 to 8.
                if (mPrevDownloadedLowerIndex < inLowerLimit)
                {
                    int indx = inLowerLimit;
                    if (mPrevDownloadedUpperIndex < inLowerLimit)
                    {
                        indx = mPrevDownloadedUpperIndex;
                    }
                    for (int k = mPrevDownloadedLowerIndex; k < indx; ++k)
                    {

                        if (inFriendInfo[k] != null && mImageRefMap.ContainsKey(inFriendInfo[k].mFriendUniqueID)
                            && !currentRunFriendIDList.Contains(inFriendInfo[k].mFriendUniqueID))
                        {
                            
                            Texture2D obj = mImageRefMap[inFriendInfo[k].mFriendUniqueID];
                            if (obj != null)
                            {
                                Object.Destroy(obj);
                                mImageRefMap.Remove(inFriendInfo[k].mFriendUniqueID);
                                // The caller's record is unbound too, so it no longer points at
                                // the destroyed texture.
                                inFriendInfo[k].mImageRef = null;
                            }
                        }
                    }
                }
                else if (mPrevDownloadedUpperIndex >= inUpperLimit)
                {
                    int indx = inUpperLimit;
                    if (mPrevDownloadedLowerIndex > inUpperLimit)
                    {
                        indx = mPrevDownloadedLowerIndex;
                    }
                    for (int k = indx; k < mPrevDownloadedUpperIndex; ++k)
                    {
                        if (inFriendInfo[k] != null && mImageRefMap.ContainsKey(inFriendInfo[k].mFriendUniqueID)
                            && !currentRunFriendIDList.Contains(inFriendInfo[k].mFriendUniqueID)) 
                        {
                            Texture2D obj = mImageRefMap[inFriendInfo[k].mFriendUniqueID];
                            
                            if (obj != null)
                            {
                                Object.Destroy(obj);
                                mImageRefMap.Remove(inFriendInfo[k].mFriendUniqueID);
                                inFriendInfo[k].mImageRef = null;
                            }
                        }
                    }
                }

                // One pending slot per copied friend. The batch counts as finished when the
                // counter reaches zero, as in CreateImageRefs and the fetch routine.
                mFriendImageIndex = mFriendInfoCopy.Count;

                // Position in inFriendInfo of the copy being handled; the copies start at
                // inLowerLimit, so this counts up from there in step with the loop.
                int index = inLowerLimit;
                foreach (SCFriendInfo friendInfo in mFriendInfoCopy)
                {
                    Texture2D userTexture = null;
                    // A friend already cached is not downloaded again. It goes to the else branch,
                    // which counts it down, binds the texture and calls back.
                    if(mImageRefMap != null && mImageRefMap.ContainsKey(friendInfo.mFriendUniqueID))
                    {
                        userTexture = mImageRefMap[friendInfo.mFriendUniqueID];
                    }
                    
                    if (userTexture == null)
                    {
                        bool isBot = SCBotConfigManager.Instance().CheckIsBotId(friendInfo.mFriendUniqueID);
                        if (!mProfilePictureRequests.ContainsKey(friendInfo.mFriendUniqueID) && ((friendInfo.mFriendFBID != null) && (friendInfo.mFriendFBID != string.Empty)) && !isBot)
                        {
                            // Non-iPad devices get the iPhone suffix and iPads get the iPad
                            // suffix. Both differ from the PART2 suffix that CreateImageRefs uses.
                            string picType = FB_IMAGE_PART2IPHONE ;
                            if (SCUtilities.IsDeviceIPad())
                            {
                                picType = FB_IMAGE_PART2IPAD;
                            }
                            string textureURL = FB_IMAGE_PART1 + friendInfo.mFriendFBID + picType;
                            mProfilePictureRequests.Add(friendInfo.mFriendUniqueID, textureURL);
                            // A per-iteration copy for the lambda. index is declared outside the
                            // loop and keeps changing, so the lambda would otherwise see its later
                            // value when the download finishes.
                            int completeIndex = index;
                            CCoroutineCreator.Instance().MakeCoroutine(FetchFriendProfilePicRoutine(friendInfo.mFriendUniqueID, textureURL, () =>
                            {
                                if (callBk != null)
                                {
                                    // Looks the friend up again by index in the caller's list, and
                                    // binds the texture only when the index is in range and the
                                    // texture is cached.
                                    if (completeIndex < inFriendInfo.Count && mImageRefMap.ContainsKey(inFriendInfo[completeIndex].mFriendUniqueID))
                                    {
                                        Texture2D userTextureRef = mImageRefMap[inFriendInfo[completeIndex].mFriendUniqueID];
                                        if (userTextureRef != null)
                                        {
                                            inFriendInfo[completeIndex].mImageRef = userTextureRef;
                                        }
                                    }
                                    callBk(completeIndex);
                                }   
                            }));
                        }
                        else if (friendInfo.mFriendGCID != string.Empty)
                        {
                            // Same Game Center fallback as CreateImageRefs; callBk is not called
                            // on this path.
                            UnityEngine.Texture2D userTextureUG = SCGameCenterManager.Instance.GetPlayerPhotoImageRefFromID(friendInfo.mFriendGCID);
                            if (userTextureUG != null)
                            {
                                mImageRefMap[friendInfo.mFriendUniqueID] = userTextureUG;

                                mFriendImageIndex -= 1;
                                if (mFriendImageIndex == 0)
                                {
                                    SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                                    mIsLoadingImages = false;
                                }
                            }                            
                        }
                        else
                        {
                            mFriendImageIndex -= 1;

                            if (mFriendImageIndex == 0)
                            {
                                SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                                mIsLoadingImages = false;
                            }
                        }
                    }
                    else
                    {
                        // The texture is already cached, so it is reused without a new request and
                        // its slot is counted down at once.
                        mFriendImageIndex -= 1;
                        if (mFriendImageIndex == 0)
                        {
                            SCFriendInfoManager.Instance.CreatedFriendImages(mImageRefMap);
                            mIsLoadingImages = false;
                        }
                        if (callBk != null)
                        {
                            if (index < inFriendInfo.Count && mImageRefMap.ContainsKey(inFriendInfo[index].mFriendUniqueID))
                            {
                                Texture2D userTTexture2D = mImageRefMap[inFriendInfo[index].mFriendUniqueID];

                                if (userTTexture2D != null)
                                {
                                    inFriendInfo[index].mImageRef = userTTexture2D;
                                }
                            }
                            // Called for every cached friend, even when the record could not be
                            // bound.
                            callBk(index);
                        }   
                    }
                    index++;
                }

                // Stored only after the loop, so the eviction step above compared the new window
                // against the previous one.
                mPrevDownloadedLowerIndex = inLowerLimit;
                mPrevDownloadedUpperIndex = inUpperLimit;
            }
        }

        /// <summary>
        /// Binds one friend's picture to the SCFriendInfoManager record. A cached texture is bound
        /// and reported at once, but only when that record exists. Otherwise a download starts
        /// unless one is pending, inFriendFBId is null or CheckIsBotId is true; callBk then runs
        /// only after a texture arrives. The friend batch counter is not touched on this path.
        /// </summary>
        public void DownloadProfilePic(string inFriendUniqueId, string inFriendFBId, System.Action<string> callBk)
        {
            if (mImageRefMap.ContainsKey(inFriendUniqueId) != false)
            {
                SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inFriendUniqueId);
                
                if (friendInfo != null)
                {
                    friendInfo.mImageRef = mImageRefMap[inFriendUniqueId];
                    if (callBk != null)
                    {
                        callBk(inFriendUniqueId);
                    }
                }
            }
            else if(!mProfilePictureRequests.ContainsKey(inFriendUniqueId) && (inFriendFBId != null) && !SCBotConfigManager.Instance().CheckIsBotId(inFriendUniqueId))
            {
                string picType = FB_IMAGE_PART2IPHONE;
                if (SCUtilities.IsDeviceIPad())
                {
                    picType = FB_IMAGE_PART2IPAD;
                }
                string textureURL = FB_IMAGE_PART1 + inFriendFBId + picType;
                mProfilePictureRequests.Add(inFriendUniqueId, textureURL);
                CCoroutineCreator.Instance().MakeCoroutine(FetchFriendProfile(inFriendUniqueId, textureURL, () =>
                {
                    if (callBk != null)
                    {
                        if (mImageRefMap.ContainsKey(inFriendUniqueId))
                        {
                            Texture2D objRef = mImageRefMap[inFriendUniqueId];
                            if (objRef != null)
                            {
                                SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inFriendUniqueId);
                                if (friendInfo != null)
                                {
                                    friendInfo.mImageRef = objRef;
                                }
                            }
                        }
                        callBk(inFriendUniqueId);
                    }
                }));
            }

        }

        /// <summary>
        /// Single-download variant of FetchFriendProfilePicRoutine. It stores the texture and runs
        /// the callback on success, then sets mImageRef on the SCFriendInfoManager record to the
        /// new texture, or to null on failure. It leaves mFriendImageIndex unchanged.
        /// </summary>
        IEnumerator FetchFriendProfile(string key, string url, System.Action completeCallBk = null)
        { 
            Texture2D fbProfilePic = null;

            UnityEngine.WWW imageFetcher = new UnityEngine.WWW(url);
            yield return imageFetcher;

            mProfilePictureRequests.Remove(key);        
            if (!string.IsNullOrEmpty(imageFetcher.error))
            {
                DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
            }
            else
            {
                fbProfilePic = imageFetcher.texture;
            }

            if (null != fbProfilePic)
            {
                if (mImageRefMap.ContainsKey(key))
                {
                    mImageRefMap[key] = fbProfilePic;
                }
                else
                {
                    mImageRefMap.Add(key, fbProfilePic);
                }
                completeCallBk();
            }
            SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(key);
            if (null != fbProfilePic)
            {
                friendInfo.mImageRef = fbProfilePic;
            }
            else
            {
                friendInfo.mImageRef = null;
            }
        }

        /// <summary>
        /// Copies the cached texture reference onto the record. A friend with no cached texture
        /// keeps whatever mImageRef it had.
        /// </summary>
        public void AssignImageInfo(SCFriendInfo inFriendInfo)
        {
            if(mImageRefMap.ContainsKey(inFriendInfo.mFriendUniqueID))
            {
                inFriendInfo.mImageRef = mImageRefMap[inFriendInfo.mFriendUniqueID];
            }
        }

        /// <summary>
        /// After this, the next DownloadProfilePicsOfFriends call evicts nothing. For example, a
        /// new window 5..14 gives indx 0 and an empty loop, and a window 0..9 matches neither
        /// branch.
        /// </summary>
        public void ResetPreviousDownloadedIndices()
        {
            mPrevDownloadedLowerIndex = 0;
            mPrevDownloadedUpperIndex = 0;
        }
        /// <summary>
        /// Destroys the textures of friends from the recorded lower bound up to, but not including,
        /// the recorded upper bound, unbinds their records, then resets the window. Entries whose
        /// value is null stay in the map.
        /// </summary>
        public void ClearAllImageInfos(List<SCFriendInfo> inFriendInfo)
        {
             for (int k = mPrevDownloadedLowerIndex; k < mPrevDownloadedUpperIndex; ++k)
             {
                if (inFriendInfo[k] != null && mImageRefMap.ContainsKey(inFriendInfo[k].mFriendUniqueID))
                {
                    Texture2D obj = mImageRefMap[inFriendInfo[k].mFriendUniqueID];
                    if (obj != null)
                    {
                        Object.Destroy(obj);
                        mImageRefMap.Remove(inFriendInfo[k].mFriendUniqueID);
                        inFriendInfo[k].mImageRef = null;
                    }
                }
             }

             mPrevDownloadedLowerIndex = 0;
             mPrevDownloadedUpperIndex = 0;
        }

        /// <summary>
        /// Friend batch counter shared by CreateImageRefs, DownloadProfilePicsOfFriends and
        /// FetchFriendProfilePicRoutine. The batch is reported to SCFriendInfoManager when it
        /// reaches zero.
        /// </summary>
        private int mFriendImageIndex;

        /// <summary>
        /// Food truck group: the caller's ID list, held by reference, its textures keyed by ID, and
        /// the count still outstanding in the current batch.
        /// </summary>
        private List<string> mFoodTruckFBIdList;
        private Dictionary<string, Texture2D> mFoodTruckFBImageRefMap;
        private int mFoodTruckImageIndex;

        /// <summary>
        /// Chef store group, laid out like the food truck fields.
        /// </summary>
        private List<string> mChefStoreFBIdList;
        private Dictionary<string, Texture2D> mChefStoreFBImageRefMap;
        private int mChefStoreImageIndex;

        /// <summary>
        /// Order now group, laid out like the food truck fields.
        /// </summary>
        private List<string> mOrderNowFBIdList;
        private Dictionary<string, Texture2D> mOrderNowFBImageRefMap;
        private int mOrderNowImageIndex;

        /// <summary>
        /// Last window passed to DownloadProfilePicsOfFriends. Its eviction step and
        /// ClearAllImageInfos read these two fields.
        /// </summary>
        private int mPrevDownloadedLowerIndex;
        private int mPrevDownloadedUpperIndex;

        private Dictionary<string, object> mProfilePictures;
        /// <summary>
        /// Keys with a download in flight, shared by every path in this class: friend unique IDs
        /// for friend pictures, and raw IDs for the three groups and the two URL coroutines.
        /// </summary>
        private Dictionary<string, object> mProfilePictureRequests;

        /// <summary>
        /// Rebuilds the food truck pictures. It destroys the previous textures and adopts the new
        /// list, then downloads each non-empty ID that has no pending request and counts every
        /// other ID down at once. SCFoodTruckManager receives the map when the count reaches zero;
        /// an empty list starts nothing and sends no report.
        /// </summary>
        public void CreateFoodTruckImageRefs(List<string> inFBIdList)
        {
            // Reference comparison: the old list is emptied only when a different list is passed,
            // because clearing the same object would empty the input before the loop.
            if (mFoodTruckFBIdList != inFBIdList)
            {
                mFoodTruckFBIdList.Clear();
            }
            ReleaseFoodTruckFBImageRefMap();
            // The list is kept by reference, so when a later call passes a different list, the
            // Clear above empties this caller's list.
            mFoodTruckFBIdList = inFBIdList;

            mFoodTruckImageIndex = mFoodTruckFBIdList.Count;

            foreach (string id in mFoodTruckFBIdList)
            {
                if(!string.IsNullOrEmpty(id) && !mProfilePictureRequests.ContainsKey(id))
                {
                    string picURL = FB_IMAGE_PART1 + id + FB_IMAGE_PART2;
                    mProfilePictureRequests.Add(id, picURL);
                    CCoroutineCreator.Instance().MakeCoroutine(FetchFoodTruckProfilePicRoutine(id, picURL));
                }
                else
                {
                    mFoodTruckImageIndex -= 1;
                    if (mFoodTruckImageIndex == 0)
                    {
                        SCFoodTruckManager.Instance.CreatedFoodTruckFBImages(mFoodTruckFBImageRefMap);
                    }
                }
            }
        }

        /// <summary>
        /// Same download pattern as FetchFriendProfilePicRoutine, writing into the food truck map
        /// and counting down its own counter.
        /// </summary>
        IEnumerator FetchFoodTruckProfilePicRoutine(string key, string url)
        {
            Texture2D fbProfilePic = null;

            UnityEngine.WWW imageFetcher = new UnityEngine.WWW(url);
            yield return imageFetcher;

            mProfilePictureRequests.Remove(key);
            if (!string.IsNullOrEmpty(imageFetcher.error))
            {
                DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
            }
            else
            {
                fbProfilePic = imageFetcher.texture;
            }

            if (null != fbProfilePic)
            {
                if (mFoodTruckFBImageRefMap.ContainsKey(key))
                {
                    mFoodTruckFBImageRefMap[key] = fbProfilePic;
                }
                else
                {
                    mFoodTruckFBImageRefMap.Add(key, fbProfilePic);
                }
            }

            // Every finished request counts down here, whether or not a texture arrived.
            // Skipped IDs are counted in CreateFoodTruckImageRefs.
            mFoodTruckImageIndex -= 1;

            if (mFoodTruckImageIndex == 0)
            {
                SCFoodTruckManager.Instance.CreatedFoodTruckFBImages(mFoodTruckFBImageRefMap);
            }
        }

        //Chef store manager
        public void CreateChefStoreImageRefs(List<string> inFBIdList)
        {
            // Same rebuild as CreateFoodTruckImageRefs for the chef store group, reported to
            // SCChefStoreManager.CreatedChefStorePurchaserFBImages. The reference comparison keeps
            // the incoming list from being cleared when it is the one already held.
            if (mChefStoreFBIdList != inFBIdList)
            {
                mChefStoreFBIdList.Clear();
            }
            ReleaseChefStoreFBImageRefMap();
            mChefStoreFBIdList = inFBIdList;

            mChefStoreImageIndex = mChefStoreFBIdList.Count;

            foreach (string id in mChefStoreFBIdList)
            {
                if (!string.IsNullOrEmpty(id) && !mProfilePictureRequests.ContainsKey(id))
                {
                    string picURL = FB_IMAGE_PART1 + id + FB_IMAGE_PART2;
                    mProfilePictureRequests.Add(id, picURL);
                    CCoroutineCreator.Instance().MakeCoroutine(FetchChefStoreProfilePicRoutine(id, picURL));
                }
                else
                {
                    mChefStoreImageIndex -= 1;
                    if (mChefStoreImageIndex == 0)
                    {
                        SCChefStoreManager.Instance.CreatedChefStorePurchaserFBImages(mChefStoreFBImageRefMap);
                    }
                }
            }
        }

        /// <summary>
        /// Chef store counterpart of FetchFoodTruckProfilePicRoutine.
        /// </summary>
        IEnumerator FetchChefStoreProfilePicRoutine( string key, string url )
        {
            Texture2D fbProfilePic = null;

            UnityEngine.WWW imageFetcher = new UnityEngine.WWW(url);
            yield return imageFetcher;

            mProfilePictureRequests.Remove(key);
            if (!string.IsNullOrEmpty(imageFetcher.error))
            {
                DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
            }
            else
            {
                fbProfilePic = imageFetcher.texture;
            }

            if (null != fbProfilePic)
            {
                if (mChefStoreFBImageRefMap.ContainsKey(key))
                {
                    mChefStoreFBImageRefMap[key] = fbProfilePic;
                }
                else
                {
                    mChefStoreFBImageRefMap.Add(key, fbProfilePic);
                }
            }

            // Every finished request counts down, whether or not a texture arrived.
            mChefStoreImageIndex -= 1;

            if (mChefStoreImageIndex == 0)
            {
                SCChefStoreManager.Instance.CreatedChefStorePurchaserFBImages(mChefStoreFBImageRefMap);
            }
        }

        //Order Now manager
        public void CreateOrderNowImageRefs(List<string> inFBIdList)
        {
            // Same rebuild as CreateFoodTruckImageRefs for the order now group, reported to
            // SCOrderNowManager.CreatedOrderNowFBImages.
            if (mOrderNowFBIdList != inFBIdList)
            {
                mOrderNowFBIdList.Clear();
            }
            ReleaseOrderNowFBImageRefMap();
            mOrderNowFBIdList = inFBIdList;

            mOrderNowImageIndex = mOrderNowFBIdList.Count;

            foreach (string id in mOrderNowFBIdList)
            {
                if (!string.IsNullOrEmpty(id) && !mProfilePictureRequests.ContainsKey(id))
                {
                    string picURL = FB_IMAGE_PART1 + id + FB_IMAGE_PART2;
                    mProfilePictureRequests.Add(id, picURL);
                    CCoroutineCreator.Instance().MakeCoroutine(FetchOrderNowProfilePicRoutine(id, picURL));
                }
                else
                {
                    mOrderNowImageIndex -= 1;
                    if (mOrderNowImageIndex == 0)
                    {
                        SCOrderNowManager.Instance.CreatedOrderNowFBImages(mOrderNowFBImageRefMap);
                    }
                }
            }

        }

        /// <summary>
        /// Order now counterpart of FetchFoodTruckProfilePicRoutine.
        /// </summary>
        IEnumerator FetchOrderNowProfilePicRoutine(string key, string url)
        {
            Texture2D fbProfilePic = null;

            UnityEngine.WWW imageFetcher = new UnityEngine.WWW(url);
            yield return imageFetcher;

            mProfilePictureRequests.Remove(key);
            if (!string.IsNullOrEmpty(imageFetcher.error))
            {
                DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
            }
            else
            {
                fbProfilePic = imageFetcher.texture;
            }

            if (null != fbProfilePic)
            {
                if (mOrderNowFBImageRefMap.ContainsKey(key))
                {
                    mOrderNowFBImageRefMap[key] = fbProfilePic;
                }
                else
                {
                    mOrderNowFBImageRefMap.Add(key, fbProfilePic);
                }
            }

            // Every finished request counts down, whether or not a texture arrived.
            mOrderNowImageIndex -= 1;

            if (mOrderNowImageIndex == 0)
            {
                SCOrderNowManager.Instance.CreatedOrderNowFBImages(mOrderNowFBImageRefMap);
            }
        }

        /// <summary>
        /// Downloads one picture and passes it to pictureDownloaded without caching it. inID may be
        /// a full URL containing PART1, or a bare ID from which the URL is built. Nothing is
        /// requested when inID is null, empty or already pending, and the delegate is called only
        /// on success. The final yield adds one more frame before the coroutine ends.
        /// </summary>
        public IEnumerator GetImageRefForUrlPath(string inID, CSelectorWithParam pictureDownloaded)
        {
            Texture2D fbProfilePic = null;
            string urlPath = string.Empty;
            if(inID != null && inID.Contains(FB_IMAGE_PART1))
            {
                urlPath = inID;
            }
            else
            {
                urlPath = FB_IMAGE_PART1 + inID + FB_IMAGE_PART2;
            }

            if (urlPath != string.Empty && inID != null && inID != string.Empty && !mProfilePictureRequests.ContainsKey(inID))
            {
                // The pending key is inID as given, so when a full URL is passed, that URL is the
                // key.
                mProfilePictureRequests.Add(inID, urlPath);
                UnityEngine.WWW imageFetcher = new UnityEngine.WWW(urlPath);
                yield return imageFetcher;
                mProfilePictureRequests.Remove(inID); 
                if (!string.IsNullOrEmpty(imageFetcher.error))
                {
                    DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
                }
                else
                {
                    fbProfilePic = imageFetcher.texture;
                }

                if (null != fbProfilePic && pictureDownloaded != null)
                {
                    pictureDownloaded(fbProfilePic);
                }
            }
            yield return null;
        }

        /// <summary>
        /// Downloads the picture for an ID and puts it on inElement, clearing the element's
        /// graphics first. Nothing happens for a null or empty ID, a pending request or a failed
        /// download, and the texture is not cached.
        /// </summary>
        public IEnumerator GetProfilePictureTextureFromID(string inID, CRenderElement inElement)
        {
            Texture2D texture = null;

            string urlPath = FB_IMAGE_PART1 + inID + FB_IMAGE_PART2;
            if (urlPath != string.Empty && inID != null && inID != string.Empty && !mProfilePictureRequests.ContainsKey(inID))
            {
                mProfilePictureRequests.Add(inID, urlPath);
                UnityEngine.WWW imageFetcher = new UnityEngine.WWW(urlPath);
                yield return imageFetcher;
                mProfilePictureRequests.Remove(inID); 
                if (!string.IsNullOrEmpty(imageFetcher.error))
                {
                    DebugLog.Log("FBProfilePicTextureCache: Download Error " + imageFetcher.error);
                }
                else
                {
                    texture = imageFetcher.texture;
                }

                if (null != texture)
                {                    
                    // Skips rebinding when the element already shows this same texture object.
                    if (texture != inElement.CurrentTexture())
                    {
                        inElement.ClearGraphics();
                        inElement.UseTexture(texture);
                    }
                }
            }
            yield return null;
        }



    }
}
