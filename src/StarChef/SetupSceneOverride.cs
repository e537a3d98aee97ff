/*
 * Delegate type for a scene setup callback that takes no arguments and returns nothing.
 */
namespace StarChef
{
	public delegate void SetupSceneOverride();
}
