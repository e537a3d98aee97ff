/*
 * Single member eSCPlayWithFriendMaxSparkleIndex, valued 3.
 */
namespace StarChef
{
	public enum SCPlayWithFriendDialogSparkleIndexTag
	{
		eSCPlayWithFriendMaxSparkleIndex = 3
	}
}
