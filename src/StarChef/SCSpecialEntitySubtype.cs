namespace StarChef
{
	/// <summary>
	/// Sub types of special entities, from 1.
	/// </summary>
	public enum SCSpecialEntitySubtype
	{
		eSCSpecialEntityBuilder = 1,
		eSCSpecialEntityCash = 2,
		eSCSpecialEntityCoins = 3,
		eSCSpecialEntityLandPlot = 4
	}
}
