namespace StarChef
{
	/// <summary>
	/// Special object kinds: the special sub types (SCSpecialSubTypes) under the names the object
	/// manager reads them by.
	/// </summary>
	public enum SCGameEntitySpecialType
	{
		eSCGameEntitySpecialTypeMenu = (int)SCSpecialSubTypes.eSCSpecialTypeMenuStand,
		eSCGameEntitySpecialTypeSinger = (int)SCSpecialSubTypes.eSCSpecialTypeStage,
		eSCGameEntitySpecialTypeWine = (int)SCSpecialSubTypes.eSCSpecialTypeWineCounter
	}
}
