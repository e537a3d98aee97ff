/*
 * Two play modes: Once is 0, so it is also the default value, and Loop is 1.
 */
namespace StarChef
{
	public enum ePlayMode
	{
		Once = 0,
		Loop=1
	}
}
