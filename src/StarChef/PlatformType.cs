/*
 * Numbers the platforms: None 0, iOS 1, Android 2, Facebook 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum PlatformType
    {
        ePlatformTypeNone       = 0,
        ePlatformTypeiOS        = 1,
        ePlatformTypeAndroid    = 2,
        ePlatformTypeFacebook   = 3
    }
}
