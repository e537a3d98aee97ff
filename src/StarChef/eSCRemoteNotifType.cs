/*
 * Remote notification kinds numbered 1 to 3, leaving zero without a name.
 */
namespace StarChef
{
	public enum eSCRemoteNotifType
	{
		eSCRemoteNotifTypeFrndGift = 1,
		eSCRemoteNotifTypeChfStrPurc,
		eSCRemoteNotifTypeFriendHlpd
	}
}
