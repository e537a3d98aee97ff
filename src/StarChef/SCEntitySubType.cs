namespace StarChef
{
	/// <summary>
	/// Storage sub types used by characters, from 1.
	/// </summary>
	public enum SCEntitySubType
	{
		Chiller = 1,
		Fridge = 2
	}
}
