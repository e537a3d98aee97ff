/*
 * Maps the back yard scene's tabs, buttons, item images and labels to fixed integer tags. Every
 * member is given its value explicitly, so reordering the declarations changes no value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public enum BackYardSceneTags
	{
		eSCBackYardSceneContainer		= 4067,
		eSCBackYardSceneTabCropImage	= 4068,
		eSCBackYardSceneTabTreeImage	= 4069,
		
		eSCBackYardSceneCloseButton		= 5066,
		eSCBackYardSceneTabCropsButton	= 5068,
		eSCBackYardSceneTabTreeButton	= 5069,
		eSCBackYardSceneTabCropsNewIcon	= 1156,
		eSCBackYardSceneTabTreeNewIcon	= 1157,
		
		eSCBackYardSceneItemBg			= 4607,
		
        eSCBackYardSceneItemGoodiesImage = 4608,
		eSCBackYardSceneItemImage		= 4609,
        eSCBackYardSceneItemCoinImage   = 4610,

        eSCBackYardSceneItemBuy			= 5609,

        eSCBackYardSceneItemName		= 6605,
        eSCBackYardSceneItemSoilLimit   = 6606,
        eSCBackYardSceneItemSoilMaxLimit = 6607,
        eSCBackYardSceneItemGoodiesCount= 6608,
        eSCBackYardSceneItemBuyText     = 6609,
        eSCBackYardSceneItemCoinsCount  = 6610,
		eSCBackYardSceneItemNewIcon		= 1168,
        eSCBackYardSceneItemUnlock			= 8041,

        eSCBackYardSceneItemCount				= 55002,
        eSCBackYardSceneCountHolder				= 53220,
        
        eSCBackYardSceneItemSteamTable          = 53002,

        /// <summary>
        /// The Center variants (55312, 53310, 53311) are separate ids from
        /// eSCBackYardSceneItemCount, eSCBackYardSceneItemSteamTable and
        /// eSCBackYardSceneCountHolder, so a lookup by one form will not find a control tagged with
        /// the other.
        /// </summary>
        eSCBackYardSceneItemCountCenter         = 55312,
        eSCBackYardSceneItemSteamTableCenter    = 53310,
        eSCBackYardSceneCountHolderCenter       = 53311,

    };
}
