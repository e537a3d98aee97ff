/*
 * Steps a contribution animation through None (0), Begin, Wait and End. With no access modifier,
 * the enum is internal.
 */
namespace StarChef {
    enum CommunityEventContributionAnimationState 
    {
        CommunityEventContributionAnimationStateNone = 0,
        CommunityEventContributionAnimationStateBegin,
        CommunityEventContributionAnimationStateWait,
        CommunityEventContributionAnimationStateEnd
    };  
}
