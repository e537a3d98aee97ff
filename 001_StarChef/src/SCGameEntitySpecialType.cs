namespace StarChef
{
	/// <summary>
	/// Special object kinds, from 1.
	/// </summary>
	public enum SCGameEntitySpecialType
	{
		eSCGameEntitySpecialTypeMenu = 1,
		eSCGameEntitySpecialTypeSinger = 2,
		eSCGameEntitySpecialTypeWine = 3
	}
}
