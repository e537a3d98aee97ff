/*
 * Four enums number the VIP screen's info views, center states, buttons and tabs. Members without
 * initializers count up, so eBenefitState is 1 and eVIPInfoBackBtn is 5.
 */
namespace StarChef
{
    using UnityEngine;

    public enum VIPInfoType
    {
        eVIPBenefits = 0,
        eVIPSystemInfo = 1
    }

    public enum VIPCenterState
    {
        eBadgesState = 0,
        eBenefitState
    }

    public enum VIPSystemSceneButtonTags
    {
        eCloseDialogBtn = 0,
        eVIPCenterBtn,
        eVIPTimeBtn,
        eVIPSystemItemClick,
        eVIPInfoBtn,
        eVIPInfoBackBtn
    }

    public enum VIPSystemTabType
    {
        eVIPSystemTabNone = 0,
        eVIPSystemTabVIPCenter = 1,
        eVIPSystemTabVIPTime = 2,
    }
}
