/*
 * Numbers the rate, never ask and remind later controls 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum RateNowButtonTags
    {
        RateControl = 0,
        NeverAskControl,
        RemindLaterControl,
    }
}
