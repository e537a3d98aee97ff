/*
 * Holds fixed ids for the chef circle scene's controls and lists, plus a separate enum for the tab
 * being shown, in which None is 0.
 */
namespace StarChef 
{
	public enum ChefCircleSceneTags
	{
		eSCChefCircleCloseControl					= 10033,
		eSCChefCircleBottomSceneInviteFriendCtl		= 10047,
		eSCChefCircleBottomSceneVisitRandomCtl		= 10049,
		eSCChefCircleFriendListSceneVisitControl	= 10043,
		eSCChefCircleFriendListSceneGiftControl		= 10042,


		eSCChefCircleFriendTab						= 10034,
		eSCChefCircleAdmirerTab						= 10035,
		eSCChefCircleHelperTab						= 10975,

		eSCChefCircleFriendListScene				= 9032,
		eSCChefCircleAdmirerListScene				= 60402,
        
        eSCChefCircleSendMoreGiftInfoControl        = 10990,
		eSCChefCircleBottomScene					= 9037,
		eSCChefCircleFriendListSceneCollectCashIcon = 9485,
		eSCChefCircleFriendListSceneVisitText		= 11041,
        
        /// <summary>
        /// Shares 60402 with eSCChefCircleAdmirerListScene, so the two are equal as values and a
        /// switch cannot list both as case labels.
        /// </summary>
        eSCChefCircleGiftListScene                  = 60402,
        eSCChefCircleFriendReqsListScene            = 60404,
	};
    
    public enum ChefCircleTabType
    {
        eChefCircleSceneTabTypeNone     = 0,
        eChefCircleSceneTabTypeFriends  = 1,
        eChefCircleSceneTabTypeAdmirers = 2,
        eChefCircleSceneTabTypeHelpers	= 3,
    }
}
