/*
 * A callback interface for friend, gift and accept results, plus flags that record where a friend
 * comes from.
 */
namespace StarChef
{
	public interface SCFacebookFriendInfoDelegate
	{
		void GetFriendsCompleted();
		void SendOrRequestGiftCompleted();
		void GetRequestOrGiftFromFriendCompleted();
		void RandomChefFetchFailed();
		void NotifyAcceptCompleted();
		void NotifyProfileImageLoadingCompleted();
		void NotifyAcceptFailed();
	};

	/// <summary>
	/// [Flags] lets the values combine: eSCFriendTypeGC | eSCFriendTypeFB is 3.
	/// </summary>
	[System.Flags]
	public enum SCFriendType
	{
		eSCFreindTypeNone	= 0x00,
		eSCFriendTypeGC		= 0x01,
		eSCFriendTypeFB		= 0x02
	};
}
