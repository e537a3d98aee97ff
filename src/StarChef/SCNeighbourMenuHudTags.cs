/*
 * Numbers the neighbour HUD's elements for lookup by tag, then gives many of those numbers a
 * second name, so one element can be read under either. Images mostly sit in the 9000s, buttons
 * and controls in the 10000s and texts in the 11000s, and the parts of one widget share their last
 * three digits, as the friend add button's 9020, 10020 and 11020 do.
 */
namespace StarChef
{
	/// <summary>
	/// Tags for the neighbour menu HUD; icons from 2001 to 2003 and values from 4001 to 4002 follow
	/// implicitly.
	/// </summary>
	public enum SCNeighbourMenuHudTags
	{
		eSCNeighbourMenuHudPanel = 2000,
		eSCNeighbourMenuHudlevelIcon,
		eSCNeighbourMenuHudStarIcon,
		eSCNeighbourMenuHudProfileImage,
		eSCNeighbourMenuHudHomeControl = 2077,
		/// <summary>
		/// Implicit members after this one count up from 4000, so inserting a member here would
		/// shift the level and star values that the Lbl aliases below read.
		/// </summary>
		eSCNeighbourMenuHudProfileName = 4000,
		eSCNeighbourMenuHudlevelValue,
		eSCNeighbourMenuHudStarValue,
		eSCNeighbourMenuHudFriendIcon = 9020,
		eSCNeighbourMenuHudStatusPanel = 9478,
		eSCNeighbourMenuHudGCIcon = 9486,
		/// <summary>
		/// Implicitly 9487.
		/// </summary>
		eSCNeighbourMenuHudFBIcon,
		eSCNeighbourMenuHudLikedIcon = 9497,
		eSCNeighbourMenuHudFriendAdd = 10020,
		eSCNeighbourMenuHudLikeButton = 10469,
		eSCNeighbourMenuHudUnfriendButton = 10484,
		eSCNeighbourMenuHudFriendAddText = 11020,
		eSCNeighbourMenuHudFriendAddMsgText = 11077,
		/// <summary>
		/// A low value, 420, unlike the other tags.
		/// </summary>
		eSCNeighbourMenuHudAlertText = 420,
		eSCNeighbourMenuHudLikeIcon = 1027,
		eSCNeighbourMenuHudChefCircleControl = 10530,
		eSCNeighbourMenuHudChefCircleIcon = 9530,

		/// <summary>
		/// The HUD's code reads the tags above under these names as well.
		/// </summary>
		eTagFriendAddBtn = eSCNeighbourMenuHudFriendAdd,
		eTagFriendBtnBg = eSCNeighbourMenuHudFriendIcon,
		eTagFriendBtnLbl = eSCNeighbourMenuHudFriendAddText,
		eTagUnFriendBtn = eSCNeighbourMenuHudUnfriendButton,
		eTagUnFriendBtnBg = 9484,
		eTagUnFriendBtnLbl = 11484,
		eTagRestaurantLikeBtn = eSCNeighbourMenuHudLikeButton,
		eTagRestaurantLikeBtnText = 11469,
		eTagThumbsUpBtn = eSCNeighbourMenuHudLikedIcon,
		eTagTipBackgroundImg = 9600,
		eTagChefCircleHomeBtn = eSCNeighbourMenuHudChefCircleControl,
		eSocialMenuHudTag = eSCNeighbourMenuHudPanel,
		eNeighbourMenuRestaurantNameLbl = eSCNeighbourMenuHudProfileName,
		eNeighbourMenuLevelLbl = eSCNeighbourMenuHudlevelValue,
		eNeighbourMenuStarLbl = eSCNeighbourMenuHudStarValue,
		eNeighbourMenuStarSprite = eSCNeighbourMenuHudStarIcon,
		eNeighbourMenuProfileImg = eSCNeighbourMenuHudProfileImage,
		eSocialMenuHudAlertText = eSCNeighbourMenuHudAlertText,
		/// <summary>
		/// Holds 10020, as eTagFriendAddBtn does; with two names on one value, Enum.ToString may
		/// return either, so compare these by value rather than by name.
		/// </summary>
		eSocialMenuHudAddBtn = eSCNeighbourMenuHudFriendAdd,
		eSocialHudRestaurantLikeBtnLike = eSCNeighbourMenuHudLikeIcon,
		eSocialMenuHudRibbonBtn = 10600,
		eSocialHudAlertTextLbl = 11600
	}
}
