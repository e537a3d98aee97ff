namespace StarChef
{
	/// <summary>
	/// Auto-hide time, in seconds, of the collectible collected dialog, by what opened it (3, as the other callers pass).
	/// </summary>
	public enum SCCollectibleWindowType
	{
		eCollectibleFromAction = 3,
	}
}
