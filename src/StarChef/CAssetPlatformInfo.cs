/*
 * Pairs an integer platform value with minimum and maximum app version strings.
 */
using UnityEngine;
using SCKeyStr = SCKeyStrName.eKeyStrName;

namespace StarChef
{
    public struct CAssetPlatformInfo
    {
		public int mPlatform;
		public string mMinAppVersion;
		public string mMaxAppVersion;
    }
}
