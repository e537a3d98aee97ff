/*
 * Tag values for the invite-friend scene, followed by alias members that reuse those same values
 * under other names, so an alias and its tag compare equal.
 */
namespace StarChef
{
	public enum SCInviteFriendSceneTags
	{
		eSCInviteFriendSceneBg = 9033,
		eSCInviteFriendSceneFBControl = 10031,
		eSCInviteFriendSceneFBIcon = 9031,
		eSCInviteFriendSceneCloseControl = 10030,
		eSCInviteFriendSceneHeaderBg = 9034,
		eSCInviteFriendSceneMailControl = 10032,
		eSCInviteFriendSceneMailIcon = 9032,
		eSCInviteFriendSceneMailText = 11032,
		eSCInviteFriendSceneFBText = 11031,
		eSCInviteFriendSceneHeaderText = 11034,

		/// <summary>
		/// The names SCInviteFriendScene.cs reads these tags under.
		/// </summary>
		BUTTON_BACK = eSCInviteFriendSceneCloseControl,
		BUTTON_FBOOK_FRIEND = eSCInviteFriendSceneFBControl,
		BUTTON_INVITE = eSCInviteFriendSceneMailControl,
		/// <summary>
		/// CONTROL_TXT is the only alias-section member with its own literal, 12600100, which
		/// matches none of the eSC tags above.
		/// </summary>
		CONTROL_TXT = 12600100,
		FACEBOOK = eSCInviteFriendSceneFBIcon,
		MAIL = eSCInviteFriendSceneMailIcon,
		TEXT_FBOOK = eSCInviteFriendSceneFBText,
		TEXT_MAIL = eSCInviteFriendSceneMailText
	}
}
