/*
 * Data holders for friends. SCFriendInfo keeps a friend's ids, name, image, level and stars, and
 * reports the friend's networks as bit flags. SCFriendRequestAndGiftInfo describes one request or
 * gift post and resolves the sender's unique id. SCRequestCountInfo holds request counters and a
 * list of recipe ids.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    public class SCFriendInfo
    {
        /// <summary>
        /// These are bit flags combined in GetFriendType, so a friend on both networks yields 3.
        /// </summary>
        private const int FriendFBType = 2;
        private const int FriendGCType = 1;

        /// <summary>
        /// mImageRef is not set here, so it stays null until it is assigned.
        /// </summary>
        public SCFriendInfo()
        {
            mFriendUniqueID     = string.Empty;
            mFriendFBID         = string.Empty;
            mFriendGCID         = string.Empty;
            mFriendName         = string.Empty;
            mFriendImage        = string.Empty;
            mLevelNumber        = 0;
            mStarNumber         = 0;
            mIsFBFriend         = false;
            mIsGCFriend         = false;
        }

        /// <summary>
        /// Returns 0 when neither flag is set, 2 for FB only, 1 for GC only and 3 for both.
        /// </summary>
        public int          GetFriendType()
        {
            int friendType = 0;
            if ( mIsFBFriend == true )
            {
                friendType |= FriendFBType;
            }

            if ( mIsGCFriend == true )
            {
                friendType |= FriendGCType;
            }

            return friendType;
        }

        public string       mFriendUniqueID;
        public string       mFriendFBID;
        public string       mFriendGCID;
        public string       mFriendName;
        public string       mFriendImage;
        public int          mLevelNumber;
        public int          mStarNumber;
        // Texture2D of the friend image
        public Texture2D    mImageRef;
        public bool         mIsFBFriend;
        public bool         mIsGCFriend;
    }

    public struct SCFriendRequestAndGiftInfo
    {
        public string       mUserGiftID;
        public string       mFriendFromID;// fb id or unique id
        public string       mFriendFBID;
        public string       mFriendUniqueID;
        public string       mName;
        public int          mPostState;
        public int          mPostType;
        public int          mCount;
        public int          mLevel;
        public int          mStar;
        public double       mStartTime;// for future need ...like how long the post can be alive?

        public string GetUniqueID()
        {
            // When the post came from the FB id, the stored unique id is returned; otherwise the
            // from id already is the unique id. An empty FB id always returns the from id.
            return !string.IsNullOrEmpty(mFriendFBID) && mFriendFromID == mFriendFBID ? mFriendUniqueID : mFriendFromID;
        }
    }

    public class SCRequestCountInfo
    {
        public SCRequestCountInfo()
        {
            mTotalCount     = 0;
            mNoneCount      = 0;
            mWaterCount     = 0;
            mCookCount      = 0;
            mCaterCount     = 0;
            // The list is created here so callers can add recipe ids without a null check.
            mCaterRecipeIds = new List<int>();
        }

        public List<int>    mCaterRecipeIds;

        public int          mTotalCount;
        public int          mNoneCount;
        public int          mWaterCount;
        public int          mCookCount;
        public int          mCaterCount;
    }
}
