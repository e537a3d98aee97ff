namespace StarChef
{
	/// <summary>
	/// Currency numbers of the level source and sink events (1 cash, 2 coins).
	/// </summary>
	public enum eCategoryType
	{
		cash = 1,
		coin = 2
	}
}
