/*
 * Tells the player's own scene (zero, the default) apart from a friend's.
 */
namespace StarChef
{
	public enum SCUserSceneTag
	{
		eSCUserSceneSelf,
		eSCUserSceneFriend
	}
}
