namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCTileMapScene.cs.
	/// </summary>
	public enum SCRedesignStates
	{
	}
}
