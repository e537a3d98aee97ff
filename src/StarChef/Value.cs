/*
 * eValueIncreament is 1 and eValueDecreament is implicitly 2, so zero has no name.
 */
namespace StarChef
{
	public enum Value
	{
		eValueIncreament = 1,
		eValueDecreament
	}
}
