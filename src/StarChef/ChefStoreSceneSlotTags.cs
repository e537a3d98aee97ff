/*
 * Names chef store slot states with implicit values: Empty is 0 and each following state adds one,
 * so FBNativeAd is 6.
 */
using SCChefStoreKeyValue = SCKeyValueName.eKeyValueName;

namespace StarChef
{
    public enum ChefStoreSceneSlotTags
    {
        eSCChefStoreSceneSlotStateEmpty     = 0,
        eSCChefStoreSceneSlotStateKeptForSale,
        eSCChefStoreSceneSlotStateSold,
        eSCChefStoreSceneSlotStateBuy,
        eSCChefStoreSceneSlotStateFBLock,
        eSCChefStoreSceneSlotStateFBUnlock,
        eSCChefStoreSceneSlotStateFBNativeAd,
    };
}
