/*
 * Gives the reward claim dialog's parts fixed ids: images in the 93xx range, close at 10350,
 * collect at 10351 and text labels at 11350 to 11353.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum FBRewardClaimDialogTags
    {
        eFBRewardClaimBG = 9350,
        eFBRewardClaimIcon = 9352,
        eFBRewardClaimMascot = 9354,
        eFBRewardClaimSparkle1  = 9365,
        eFBRewardClaimSparkle2  = 9366,
        eFBRewardClaimSparkle3  = 9367,
        eFBRewardClaimCollectButton = 10351,
        eFBRewardClaimCloseButton =  10350,
        eFBRewardClaimAmountText = 11350,
        eFBRewardClaimDescriptionText = 11351,
        eFBRewardClaimCollectText = 11352,
        eFBRewardClaimHeaderText = 11353,
    }
}
