/*
 * The config types use the even values 0, 2 and 4 rather than consecutive numbers.
 */
namespace StarChef
{
	public enum SCGameConfigType
	{
		eSCGameConfigType1 = 0,
		eSCGameConfigType2 = 2,
		eSCGameConfigType3 = 4
	};
}
