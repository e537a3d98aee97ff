namespace StarChef
{
	/// <summary>
	/// Steps of a special decorative that earns items: init, generate, collect, buy items.
	/// </summary>
	public enum SCSpecialDecorativeGenerationState
	{
		eSCBuyItems = 0,
		eSCCollect = 1,
		eSCGenerate = 2,
		eSCInit = 3
	}
}
