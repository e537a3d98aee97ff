namespace StarChef
{
	/// <summary>
	/// State of a placed game object.
	/// </summary>
	public enum SCGameEntityObjectState
	{
		eSCGameEntityObjectStatePlaced = 0
	}
}
